// Small stand-in for ComponentOne's C1Input text box (C1.Win.C1Input; not served by any registry
// here), built on the WinForms TextBox, with only the members this program uses. Value is typed by
// FormatType (Numeric: decimal, ShortDate: DateTime, otherwise text) and shown with CustomFormat.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    /// <summary>
    /// Keeps a typed Value behind the text. Setting Value, FormatType or CustomFormat runs
    /// ShowValue, which converts, formats and stores both the value and the text shown for it.
    /// Reading Value gives that stored value back while the text is unchanged, and otherwise parses
    /// the current text. OnValidated reformats text that was edited.
    /// </summary>
    public enum FormatTypeEnum
    {
        DefaultFormat,
        Numeric,
        ShortDate
    }

    [Flags]
    public enum DropDownControlButtonFlags
    {
        None = 0,
        DownArrow = 1
    }

    public enum PostValidationTypeEnum
    {
        None
    }

    public enum PreValidationTypeEnum
    {
        None
    }

    [Flags]
    public enum PreValidationInheritFlags
    {
        MaskType = 1,
        EditMask = 2,
        Separators = 4,
        Delimiters = 8,
        DefaultValue = 16,
        Animation = 32
    }

    public class PostValidation
    {
        public PostValidationTypeEnum Validation { get; set; }
    }

    public class PreValidation
    {
        public PreValidationInheritFlags Inherit { get; set; }
        public PreValidationTypeEnum Validation { get; set; }
    }

    public class C1TextBox : TextBox, ISupportInitialize
    {
        const string NumericFormat = "#,##0.##";
        const string DateFormat = "dd/MM/yyyy";

        readonly PostValidation _postValidation = new PostValidation();
        readonly PreValidation _preValidation = new PreValidation();
        FormatTypeEnum _formatType = FormatTypeEnum.DefaultFormat;
        string _customFormat = "";
        // The typed value last set and the text it was shown as: while the text is unchanged the
        // value is returned as it was set, so a value never loses digits to the display format.
        object _value;
        string _shownText;

        public PostValidation PostValidation { get { return _postValidation; } }
        public PreValidation PreValidation { get { return _preValidation; } }
        public DropDownControlButtonFlags VisibleButtons { get; set; }
        public bool EmptyAsNull { get; set; }

        public FormatTypeEnum FormatType
        {
            get { return _formatType; }
            set
            {
                object v = Value;
                _formatType = value;
                ShowValue(v);
            }
        }

        public string CustomFormat
        {
            get { return _customFormat; }
            set
            {
                object v = Value;
                _customFormat = value ?? "";
                ShowValue(v);
            }
        }

        public object Value
        {
            get
            {
                string text = Text;
                if (_shownText != null && text == _shownText && _value != null && !(_value is DBNull))
                    return _value;
                if (text.Trim().Length == 0)
                    return EmptyValue();
                return Parse(text);
            }
            set { ShowValue(value); }
        }

        /// <summary>
        /// An empty body here, so every property the designer sets takes effect at once instead of
        /// waiting for EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnValidated(EventArgs e)
        {
            // Typed text is shown again in the display format once it is accepted.
            if (Text != _shownText)
                ShowValue(Value);
            base.OnValidated(e);
        }

        // Stores value converted to the type of FormatType and shows it in the text.
        void ShowValue(object value)
        {
            object typed = Convert(value);
            string text;
            if (typed == null || typed is DBNull)
                text = value is string ? (string)value : "";
            else
                text = Format(typed);
            _value = typed;
            _shownText = text;
            Text = text;
        }

        object EmptyValue()
        {
            if (EmptyAsNull || _formatType == FormatTypeEnum.ShortDate)
                return DBNull.Value;
            if (_formatType == FormatTypeEnum.Numeric)
                return 0m;
            return "";
        }

        // The value in the type of FormatType; null when it can't be converted, DBNull when empty.
        object Convert(object value)
        {
            if (value == null || value is DBNull)
                return DBNull.Value;
            string s = value as string;
            if (s != null && s.Trim().Length == 0)
                return DBNull.Value;
            switch (_formatType)
            {
                case FormatTypeEnum.Numeric:
                    if (s != null)
                        return ParseDecimal(s);
                    try
                    {
                        return System.Convert.ToDecimal(value, CultureInfo.CurrentCulture);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                case FormatTypeEnum.ShortDate:
                    if (value is DateTime)
                        return value;
                    if (s != null)
                        return ParseDate(s);
                    return null;
                default:
                    if (s != null)
                        return s;
                    IFormattable f = value as IFormattable;
                    if (f != null && _customFormat.Length > 0)
                        return f.ToString(_customFormat, CultureInfo.CurrentCulture);
                    return System.Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }

        string Format(object typed)
        {
            string format = _customFormat;
            switch (_formatType)
            {
                case FormatTypeEnum.Numeric:
                    return ((decimal)typed).ToString(format.Length > 0 ? format : NumericFormat, CultureInfo.CurrentCulture);
                case FormatTypeEnum.ShortDate:
                    return ((DateTime)typed).ToString(format.Length > 0 ? format : DateFormat, CultureInfo.CurrentCulture);
                default:
                    return (string)typed;
            }
        }

        object Parse(string text)
        {
            switch (_formatType)
            {
                case FormatTypeEnum.Numeric:
                    return ParseDecimal(text) ?? EmptyValue();
                case FormatTypeEnum.ShortDate:
                    return ParseDate(text) ?? DBNull.Value;
                default:
                    return text;
            }
        }

        static object ParseDecimal(string text)
        {
            NumberFormatInfo nf = CultureInfo.CurrentCulture.NumberFormat;
            string s = text.Trim().Replace(nf.NumberGroupSeparator, "").Replace(nf.CurrencySymbol, "");
            decimal d;
            if (decimal.TryParse(s, NumberStyles.Number, nf, out d))
                return d;
            if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                return d;
            return null;
        }

        object ParseDate(string text)
        {
            string s = text.Trim();
            string format = _customFormat.Length > 0 ? _customFormat : DateFormat;
            DateTime d;
            if (DateTime.TryParseExact(s, format, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                return d;
            if (DateTime.TryParseExact(s, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return d;
            if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                return d;
            return null;
        }
    }
}

// Small stand-in for ComponentOne's C1List combo (C1.Win.C1List; not served by any registry here),
// built on the WinForms ComboBox, with only the members this program uses. The appearance
// properties that the form designer sets are kept as plain properties and change nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1List
{
    /// <summary>
    /// Supplies the types the designer code assigns to a C1Combo, which stays a plain
    /// drop-down-list ComboBox whatever these properties hold.
    /// </summary>
    public enum LineStyleEnum
    {
        None
    }

    public class Style
    {
    }

    public class RowDivider
    {
        public Color Color { get; set; }
        public LineStyleEnum Style { get; set; }
    }

    public class C1Combo : ComboBox, ISupportInitialize
    {
        readonly List<Image> _images = new List<Image>();
        readonly RowDivider _rowDivider = new RowDivider();

        public C1Combo()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public char AddItemSeparator { get; set; }
        public string Caption { get; set; }
        public int CaptionHeight { get; set; }
        public Style CaptionStyle { get; set; }
        public Style EvenRowStyle { get; set; }
        public Style FooterStyle { get; set; }
        public Style HeadingStyle { get; set; }
        public Style HighLightRowStyle { get; set; }
        public Style OddRowStyle { get; set; }
        public Style SelectedStyle { get; set; }
        public Style Style { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public int ColumnCaptionHeight { get; set; }
        public int ColumnFooterHeight { get; set; }
        public int ContentHeight { get; set; }
        public Color DeadAreaBackColor { get; set; }
        public Color EditorBackColor { get; set; }
        public Font EditorFont { get; set; }
        public Color EditorForeColor { get; set; }
        public int EditorHeight { get; set; }
        public List<Image> Images { get { return _images; } }
        public long MatchEntryTimeout { get; set; }
        public Cursor MouseCursor { get; set; }
        public RowDivider RowDivider { get { return _rowDivider; } }
        public Color RowSubDividerColor { get; set; }
        public string PropBag { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

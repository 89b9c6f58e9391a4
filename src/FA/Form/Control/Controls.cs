/*
 * Subclasses of WinForms and ComponentOne controls that add properties for the voucher screens.
 * Two of them keep the value from before an edit: FATextBox copies Value into OldValue on
 * entering, and FAGrid stores a cell's bound value in Tag at StartEdit. FAGrid.SetGridDefine lays
 * out the grid's columns from rows of the griddef table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using FA.Global;

namespace FA.Form.Control
{
	public class FAForm : System.Windows.Forms.Form
	{
	}

	/// <summary>A text box whose OldValue holds the value it had when the user entered it.</summary>
	public class FATextBox : C1.Win.C1Input.C1TextBox
	{
		public bool AttachInGrid { get; set; }
		public string Items { get; set; }
		public object OldValue { get; set; }

		protected override void OnEnter(EventArgs e)
		{
			// Taken before base.OnEnter raises Enter, so Enter handlers already see the value the
			// user started from.
			OldValue = Value;
			base.OnEnter(e);
		}
	}

	public class FATextBoxPadL : FATextBox
	{
		public bool TrimStart { get; set; }
	}

	public class FANumeric : FATextBox
	{
		public FANumeric()
		{
			FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
		}
	}

	public class FANumericTien : FANumeric { }
	public class FANumericTienNt : FANumeric { }
	public class FANumericSoLuong : FANumeric { }
	public class FANumericTyGia : FANumeric { }
	public class FANumericHeSo : FANumeric { }

	public class FADateTime : FATextBox
	{
		public FADateTime()
		{
			FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
		}
	}

	public class FADateTimeFormula : FATextBox { }

	public class FALabel : Label, ISupportInitialize
	{
		object value;

		public object Value
		{
			get { return value; }
			// Text follows Value through Public.Get_String, so null or DBNull shows as empty text.
			set { this.value = value; Text = Public.Get_String(value); }
		}

		/// <summary>
		/// Empty ISupportInitialize members let designer code call BeginInit and EndInit on the
		/// label.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class FAList
	{
		public string Display { get; set; }
		public string Value { get; set; }
	}

	public class FACombo : C1.Win.C1List.C1Combo
	{
		public string ItemsString { get; set; }
		public FAList[] List { get; set; }
		public FAList select { get; set; }
		public object OldValue { get; set; }
	}

	public class FACheckBox : CheckBox { }
	public class FATabControl : TabControl { }
	public class FAGroupBox : GroupBox { }

	/// <summary>
	/// The suite's grid: columns laid out from the grid-definition table, and Tag holding the
	/// value a cell had before the edit under way.
	/// </summary>
	public class FAGrid : C1FlexGrid
	{
		public FAGrid()
		{
			StartEdit += new RowColEventHandler(FAGrid_StartEdit);
		}

		void FAGrid_StartEdit(object sender, RowColEventArgs e)
		{
			DataRowView drv = Rows[e.Row].DataSource as DataRowView;
			// Read from the bound DataRowView, not the displayed cell; on an unbound row Tag
			// becomes null.
			Tag = drv == null ? null : drv[Cols[e.Col].Name];
		}

		/// <summary>Captions, widths, formats, order, visibility and editing of the columns from griddef.</summary>
		public void SetGridDefine(string gridId)
		{
			DataTable dt = Sql.Select(Public.cn, "SELECT * FROM griddef WHERE grid_id = @p0 ORDER BY ord", gridId);
			// Each named style takes its format from the option FORMAT_<name>, e.g. SL from
			// FORMAT_SL; a missing option gives an empty format.
			foreach (string style in new string[] { "SL", "GIA", "GIA_NT", "TIEN", "TIEN_NT", "TS" })
				Styles[style].Format = Options.Str("FORMAT_" + style);
			// All columns are hidden first, so only columns listed in griddef can be shown.
			for (int i = 0; i < Cols.Count; i++) Cols[i].Visible = false;
			int index = 0;
			foreach (DataRow dr in dt.Rows)
			{
				Column col = Cols[Public.Get_String(dr["field"]).Trim()];
				// A field with no matching grid column is skipped and takes no position.
				if (col == null) continue;
				col.Caption = Public.Get_String(dr[Public.M_LAN == "V" ? "caption_v" : "caption_e"]);
				col.Width = Public.Get_Int(dr["width"]);
				col.Visible = Public.Get_Int(dr["visible"]) == 1;
				col.AllowEditing = Public.Get_Int(dr["editable"]) == 1;
				string style = Public.Get_String(dr["style"]).Trim();
				if (style != "") col.Style = Styles[style];
				// Listed columns move to positions 0, 1, 2, ... in griddef ord order.
				Cols.Move(col.Index, index++);
			}
		}
	}
}

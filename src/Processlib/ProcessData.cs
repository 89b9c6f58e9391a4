using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FA.Form;
using FA.Form.Control;
using FA.Global;

namespace Processlib
{
	/// <summary>
	/// Takes lines from earlier vouchers: the source headers that pass their filter and still have
	/// open lines, each line with its open quantity (so_luong = the source quantity less what the
	/// target lines of the counted target vouchers took through the link columns). The filter
	/// dialog (FormFilter) narrows the headers by date and customer; the pick list shows the headers
	/// with a tick box over the lines of the header under the cursor. Select with a header ticked
	/// sets dsImp, dvImp (headers), dvImp1 (lines) and frmList.dv; anything else leaves dsImp null.
	/// </summary>
	public static class ProcessData
	{
		public static bool List2Browse, MultiSelect, AutoSelectCt, FormFilter, Ma_Kh_Visible;
		public static string SysID, Gridid, DfMa_kh;
		public static DateTime DfDFrom, DfDTo;
		public static DataSet dsImp;
		public static DataView dvImp, dvImp1;

		static DataSet data;
		static DataView lines;
		static FAGrid grdCt;

		/// <summary>Hands the data read to frmList, which reads it through its business object.</summary>
		class Previous : FA.Business.BusinessTier
		{
			public override DataSet ReadData()
			{
				return data;
			}
		}

		/// <param name="phFields">extra header fields, a = the source header</param>
		/// <param name="ctFields">extra line fields, a = the source line</param>
		public static void GetDataFromPrevious(int mode, string srcPh, string srcCt, string srcPhWhere, string srcCtWhere, string srcQty,
			string tgtPh, string tgtCt, string tgtPhWhere, string tgtCtWhere, string tgtQty, string linkStt, string linkLn, string linkSoCt,
			string phFields, string phJoins, string ctFields, string ctJoins)
		{
			dsImp = null;
			dvImp = dvImp1 = null;
			DateTime from = DfDFrom, to = DfDTo;
			string ma_kh = Ma_Kh_Visible ? Strings.Trim(DfMa_kh) : "";
			if (FormFilter)
			{
				using (FilterForm filter = new FilterForm(from, to, ma_kh))
				{
					if (filter.ShowDialog() != DialogResult.OK) return;
					from = Public.Get_DateTime(filter.txtNgay_ct1.Value);
					to = Public.Get_DateTime(filter.txtNgay_ct2.Value);
					ma_kh = Strings.Trim(Public.Get_String(filter.txtMa_kh.Value));
				}
			}

			// Open lines of every source header: the target lines taken by the counted target
			// vouchers are summed by source line.
			string open = " FROM (SELECT * FROM " + srcCt + " WHERE " + srcCtWhere + ") a " + ctJoins
				+ " LEFT JOIN (SELECT " + linkStt + " AS stt_rec, " + linkLn + " AS ln, SUM(" + tgtQty + ") AS qty FROM " + tgtCt
				+ " WHERE (" + tgtCtWhere + ") AND stt_rec IN (SELECT stt_rec FROM " + tgtPh + " WHERE " + tgtPhWhere + ")"
				+ " GROUP BY " + linkStt + ", " + linkLn + ") taken ON taken.stt_rec = a.stt_rec AND taken.ln = a.ln"
				+ " WHERE a." + srcQty + " - COALESCE(taken.qty, 0) > 0";

			string where = " WHERE a.stt_rec IN (SELECT a.stt_rec" + open + ")";
			List<object> args = new List<object>();
			if (from > Public.GetEmptyDate()) { args.Add(from.Date); where += " AND a.ngay_ct >= @p" + (args.Count - 1); }
			if (to > Public.GetEmptyDate()) { args.Add(to.Date); where += " AND a.ngay_ct <= @p" + (args.Count - 1); }
			if (ma_kh != "") { args.Add(ma_kh); where += " AND a.ma_kh = @p" + (args.Count - 1); }
			DataTable ph = Sql.Select(Public.cn, "SELECT 0 AS tag, " + Fields(srcPh, phFields) + " FROM (SELECT * FROM " + srcPh + " WHERE " + srcPhWhere + ") a "
				+ phJoins + where + " ORDER BY a.ngay_ct, a.so_ct, a.stt_rec", args.ToArray());
			ph.TableName = "phxx";

			string[] ids = new string[ph.Rows.Count];
			for (int i = 0; i < ids.Length; i++) ids[i] = Public.Get_String(ph.Rows[i]["stt_rec"]);
			DataTable ct = Sql.Select(Public.cn, "SELECT 0 AS tag, " + Fields(srcCt, ctFields, "so_luong") + ", a." + srcQty + " - COALESCE(taken.qty, 0) AS so_luong"
				+ open + " AND a.stt_rec = ANY(@p0) ORDER BY a.stt_rec, a.ln", (object)ids);
			ct.TableName = srcCt;

			data = new DataSet();
			data.Tables.Add(ph);
			data.Tables.Add(ct);
			ph.ColumnChanged += new DataColumnChangeEventHandler(ph_ColumnChanged);

			frmList list = new frmList();
			list.Text = Public.M_LAN == "V" ? "Chọn chứng từ" : "Pick vouchers";
			list.Size = new Size(1000, 680);
			list.MenuItemsTexts = Public.M_LAN == "V" ? "&Chọn,-,&Thoát ra" : "&Select,-,&Exit";
			list.MenuItemsShortCuts = "121,0,131187";
			list.MenuItemsPics = "Save.bmp,print.bmp,close.bmp";
			frmList.boObject = new Previous();
			frmList.FormList = list;
			frmList.menuEventHandler = new EventHandler(list_MenuClick);
			frmList.toolbarButtonClickEventHandler = new ToolBarButtonClickEventHandler(list_ButtonClick);
			list.Load += new EventHandler(list_Load);
			list.ShowDialog();
			list.Dispose();
		}

		/// <summary>
		/// a.column for every column of the table, but for those the extra fields (or the names
		/// given) bring under the same name, followed by the extra fields.
		/// </summary>
		static string Fields(string table, string extra, params string[] skip)
		{
			List<string> names = new List<string>(skip);
			foreach (Match m in Regex.Matches(extra, @"\bas\s+(\w+)", RegexOptions.IgnoreCase)) names.Add(m.Groups[1].Value.ToLower());
			List<string> fields = new List<string>();
			foreach (DataRow dr in Sql.Select(Public.cn, "SELECT column_name FROM information_schema.columns WHERE table_schema = current_schema() AND table_name = @p0 ORDER BY ordinal_position", table.ToLower()).Rows)
			{
				string name = Public.Get_String(dr["column_name"]);
				if (!names.Contains(name)) fields.Add("a." + name);
			}
			if (Strings.Trim(extra) != "") fields.Add(extra);
			return string.Join(", ", fields);
		}

		// The lines grid below the headers, following the header under the cursor.
		static void list_Load(object sender, EventArgs e)
		{
			frmList list = frmList.FormList;
			lines = new DataView(data.Tables[1]);
			grdCt = new FAGrid();
			grdCt.Dock = DockStyle.Bottom;
			grdCt.Height = list.ClientSize.Height / 2;
			grdCt.AutoResize = false;
			list.Controls.Add(grdCt);
			grdCt.SetDataBinding(lines, null);
			grdCt.SetGridDefine(Gridid);
			frmList.TickBox(grdCt);
			list.cm.PositionChanged += new EventHandler(cm_PositionChanged);
			cm_PositionChanged(null, null);
		}

		static void cm_PositionChanged(object sender, EventArgs e)
		{
			lines.RowFilter = frmList.drv == null ? "1 = 0" : "stt_rec = '" + FA.Data.SqlText.Escape(Public.Get_String(frmList.drv["stt_rec"])) + "'";
		}

		// A header ticked or not: with MultiSelect off it is the only one ticked; its lines follow
		// it (ticked only with AutoSelectCt).
		static void ph_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (e.Column.ColumnName != "tag") return;
			int tag = Public.Get_Int(e.Row["tag"]);
			if (tag == 1 && !MultiSelect)
			{
				foreach (DataRow other in e.Row.Table.Rows)
					if (other != e.Row && Public.Get_Int(other["tag"]) == 1) other["tag"] = 0;
			}
			if (tag == 1 && !AutoSelectCt) return;
			foreach (DataRow line in data.Tables[1].Rows)
				if (Public.Get_String(line["stt_rec"]) == Public.Get_String(e.Row["stt_rec"])) line["tag"] = tag;
		}

		static void list_MenuClick(object sender, EventArgs e)
		{
			Choose(((MenuItem)sender).Index);
		}

		static void list_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			Choose(e.Button.ImageIndex);
		}

		// 0 takes the ticked headers (when there is one), 2 leaves.
		static void Choose(int index)
		{
			frmList list = frmList.FormList;
			if (index == 0)
			{
				grdCt.EndEdit();
				list.grdLookUp.EndEdit();
				bool ticked = false;
				foreach (DataRowView row in frmList.dv) ticked |= Public.Get_Int(row["tag"]) == 1;
				if (ticked)
				{
					dsImp = data;
					dvImp = frmList.dv;
					dvImp1 = new DataView(data.Tables[1]);
				}
				list.DialogResult = dsImp != null ? DialogResult.OK : DialogResult.Cancel;
			}
			if (index == 2) list.DialogResult = DialogResult.Cancel;
		}

		/// <summary>Date from and to and, when Ma_Kh_Visible, the customer of the source vouchers.</summary>
		public class FilterForm : FieldsForm
		{
			public FADateTime txtNgay_ct1 = new FADateTime();
			public FADateTime txtNgay_ct2 = new FADateTime();
			public FATextBox txtMa_kh = new FATextBox();
			public Button btnOk;

			public FilterForm(DateTime from, DateTime to, string ma_kh)
			{
				bool vn = Public.M_LAN == "V";
				Text = vn ? "Lọc chứng từ" : "Filter";
				StartPosition = FormStartPosition.CenterScreen;
				AddRow(vn ? "Từ ngày:" : "Date from:", txtNgay_ct1);
				AddRow(vn ? "Đến ngày:" : "Date to:", txtNgay_ct2);
				if (Ma_Kh_Visible) AddRow(vn ? "Mã khách:" : "Customer:", txtMa_kh);
				txtNgay_ct1.Value = from > Public.GetEmptyDate() ? (object)from : DBNull.Value;
				txtNgay_ct2.Value = to > Public.GetEmptyDate() ? (object)to : DBNull.Value;
				txtMa_kh.Value = ma_kh;
				btnOk = AddOkCancel();
			}
		}
	}
}

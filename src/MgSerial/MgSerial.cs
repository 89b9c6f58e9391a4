using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace MgSerial
{
	/// <summary>The serial numbers of a voucher's lines whose item is serial-managed (dmvt.seri_yn = 1).</summary>
	public static class MgSerial
	{
		static readonly string[] SeriColumns = { "stt_rec", "ln_item", "ma_vt", "dvt", "ma_kho", "so_seri_vt" };

		/// <summary>
		/// Table "item": the serial-managed lines with their quantity in base units, the number of
		/// serials entered and t_opened = 1 while fewer; table "seri": their serials, plus a blank
		/// row for each one missing while the voucher is being changed. Null without lines, and
		/// outside view mode also when no serial is missing.
		/// </summary>
		public static DataSet GetItemSeris(string ma_ct, DataView dvCt, DataView dvSerial, bool viewMode)
		{
			if (dvCt.Count == 0) return null;
			DataSet ds = new DataSet();
			DataTable item = ds.Tables.Add("item");
			item.Columns.Add("stt_rec", typeof(string));
			item.Columns.Add("ln_item", typeof(int));
			item.Columns.Add("ma_vt", typeof(string));
			item.Columns.Add("ten_vt", typeof(string));
			item.Columns.Add("dvt", typeof(string));
			item.Columns.Add("ma_kho", typeof(string));
			item.Columns.Add("so_luong", typeof(decimal));
			item.Columns.Add("so_seri", typeof(int));
			item.Columns.Add("t_opened", typeof(int));
			DataTable seri = ds.Tables.Add("seri");
			foreach (string col in SeriColumns) seri.Columns.Add(col, dvSerial.Table.Columns[col].DataType);
			foreach (DataRowView line in dvCt)
			{
				object ten_vt = Sql.Scalar(Public.cn, "SELECT ten_vt FROM dmvt WHERE ma_vt = @p0 AND seri_yn = 1", Public.Get_String(line["ma_vt"]).Trim());
				if (ten_vt == null) continue;
				int ln = Public.Get_Int(line["ln"]);
				DataRow dr = item.Rows.Add(line["stt_rec"], ln, line["ma_vt"], ten_vt, line["dvt"], line["ma_kho"],
					FA.Global.Math.Round(Public.Get_Decimal(line["so_luong"]) * Public.Get_Decimal(line["he_so"]), Options.Int("M_ROUND_SL")), 0, 0);
				foreach (DataRowView s in dvSerial)
					if (Public.Get_Int(s["ln_item"]) == ln) seri.Rows.Add(SeriColumns.Select(col => s[col]).ToArray());
				Count(item, seri);
				if (voucherlib.voucherlib.M_MODE == 'U') continue;
				for (decimal n = Public.Get_Int(dr["so_seri"]); n < Public.Get_Decimal(dr["so_luong"]); n++)
					seri.Rows.Add(dr["stt_rec"], ln, dr["ma_vt"], dr["dvt"], dr["ma_kho"], "");
			}
			if (!viewMode && item.Select("t_opened = 1").Length == 0) return null;
			return ds;
		}

		/// <summary>Counts each line's serials (blank ones left out); t_opened while fewer than its base quantity.</summary>
		internal static void Count(DataTable item, DataTable seri)
		{
			foreach (DataRow dr in item.Rows)
			{
				int n = seri.Select("ln_item = " + Public.Get_Int(dr["ln_item"])).Count(s => Public.Get_String(s["so_seri_vt"]).Trim() != "");
				dr["so_seri"] = n;
				dr["t_opened"] = n < Public.Get_Decimal(dr["so_luong"]) ? 1 : 0;
			}
		}
	}

	/// <summary>
	/// The serial pop-up: the lines above, the serials of the line under the cursor below; unless
	/// M_MODE is 'U' the serials can be typed, added and deleted. OK and Cancel close it.
	/// </summary>
	public class frmDetail2 : Form
	{
		public static DataView dv, dvCt;
		public static string gridid, grididCt;
		public static char M_MODE;
		public FAGrid grdItem = new FAGrid();
		public FAGrid grdDetail = new FAGrid();
		DataRowView drvItem;

		public frmDetail2()
		{
			Text = SysMessage.Str("M11");
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			Panel pnlButtons = new Panel();
			pnlButtons.Dock = DockStyle.Bottom;
			pnlButtons.Height = 40;
			Button btnOk = new Button();
			btnOk.Text = "OK";
			btnOk.DialogResult = DialogResult.OK;
			btnOk.SetBounds(10, 7, 80, 26);
			Button btnCancel = new Button();
			btnCancel.Text = Public.M_LAN == "V" ? "Hủy" : "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(100, 7, 80, 26);
			pnlButtons.Controls.AddRange(new Control[] { btnOk, btnCancel });
			grdItem.Dock = DockStyle.Top;
			grdItem.Height = 200;
			grdDetail.Dock = DockStyle.Fill;
			Controls.AddRange(new Control[] { grdDetail, grdItem, pnlButtons });
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			Load += new EventHandler(frmDetail2_Load);
			FormClosing += (s, e) => grdDetail.Select(0, 0);
		}

		void frmDetail2_Load(object sender, EventArgs e)
		{
			grdItem.SetDataBinding(dv, "");
			grdItem.SetGridDefine(gridid);
			grdItem.AllowEditing = false;
			grdDetail.SetDataBinding(dvCt, "");
			grdDetail.SetGridDefine(grididCt);
			grdDetail.AllowEditing = grdDetail.AllowAddNew = grdDetail.AllowDelete = M_MODE != 'U' && dv.Count > 0;
			grdItem.CurrentCellChanged += new EventHandler(grdItem_CurrentCellChanged);
			dvCt.Table.TableNewRow += new DataTableNewRowEventHandler(Seri_TableNewRow);
			dvCt.Table.RowChanged += (s, a) => MgSerial.Count(dv.Table, dvCt.Table);
			dvCt.Table.RowDeleted += (s, a) => MgSerial.Count(dv.Table, dvCt.Table);
			grdItem_CurrentCellChanged(grdItem, e);
		}

		/// <summary>The serial grid follows the line under the cursor (the first line at the start).</summary>
		void grdItem_CurrentCellChanged(object sender, EventArgs e)
		{
			DataRowView drv = grdItem.Rows[grdItem.Row].DataSource as DataRowView;
			if (drv == null && grdItem.Row == 0 && dv.Count > 0) drv = dv[0];
			if (drv == null || (drvItem != null && drv.Row == drvItem.Row)) return;
			grdDetail.Select(0, 0);
			drvItem = drv;
			dvCt.RowFilter = "ln_item = " + Public.Get_Int(drv["ln_item"]);
		}

		/// <summary>A serial added in the grid belongs to the line under the cursor.</summary>
		void Seri_TableNewRow(object sender, DataTableNewRowEventArgs e)
		{
			if (drvItem == null) return;
			foreach (string col in new string[] { "stt_rec", "ln_item", "ma_vt", "dvt", "ma_kho" }) e.Row[col] = drvItem[col];
			e.Row["so_seri_vt"] = "";
		}
	}
}

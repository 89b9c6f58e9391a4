using System;
using System.Data;
using System.Linq;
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
	public class frmDetail2 : FA.Form.frmDetail
	{
		public static DataView dv, dvCt;
		public static string gridid, grididCt;
		public static char M_MODE;

		public frmDetail2() : base(SysMessage.Str("M11"), dv, dvCt, gridid, grididCt, M_MODE, "stt_rec", "ln_item", "ma_vt", "dvt", "ma_kho")
		{
		}

		protected override void Count()
		{
			MgSerial.Count(items.Table, details.Table);
		}

		protected override void NewDetail(DataRow row)
		{
			row["so_seri_vt"] = "";
		}
	}
}

using System;
using System.Data;
using System.Linq;
using FA.Global;

namespace MgBatch
{
	/// <summary>The lots of a voucher's lines whose item is lot-managed (dmvt.lo_yn = 1).</summary>
	public static class MgBatch
	{
		static readonly string[] BatchColumns = { "stt_rec", "ln_item", "ma_kho", "ma_vt", "ma_lo", "dvt", "po_khsx", "dau_tuan", "he_so", "so_luong",
			"gia_nt", "gia", "tien_nt", "tien", "ngay_bdsd", "ngay_hhsd", "ngay_sx", "ton13", "ma_vi_tri", "ton14", "ton_lk", "ok_yn" };

		/// <summary>
		/// Table "item": the lot-managed lines with the quantity their lots cover, t_opened = 1 while
		/// it is short of the line's, and the warehouse's on-hand in the line's unit; table "batch":
		/// their lots, plus, while the voucher is being changed, a row to fill for the quantity each
		/// line is short. Null without lines, and outside view mode also when no lot is missing.
		/// </summary>
		public static DataSet GetItemBatch(string ma_ct, DataView dvCt, DataView dvBatch, bool viewMode)
		{
			if (dvCt.Count == 0) return null;
			DataSet ds = new DataSet();
			DataTable item = ds.Tables.Add("item");
			item.Columns.Add("stt_rec", typeof(string));
			item.Columns.Add("ln_item", typeof(int));
			item.Columns.Add("ma_vt", typeof(string));
			item.Columns.Add("ten_vt", typeof(string));
			item.Columns.Add("dvt", typeof(string));
			item.Columns.Add("he_so", typeof(decimal));
			item.Columns.Add("gia_nt", typeof(decimal));
			item.Columns.Add("gia", typeof(decimal));
			item.Columns.Add("ma_kho", typeof(string));
			item.Columns.Add("so_luong", typeof(decimal));
			item.Columns.Add("so_luong_lo", typeof(decimal));
			item.Columns.Add("t_opened", typeof(int));
			item.Columns.Add("ton13", typeof(decimal));
			DataTable batch = ds.Tables.Add("batch");
			foreach (string col in BatchColumns) batch.Columns.Add(col, dvBatch.Table.Columns[col].DataType);
			foreach (DataRowView line in dvCt)
			{
				string ma_vt = Public.Get_String(line["ma_vt"]).Trim();
				object ten_vt = Sql.Scalar(Public.cn, "SELECT ten_vt FROM dmvt WHERE ma_vt = @p0 AND lo_yn = 1", ma_vt);
				if (ten_vt == null) continue;
				int ln = Public.Get_Int(line["ln"]);
				decimal he_so = Public.Get_Decimal(line["he_so"]);
				string ma_kho = Public.Get_String(line["ma_kho"]).Trim();
				decimal ton13 = solib.Stock.Get_Ton13(ma_kho, ma_vt, false);
				if (he_so != 0) ton13 = FA.Global.Math.Round(ton13 / he_so, Options.Int("M_ROUND_SL"));
				DataRow dr = item.Rows.Add(line["stt_rec"], ln, ma_vt, ten_vt, line["dvt"], he_so, line["gia_nt"], line["gia"], ma_kho, Public.Get_Decimal(line["so_luong"]), 0, 0, ton13);
				foreach (DataRowView b in dvBatch)
					if (Public.Get_Int(b["ln_item"]) == ln) batch.Rows.Add(BatchColumns.Select(col => b[col]).ToArray());
				Count(item, batch, true);
				decimal short_sl = Public.Get_Decimal(dr["so_luong"]) - Public.Get_Decimal(dr["so_luong_lo"]);
				if (voucherlib.voucherlib.M_MODE == 'U' || short_sl <= 0) continue;
				DataRow fill = batch.NewRow();
				fill["stt_rec"] = line["stt_rec"];
				fill["ln_item"] = ln;
				fill["ma_kho"] = ma_kho;
				fill["ma_vt"] = ma_vt;
				fill["ma_lo"] = fill["ma_vi_tri"] = "";
				fill["dvt"] = line["dvt"];
				fill["po_khsx"] = line["po_khsx"];
				fill["dau_tuan"] = line["dau_tuan"];
				fill["he_so"] = he_so;
				fill["so_luong"] = short_sl;
				fill["ton13"] = ton13;
				fill["ton14"] = fill["ton_lk"] = fill["ok_yn"] = 0;
				batch.Rows.Add(fill);
			}
			if (!viewMode && item.Select("t_opened = 1").Length == 0) return null;
			return ds;
		}

		/// <summary>A lot row counts when it has an item, a lot or a location, and a quantity.</summary>
		static bool Counts(DataRow b)
		{
			return Public.Get_String(b["ma_vt"]).Trim() != "" && Public.Get_Decimal(b["so_luong"]) != 0
				&& (Public.Get_String(b["ma_lo"]).Trim() != "" || Public.Get_String(b["ma_vi_tri"]).Trim() != "");
		}

		/// <summary>
		/// Sums each line's lots that count; t_opened while short of the line. setOk marks the rows
		/// that count with ok_yn and gives every row its line's prices and its amounts: its quantity
		/// times them, rounded as the line's.
		/// </summary>
		internal static void Count(DataTable item, DataTable batch, bool setOk)
		{
			foreach (DataRow dr in item.Rows)
			{
				DataRow[] lots = batch.Select("ln_item = " + Public.Get_Int(dr["ln_item"]));
				decimal sl = lots.Where(Counts).Sum(b => Public.Get_Decimal(b["so_luong"]));
				dr["so_luong_lo"] = sl;
				dr["t_opened"] = sl < Public.Get_Decimal(dr["so_luong"]) ? 1 : 0;
				if (!setOk) continue;
				foreach (DataRow b in lots)
				{
					b["ok_yn"] = Counts(b) ? 1 : 0;
					b["gia_nt"] = dr["gia_nt"];
					b["gia"] = dr["gia"];
					b["tien_nt"] = FA.Global.Math.Round(Public.Get_Decimal(b["so_luong"]) * Public.Get_Decimal(dr["gia_nt"]), Options.Int("M_ROUND_TIEN_NT"));
					b["tien"] = FA.Global.Math.Round(Public.Get_Decimal(b["so_luong"]) * Public.Get_Decimal(dr["gia"]), Options.Int("M_ROUND_TIEN"));
				}
			}
		}
	}

	/// <summary>
	/// The lot pop-up: the lines above, the lots of the line under the cursor below; unless M_MODE
	/// is 'U' the lots can be typed, added and deleted. OK and Cancel close it.
	/// </summary>
	public class frmDetail2 : FA.Form.frmDetail
	{
		public static DataView dv, dvCt;
		public static string gridid, grididCt;
		public static char M_MODE;

		public frmDetail2() : base(SysMessage.Str("M12"), dv, dvCt, gridid, grididCt, M_MODE, "stt_rec", "ln_item", "ma_kho", "ma_vt", "dvt", "he_so", "ton13")
		{
			FormClosing += (s, e) => MgBatch.Count(items.Table, details.Table, true);
		}

		protected override void Count()
		{
			MgBatch.Count(items.Table, details.Table, false);
		}

		protected override void NewDetail(DataRow row)
		{
			row["ma_lo"] = row["ma_vi_tri"] = "";
			row["so_luong"] = row["ok_yn"] = 0;
		}
	}
}

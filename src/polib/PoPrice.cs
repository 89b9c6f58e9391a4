using System;
using System.Data;
using FA.Form.Control;
using FA.Global;

namespace polib
{
	public static class PoPrice
	{
		/// <summary>Fills the price-list combo (00 none, 01 item price, 02 last purchase price, 03 last net price) and selects code.</summary>
		public static void Init_cboPoPrice(FACombo cbo, string ma_ct, string code)
		{
			bool vn = Public.M_LAN == "V";
			DataTable dt = new DataTable();
			dt.Columns.Add("value");
			dt.Columns.Add("display");
			dt.Rows.Add("00", vn ? "00 - Không dùng bảng giá" : "00 - No price list");
			dt.Rows.Add("01", vn ? "01 - Giá mua của vật tư" : "01 - Item purchase price");
			dt.Rows.Add("02", vn ? "02 - Giá mua lần cuối" : "02 - Last purchase price");
			dt.Rows.Add("03", vn ? "03 - Giá net lần cuối" : "03 - Last net price");
			cbo.DisplayMember = "display";
			cbo.ValueMember = "value";
			cbo.DataSource = dt;
			cbo.SelectedValue = code == "" ? "00" : code;
		}

		/// <summary>
		/// The item's last purchase in the unit, from the purchase receipts, priced in the current
		/// voucher's currency (its local price over the voucher's rate when the receipt was in
		/// another currency): gia_mua2 its price, gia_net2 that price less its discount; null when
		/// it was never bought.
		/// </summary>
		public static DataRowView GetLastPurchasePrice(string ma_dvcs, string ma_vt)
		{
			DataTable dt = Sql.Select(Public.cn, "SELECT round(CASE WHEN a.ma_nt = @p2 THEN b.gia_nt ELSE b.gia / @p3 END, @p4) AS gia_mua2,"
				+ " round(CASE WHEN a.ma_nt = @p2 THEN b.gia_nt ELSE b.gia / @p3 END * (100 - b.pt_ck) / 100, @p4) AS gia_net2 FROM ph71 a JOIN ct71 b ON a.stt_rec = b.stt_rec"
				+ " WHERE a.ma_dvcs = @p0 AND b.ma_vt = @p1 ORDER BY a.ngay_ct DESC, a.stt_rec DESC, b.ln DESC LIMIT 1", Strings.Trim(ma_dvcs), Strings.Trim(ma_vt),
				voucherlib.voucherlib.Ma_Nt, voucherlib.voucherlib.Ty_Gia == 0 ? 1 : voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_GIA_NT"));
			return dt.Rows.Count == 0 ? null : dt.DefaultView[0];
		}
	}
}

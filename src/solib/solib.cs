using System;
using System.Data;
using System.Linq;
using FA.Global;

namespace solib
{
	/// <summary>The voucher defaults of a unit and voucher type, from the vdefaults table.</summary>
	public class VoucherDefault
	{
		public string ma_nx = "";
		public string ma_ck = "";
		public string ma_thue = "";
		public string ds_kho13 = "";
		public int st_recalc;
		public int allow_xuat_am;
		public int check_seri;

		public VoucherDefault(string ma_dvcs, string ma_ct)
		{
			DataTable dt = Sql.Select(Public.cn, "SELECT * FROM vdefaults WHERE ma_dvcs = @p0 AND ma_ct = @p1", Strings.Trim(ma_dvcs), ma_ct);
			if (dt.Rows.Count == 0) return;
			DataRow dr = dt.Rows[0];
			ma_nx = Public.Get_String(dr["ma_nx"]).Trim();
			ma_ck = Public.Get_String(dr["ma_ck"]).Trim();
			ma_thue = Public.Get_String(dr["ma_thue"]).Trim();
			ds_kho13 = Public.Get_String(dr["ds_kho13"]).Trim();
			st_recalc = Public.Get_Int(dr["st_recalc"]);
			allow_xuat_am = Public.Get_Int(dr["allow_xuat_am"]);
			check_seri = Public.Get_Int(dr["check_seri"]);
		}
	}

	public static class Stock
	{
		/// <summary>
		/// On hand in base units of an item in a warehouse or a comma list of warehouses (empty:
		/// all), from the balance table, or summed again from the stock ledger when recalc.
		/// </summary>
		public static decimal Get_Ton13(string ma_kho, string ma_vt, bool recalc)
		{
			string[] warehouses = (ma_kho ?? "").Split(',').Select(x => x.Trim()).Where(x => x != "").ToArray();
			string sql = recalc ? "SELECT sum(sl_nhap - sl_xuat) FROM stledger" : "SELECT sum(ton13) FROM stbalance";
			sql += " WHERE ma_vt = @p0 AND (cardinality(@p1::text[]) = 0 OR ma_kho = ANY(@p1::text[]))";
			return Public.Get_Decimal(Sql.Scalar(Public.cn, sql, Strings.Trim(ma_vt), warehouses));
		}
	}
}

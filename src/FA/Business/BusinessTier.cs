using System;
using System.Data;
using FA.Global;

namespace FA.Business
{
	/// <summary>Base of the business objects: the filter and order of the headers and lines they read.</summary>
	public abstract class BusinessTier
	{
		public string PhOrder { get; set; }
		public string CtOrder { get; set; }
		public string PhWhere { get; set; }
		public string CtWhere { get; set; }
		public string PhGroup { get; set; }
		public string CtGroup { get; set; }
		public int First { get; set; }
		public Exception Exception { get; set; }
		public int AffectedRecords { get; set; }

		protected BusinessTier()
		{
			PhOrder = CtOrder = PhGroup = CtGroup = "";
			PhWhere = CtWhere = "1=1";
			First = -1;
		}

		public abstract DataSet ReadData();

		public virtual void SaveData(DataSet ds)
		{
		}
	}

	/// <summary>A voucher type from dmct: its titles, copies, how many vouchers load and its numbering.</summary>
	public class DmCt
	{
		readonly string ma_ct;
		public int M_Sl_Ct0;
		public int M_Ngay_Ct;
		public string Tieu_De_Ct = "";
		public string Tieu_De_Ct2 = "";
		public int So_Lien;

		public DmCt(string ma_ct)
		{
			this.ma_ct = ma_ct;
			DataTable dt = Sql.Select(Public.cn, "SELECT * FROM dmct WHERE ma_ct = @p0", ma_ct);
			if (dt.Rows.Count == 0) return;
			DataRow dr = dt.Rows[0];
			M_Sl_Ct0 = Public.Get_Int(dr["m_sl_ct0"]);
			M_Ngay_Ct = Public.Get_Int(dr["m_ngay_ct"]);
			Tieu_De_Ct = Public.Get_String(dr["tieu_de_ct"]);
			Tieu_De_Ct2 = Public.Get_String(dr["tieu_de_ct2"]);
			So_Lien = Public.Get_Int(dr["so_lien"]);
		}

		/// <summary>
		/// Reading gives the next number: the last one used with its trailing digits counted up
		/// (PX0009 gives PX0010; none yet gives 1). Setting stores the number as the last used.
		/// </summary>
		public string So_Ct
		{
			get
			{
				string last = Public.Get_String(Sql.Scalar(Public.cn, "SELECT so_ct FROM dmct WHERE ma_ct = @p0", ma_ct)).Trim();
				int i = last.Length;
				while (i > 0 && char.IsDigit(last[i - 1])) i--;
				string digits = last.Substring(i);
				long number = digits == "" ? 0 : long.Parse(digits);
				return last.Substring(0, i) + (number + 1).ToString().PadLeft(digits.Length, '0');
			}
			set
			{
				Sql.Execute(Public.cn, "UPDATE dmct SET so_ct = @p0 WHERE ma_ct = @p1", Strings.Trim(value), ma_ct);
			}
		}

		/// <summary>Refuses, by throwing, a unit that is not in the units table.</summary>
		public static bool CheckSaveVoucher(string ma_dvcs)
		{
			if (Sql.Scalar(Public.cn, "SELECT 1 FROM dmdvcs WHERE ma_dvcs = @p0", Strings.Trim(ma_dvcs)) == null)
				throw new InvalidOperationException((Public.M_LAN == "V" ? "Đơn vị không tồn tại: " : "Unknown unit: ") + ma_dvcs);
			return true;
		}
	}
}

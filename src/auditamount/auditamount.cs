using System;
using System.Data;
using FA.Global;

namespace auditamount
{
	public static class auditamount
	{
		/// <summary>
		/// Spreads a header total over the lines in proportion to the base column, each share
		/// rounded; the rounding difference goes to the largest line so the lines add up to the total.
		/// </summary>
		public static void DistributeAmounts(decimal total, string baseCol, string targetCol, DataView dv, int decimals)
		{
			decimal sumBase = 0;
			foreach (DataRowView drv in dv) sumBase += Public.Get_Decimal(drv[baseCol]);
			if (sumBase == 0) return;
			foreach (DataRowView drv in dv)
				drv[targetCol] = FA.Global.Math.Round(total * Public.Get_Decimal(drv[baseCol]) / sumBase, decimals);
			AuditAmounts(total, targetCol, dv, decimals);
		}

		/// <summary>Puts the difference between the total and the sum of the column on the largest line.</summary>
		public static void AuditAmounts(decimal total, string col, DataView dv, int decimals)
		{
			decimal sum = 0;
			DataRowView largest = null;
			foreach (DataRowView drv in dv)
			{
				decimal value = Public.Get_Decimal(drv[col]);
				sum += value;
				if (largest == null || System.Math.Abs(value) > System.Math.Abs(Public.Get_Decimal(largest[col]))) largest = drv;
			}
			decimal diff = FA.Global.Math.Round(total - sum, decimals);
			if (largest != null && diff != 0) largest[col] = Public.Get_Decimal(largest[col]) + diff;
		}
	}
}

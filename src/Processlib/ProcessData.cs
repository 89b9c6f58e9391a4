using System;
using System.Data;

namespace Processlib
{
	public static class ProcessData
	{
		public static bool List2Browse, MultiSelect, AutoSelectCt, FormFilter, Ma_Kh_Visible;
		public static string SysID, Gridid, DfMa_kh;
		public static DateTime DfDFrom, DfDTo;
		public static DataSet dsImp;
		public static DataView dvImp, dvImp1;

		public static void GetDataFromPrevious(int mode, string srcPh, string srcCt, string srcPhWhere, string srcCtWhere, string srcQty,
			string tgtPh, string tgtCt, string tgtPhWhere, string tgtCtWhere, string tgtQty, string linkStt, string linkLn, string linkSoCt,
			string phFields, string phJoins, string ctFields, string ctJoins)
		{
			throw new NotImplementedException("ProcessData.GetDataFromPrevious: jobs 8-9, taking lines from earlier vouchers");
		}
	}
}

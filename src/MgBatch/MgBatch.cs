using System;
using System.Data;
using System.Windows.Forms;

namespace MgBatch
{
	public static class MgBatch
	{
		public static DataSet GetItemBatch(string ma_ct, DataView dvCt, DataView dvBatch, bool viewMode)
		{
			return null;
		}
	}

	public class frmDetail2 : Form
	{
		public static DataView dv, dvCt;
		public static string gridid, grididCt;
		public static char M_MODE;

		public frmDetail2()
		{
			throw new NotImplementedException("MgBatch.frmDetail2: job 13, lots");
		}
	}
}

using System;
using System.Data;
using System.Windows.Forms;

namespace MgSerial
{
	public static class MgSerial
	{
		public static DataSet GetItemSeris(string ma_ct, DataView dvCt, DataView dvSerial, bool viewMode)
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
			throw new NotImplementedException("MgSerial.frmDetail2: job 12, serial numbers");
		}
	}
}

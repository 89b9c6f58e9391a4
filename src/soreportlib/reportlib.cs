using System;
using System.Data;
using System.Windows.Forms;

namespace soreportlib
{
	public class reportlib
	{
		public static DataTable dtReports;
		public static DataRow drReportData;

		public reportlib(Form form, string rptFile, DataSet ds)
		{
			throw new NotImplementedException("reportlib: job 14, printing");
		}

		public static void InitComboReport(ComboBox cbo, string sysId) { throw new NotImplementedException("reportlib: job 14, printing"); }
		public static string Num2Words(object value) { throw new NotImplementedException("reportlib: job 14, printing"); }
		public static void SetReportVar(string name, object value) { throw new NotImplementedException("reportlib: job 14, printing"); }
		public static void SetReportVars(string sysId) { throw new NotImplementedException("reportlib: job 14, printing"); }
		public static void ShowReport() { throw new NotImplementedException("reportlib: job 14, printing"); }
		public static void PrintReport(int copies) { throw new NotImplementedException("reportlib: job 14, printing"); }
	}
}

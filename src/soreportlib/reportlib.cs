using System;
using System.Data;
using System.Windows.Forms;
using FA.Global;
using Renderer;

namespace soreportlib
{
	/// <summary>
	/// Printing of the suite's screens: the template list of a SysID from the reports table, the
	/// report's variables and the amount in words; the report goes to the renderer.
	/// </summary>
	public class reportlib
	{
		public static DataTable dtReports;
		/// <summary>The header row the report is about; its table prints this row only.</summary>
		public static DataRow drReportData;
		static Report report;

		/// <summary>Starts the report of the template rptFile over the tables of ds; variables set before are dropped.</summary>
		public reportlib(Form form, string rptFile, DataSet ds)
		{
			report = new Report(rptFile, ds);
			drReportData = null;
		}

		/// <summary>Fills the combo with the templates of sysId; item i is row i of dtReports.</summary>
		public static void InitComboReport(ComboBox cbo, string sysId)
		{
			dtReports = Sql.Select(Public.cn, "SELECT rep_id, rep_file, title_v, title_e FROM reports WHERE sysid = @p0 ORDER BY rep_id", sysId);
			cbo.DropDownStyle = ComboBoxStyle.DropDownList;
			cbo.Items.Clear();
			foreach (DataRow dr in dtReports.Rows)
				cbo.Items.Add(Public.Get_String(dr["rep_id"]) + " - " + Public.Get_String(dr[Public.M_LAN == "V" ? "title_v" : "title_e"]));
			if (cbo.Items.Count > 0) cbo.SelectedIndex = 0;
		}

		public static void SetReportVar(string name, object value)
		{
			report.SetVariable(name, value);
		}

		/// <summary>Adds the suite's variables: the company name and address.</summary>
		public static void SetReportVars(string sysId)
		{
			SetReportVar("company_name", Options.Str("COMPANY_NAME"));
			SetReportVar("company_address", Options.Str("COMPANY_ADDRESS"));
		}

		public static void ShowReport()
		{
			Prepare().Preview();
		}

		public static void PrintReport(int copies)
		{
			Prepare().Print(copies);
		}

		static Report Prepare()
		{
			if (drReportData != null)
				foreach (DataTable dt in report.Data.Tables)
					if (dt.TableName == drReportData.Table.TableName)
					{
						dt.Clear();
						dt.ImportRow(drReportData);
					}
			return report;
		}

		static readonly string[] DigitsV = { "không", "một", "hai", "ba", "bốn", "năm", "sáu", "bảy", "tám", "chín" };
		static readonly string[] ScalesV = { "", " nghìn", " triệu" };
		static readonly string[] OnesE = { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten",
			"eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
		static readonly string[] TensE = { "", "", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };
		static readonly string[] ScalesE = { "", " thousand", " million" };

		/// <summary>
		/// The whole amount in words, in Vietnamese when M_LAN is "V" and in English otherwise, with
		/// a capital first letter and the currency: 1250000 is "Một triệu hai trăm năm mươi nghìn đồng".
		/// </summary>
		public static string Num2Words(object value)
		{
			decimal amount = FA.Global.Math.Round(System.Math.Abs(Public.Get_Decimal(value)), 0);
			bool vn = Public.M_LAN == "V";
			string words = amount == 0 ? (vn ? "không" : "zero") : Words(amount, vn);
			return char.ToUpper(words[0]) + words.Substring(1) + (vn ? " đồng" : " dong");
		}

		// Groups of three digits below a billion, read with their scale; what lies above is read
		// the same way followed by "tỷ"/"billion". After the first group a group reads its zero
		// hundreds in Vietnamese (một nghìn không trăm linh năm).
		static string Words(decimal amount, bool vn)
		{
			decimal billions = decimal.Truncate(amount / 1000000000m);
			long rest = (long)(amount - billions * 1000000000m);
			string words = billions > 0 ? Words(billions, vn) + (vn ? " tỷ" : " billion") : "";
			for (int scale = 2; scale >= 0; scale--)
			{
				int group = (int)(rest / (long)System.Math.Pow(1000, scale) % 1000);
				if (group == 0) continue;
				string text = vn ? GroupV(group, words != "") + ScalesV[scale] : GroupE(group) + ScalesE[scale];
				words += (words == "" ? "" : " ") + text;
			}
			return words;
		}

		static string GroupV(int group, bool full)
		{
			int h = group / 100, t = group / 10 % 10, u = group % 10;
			string words = h > 0 || full ? DigitsV[h] + " trăm" : "";
			if (t == 0 && u > 0 && words != "") words += " linh";
			else if (t == 1) words += " mười";
			else if (t > 1) words += " " + DigitsV[t] + " mươi";
			if (u == 1 && t > 1) words += " mốt";
			else if (u == 5 && t > 0) words += " lăm";
			else if (u > 0) words += " " + DigitsV[u];
			return words.Trim();
		}

		static string GroupE(int group)
		{
			int h = group / 100, r = group % 100;
			string words = h > 0 ? OnesE[h] + " hundred" : "";
			if (r > 0)
				words += (words == "" ? "" : " ") + (r < 20 ? OnesE[r] : TensE[r / 10] + (r % 10 > 0 ? "-" + OnesE[r % 10] : ""));
			return words;
		}
	}
}

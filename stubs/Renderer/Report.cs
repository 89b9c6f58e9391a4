// Stand-in for the report renderer behind soreportlib (the suite prints through a report engine
// and its template files; a renderer is not rebuilt). A report is a template name, variables and
// the rows of each table, turned into plain text: Preview shows the text in a modal window, Print
// writes each copy as a text file to the folder named by the App.config setting print_path
// (relative to the program folder unless absolute).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Renderer
{
	public class Report
	{
		public string Template;
		public List<KeyValuePair<string, object>> Variables = new List<KeyValuePair<string, object>>();
		public DataSet Data;

		public Report(string template, DataSet data)
		{
			Template = template;
			Data = data;
		}

		/// <summary>Sets a variable; a name set again keeps its place and takes the new value.</summary>
		public void SetVariable(string name, object value)
		{
			int i = Variables.FindIndex(v => v.Key == name);
			KeyValuePair<string, object> item = new KeyValuePair<string, object>(name, value);
			if (i < 0) Variables.Add(item);
			else Variables[i] = item;
		}

		/// <summary>The report as text: template, variables, then each table with the columns that hold a value.</summary>
		public string ToText()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("Template: " + Path.GetFileName(Template));
			foreach (KeyValuePair<string, object> v in Variables)
				sb.AppendLine(v.Key + ": " + Text(v.Value));
			foreach (DataTable dt in Data.Tables)
			{
				sb.AppendLine();
				sb.AppendLine("[" + dt.TableName + "] " + dt.Rows.Count + " row(s)");
				DataColumn[] cols = dt.Columns.Cast<DataColumn>().Where(c => dt.Rows.Cast<DataRow>().Any(r => Text(r[c]).Trim() != "")).ToArray();
				int[] widths = cols.Select(c => System.Math.Max(c.ColumnName.Length, dt.Rows.Cast<DataRow>().Select(r => Text(r[c]).Length).DefaultIfEmpty(0).Max())).ToArray();
				sb.AppendLine(string.Join(" | ", cols.Select((c, i) => c.ColumnName.PadRight(widths[i]))).TrimEnd());
				foreach (DataRow dr in dt.Rows)
					sb.AppendLine(string.Join(" | ", cols.Select((c, i) => Text(dr[c]).PadRight(widths[i]))).TrimEnd());
			}
			return sb.ToString();
		}

		static string Text(object value)
		{
			if (value is DateTime)
				return ((DateTime)value).ToString(((DateTime)value).TimeOfDay == TimeSpan.Zero ? "dd/MM/yyyy" : "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
			return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
		}

		/// <summary>Shows the report's text in a modal window.</summary>
		public void Preview()
		{
			using (Form frm = new Form())
			{
				frm.Text = Path.GetFileName(Template);
				frm.StartPosition = FormStartPosition.CenterScreen;
				frm.ClientSize = new Size(900, 600);
				TextBox txt = new TextBox();
				txt.Multiline = true;
				txt.ReadOnly = true;
				txt.WordWrap = false;
				txt.ScrollBars = ScrollBars.Both;
				txt.Font = new Font(FontFamily.GenericMonospace, 10);
				txt.Dock = DockStyle.Fill;
				txt.Text = ToText();
				Button close = new Button();
				close.Text = "Close";
				close.DialogResult = DialogResult.OK;
				close.Dock = DockStyle.Bottom;
				frm.Controls.Add(txt);
				frm.Controls.Add(close);
				frm.AcceptButton = frm.CancelButton = close;
				frm.ActiveControl = close;
				frm.ShowDialog();
			}
		}

		/// <summary>Writes copies text files, one a copy, to the print folder; returns their paths.</summary>
		public string[] Print(int copies)
		{
			string folder = ConfigurationManager.AppSettings["print_path"];
			if (string.IsNullOrEmpty(folder)) folder = "printed";
			folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
			Directory.CreateDirectory(folder);
			string stamp = DateTime.Now.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture) + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
			string text = ToText();
			string[] files = new string[copies];
			for (int i = 0; i < copies; i++)
			{
				files[i] = Path.Combine(folder, Path.GetFileNameWithoutExtension(Template) + "_" + stamp + "_" + (i + 1) + ".txt");
				File.WriteAllText(files[i], "Copy " + (i + 1) + "/" + copies + Environment.NewLine + text, Encoding.UTF8);
			}
			return files;
		}
	}
}

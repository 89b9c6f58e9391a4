using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FA.Global
{
	public static class Math
	{
		/// <summary>Rounds half away from zero, as amounts are rounded on paper: 2.345 to 2 places is 2.35.</summary>
		public static decimal Round(decimal value, int decimals)
		{
			return System.Math.Round(value, System.Math.Max(0, System.Math.Min(decimals, 28)), MidpointRounding.AwayFromZero);
		}
	}

	public static class Strings
	{
		public static string Trim(string value)
		{
			return value == null ? "" : value.Trim();
		}

		public static string PadL(string value, int length, char ch)
		{
			return (value ?? "").PadLeft(length, ch);
		}

		/// <summary>True when item is one whole entry of the comma-separated list.</summary>
		public static bool InList(string list, string item)
		{
			return (list ?? "").Split(',').Any(x => x.Trim() == Trim(item));
		}
	}

	/// <summary>The suite's message boxes: a small modal form with the text and its buttons.</summary>
	public static class Msg
	{
		public class MsgForm : System.Windows.Forms.Form
		{
			public Label lblText = new Label();

			public MsgForm(string text, bool question)
			{
				Text = Public.SysID;
				FormBorderStyle = FormBorderStyle.FixedDialog;
				StartPosition = FormStartPosition.CenterScreen;
				MinimizeBox = MaximizeBox = false;
				ClientSize = new Size(380, 120);
				lblText.Text = text;
				lblText.SetBounds(12, 12, 356, 60);
				Controls.Add(lblText);
				Button ok = new Button();
				ok.Text = question ? (Public.M_LAN == "V" ? "&Có" : "&Yes") : "OK";
				ok.DialogResult = question ? DialogResult.Yes : DialogResult.OK;
				ok.SetBounds(question ? 110 : 150, 82, 80, 26);
				Controls.Add(ok);
				AcceptButton = ok;
				if (question)
				{
					Button no = new Button();
					no.Text = Public.M_LAN == "V" ? "&Không" : "&No";
					no.DialogResult = DialogResult.No;
					no.SetBounds(200, 82, 80, 26);
					Controls.Add(no);
					CancelButton = no;
				}
			}
		}

		public static void Alert(string text)
		{
			using (MsgForm frm = new MsgForm(text, false))
				frm.ShowDialog();
		}

		/// <summary>Asks a yes/no question; 1 is yes, 0 is no.</summary>
		public static int Question(string text, int buttons)
		{
			using (MsgForm frm = new MsgForm(text, true))
				return frm.ShowDialog() == DialogResult.Yes ? 1 : 0;
		}
	}
}

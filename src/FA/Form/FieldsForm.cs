using System;
using System.Drawing;
using System.Windows.Forms;
using FA.Global;

namespace FA.Form
{
	/// <summary>The suite's small dialogs: a label and a field a row, and the buttons under them.</summary>
	public class FieldsForm : System.Windows.Forms.Form
	{
		int rows, width = 335;

		public FieldsForm()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
		}

		/// <summary>The next row: its label and its field.</summary>
		protected void AddRow(string text, System.Windows.Forms.Control box, int boxWidth = 190)
		{
			Label label = new Label();
			label.Text = text;
			label.SetBounds(12, 15 + rows * 30, 120, 20);
			box.SetBounds(135, 12 + rows * 30, boxWidth, 22);
			Controls.Add(label);
			Controls.Add(box);
			width = System.Math.Max(width, 150 + boxWidth);
			rows++;
		}

		/// <summary>
		/// The buttons under the rows, right-aligned, each closing the dialog with its result (None:
		/// its own Click decides). Enter presses the one of OK (else the first), Esc the one of Cancel.
		/// </summary>
		protected Button[] AddButtons(string[] texts, DialogResult[] results)
		{
			ClientSize = new Size(width, 60 + rows * 30);
			Button[] buttons = new Button[texts.Length];
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i] = new Button();
				buttons[i].Text = texts[i];
				buttons[i].DialogResult = results[i];
				buttons[i].SetBounds(width - 15 - (buttons.Length - i) * 90 + 5, ClientSize.Height - 38, 85, 26);
				Controls.Add(buttons[i]);
				if (results[i] == DialogResult.OK || AcceptButton == null) AcceptButton = buttons[i];
				if (results[i] == DialogResult.Cancel) CancelButton = buttons[i];
			}
			return buttons;
		}

		/// <summary>OK and Cancel; OK is returned.</summary>
		protected Button AddOkCancel(DialogResult ok = DialogResult.OK)
		{
			return AddButtons(new string[] { "OK", Public.M_LAN == "V" ? "Hủy" : "Cancel" }, new DialogResult[] { ok, DialogResult.Cancel })[0];
		}
	}
}

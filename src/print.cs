using System;
using System.Drawing;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace voucher
{
	/// <summary>The print dialog: title, copies, original documents and template; Preview answers Yes, Print OK.</summary>
	public class print : Form
	{
		public FATextBox txtTitle = new FATextBox();
		public FANumeric txtSo_Lien = new FANumeric();
		public FATextBox txtSo_Ct_Goc = new FATextBox();
		public ComboBox cboMau_Bao_Cao = new ComboBox();

		public print()
		{
			bool vn = Public.M_LAN == "V";
			Text = vn ? "In chứng từ" : "Print";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			ClientSize = new Size(400, 170);
			string[] labels = vn ? new string[] { "Tiêu đề:", "Số liên:", "Số chứng từ gốc:", "Mẫu báo cáo:" } : new string[] { "Title:", "Copies:", "Original documents:", "Template:" };
			System.Windows.Forms.Control[] inputs = { txtTitle, txtSo_Lien, txtSo_Ct_Goc, cboMau_Bao_Cao };
			for (int i = 0; i < inputs.Length; i++)
			{
				Label label = new Label();
				label.Text = labels[i];
				label.SetBounds(12, 15 + i * 28, 120, 20);
				inputs[i].SetBounds(135, 12 + i * 28, i == 1 || i == 2 ? 80 : 250, 22);
				Controls.Add(label);
				Controls.Add(inputs[i]);
			}
			string[] texts = vn ? new string[] { "&Xem", "&In", "Hủy" } : new string[] { "Pre&view", "&Print", "Cancel" };
			DialogResult[] results = { DialogResult.Yes, DialogResult.OK, DialogResult.Cancel };
			Button[] buttons = new Button[3];
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i] = new Button();
				buttons[i].Text = texts[i];
				buttons[i].DialogResult = results[i];
				buttons[i].SetBounds(115 + i * 95, 132, 85, 26);
				Controls.Add(buttons[i]);
			}
			AcceptButton = buttons[1];
			CancelButton = buttons[2];
		}
	}
}

/*
 * Lays out a print dialog with four labelled rows and three buttons, captioned in the language of
 * M_LAN; the caller reads the public fields after ShowDialog.
 */
using System;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace voucher
{
	/// <summary>The print dialog: title, copies, original documents and template; Preview answers Yes, Print OK.</summary>
	public class print : FA.Form.FieldsForm
	{
		public FATextBox txtTitle = new FATextBox();
		public FANumeric txtSo_Lien = new FANumeric();
		public FATextBox txtSo_Ct_Goc = new FATextBox();
		public ComboBox cboMau_Bao_Cao = new ComboBox();

		public print()
		{
			bool vn = Public.M_LAN == "V";
			Text = vn ? "In chứng từ" : "Print";
			AddRow(vn ? "Tiêu đề:" : "Title:", txtTitle, 250);
			AddRow(vn ? "Số liên:" : "Copies:", txtSo_Lien, 80);
			AddRow(vn ? "Số chứng từ gốc:" : "Original documents:", txtSo_Ct_Goc, 80);
			AddRow(vn ? "Mẫu báo cáo:" : "Template:", cboMau_Bao_Cao, 250);
			// Captions and results pair by index, so both arrays must keep the same length and
			// order.
			AddButtons(vn ? new string[] { "&Xem", "&In", "Hủy" } : new string[] { "Pre&view", "&Print", "Cancel" },
				new DialogResult[] { DialogResult.Yes, DialogResult.OK, DialogResult.Cancel });
		}
	}
}

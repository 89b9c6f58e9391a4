using System;
using System.Windows.Forms;
using FA.Form.Control;

namespace voucher
{
	public class print : Form
	{
		public FATextBox txtTitle = new FATextBox();
		public FANumeric txtSo_Lien = new FANumeric();
		public FATextBox txtSo_Ct_Goc = new FATextBox();
		public ComboBox cboMau_Bao_Cao = new ComboBox();

		public print()
		{
			throw new NotImplementedException("print: job 14, printing");
		}
	}
}

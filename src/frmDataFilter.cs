using System;
using System.Windows.Forms;

namespace voucher
{
	public class frmDataFilter : Form
	{
		public frmDataFilter()
		{
			throw new NotImplementedException("frmDataFilter: jobs 10-11, filter of source vouchers");
		}
	}
}

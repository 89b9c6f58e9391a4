using System;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace voucher
{
	/// <summary>
	/// Filter of the source vouchers before a retrieve: customer, number, date from and to, and
	/// for the receipts (get_data_from 3, 4) the unit. It starts from the voucher's statics and on
	/// OK writes them back: always ngay_ct_loc2 and ma_kh_loc, then so_ct_loc and ngay_ct_loc (2)
	/// or so_pn_loc, ngay_pn_loc and ma_dvcs_loc (3, 4).
	/// </summary>
	public class frmDataFilter : FA.Form.FieldsForm
	{
		public FATextBox txtMa_kh = new FATextBox();
		public FATextBox txtSo_ct = new FATextBox();
		public FADateTime txtNgay_ct = new FADateTime();
		public FADateTime txtNgay_ct2 = new FADateTime();
		public FATextBox txtMa_dvcs = new FATextBox();
		public Button btnOk;
		readonly bool pn = voucher.get_data_from == 3 || voucher.get_data_from == 4;

		// The callers set the statics between new and ShowDialog: the dialog is built from them here.
		protected override void OnLoad(EventArgs e)
		{
			bool vn = Public.M_LAN == "V";
			AddRow(voucher.lblma_kh_loc != "" ? voucher.lblma_kh_loc : vn ? "Mã khách:" : "Customer:", txtMa_kh);
			AddRow(voucher.lblso_ct_loc != "" ? voucher.lblso_ct_loc : vn ? "Số chứng từ:" : "Number:", txtSo_ct);
			AddRow(voucher.lblngay_ct_loc != "" ? voucher.lblngay_ct_loc : vn ? "Từ ngày:" : "Date from:", txtNgay_ct);
			AddRow(vn ? "Đến ngày:" : "Date to:", txtNgay_ct2);
			if (pn) AddRow(vn ? "Đơn vị:" : "Unit:", txtMa_dvcs);

			DateTime from = pn ? voucher.ngay_pn_loc : voucher.ngay_ct_loc;
			txtMa_kh.Value = voucher.ma_kh_loc;
			txtSo_ct.Value = pn ? voucher.so_pn_loc : voucher.so_ct_loc;
			// Both dates start at the date given (the voucher's); no date leaves the box empty.
			txtNgay_ct.Value = txtNgay_ct2.Value = from > Public.GetEmptyDate() ? (object)from : DBNull.Value;
			txtMa_dvcs.Value = voucher.ma_dvcs_loc;

			btnOk = AddOkCancel();
			base.OnLoad(e);
		}

		// The values are written however the dialog ends with OK (button, Enter).
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				voucher.ma_kh_loc = Public.Get_String(txtMa_kh.Value).Trim();
				voucher.ngay_ct_loc2 = Public.Get_DateTime(txtNgay_ct2.Value);
				if (pn)
				{
					voucher.so_pn_loc = Public.Get_String(txtSo_ct.Value).Trim();
					voucher.ngay_pn_loc = Public.Get_DateTime(txtNgay_ct.Value);
					voucher.ma_dvcs_loc = Public.Get_String(txtMa_dvcs.Value).Trim();
				}
				else
				{
					voucher.so_ct_loc = Public.Get_String(txtSo_ct.Value).Trim();
					voucher.ngay_ct_loc = Public.Get_DateTime(txtNgay_ct.Value);
				}
			}
			base.OnFormClosing(e);
		}
	}
}

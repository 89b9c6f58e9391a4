/*
 * Collects date, number and customer filters and adds them to voucherlib.voucherlib.PhWhereBase as
 * a WHERE clause. On OK, the clause is passed to voucherlib.voucherlib.Reload, and the dialog
 * closes only if that call does not throw.
 */
using System;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace voucher
{
	/// <summary>The search dialog: date range, voucher number and customer; OK reloads the matching vouchers.</summary>
	public class search : FA.Form.FieldsForm
	{
		public FADateTime txtNgay_Ct1 = new FADateTime();
		public FADateTime txtNgay_Ct2 = new FADateTime();
		public FATextBox txtSo_Ct = new FATextBox();
		public FATextBox txtMa_Kh = new FATextBox();
		public Button btnOk;

		public search()
		{
			bool vn = Public.M_LAN == "V";
			AddRow(vn ? "Từ ngày:" : "Date from:", txtNgay_Ct1, 200);
			AddRow(vn ? "Đến ngày:" : "Date to:", txtNgay_Ct2, 200);
			AddRow(vn ? "Số chứng từ:" : "Number:", txtSo_Ct, 200);
			AddRow(vn ? "Mã khách:" : "Customer:", txtMa_Kh, 200);
			// Both dates start null, so a date the user leaves untouched adds no bound.
			txtNgay_Ct1.Value = txtNgay_Ct2.Value = DBNull.Value;
			// DialogResult.None keeps OK from closing the form by itself; btnOk_Click sets the
			// result after the reload succeeds.
			btnOk = AddOkCancel(DialogResult.None);
			btnOk.Click += new EventHandler(btnOk_Click);
		}

		/// <summary>The base filter narrowed by the fields filled in; a number or code matches as a prefix.</summary>
		public string GetWhere()
		{
			string where = voucherlib.voucherlib.PhWhereBase;
			// A null date reads as the empty date, which is not greater than itself, so only a
			// filled date adds a condition, written as a yyyy-MM-dd literal.
			if (Public.Get_DateTime(txtNgay_Ct1.Value) > Public.GetEmptyDate())
				where += " AND ngay_ct >= '" + Public.Convert_to_en_US(txtNgay_Ct1.Value) + "'";
			if (Public.Get_DateTime(txtNgay_Ct2.Value) > Public.GetEmptyDate())
				where += " AND ngay_ct <= '" + Public.Convert_to_en_US(txtNgay_Ct2.Value) + "'";
			string so_ct = FA.Data.SqlText.Escape(Strings.Trim(Public.Get_String(txtSo_Ct.Value)));
			if (so_ct != "") where += " AND trim(so_ct) LIKE '" + so_ct + "%'";
			string ma_kh = FA.Data.SqlText.Escape(Strings.Trim(Public.Get_String(txtMa_Kh.Value)));
			if (ma_kh != "") where += " AND ma_kh LIKE '" + ma_kh + "%'";
			return where;
		}

		void btnOk_Click(object sender, EventArgs e)
		{
			try
			{
				voucherlib.voucherlib.Reload(GetWhere());
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				Public.PrintError(ex);
			}
		}
	}
}

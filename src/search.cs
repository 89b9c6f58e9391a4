using System;
using System.Drawing;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace voucher
{
	/// <summary>The search dialog: date range, voucher number and customer; OK reloads the matching vouchers.</summary>
	public class search : Form
	{
		public FADateTime txtNgay_Ct1 = new FADateTime();
		public FADateTime txtNgay_Ct2 = new FADateTime();
		public FATextBox txtSo_Ct = new FATextBox();
		public FATextBox txtMa_Kh = new FATextBox();
		public Button btnOk = new Button();

		public search()
		{
			bool vn = Public.M_LAN == "V";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			ClientSize = new Size(330, 170);
			string[] labels = vn ? new string[] { "Từ ngày:", "Đến ngày:", "Số chứng từ:", "Mã khách:" } : new string[] { "Date from:", "Date to:", "Number:", "Customer:" };
			System.Windows.Forms.Control[] inputs = { txtNgay_Ct1, txtNgay_Ct2, txtSo_Ct, txtMa_Kh };
			for (int i = 0; i < inputs.Length; i++)
			{
				Label label = new Label();
				label.Text = labels[i];
				label.SetBounds(12, 15 + i * 28, 100, 20);
				inputs[i].SetBounds(115, 12 + i * 28, 200, 22);
				Controls.Add(label);
				Controls.Add(inputs[i]);
			}
			txtNgay_Ct1.Value = txtNgay_Ct2.Value = DBNull.Value;
			btnOk.Text = "OK";
			btnOk.SetBounds(135, 130, 80, 26);
			btnOk.Click += new EventHandler(btnOk_Click);
			Button btnCancel = new Button();
			btnCancel.Text = vn ? "Hủy" : "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(225, 130, 80, 26);
			Controls.Add(btnOk);
			Controls.Add(btnCancel);
			AcceptButton = btnOk;
			CancelButton = btnCancel;
		}

		/// <summary>The base filter narrowed by the fields filled in; a number or code matches as a prefix.</summary>
		public string GetWhere()
		{
			string where = voucherlib.voucherlib.PhWhereBase;
			if (Public.Get_DateTime(txtNgay_Ct1.Value) > Public.GetEmptyDate())
				where += " AND ngay_ct >= '" + Public.Convert_to_en_US(txtNgay_Ct1.Value) + "'";
			if (Public.Get_DateTime(txtNgay_Ct2.Value) > Public.GetEmptyDate())
				where += " AND ngay_ct <= '" + Public.Convert_to_en_US(txtNgay_Ct2.Value) + "'";
			string so_ct = Strings.Trim(Public.Get_String(txtSo_Ct.Value)).Replace("'", "''");
			if (so_ct != "") where += " AND trim(so_ct) LIKE '" + so_ct + "%'";
			string ma_kh = Strings.Trim(Public.Get_String(txtMa_Kh.Value)).Replace("'", "''");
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

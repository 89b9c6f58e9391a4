/*
 * Shows a modal login dialog whose OK button checks the user name and the MD5 hex of the password
 * against the users table. On a match, the Session fields take the user's id, unit and admin flag.
 * CheckRights then answers from those fields and the rights table for the current SysID. isLogin
 * returns true only after a successful login.
 */
using System;
using System.Data;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace FA.Global
{
	/// <summary>Login against the users table and rights from the rights table.</summary>
	public static class Security
	{
		public class LoginForm : System.Windows.Forms.Form
		{
			public TextBox txtUser = new TextBox();
			public TextBox txtPassword = new TextBox();
			public Label lblError = new Label();
			public Button btnOk = new Button();

			public LoginForm()
			{
				bool vn = Public.M_LAN == "V";
				Text = vn ? "Đăng nhập" : "Login";
				FormBorderStyle = FormBorderStyle.FixedDialog;
				StartPosition = FormStartPosition.CenterScreen;
				MinimizeBox = MaximizeBox = false;
				ClientSize = new Size(300, 150);
				Label lblUser = new Label();
				lblUser.Text = vn ? "Người dùng:" : "User:";
				lblUser.SetBounds(12, 15, 90, 20);
				Label lblPassword = new Label();
				lblPassword.Text = vn ? "Mật khẩu:" : "Password:";
				lblPassword.SetBounds(12, 45, 90, 20);
				txtUser.SetBounds(105, 12, 180, 22);
				txtUser.Name = "txtUser";
				txtPassword.SetBounds(105, 42, 180, 22);
				txtPassword.Name = "txtPassword";
				txtPassword.UseSystemPasswordChar = true;
				lblError.SetBounds(12, 72, 280, 20);
				lblError.ForeColor = Color.Red;
				btnOk.Text = "OK";
				btnOk.SetBounds(105, 110, 80, 26);
				btnOk.Click += new EventHandler(btnOk_Click);
				Button btnCancel = new Button();
				btnCancel.Text = vn ? "Hủy" : "Cancel";
				// Cancel closes the dialog with DialogResult.Cancel, so isLogin returns false.
				btnCancel.DialogResult = DialogResult.Cancel;
				btnCancel.SetBounds(195, 110, 80, 26);
				Controls.AddRange(new Control[] { lblUser, txtUser, lblPassword, txtPassword, lblError, btnOk, btnCancel });
				AcceptButton = btnOk;
				CancelButton = btnCancel;
			}

			void btnOk_Click(object sender, EventArgs e)
			{
				// The user name is trimmed, but the password is passed as typed.
				if (CheckLogin(txtUser.Text.Trim(), txtPassword.Text))
					DialogResult = DialogResult.OK;
				else
				{
					lblError.Text = Public.M_LAN == "V" ? "Sai tên người dùng hoặc mật khẩu." : "Wrong user name or password.";
					// A failed try clears the password and keeps the dialog open for another
					// attempt.
					txtPassword.Text = "";
					txtPassword.Focus();
				}
			}
		}

		static string Md5(string text)
		{
			using (MD5 md5 = MD5.Create())
			{
				StringBuilder sb = new StringBuilder();
				// Lowercase hex, two digits per byte, 32 characters in all; the stored password
				// column must hold the same form to match.
				foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text))) sb.Append(b.ToString("x2"));
				return sb.ToString();
			}
		}

		/// <summary>Checks the user and password; on success the session takes the user's id and unit.</summary>
		public static bool CheckLogin(string user, string password)
		{
			DataTable dt = Sql.Select(Public.cn, "SELECT user_id, ma_dvcs, is_admin FROM users WHERE user_name = @p0 AND password = @p1", user, Md5(password));
			// If several rows match, the first one fills the session.
			if (dt.Rows.Count == 0) return false;
			Session.CurrUserId = Public.Get_Int(dt.Rows[0]["user_id"]);
			Session.DfUnit = Public.Get_String(dt.Rows[0]["ma_dvcs"]).Trim();
			Session.IsAdmin = Public.Get_Int(dt.Rows[0]["is_admin"]) == 1;
			return true;
		}

		public static bool isLogin()
		{
			using (LoginForm frm = new LoginForm())
				return frm.ShowDialog() == DialogResult.OK;
		}

		public static bool CheckRights(string right)
		{
			// Admins pass every right without a query.
			if (Session.IsAdmin) return true;
			// Any matching row grants the right; Scalar turns no row into null.
			return Sql.Scalar(Public.cn, "SELECT 1 FROM rights WHERE user_id = @p0 AND sysid = @p1 AND right_name = @p2", Session.CurrUserId, Public.SysID, right) != null;
		}
	}
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FA.Global;
using VL = voucherlib.voucherlib;

namespace tests
{
	/// <summary>
	/// Runs the program as a user starts it (MainApp.Main with its arguments), answers the login
	/// and the dialogs it opens, and runs a test's body on the shown voucher form.
	/// </summary>
	public static class App
	{
		/// <summary>Texts of the message boxes shown during the last run.</summary>
		public static List<string> Messages = new List<string>();
		/// <summary>Answers for the next dialogs (other than the login), in order; a dialog with no answer fails the test.</summary>
		public static Queue<Action<Form>> Answers = new Queue<Action<Form>>();
		/// <summary>The answer that presses the dialog's default button.</summary>
		public static readonly Action<Form> Ok = d => d.DialogResult = ((Button)d.AcceptButton).DialogResult;
		public static string User = "admin", Password = "admin";
		static readonly string Root = FindRoot();

		static string FindRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (dir != null && !Directory.Exists(Path.Combine(dir, "db"))) dir = Path.GetDirectoryName(dir);
			return dir;
		}

		/// <summary>Recreates the test database from db/ and loads the test's own data.</summary>
		public static void ResetDb(string sql = null)
		{
			if (Public.cn != null) Public.cn.Close();
			Npgsql.NpgsqlConnection.ClearAllPools();
			Shell("bash", Path.Combine(Root, "db", "create.sh") + " " + Public.Setting("database", "voucher_test"));
			Public.CreateConnetion();
			Public.CreatePublic();
			if (sql != null) Sql.Execute(Public.cn, sql);
		}

		static void Shell(string file, string args)
		{
			ProcessStartInfo psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
			if (Environment.GetEnvironmentVariable("PGHOST") == null) psi.EnvironmentVariables["PGHOST"] = "localhost";
			using (Process p = Process.Start(psi))
			{
				string err = p.StandardError.ReadToEnd();
				p.WaitForExit();
				if (p.ExitCode != 0) throw new Exception(file + " " + args + ": " + err);
			}
		}

		public static voucher.voucher Form { get { return VL.frmVoucher as voucher.voucher; } }

		/// <summary>Starts the program with args, logs in, runs body on the loaded form, then closes it.</summary>
		public static void Run(string[] args, Action<voucher.voucher> body)
		{
			Messages.Clear();
			VL.FinishedLoad = false;
			VL.M_MODE = 'U';
			VL.vlib = null;
			VL.drvPh = null;
			VL.frmVoucher = null;
			voucher.MainApp.IsInitComponent = false;
			Exception failure = null;
			bool started = false, closing = false;
			// Two timers: Mono does not re-enter a timer's tick, so the one that answers dialogs
			// must not be the one running the body (which waits in those dialogs).
			Timer timer = new Timer { Interval = 50 }, bodyTimer = new Timer { Interval = 50 };
			HashSet<Form> answered = new HashSet<Form>();
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (!f.Visible || f == VL.frmVoucher || !answered.Add(f)) continue;
					EventHandler hidden = null;
					hidden = (o, a) => { if (!f.Visible) { answered.Remove(f); f.VisibleChanged -= hidden; } };
					f.VisibleChanged += hidden;
					if (f is Security.LoginForm)
					{
						Security.LoginForm login = (Security.LoginForm)f;
						login.txtUser.Text = User;
						login.txtPassword.Text = Password;
						login.btnOk.PerformClick();
						if (login.DialogResult != DialogResult.OK) login.DialogResult = DialogResult.Cancel;
					}
					else if (f.Modal || f is Msg.MsgForm)
					{
						string text = f is Msg.MsgForm ? ((Msg.MsgForm)f).lblText.Text : f.Text;
						if (f is Msg.MsgForm) Messages.Add(text);
						// The answer runs from the dialog's own message loop, so a dialog it opens in
						// turn is answered by this timer too.
						// Closing the form validates every field under Mono: the lookups that shows are cancelled.
						Action<Form> answer = Answers.Count > 0 ? Answers.Dequeue() : closing ? d => d.DialogResult = DialogResult.Cancel : (Action<Form>)null;
						f.BeginInvoke((Action)(() =>
						{
							try
							{
								if (answer == null) throw new Exception("a dialog the test did not expect: " + text);
								answer(f);
							}
							catch (Exception ex) { if (failure == null) failure = new Exception("answering " + f.GetType().Name, ex); }
							if (f.DialogResult == DialogResult.None && f.Visible && failure != null) f.DialogResult = DialogResult.Cancel;
						}));
					}
				}
			};
			bodyTimer.Tick += (s, e) =>
			{
				if (started || !VL.FinishedLoad || VL.frmVoucher == null || !VL.frmVoucher.Visible) return;
				started = true;
				bodyTimer.Stop();
				try { body((voucher.voucher)VL.frmVoucher); }
				catch (Exception ex) { failure = ex; }
				VL.M_MODE = 'U';
				closing = true;
				VL.frmVoucher.Close();
			};
			bodyTimer.Start();
			timer.Start();
			try
			{
				typeof(voucher.MainApp).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
				bodyTimer.Dispose();
				Answers.Clear();
				if (Public.cn == null || Public.cn.State != System.Data.ConnectionState.Open) Public.CreateConnetion();
			}
			if (failure != null) throw new Exception("test body failed", failure);
		}

		/// <summary>The value of a cell of the detail grid, by data row (0-based) and column name.</summary>
		public static object Cell(int row, string col)
		{
			return VL.ListDataViews[1][row][col];
		}
	}
}

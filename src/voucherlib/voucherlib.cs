using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace voucherlib
{
	/// <summary>
	/// The generic voucher engine: it holds the voucher's tables, views, grid and current row,
	/// runs the menu commands and calls the form's own methods (New, Save, vFCRate ...) by name.
	/// Modes: 'U' browse, 'A' add, 'E' edit.
	/// </summary>
	public class voucherlib
	{
		public static string PhOrderDefault = "ngay_ct DESC, so_ct DESC, stt_rec DESC";
		public static string CtOrderDefault = "stt_rec, ln";
		public static string Ma_Ct = "";
		public static FA.Business.DmCt boDmct;
		public static FA.Business.BusinessTier boVoucher;
		public static DataSet dsVoucher;
		public static string[] ListTableNames;
		public static System.Windows.Forms.Form frmVoucher;
		public static System.Windows.Forms.Form frmSearch;
		public static System.Windows.Forms.Control frmVoucherFirstControl;
		public static voucherlib vlib;
		public static DataTable[] ListDataTables;
		public static DataView[] ListDataViews;
		public static FAGrid[] ListGridDetails;
		public static bool FinishedLoad;
		public static DataRowView drvPh;
		public static string curVoucherID = "";
		public static char M_MODE = 'U';
		public static string Ma_Nt = "";
		public static decimal Ty_Gia = 1;
		public static System.Windows.Forms.Control txtTy_Gia;
		public static FATextBox txtMa_Nt;
		public static FACombo cboAction;
		public static BindingManagerBase cmPh;
		public static int posPh = -1;
		static StatusBar statusBar;

		public static string PhWhereBase = "1=1";

		/// <summary>The voucher filter; the first one given stays the base that every search narrows.</summary>
		public static string GetPhWhere(string where)
		{
			if (vlib == null) PhWhereBase = where;
			return where;
		}

		/// <summary>Reads the vouchers again with a filter and rebuilds the tables, views, bindings and position.</summary>
		public static void Reload(string where)
		{
			if (M_MODE != 'U') return;
			boVoucher.PhWhere = GetPhWhere(where);
			DataSet ds = boVoucher.ReadData();
			if (boVoucher.Exception != null) throw boVoucher.Exception;
			cmPh.PositionChanged -= new EventHandler(cmPh_PositionChanged);
			dsVoucher = ds;
			VoucherInit(false);
			ListDataViews[0].RowFilter = "status <> '*'";
			ListDataViews[1].Sort = "stt_rec, ln";
			SetDBindings();
			cmPh_PositionChanged(null, null);
		}

		/// <summary>Builds the tables, views and detail grid over dsVoucher.</summary>
		public static void VoucherInit(bool first)
		{
			ListDataTables = ListTableNames.Select(name => dsVoucher.Tables[name]).ToArray();
			ListDataViews = ListDataTables.Select(table => new DataView(table)).ToArray();
			if (first)
			{
				ListGridDetails = new FAGrid[ListTableNames.Length - 1];
				for (int i = 0; i < ListGridDetails.Length; i++) ListGridDetails[i] = new FAGrid();
			}
			ListDataTables[1].TableNewRow += new DataTableNewRowEventHandler(Ct_TableNewRow);
		}

		static void SetZero(DataRow dr)
		{
			foreach (DataColumn col in dr.Table.Columns)
				if (dr[col] == DBNull.Value && (col.DataType == typeof(decimal) || col.DataType == typeof(int) || col.DataType == typeof(short)))
					dr[col] = Convert.ChangeType(0, col.DataType);
		}

		/// <summary>A new line belongs to the current voucher and takes the next ln.</summary>
		static void Ct_TableNewRow(object sender, DataTableNewRowEventArgs e)
		{
			SetZero(e.Row);
			e.Row["stt_rec"] = curVoucherID;
			object max = ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + FA.Data.SqlText.Escape(curVoucherID) + "'");
			e.Row["ln"] = max == DBNull.Value ? -32768 : Public.Get_Int(max) + 256;
			e.Row["he_so"] = 1;
		}

		public void frmVoucher_Init(System.Windows.Forms.Form frm)
		{
			statusBar = new StatusBar();
			statusBar.Name = "statusBar";
			designerDisabled = new System.Collections.Generic.HashSet<System.Windows.Forms.Control>();
			Collect(frm);
			// The form grows by the status line while every control keeps its place.
			System.Windows.Forms.Control[] controls = frm.Controls.Cast<System.Windows.Forms.Control>().ToArray();
			AnchorStyles[] anchors = controls.Select(c => c.Anchor).ToArray();
			foreach (System.Windows.Forms.Control ctl in controls) ctl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			frm.ClientSize = new System.Drawing.Size(frm.ClientSize.Width, frm.ClientSize.Height + statusBar.Height);
			for (int i = 0; i < controls.Length; i++) controls[i].Anchor = anchors[i];
			frm.Controls.Add(statusBar);
			// Mono lays the form out before its menu takes its height from the client area: laid out
			// again once shown, the status line and the totals fit inside the window.
			frm.Shown += (s, e) => frm.PerformLayout();
		}

		static DataTable CodeList(string table, string column, FACombo cbo)
		{
			DataTable dt = Sql.Select(Public.cn, "SELECT " + column + " AS value, " + (Public.M_LAN == "V" ? "text_v" : "text_e") + " AS display FROM " + table + " WHERE ma_ct = @p0 ORDER BY " + column, Ma_Ct);
			cbo.DisplayMember = "display";
			cbo.ValueMember = "value";
			cbo.DataSource = dt;
			return dt;
		}

		public static void frmVoucher_Init_Status(FACombo cbo)
		{
			CodeList("statuses", "status", cbo);
		}

		public static void frmVoucher_Init_Actions(FACombo cbo)
		{
			CodeList("actions", "action", cbo);
			cboAction = cbo;
		}

		public static void frmVoucher_InitFC(FATextBox txtNt, FANumericTyGia txtRate)
		{
			txtMa_Nt = txtNt;
			txtTy_Gia = txtRate;
			txtNt.Validated += new EventHandler(txtMa_Nt_Validated);
			txtRate.Validated += new EventHandler(txtTy_Gia_Validated);
		}

		/// <summary>A new currency takes its rate for the voucher date (1 for the base currency) and the amounts follow it.</summary>
		static void txtMa_Nt_Validated(object sender, EventArgs e)
		{
			if (M_MODE == 'U' || drvPh == null) return;
			string code = Public.Get_String(txtMa_Nt.Value).Trim();
			if (code == Public.Get_String(txtMa_Nt.OldValue).Trim() && code != "") return;
			FA.Form.LookUpLib lookup = new FA.Form.LookUpLib(code, true, true, "dmnt");
			if (lookup.drvReturn == null)
			{
				drvPh["ma_nt"] = txtMa_Nt.Value = Ma_Nt;
				return;
			}
			drvPh["ma_nt"] = txtMa_Nt.Value = Ma_Nt = Public.Get_String(lookup.drvReturn["ma_nt"]).Trim();
			txtMa_Nt.OldValue = txtMa_Nt.Value;
			decimal rate = Ma_Nt == Options.Str("M_MA_NT0") ? 1 : Public.Get_Decimal(Sql.Scalar(Public.cn,
				"SELECT ty_gia FROM dmtgnt WHERE ma_nt = @p0 AND ngay_ct <= @p1 ORDER BY ngay_ct DESC LIMIT 1", Ma_Nt, Public.Get_DateTime(drvPh["ngay_ct"])));
			if (rate != 0) ((C1.Win.C1Input.C1TextBox)txtTy_Gia).Value = rate;
			txtTy_Gia_Validated(txtTy_Gia, e);
			Invoke("vCaptionRefresh");
		}

		static void txtTy_Gia_Validated(object sender, EventArgs e)
		{
			if (M_MODE == 'U' || drvPh == null) return;
			FANumeric rate = (FANumeric)txtTy_Gia;
			drvPh["ty_gia"] = Ty_Gia = Public.Get_Decimal(rate.Value);
			Invoke("vFCRate");
			rate.OldValue = rate.Value;
		}

		/// <summary>When the voucher date may not be edited it follows the document date.</summary>
		public static void frmVoucher_InitDateVoucher(FADateTime txtNgay_Lct, FADateTime txtNgay_Ct)
		{
			txtNgay_Lct.Validated += (s, e) =>
			{
				if (M_MODE != 'U' && drvPh != null && boDmct.M_Ngay_Ct != 1)
					drvPh["ngay_ct"] = txtNgay_Ct.Value = drvPh["ngay_lct"];
			};
		}

		public static void SetDBindings()
		{
			Invoke("SetDBindings");
			cmPh = frmVoucher.BindingContext[ListDataViews[0]];
			cmPh.PositionChanged += new EventHandler(cmPh_PositionChanged);
		}

		/// <summary>Follows the current header row: its id, currency and lines, then the form's refresh.</summary>
		public static void cmPh_PositionChanged(object sender, EventArgs e)
		{
			posPh = cmPh.Position;
			drvPh = cmPh.Count > 0 && posPh >= 0 ? (DataRowView)cmPh.Current : null;
			curVoucherID = drvPh == null ? "" : Public.Get_String(drvPh["stt_rec"]);
			if (drvPh != null)
			{
				Ma_Nt = Public.Get_String(drvPh["ma_nt"]).Trim();
				Ty_Gia = Public.Get_Decimal(drvPh["ty_gia"]);
			}
			else FA.Form.DBindings.Clear(frmVoucher);
			ListDataViews[1].RowFilter = "stt_rec = '" + FA.Data.SqlText.Escape(curVoucherID) + "'";
			Invoke("vTextRefresh");
			RefreshMode();
		}

		/// <summary>
		/// Browse mode locks every field and grid; adding and editing unlock the fields the designer
		/// left enabled. The form's vCaptionRefresh then applies its own rules.
		/// </summary>
		public static void RefreshMode()
		{
			if (M_MODE == 'U') Invoke("vCaptionRefresh");
			SetLocks(frmVoucher, M_MODE != 'U');
			foreach (FAGrid grid in ListGridDetails)
				grid.AllowEditing = grid.AllowAddNew = grid.AllowDelete = M_MODE != 'U';
			if (M_MODE != 'U') Invoke("vCaptionRefresh");
		}

		static System.Collections.Generic.HashSet<System.Windows.Forms.Control> designerDisabled;

		static void SetLocks(System.Windows.Forms.Control parent, bool enabled)
		{
			foreach (System.Windows.Forms.Control ctl in parent.Controls)
			{
				if (ctl is DataGridView) continue;
				if ((ctl is TextBox || ctl is CheckBox || ctl is ComboBox) && !designerDisabled.Contains(ctl)) ctl.Enabled = enabled;
				SetLocks(ctl, enabled);
			}
		}

		static void Collect(System.Windows.Forms.Control parent)
		{
			foreach (System.Windows.Forms.Control ctl in parent.Controls)
			{
				if (!ctl.Enabled) designerDisabled.Add(ctl);
				Collect(ctl);
			}
		}

		public static bool CheckRights(string right)
		{
			return Security.CheckRights(right);
		}

		public static void SetNotify(string text)
		{
			if (statusBar != null) statusBar.Text = text;
		}

		/// <summary>Calls a public method of the form by name.</summary>
		public static object Invoke(string method)
		{
			MethodInfo mi = frmVoucher.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (mi == null) throw new MissingMethodException(frmVoucher.GetType().Name, method);
			try
			{
				return mi.Invoke(frmVoucher, null);
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException;
			}
		}

		/// <summary>
		/// Refuses, naming the field, an empty header field tagged #NB#, a line without item and a
		/// voucher without lines.
		/// </summary>
		public static bool CheckRowColEmpty()
		{
			System.Windows.Forms.Control empty = FindEmpty(frmVoucher);
			if (empty != null)
			{
				Msg.Alert(string.Format(SysMessage.Str("M31"), empty.Name.Substring(3)));
				empty.Focus();
				return false;
			}
			if (ListDataViews[1].Count == 0)
			{
				Msg.Alert(SysMessage.Str("M32"));
				return false;
			}
			for (int i = 0; i < ListDataViews[1].Count; i++)
				if (Public.Get_String(ListDataViews[1][i]["ma_vt"]).Trim() == "")
				{
					Msg.Alert(string.Format(SysMessage.Str("M33"), i + 1));
					ListGridDetails[0].Select(i + 1, ListGridDetails[0].Cols["ma_vt"].Index);
					return false;
				}
			return true;
		}

		static System.Windows.Forms.Control FindEmpty(System.Windows.Forms.Control parent)
		{
			foreach (System.Windows.Forms.Control ctl in parent.Controls)
			{
				C1.Win.C1Input.C1TextBox txt = ctl as C1.Win.C1Input.C1TextBox;
				if (txt != null && Public.Get_String(txt.Tag).Contains("#NB#") && Public.Get_String(txt.Value).Trim() == "") return txt;
				System.Windows.Forms.Control found = FindEmpty(ctl);
				if (found != null) return found;
			}
			return null;
		}

		/// <summary>Runs a menu command: an engine action, or else the form's method of that name.</summary>
		public static void RunCommand(string command)
		{
			try
			{
				switch (command)
				{
					case "New": New(); break;
					case "Edit": Edit(); break;
					case "Save": Save(); break;
					case "Cancel": Cancel(); break;
					case "Delete": Delete(); break;
					case "First": Move(0); break;
					case "Prev": Move(posPh - 1); break;
					case "Next": Move(posPh + 1); break;
					case "Last": Move(cmPh.Count - 1); break;
					case "Quit": frmVoucher.Close(); break;
					default: Invoke(command); break;
				}
			}
			catch (Exception ex)
			{
				Public.PrintError(ex);
			}
		}

		static void Move(int position)
		{
			if (M_MODE != 'U' || cmPh.Count == 0) return;
			cmPh.Position = System.Math.Max(0, System.Math.Min(position, cmPh.Count - 1));
		}

		/// <summary>A new header row with the defaults, made current; then the form's AddNew and New.</summary>
		public static void New()
		{
			if (M_MODE != 'U' || !CheckRights("add")) return;
			DataRowView drv = ListDataViews[0].AddNew();
			SetZero(drv.Row);
			DateTime today = DateTime.Today;
			drv["stt_rec"] = Ma_Ct + Public.Get_Int(Sql.Scalar(Public.cn, "SELECT nextval('stt_rec_seq')")).ToString("D10");
			drv["ma_ct"] = Ma_Ct;
			drv["ma_dvcs"] = Session.DfUnit;
			drv["ngay_ct"] = drv["ngay_lct"] = today;
			drv["ma_nt"] = Options.Str("M_MA_NT0");
			drv["ty_gia"] = 1;
			drv["status"] = "1";
			drv["so_ct"] = boDmct.So_Ct;
			drv["user_id0"] = Session.CurrUserId;
			drv.EndEdit();
			M_MODE = 'A';
			cmPh.Position = IndexOf(drv.Row);
			cmPh_PositionChanged(null, null);
			if (cboAction != null) cboAction.SelectedValue = "1";
			Invoke("AddNew");
			Invoke("New");
			if (frmVoucherFirstControl != null) frmVoucherFirstControl.Focus();
		}

		static int IndexOf(DataRow row)
		{
			for (int i = 0; i < ListDataViews[0].Count; i++)
				if (ListDataViews[0][i].Row == row) return i;
			return -1;
		}

		public static void Edit()
		{
			if (M_MODE != 'U' || drvPh == null || !CheckRights("edit")) return;
			if (!(bool)Invoke("Edit")) return;
			M_MODE = 'E';
			if (cboAction != null) cboAction.SelectedValue = Public.Get_String(drvPh["status"]);
			RefreshMode();
		}

		/// <summary>The chosen action becomes the status, then the form's Save; a saved voucher is shown in browse mode.</summary>
		public static void Save()
		{
			if (M_MODE == 'U') return;
			System.Windows.Forms.Control active = frmVoucher.ActiveControl;
			while (active is ContainerControl && ((ContainerControl)active).ActiveControl != null) active = ((ContainerControl)active).ActiveControl;
			if (active != null)
				foreach (Binding binding in active.DataBindings) binding.WriteValue();
			cmPh.EndCurrentEdit();
			DataRow row = drvPh.Row;
			if (cboAction != null && cboAction.SelectedValue != null) drvPh["status"] = Public.Get_String(cboAction.SelectedValue);
			if (!(bool)Invoke("Save")) return;
			if (boVoucher.Exception != null)
			{
				Exception ex = boVoucher.Exception;
				boVoucher.Exception = null;
				throw ex;
			}
			int position = IndexOf(row);
			if (position >= 0) cmPh.Position = position;
			cmPh_PositionChanged(null, null);
		}

		public static void Cancel()
		{
			if (M_MODE == 'U') return;
			cmPh.CancelCurrentEdit();
			dsVoucher.RejectChanges();
			M_MODE = 'U';
			cmPh_PositionChanged(null, null);
		}

		public static void Delete()
		{
			if (M_MODE != 'U' || drvPh == null || !CheckRights("delete")) return;
			Invoke("Delete");
			if (boVoucher.Exception != null)
			{
				Exception ex = boVoucher.Exception;
				boVoucher.Exception = null;
				throw ex;
			}
			cmPh_PositionChanged(null, null);
		}

		public static void SetGridDefine(string maCt, string table, FAGrid grid)
		{
			grid.SetGridDefine(table);
		}
	}

	/// <summary>Refuses a voucher line whose item is not in the item list.</summary>
	public class VoucherGridItemsValid
	{
		public bool CheckGridItemValid(FAGrid grid)
		{
			DataView dv = grid.DataSource as DataView;
			for (int i = 0; dv != null && i < dv.Count; i++)
			{
				string ma_vt = Public.Get_String(dv[i]["ma_vt"]).Trim();
				if (Sql.Scalar(Public.cn, "SELECT 1 FROM dmvt WHERE ma_vt = @p0", ma_vt) == null)
				{
					Msg.Alert(string.Format(SysMessage.Str("M34"), ma_vt));
					grid.Select(i + 1, grid.Cols["ma_vt"].Index);
					return false;
				}
			}
			return true;
		}
	}
}

/*
 * Runs the save, delete and print commands and the field Validated handlers of the voucher form.
 * All of them work on shared static state in voucherlib.voucherlib: the header row drvPh, the
 * detail views in ListDataViews, the mode flag M_MODE and curVoucherID. Save works through
 * validation, an optional quantity check against Stock.Get_Ton13, amount distribution and
 * auditing, batch and serial steps, and status changes before SaveData writes dsVoucher. Delete
 * checks PsProcess, asks for confirmation, runs an updatestatus statement and removes the current
 * header. The Validated handlers look codes up through LookUpLib and copy the returned fields into
 * both drvPh and the form controls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using Control = FA.Form.Control;
using FA.Form;
using FA.Global;
using FA.Business;
using solib;
using soreportlib;
using Math = FA.Global.Math;
using Message = FA.Global.Message;

namespace voucher
{
	public partial class voucher : Control.FAForm
	{
		/// <summary>
		/// Returns false at the first failed check, leaving dsVoucher unsaved. Once SaveData has
		/// been called it returns true, even when no record was affected.
		/// </summary>
		public bool Save()
		{
			for (int i = 0; i < voucherlib.voucherlib.ListGridDetails.Length; i++)
				voucherlib.voucherlib.ListGridDetails[i].Select(1,1);
			if (!voucherlib.voucherlib.CheckRowColEmpty())
				return false;

			// Only the first detail grid, ListGridDetails[0], goes through the item check.
			if (!itemsValid.CheckGridItemValid(voucherlib.voucherlib.ListGridDetails[0]))
				return false;
			//Nếu là xuất mua hàng, kiểm tra đủ trừ âm
			if (VoucherDefaults.allow_xuat_am == 1)
			{
				foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
				{
					string ma_vt = Public.Get_String(drv["ma_vt"]);
					// A row whose item reads vt_ton_kho as 0 skips the check and keeps its current
					// ton13.
					if (Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, "select vt_ton_kho from dmvt where ma_vt = '" + ma_vt.Replace("'", "''") + "'")) == 0) continue;

					decimal so_luong = Public.Get_Decimal(drv["so_luong"]);
					string ma_kho=Public.Get_String(drv["ma_kho"]);

					// Recomputes total = so_luong * he_so for every row, rounded to M_ROUND_SL, so
					// the Compute below sums current values. For example, so_luong 3 with he_so 12
					// gives total 36.
					foreach (DataRowView drv1 in voucherlib.voucherlib.ListDataViews[1])
					{
						drv1.BeginEdit();
						drv1["total"] = Math.Round(Public.Get_Decimal(drv1["so_luong"])*Public.Get_Decimal(drv1["he_so"]), Options.Int("M_ROUND_SL"));
						drv1.EndEdit();
					}

					// so_luong is replaced by the sum of total over this voucher's rows with the
					// same ma_vt and ma_kho, so split lines are tested together. For example, rows
					// of 20 and 15 give 35.
					so_luong = Public.Get_Decimal(voucherlib.voucherlib.ListDataTables[1].Compute("sum(total)",
										" stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'"
										+ " AND ma_vt = '" + ma_vt.Replace("'", "''") + "'"
										+ " AND ma_kho = '" + ma_kho.Replace("'", "''") + "'"));
					decimal ton = Math.Round(Stock.Get_Ton13(ma_kho, ma_vt, VoucherDefaults.st_recalc == 1),Options.Int("M_ROUND_SL"));

					if (voucherlib.voucherlib.M_MODE == 'A')
					{
						// In add mode the save fails only when the summed quantity exceeds ton; an
						// equal quantity passes.
						if (so_luong > ton)
						{
							// Nếu là thêm mới phiếu xuất, không đủ tồn
							Msg.Alert(String.Format(Message.Str("985"), ma_vt, ton.ToString(Options.Str("FORMAT_SL"))));
							return false;
						}
					}
					if (voucherlib.voucherlib.M_MODE == 'E')     //Edit Mode
					{
						// ton_vt sums so_luong*he_so over the stored ct86 rows for this voucher,
						// ma_vt and ma_kho. With so_luong 50, ton_vt 30 and ton 15, the increase
						// of 20 exceeds 15, so the save is rejected; with ton 25 it passes.
						decimal ton_vt = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT sum(so_luong*he_so) FROM ct86 WHERE stt_rec = '" + voucherlib.voucherlib.curVoucherID.Replace("'", "''")
																	+ "' AND ma_vt = '" + ma_vt.Replace("'", "''")
																	+ "' AND ma_kho = '" + ma_kho.Replace("'", "''") + "'"));
						// Nếu là sửa phiếu xuất lớn hơn số lượng trên phiếu cũ, nguyên nhân không đủ tồn
						if ((so_luong - ton_vt) > ton && so_luong > ton_vt)
						{
							Msg.Alert(String.Format(Message.Str("985"), ma_vt, ton.ToString(Options.Str("FORMAT_SL"))));
							return false;
						}
					}
					// ton13 gets ton divided by the row's he_so, rounded, or the raw ton when
					// he_so is 0. For example, ton 120 with he_so 12 stores 10.
					decimal p_he_so = Public.Get_Decimal(drv["he_so"]);
					if (p_he_so != 0)
						ton = Math.Round(ton / p_he_so, Options.Int("M_ROUND_SL"));

					drv["ton13"] = ton;
				}
			}
			voucherlib.voucherlib.SetNotify(Options.Str("m_process"));
            // Phan bo tien, thue nguyen te, nguyen te quy doi (tien, thue)
			auditamount.auditamount.DistributeAmounts((decimal)voucherlib.voucherlib.drvPh["t_thue_nt"], "tien_nt", "thue_nt", voucherlib.voucherlib.ListDataViews[1], Options.Int("M_ROUND_TIEN_NT"));
			auditamount.auditamount.DistributeAmounts((decimal)voucherlib.voucherlib.drvPh["t_thue"], "tien", "thue", voucherlib.voucherlib.ListDataViews[1], Options.Int("M_ROUND_TIEN"));

			auditamount.auditamount.AuditAmounts((decimal)voucherlib.voucherlib.drvPh["t_thue_nt"], "thue_nt", voucherlib.voucherlib.ListDataViews[1], Options.Int("M_ROUND_TIEN_NT"));
			auditamount.auditamount.AuditAmounts((decimal)voucherlib.voucherlib.drvPh["t_thue"], "thue", voucherlib.voucherlib.ListDataViews[1], Options.Int("M_ROUND_TIEN"));
			// DeleteBatchNotInList runs before AddBatchNo(false). A false result stops the save
			// and leaves message M21 in the notify area.
			DeleteBatchNotInList();
			bool hasBatch = AddBatchNo(false);
			if (!hasBatch)
			{
				voucherlib.voucherlib.SetNotify(SysMessage.Str("M21"));
				return false;
			}

			// A false result from AddSerialNumber blocks the save only when check_seri reads 0;
			// any other value lets the save go on.
			bool hasSerial = AddSerialNumber(false);
			if (!hasSerial)
				if (Public.Get_Int(VoucherDefaults.check_seri) == 0)
				{
					voucherlib.voucherlib.SetNotify(SysMessage.Str("M22"));
					return false;
				}
			#region Khi sửa hóa đơn VAT đã xuất (xảy ra trường hợp lập HĐ sau khi in VAT)
			// With ma_gd 4 and a non-zero status, loai_xuat 1 forces status 3 and loai_xuat 2
			// forces status 1. The value is written to drvPh and mirrored into cboAction and
			// txtStatus; the two branches cannot both fire.
			if ((Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]) == 4) && (Public.Get_Int(voucherlib.voucherlib.drvPh["loai_xuat"]) == 1) && (Public.Get_Int(voucherlib.voucherlib.drvPh["status"]) != 0))
			{
				((voucher) voucherlib.voucherlib.frmVoucher).cboAction.SelectedValue = 3;
				voucherlib.voucherlib.drvPh.BeginEdit();
				voucherlib.voucherlib.drvPh["status"] = 3;
				((voucher) voucherlib.voucherlib.frmVoucher).txtStatus.SelectedValue = 3;
				voucherlib.voucherlib.drvPh.EndEdit();
			}
			if ((Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]) == 4) && (Public.Get_Int(voucherlib.voucherlib.drvPh["loai_xuat"]) == 2) && (Public.Get_Int(voucherlib.voucherlib.drvPh["status"]) != 0))
			{
				((voucher) voucherlib.voucherlib.frmVoucher).cboAction.SelectedValue = 1;
				voucherlib.voucherlib.drvPh.BeginEdit();
				voucherlib.voucherlib.drvPh["status"] = 1;
				((voucher) voucherlib.voucherlib.frmVoucher).txtStatus.SelectedValue = 1;
				voucherlib.voucherlib.drvPh.EndEdit();
			}
			#endregion
			// In add mode so_ct is replaced by the So_Ct of a new DmCt for Ma_Ct. It is trimmed
			// and passed through Strings.PadL with spaces to the so_ct length read from columns.
			if (voucherlib.voucherlib.M_MODE == 'A')//New Mode ->Ajust voucher number to long'
			{
				DmCt boDmct = new DmCt(voucherlib.voucherlib.Ma_Ct);
				string newSoCt = boDmct.So_Ct;
				int LenSoCt = Public.Get_Int(Sql.GetValue(Public.cn, "columns", "length",
				"trim(column_name) = 'so_ct'"));
				newSoCt = Strings.PadL(Strings.Trim(newSoCt),LenSoCt,' ');
				voucherlib.voucherlib.drvPh["so_ct"] = newSoCt;
				((voucher) voucherlib.voucherlib.frmVoucher).txtSo_Ct.Value = newSoCt;
			}
			// CheckSaveVoucher receives the header ma_dvcs before SaveData writes the whole
			// dsVoucher.
			DmCt.CheckSaveVoucher(Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]));
			voucherlib.voucherlib.boVoucher.SaveData(voucherlib.voucherlib.dsVoucher);
			// so_ct is copied back to boDmct.So_Ct in add mode, and M_MODE becomes 'U', only when
			// SaveData reports affected records. Otherwise the mode is left as it was.
			if (voucherlib.voucherlib.boVoucher.AffectedRecords > 0)
			{
				if(voucherlib.voucherlib.M_MODE=='A') voucherlib.voucherlib.boDmct.So_Ct = Public.Get_String(voucherlib.voucherlib.drvPh["so_ct"]);
				voucherlib.voucherlib.M_MODE ='U';
			}
			voucherlib.voucherlib.SetNotify("");

			return true;
		}

		/// <summary>
		/// Returns false only when PsProcess refuses. A declined confirmation also returns true,
		/// with nothing changed.
		/// </summary>
		public bool Delete()  //xoa hoa don
		{
			int err = 0;
			// Delete is refused when err reports a linked receipt (1) or VAT issue (2); any
			// other err value is refused with no message.
			if ( !Processlib.CheckEdit.PsProcess(voucherlib.voucherlib.curVoucherID, voucherlib.voucherlib.Ma_Ct, ref err) )
			{
				if (err==1) Msg.Alert(Message.Str("1775"));//Đã có phiếu nhập hàng, không được sửa xóa!
				if (err==2) Msg.Alert(Message.Str("1776"));//Đã có phiếu xuất VAT, không được sửa xóa!
				return false;
			}

			// Deletion proceeds only when Msg.Question returns 1.
			if (Msg.Question(Options.Str("M_SURE_DELE"), 2) == 1)
			{
				voucherlib.voucherlib.SetNotify(Options.Str("m_process"));
				// The updatestatus statement, with curVoucherID and 'DEL', executes before the
				// header row is removed and SaveData runs.
				string strStatus = "SELECT updatestatus('ph67','ct67','sl_duyet','ph86','ct86','so_luong','stt_rec_rq2','ln_rq2','" + voucherlib.voucherlib.curVoucherID.Replace("'", "''") + "','DEL','4','5','3')";
				Sql.SQLExecuteNonQuery(Public.cn, strStatus);
				// The position is kept before RemoveAt so the cursor can move back one row, or
				// stay at 0 if the first row went. For example, deleting position 3 lands on 2;
				// with no rows left, the position is not set.
				int posDeleted = voucherlib.voucherlib.posPh;
				voucherlib.voucherlib.cmPh.RemoveAt(posDeleted);
				voucherlib.voucherlib.boVoucher.SaveData(voucherlib.voucherlib.dsVoucher);
				if (voucherlib.voucherlib.cmPh.Count > 0)
				{
					voucherlib.voucherlib.cmPh.Position = posDeleted == 0 ? 0 : posDeleted - 1;
				}
				voucherlib.voucherlib.SetNotify("");
				voucherlib.voucherlib.M_MODE ='U';
			}
			return true;
		}

		public void Print()
		{

			print frm = new print();
			// The title is Tieu_De_Ct when M_LAN is "V", otherwise Tieu_De_Ct2.
			frm.txtTitle.Value = Public.M_LAN == "V" ? voucherlib.voucherlib.boDmct.Tieu_De_Ct : voucherlib.voucherlib.boDmct.Tieu_De_Ct2;
			frm.txtSo_Lien.Value = voucherlib.voucherlib.boDmct.So_Lien;

			reportlib.InitComboReport(frm.cboMau_Bao_Cao, Public.SysID);

			DialogResult res = frm.ShowDialog();

			// Nothing prints on Cancel or when the copy count reads 0 or less. Otherwise Yes
			// previews with ShowReport and any other result prints so_lien copies.
			if (res != DialogResult.Cancel && Public.Get_Int(frm.txtSo_Lien.Value) > 0)
			{
				DataSet ds = new DataSet();
				// Each detail view is copied with ToTable in ListTableNames order, so
				// ListDataViews must hold at least ListTableNames.Length entries.
				for (int j = 0; j < voucherlib.voucherlib.ListTableNames.Length; j++)
				{
					ds.Tables.Add(voucherlib.voucherlib.ListDataViews[j].ToTable());    // add dataview to dataset
				}
				// cboMau_Bao_Cao.SelectedIndex indexes the rows of dtReports directly. For rep_id
				// "002", a serial table from GetPrintSerial is appended after the detail tables.
				if (Public.Get_String(reportlib.dtReports.Rows[frm.cboMau_Bao_Cao.SelectedIndex]["rep_id"]) == "002")
				{
					DataView dvSerial = Poctpxc.GetPrintSerial(voucherlib.voucherlib.curVoucherID);
					ds.Tables.Add(dvSerial.ToTable());
				}
				String repFile = Public.Get_String(reportlib.dtReports.Rows[frm.cboMau_Bao_Cao.SelectedIndex]["rep_file"]);
				repFile = Public.Rpts_Path + repFile + ".rpt";
				reportlib rep = new reportlib(frm, repFile, ds);

				DateTime date = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
				string t_Date = Message.Str("401");
				// Message 401 is formatted with day, month and year of ngay_ct as arguments in
				// that order.
				t_Date = String.Format(t_Date, date.Day, date.Month, date.Year);
				string t_Number = Message.Str("402");
				t_Number = string.Format(t_Number, Public.Get_String(voucherlib.voucherlib.drvPh["so_ct"]));
				string s_Byword = Message.Str("403");
				s_Byword = string.Format(s_Byword, reportlib.Num2Words(voucherlib.voucherlib.drvPh["t_tt"]));

				reportlib.drReportData = voucherlib.voucherlib.drvPh.Row;

				reportlib.SetReportVar("title", frm.txtTitle.Value);
				reportlib.SetReportVar("t_Date", t_Date);
				reportlib.SetReportVar("t_Number", t_Number);
				// so_ct_goc is passed as 0 when txtSo_Ct_Goc reads 0, otherwise as the raw control
				// value.
				reportlib.SetReportVar("so_ct_goc", Public.Get_Int(frm.txtSo_Ct_Goc.Value) == 0 ? 0 : frm.txtSo_Ct_Goc.Value);
				reportlib.SetReportVar("s_byword", s_Byword);

				reportlib.SetReportVar("f_tk_no", Public.Get_String(voucherlib.voucherlib.drvPh["ma_nx"]) + " - " + Public.Get_String(voucherlib.voucherlib.drvPh["ten_nx"]));
				reportlib.SetReportVar("f_dia_chi", Public.Get_String(voucherlib.voucherlib.drvPh["dia_chi"]));
				reportlib.SetReportVar("f_kh", Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]) + " - " + Public.Get_String(voucherlib.voucherlib.drvPh["ten_kh"]));
				reportlib.SetReportVar("nAmount", Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_tien_nt"]));
				reportlib.SetReportVar("nTax", Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_thue_nt"]));
				reportlib.SetReportVar("nTotal", Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_tt_nt"]));
				reportlib.SetReportVar("nDiscount", Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_ck_nt"]));

				reportlib.SetReportVars(Public.SysID);

				int so_lien = Public.Get_Int(frm.txtSo_Lien.Value);

				if (res == DialogResult.Yes)
					reportlib.ShowReport();
				else
					reportlib.PrintReport(so_lien);
			}
			// Dispose runs on every path, including Cancel.
			frm.Dispose();
		}

		private void txtThue_Suat_Validated(object sender, System.EventArgs e)
		{
			// The object casts compare references, not values. The early return happens only when
			// Value and OldValue are the same object; equal values boxed separately still
			// recompute.
			if ((object)txtThue_Suat.Value == (object)txtThue_Suat.OldValue) return;
			CalculateVat();
		}

		private void txtT_Thue_Nt_Validated(object sender, System.EventArgs e)
		{
			if ((object)txtT_Thue_Nt.Value == (object)txtT_Thue_Nt.OldValue) return;
			// A non-zero product sets t_thue to round(t_thue_nt * Ty_Gia, M_ROUND_TIEN); for
			// example, 10.5 at Ty_Gia 23000 gives 241500. When Ma_Nt equals M_MA_NT0, t_thue is
			// then overwritten with t_thue_nt unrounded. Otherwise a zero product leaves t_thue as
			// it was.
			Decimal t_thue_nt = Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_thue_nt"]);

			if (t_thue_nt * voucherlib.voucherlib.Ty_Gia != 0)
			{
				voucherlib.voucherlib.drvPh["t_thue"] = Math.Round(t_thue_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_TIEN"));

			}
			if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
			{
				voucherlib.voucherlib.drvPh["t_thue"] = t_thue_nt;

			}

			UpdateTotal();
		}

		private void txtMa_Nx_Validated(object sender, System.EventArgs e)
		{
			// Ignored in mode 'U'. The lookup runs when the code changed or is empty, and its tk
			// and ten_tk fill ma_nx and ten_nx. A null drvReturn changes nothing.
			if (voucherlib.voucherlib.M_MODE == 'U') return;

			String strMaNx = Public.Get_String(txtMa_Nx.Value);
			String oldMaNx = Public.Get_String(txtMa_Nx.OldValue);

			if ((String.Compare(strMaNx, oldMaNx) != 0 ) || strMaNx == String.Empty)
			{
				luMa_Nx = new LookUpLib(strMaNx, true, true, "dmnx");
				if (luMa_Nx.drvReturn != null)
				{
					strMaNx = Public.Get_String(luMa_Nx.drvReturn["tk"]);
					string tenMaNx = Public.Get_String(luMa_Nx.drvReturn["ten_tk"]);
					voucherlib.voucherlib.drvPh["ma_nx"] = strMaNx;
					((voucher) voucherlib.voucherlib.frmVoucher).txtMa_Nx.Value = strMaNx;

					voucherlib.voucherlib.drvPh["ten_nx"] = tenMaNx;
					((voucher) voucherlib.voucherlib.frmVoucher).txtTen_Nx.Value = tenMaNx;

				}
			}
		}

		private void txtMa_Kh_Validated(object sender, System.EventArgs e)
		{
			if (voucherlib.voucherlib.M_MODE == 'U') return;

			String strMaKh = Public.Get_String(txtMa_Kh.Value);
			String oldMaKh = Public.Get_String(txtMa_Kh.OldValue);

			if ((String.Compare(strMaKh, oldMaKh) != 0) || strMaKh == String.Empty)
			{
				// Lookup with filter "cc_yn=1". ten_kh and ten_kh0 both get ten_kh, dia_chi is
				// filled only when empty, and the second-party fields are copied only while
				// txtMa_kh2 is empty.
				LookUpLib luMa_Kh = new LookUpLib(strMaKh, false, true, "cc_yn=1", "dmkh");
				if (luMa_Kh.drvReturn != null)
				{
					strMaKh = Public.Get_String(luMa_Kh.drvReturn["ma_kh"]);
					string strMaSoThue = Public.Get_String(luMa_Kh.drvReturn["ma_so_thue"]);
					string strDiaChi = Public.Get_String(luMa_Kh.drvReturn["dia_chi"]);
					string strTenKh = Public.Get_String(luMa_Kh.drvReturn["ten_kh"]);
					string strOngBa = Public.Get_String(luMa_Kh.drvReturn["ong_ba"]);
					voucherlib.voucherlib.drvPh["ong_ba"] = strOngBa;
					txtOng_Ba.Value = strOngBa;

					voucherlib.voucherlib.drvPh["ma_kh"] = strMaKh;
					((voucher) voucherlib.voucherlib.frmVoucher).txtMa_Kh.Value = strMaKh;

					voucherlib.voucherlib.drvPh["ten_kh"] = voucherlib.voucherlib.drvPh["ten_kh0"] = strTenKh;
					((voucher) voucherlib.voucherlib.frmVoucher).txtTen_Kh0.Value = strTenKh;

					if (Public.Get_String(voucherlib.voucherlib.drvPh["dia_chi"]) == "")
					{
						voucherlib.voucherlib.drvPh["dia_chi"] = strDiaChi;
						((voucher) voucherlib.voucherlib.frmVoucher).txtDia_chi.Value = strDiaChi;
					}
					if (Public.Get_String(txtMa_kh2.Value) == string.Empty)
					{
						voucherlib.voucherlib.drvPh["ma_kh2"] = strMaKh;
						((voucher) voucherlib.voucherlib.frmVoucher).txtMa_kh2.Value = strMaKh;
						
						voucherlib.voucherlib.drvPh["ong_ba2"] = strOngBa;
						((voucher) voucherlib.voucherlib.frmVoucher).txtOng_ba2.Value = strOngBa;
						
						voucherlib.voucherlib.drvPh["ten_kh2"] = strTenKh;
						((voucher) voucherlib.voucherlib.frmVoucher).txtTen_kh20.Value = strTenKh;
						
						voucherlib.voucherlib.drvPh["dia_chi2"] = strDiaChi;
						((voucher) voucherlib.voucherlib.frmVoucher).txtDia_chi2.Value = strDiaChi;
						
						voucherlib.voucherlib.drvPh["ma_so_thue2"] = strMaSoThue;
						((voucher) voucherlib.voucherlib.frmVoucher).txtMa_So_Thue2.Value = strMaSoThue;
					}

				}
			}

		}

		private void txtMa_kh2_Validated(object sender, System.EventArgs e)
		{
			// Guarded by FinishedLoad rather than M_MODE, so it also runs in mode 'U'.
			if (!voucherlib.voucherlib.FinishedLoad) return;
			
			String strMaKh = Public.Get_String(txtMa_kh2.Value);
			String oldMaKh = Public.Get_String(txtMa_kh2.OldValue);
			// Any non-empty code triggers the lookup even when unchanged; only an empty code that
			// was already empty skips it.
			if ((String.Compare(strMaKh, oldMaKh) != 0) || strMaKh != string.Empty)
			{
				luMa_kh2 = new LookUpLib(strMaKh, false, true, "dmkh");
				if (luMa_kh2.drvReturn != null)
				{
					strMaKh = Public.Get_String(luMa_kh2.drvReturn["ma_kh"]);
					string strMaSoThue = Public.Get_String(luMa_kh2.drvReturn["ma_so_thue"]);
					string strDiaChi = Public.Get_String(luMa_kh2.drvReturn["dia_chi"]);
					string strTenKh = Public.Get_String(luMa_kh2.drvReturn["ten_kh"]);
					string strOngBa = Public.Get_String(luMa_kh2.drvReturn["ong_ba"]);
					voucherlib.voucherlib.drvPh["ma_kh2"] = strMaKh;
					((voucher) voucherlib.voucherlib.frmVoucher).txtMa_kh2.Value = strMaKh;

					voucherlib.voucherlib.drvPh["ong_ba2"] = strOngBa;
					((voucher) voucherlib.voucherlib.frmVoucher).txtOng_ba2.Value = strOngBa;

					voucherlib.voucherlib.drvPh["ten_kh2"] = voucherlib.voucherlib.drvPh["ten_kh20"] = strTenKh;
					((voucher) voucherlib.voucherlib.frmVoucher).txtTen_kh20.Value = strTenKh;

					voucherlib.voucherlib.drvPh["dia_chi2"] = strDiaChi;
					((voucher) voucherlib.voucherlib.frmVoucher).txtDia_chi2.Value = strDiaChi;

					voucherlib.voucherlib.drvPh["ma_so_thue2"] = strMaSoThue;
					((voucher) voucherlib.voucherlib.frmVoucher).txtMa_So_Thue2.Value = strMaSoThue;

				}
			}
		}

		private void txtMa_tt_Validated(object sender, System.EventArgs e)
		{

			if (!voucherlib.voucherlib.FinishedLoad) return;

			String strMatt = Public.Get_String(txtMa_tt.Value);
			String oldMatt = Public.Get_String(txtMa_tt.OldValue);
			DateTime ngay_ct0 = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
			// An empty code clears ma_tt, resets ngay_tt to ngay_ct, sets ngay_tt_ck to DBNull and
			// pt_tt_ck to 0, then returns.
			if (strMatt == string.Empty)
			{
				voucherlib.voucherlib.drvPh["ma_tt"] = "";
				((voucher) voucherlib.voucherlib.frmVoucher).txtMa_tt.Value = "";
				voucherlib.voucherlib.drvPh["ngay_tt"] = ngay_ct0;
				((voucher) voucherlib.voucherlib.frmVoucher).txtNgay_tt.Value = ngay_ct0;
				voucherlib.voucherlib.drvPh["ngay_tt_ck"] = System.DBNull.Value;
				((voucher) voucherlib.voucherlib.frmVoucher).txtNgay_tt_ck.Value = System.DBNull.Value;
				voucherlib.voucherlib.drvPh["pt_tt_ck"] = 0;
				((voucher) voucherlib.voucherlib.frmVoucher).txtPt_tt_ck.Value = 0;
				return;
			}

			// Looks up only a changed code.
			if ((String.Compare(strMatt, oldMatt) != 0) && strMatt != string.Empty)
			{
				luMa_tt = new LookUpLib(strMatt, false, true, "dmtt");
				if (luMa_tt.drvReturn != null)
				{
					strMatt = Public.Get_String(luMa_tt.drvReturn["ma_tt"]);
					string tenMatt = Public.Get_String(luMa_tt.drvReturn["ten_tt"]);
					int ptGg = Public.Get_Int(luMa_tt.drvReturn["pt_gg"]);
					int hantt = Public.Get_Int(luMa_tt.drvReturn["han_tt"]);
					int hantt_gg = Public.Get_Int(luMa_tt.drvReturn["han_tt_gg"]);
					// Both due dates count from ngay_lct, not ngay_ct: han_tt days for ngay_tt and
					// han_tt_gg days for ngay_tt_ck. For example, han_tt 30 lands 30 days after
					// ngay_lct.
					System.DateTime ngayTt = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_lct"]).AddDays(hantt);
					System.DateTime ngayTt_ck = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_lct"]).AddDays(hantt_gg);
					voucherlib.voucherlib.drvPh["ma_tt"] = strMatt;
					txtMa_tt.Value = strMatt;
					voucherlib.voucherlib.drvPh["ngay_tt"] = ngayTt;
					((voucher) voucherlib.voucherlib.frmVoucher).txtNgay_tt.Value = ngayTt;
					voucherlib.voucherlib.drvPh["ngay_tt_ck"] = ngayTt_ck;
					((voucher) voucherlib.voucherlib.frmVoucher).txtNgay_tt_ck.Value = ngayTt_ck;
					voucherlib.voucherlib.drvPh["pt_tt_ck"] = ptGg;
					((voucher) voucherlib.voucherlib.frmVoucher).txtPt_tt_ck.Value = ptGg;
				}
			}
		}
	}
}

/*
 * Sets up the voucher form's display and edit state from static state held in
 * voucherlib.voucherlib, reaching every control through frmVoucher cast to voucher rather than
 * through the current instance. vCaptionRefresh first calls ApplyCurrencyDisplay, which switches
 * the first detail grid's columns and the total boxes between a layout for the currency in option
 * M_MA_NT0 and a layout for any other ma_nt. It then enables or disables the header controls and
 * every detail grid according to the "edit" right, and ends with Ma_Gd_Refresh. vTextRefresh
 * copies five controls' values into OldValue. AddNew and Edit both rebuild VoucherDefaults from
 * the header row's ma_dvcs and Ma_Ct, and Edit first asks Processlib.CheckEdit whether the voucher
 * may be changed, returning false when it may not.
 */
using FA.Form.Control;
using System;
using C1.Win.C1Input;
using C1.Win.C1FlexGrid;

using FA.Global;

namespace voucher
{
    public partial class voucher : FAForm
    {
        /// <summary>
        /// Copies each control's current Value into its OldValue, so afterwards Value and OldValue
        /// match for txtMa_Kh, txtMa_Nx, txtMau_bc, txtTk_Thue and txtMa_Nt; the OldValue of every
        /// other control is left as it was.
        /// </summary>
        public void vTextRefresh()
        {
            ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Kh.OldValue = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Kh.Value;
            ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Nx.OldValue = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Nx.Value;
            ((voucher)voucherlib.voucherlib.frmVoucher).txtMau_bc.OldValue = ((voucher)voucherlib.voucherlib.frmVoucher).txtMau_bc.Value;
            ((voucher)voucherlib.voucherlib.frmVoucher).txtTk_Thue.OldValue = ((voucher)voucherlib.voucherlib.frmVoucher).txtTk_Thue.Value;
            ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Nt.OldValue = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Nt.Value;
        }

        /// <summary>
        /// Refreshes layout and edit access in a fixed order: the currency layout runs first, then
        /// the rights branch, so the rights branch's assignment to txtTy_Gia.Enabled replaces the
        /// one ApplyCurrencyDisplay made.
        /// </summary>
        public void vCaptionRefresh()
        {
            // Runs before the rights check; when drvPh is null or cmPh is empty it returns at
            // once, leaving the grid captions, styles and totals as an earlier call set them.
            ApplyCurrencyDisplay();

            // Both branches assign Enabled to the same set of header controls, so each call fully
            // resets them instead of depending on the previous state. Without the right every one
            // is disabled, including txtNgay_Ct and txtTy_Gia. With it, txtNgay_Ct is enabled only
            // when boDmct.M_Ngay_Ct is 1, and txtTy_Gia only when voucherlib.Ma_Nt differs from
            // option M_MA_NT0; this test reads Ma_Nt, not the drvPh ma_nt that
            // ApplyCurrencyDisplay compares.
            if (!voucherlib.voucherlib.CheckRights("edit"))
            {
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Kh).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Gd).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtOng_Ba).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtDia_chi).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtDien_Giai).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_nvbh).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Nx).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtSo_Ct).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_Lct).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_Ct).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtTy_Gia).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Nt).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).cboAction).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtLoai_xuat).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtKhong_hop_le_thue).Enabled = false;

                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_kh2).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtOng_ba2).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtDia_chi2).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_So_Thue2).Enabled = false;

                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_tt).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_tt).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtPt_tt_ck).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_tt_ck).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_httt).Enabled = false;

                (((voucher)voucherlib.voucherlib.frmVoucher).txtMau_bc).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtThue_Suat).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtTk_Thue).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtGhi_chu).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtSo_Seri).Enabled = false;

                (((voucher)voucherlib.voucherlib.frmVoucher).txtOng_ba3).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtDia_chi3).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_htvc).Enabled = false;

                (((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_Nh).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_de_nghi_nh).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_hua_nh).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtThoi_gian_ch).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_kho).Enabled = false;

                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_bang_gia).Enabled = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).cboAction).Enabled = false;

                // Locks every grid in ListGridDetails, not just the first one that
                // ApplyCurrencyDisplay reformats; an empty array simply skips the loop.
                for (int i = 0; i < voucherlib.voucherlib.ListGridDetails.Length; i++)
                {
                    // All three flags are cleared so rows can be neither added, changed nor
                    // removed; clearing AllowEditing alone would still let rows be added or
                    // deleted.
                    voucherlib.voucherlib.ListGridDetails[i].AllowAddNew = false;
                    voucherlib.voucherlib.ListGridDetails[i].AllowEditing = false;
                    voucherlib.voucherlib.ListGridDetails[i].AllowDelete = false;
                }
            }
            else
            {
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Kh).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Gd).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtOng_Ba).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtDia_chi).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtDien_Giai).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_nvbh).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Nx).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtSo_Ct).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_Lct).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_Ct).Enabled = voucherlib.voucherlib.boDmct.M_Ngay_Ct == 1;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtTy_Gia).Enabled = voucherlib.voucherlib.Ma_Nt != Options.Str("M_MA_NT0");
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Nt).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtLoai_xuat).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtKhong_hop_le_thue).Enabled = true;

                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_kh2).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtOng_ba2).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtDia_chi2).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_So_Thue2).Enabled = true;

                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_tt).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_tt).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtPt_tt_ck).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_tt_ck).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_httt).Enabled = true;

                (((voucher)voucherlib.voucherlib.frmVoucher).txtMau_bc).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtThue_Suat).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtTk_Thue).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtGhi_chu).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtSo_Seri).Enabled = true;

                (((voucher)voucherlib.voucherlib.frmVoucher).txtOng_ba3).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtDia_chi3).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_htvc).Enabled = true;

                (((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_Nh).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_de_nghi_nh).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtNgay_hua_nh).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtThoi_gian_ch).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_kho).Enabled = true;

                (((voucher)voucherlib.voucherlib.frmVoucher).txtMa_bang_gia).Enabled = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).cboAction).Enabled = true;

                // Restores all three permissions on every detail grid, undoing the lock a previous
                // call without the right may have left in place.
                for (int i = 0; i < voucherlib.voucherlib.ListGridDetails.Length; i++)
                {
                    voucherlib.voucherlib.ListGridDetails[i].AllowAddNew = true;
                    voucherlib.voucherlib.ListGridDetails[i].AllowEditing = true;
                    voucherlib.voucherlib.ListGridDetails[i].AllowDelete = true;
                }
            }
            // Called after every Enabled assignment above, so any Enabled state it sets on these
            // controls takes effect over the values just assigned.
            Ma_Gd_Refresh();
        }

        /// <summary>
        /// Chooses between two layouts for the first detail grid and the total boxes by comparing
        /// the header row's ma_nt with option M_MA_NT0. Only ListGridDetails[0] is touched, so at
        /// least one detail grid must exist whenever a header row is present.
        /// </summary>
        public void ApplyCurrencyDisplay()
        {
            // Nothing changes without a current header row or when cmPh holds no rows; the early
            // return also keeps drvPh["ma_nt"] from being read on a null row.
            if (voucherlib.voucherlib.drvPh == null || voucherlib.voucherlib.cmPh.Count <= 0) return;
            // Both sides are strings compared with ==, which is case-sensitive, so values
            // differing only in letter case take the else branch.
            if (Public.Get_String(voucherlib.voucherlib.drvPh["ma_nt"]) == Options.Str("M_MA_NT0"))
            {
                (((voucher)voucherlib.voucherlib.frmVoucher).txtTy_Gia).Enabled = false;
                // When the currencies match, the _nt columns take the GIA and TIEN styles and the
                // same caption keys the else branch gives to the plain gia, tien, ck and thue
                // columns, so they stand in for those columns, which are then hidden.
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia_nt"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["GIA"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia_nt"].Caption = Message.Str("024");
                voucherlib.voucherlib.ListGridDetails[0].Cols["tien_nt"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["TIEN"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["tien_nt"].Caption = Message.Str("018");
                voucherlib.voucherlib.ListGridDetails[0].Cols["ck_nt"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["TIEN"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["ck_nt"].Caption = Message.Str("049");
                voucherlib.voucherlib.ListGridDetails[0].Cols["thue_nt"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["TIEN"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["thue_nt"].Caption = Message.Str("051");

                // Hiding the plain columns leaves one set of amount columns on screen; because
                // this state stays on the grid between calls, the else branch has to make them
                // visible again.
                voucherlib.voucherlib.ListGridDetails[0].Cols["tien"].Visible = false;
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia"].Visible = false;
                voucherlib.voucherlib.ListGridDetails[0].Cols["ck"].Visible = false;
                voucherlib.voucherlib.ListGridDetails[0].Cols["thue"].Visible = false;

                (((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tien_Nt).CustomFormat = Options.Str("FORMAT_TIEN");
                (((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tien).Visible = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtT_Thue_Nt).CustomFormat = Options.Str("FORMAT_TIEN");
                (((voucher)voucherlib.voucherlib.frmVoucher).txtT_Thue).Visible = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtT_Ck_Nt).CustomFormat = Options.Str("FORMAT_TIEN");
                (((voucher)voucherlib.voucherlib.frmVoucher).txtT_Ck).Visible = false;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tt_Nt).CustomFormat = Options.Str("FORMAT_TIEN");
                (((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tt).Visible = false;
            }
            else
            {
                (((voucher)voucherlib.voucherlib.frmVoucher).txtTy_Gia).Enabled = true;
                // For any other currency the _nt columns switch to the GIA_NT and TIEN_NT styles;
                // txtTy_Gia is enabled here, though vCaptionRefresh reassigns it right afterwards.
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia_nt"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["GIA_NT"];
                // The caption template's {0} is replaced by the row's ma_nt, so with ma_nt "USD"
                // every {0} in the text becomes "USD"; a template without {0} is used unchanged.
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia_nt"].Caption = Message.Str("025").Replace("{0}", Public.Get_String(voucherlib.voucherlib.drvPh["ma_nt"]));
                voucherlib.voucherlib.ListGridDetails[0].Cols["tien_nt"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["TIEN_NT"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["tien_nt"].Caption = Message.Str("019").Replace("{0}", Public.Get_String(voucherlib.voucherlib.drvPh["ma_nt"]));
                voucherlib.voucherlib.ListGridDetails[0].Cols["ck_nt"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["TIEN_NT"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["ck_nt"].Caption = Message.Str("050").Replace("{0}", Public.Get_String(voucherlib.voucherlib.drvPh["ma_nt"]));
                voucherlib.voucherlib.ListGridDetails[0].Cols["thue_nt"].Style = voucherlib.voucherlib.ListGridDetails[0].Styles["TIEN_NT"];
                voucherlib.voucherlib.ListGridDetails[0].Cols["thue_nt"].Caption = Message.Str("052").Replace("{0}", Public.Get_String(voucherlib.voucherlib.drvPh["ma_nt"]));

                // The plain columns are shown again and receive the caption keys the _nt columns
                // used in the matching branch, so the _nt amounts and the plain amounts appear
                // side by side.
                voucherlib.voucherlib.ListGridDetails[0].Cols["tien"].Visible = true;
                voucherlib.voucherlib.ListGridDetails[0].Cols["tien"].Caption = Message.Str("018");
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia"].Visible = true;
                voucherlib.voucherlib.ListGridDetails[0].Cols["gia"].Caption = Message.Str("024");
                voucherlib.voucherlib.ListGridDetails[0].Cols["ck"].Visible = true;
                voucherlib.voucherlib.ListGridDetails[0].Cols["ck"].Caption = Message.Str("049");
                voucherlib.voucherlib.ListGridDetails[0].Cols["thue"].Visible = true;
                voucherlib.voucherlib.ListGridDetails[0].Cols["thue"].Caption = Message.Str("051");

                (((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tien_Nt).CustomFormat = Options.Str("FORMAT_TIEN_NT");
                (((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tien).Visible = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtT_Thue_Nt).CustomFormat = Options.Str("FORMAT_TIEN_NT");
                (((voucher)voucherlib.voucherlib.frmVoucher).txtT_Thue).Visible = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtT_Ck_Nt).CustomFormat = Options.Str("FORMAT_TIEN_NT");
                (((voucher)voucherlib.voucherlib.frmVoucher).txtT_Ck).Visible = true;
                (((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tt_Nt).CustomFormat = Options.Str("FORMAT_TIEN_NT");
                (((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tt).Visible = true;
            }
        }

        #region Hàm dùng để thêm mới, xóa hoặc sửa chữa dữ liệu trên Form
        /// <summary>
        /// Thêm mới
        /// </summary>
        public void New()
        {
            ((voucher)voucherlib.voucherlib.frmVoucher).txtMau_bc.Value = (voucherlib.voucherlib.drvPh["mau_bc"] = "3");
        }

        /// <summary>
        /// Thêm mới
        /// </summary>
        public void AddNew()
        {
            // Builds fresh defaults from the header row's ma_dvcs and the voucher's Ma_Ct, so
            // ma_dvcs must already be set on drvPh before this runs.
            VoucherDefaults = new solib.VoucherDefault(Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]), voucherlib.voucherlib.Ma_Ct);
            // The chained assignment puts VoucherDefaults.ma_nx into txtMa_Nx and then the same
            // value into the row, keeping the control and the data row in step without a separate
            // refresh.
            voucherlib.voucherlib.drvPh["ma_nx"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Nx.Value = VoucherDefaults.ma_nx;
            // loai_xuat starts at 1 in both the row and the control, stored as an int rather than
            // a string.
            voucherlib.voucherlib.drvPh["loai_xuat"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtLoai_xuat.Value = 1;
        }

        /// <summary>
        /// Chỉnh sửa dữ liệu
        /// </summary>
        public bool Edit()
        {
            // Filled by PsProcess through ref; only the values 1 and 2 produce a message below.
            int Err = 0;

            // PsProcess decides from curVoucherID and Ma_Ct whether the voucher may still be
            // edited; a false result stops here, before VoucherDefaults is touched.
            if (!Processlib.CheckEdit.PsProcess(voucherlib.voucherlib.curVoucherID, voucherlib.voucherlib.Ma_Ct, ref Err))
            {
                // Each of the two error codes has its own alert; any other code still blocks the
                // edit but shows nothing.
                if (Err == 1) Msg.Alert("Đã có phiếu nhập hàng, không được sửa xóa!");
                if (Err == 2) Msg.Alert("Đã có phiếu xuất VAT, không được sửa xóa!");
                // Returning false leaves VoucherDefaults holding whatever an earlier AddNew or
                // Edit built.
                return false;
            }
            // Defaults are rebuilt only after the check passes, from the same ma_dvcs and Ma_Ct
            // inputs that AddNew uses.
            VoucherDefaults = new solib.VoucherDefault(Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]), voucherlib.voucherlib.Ma_Ct);
            return true;
        }
        #endregion
    }
}

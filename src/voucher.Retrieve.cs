/*
 * Fills the voucher's detail table (ListDataTables[1]) with lines picked from earlier source
 * documents, and sets up the pick lists used to choose them. Each retrieve method runs only when
 * the voucher is in mode A or E. It configures either ProcessData or a filter dialog plus a
 * frmList window. For ct67 documents it calls ImportItemRQ2 once a dataset comes back. The import
 * methods clear the current lines, copy the customer of every header row tagged 1 in frmList.dv
 * into the voucher header and its text boxes, and build one detail line per non-zero quantity in
 * ImportDetailView, then call UpdateTotal. State passes through the form fields ImportView,
 * ImportDetailView and ImportDataSet, and through static members of frmList, voucherlib and
 * ProcessData.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;
using FA.Business;
using C1.Win.C1List;
using C1.Win.C1FlexGrid;
using FA.Form;
using Processlib;
using voucherlib;
using solib;
using Math = FA.Global.Math;

namespace voucher
{
	public partial class voucher : FAForm
	{
        /// <summary>
        /// Rebuilds the detail lines from the ticked source documents, computing amounts, discount
        /// and tax from each source line's own prices. ImportDetailView must already be set by the
        /// caller, because here it is only refiltered.
        /// </summary>
        public void ImportItemPR1()
        {
            // Existing lines are deleted first, so an import replaces the lines rather than
            // appending to them. Any exception while deleting is swallowed and the import carries
            // on.
            try
            {
                foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
                    drv.Delete();
            }
            catch { }
            ImportView = frmList.dv;
            // Only header rows whose tag is 1, the ones ticked in the list, are imported.
            ImportView.RowFilter = "tag = 1";
            // Line numbers start at -32768 and step by 256, e.g. -32768, -32512, -32256.
            int ln = -32768;

            for (int i1 = 0; i1 < ImportView.Count; i1++)
            {
                string stt_rec_hdr = Strings.Trim(Public.Get_String(ImportView[i1]["stt_rec"]));
                string ma_kh = Public.Get_String(ImportView[i1]["ma_kh"]).Trim();
                string ten_kh = Public.Get_String(ImportView[i1]["ten_kh"]).Trim();
                string dia_chi = Public.Get_String(ImportView[i1]["dia_chi"]).Trim();

                // The customer is written to both the header row and the bound text boxes. With
                // several headers ticked, the last one processed wins.
                voucherlib.voucherlib.drvPh["ma_kh"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Kh.Value = ma_kh;
                voucherlib.voucherlib.drvPh["ten_kh0"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_Kh0.Value = ten_kh;
                voucherlib.voucherlib.drvPh["dia_chi"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtDia_chi.Value = dia_chi;

                // Once lines exist, numbering resumes at the highest ln on this voucher plus 256,
                // so a later header's lines follow an earlier one's.
                if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
                    ln = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 256;
                // Restricts the detail view to the lines of the current header, matched on its
                // trimmed stt_rec.
                ImportDetailView.RowFilter = "stt_rec = '" + stt_rec_hdr + "'";
                for (int i2 = 0; i2 < ImportDetailView.Count; i2++)
                {
                    DataRow dr = voucherlib.voucherlib.ListDataTables[1].NewRow();
                    dr["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                    dr["ln"] = ln;

                    // Keeps the source id, number and line so the new line stays linked to the
                    // line it came from.
                    dr["stt_rec_pr1"] = ImportDetailView[i2]["stt_rec"];
                    dr["so_ct_pr1"] = ImportDetailView[i2]["so_ct"];
                    dr["ln_pr1"] = ImportDetailView[i2]["ln"];

                    dr["ma_vt"] = ImportDetailView[i2]["ma_vt"];
                    dr["ten_vt"] = ImportDetailView[i2]["ten_vt"];
                    dr["dvt"] = ImportDetailView[i2]["dvt"];
                    decimal he_so = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + SqlText(ImportDetailView[i2]["ma_vt"]) + "' and dvt = '" + SqlText(ImportDetailView[i2]["dvt"]) + "'"));
                    // When no conversion row exists for this item and unit, he_so is stored as 1,
                    // and so_luong1 uses the same. The local he_so stays 0 for the stock
                    // step below.
                    dr["he_so"] = he_so == 0 ? 1 : he_so;
                    dr["loai_vt_xuat"] = ImportDetailView[i2]["loai_vt_xuat"];
                    dr["ma_kho"] = Public.Get_String(ImportDetailView[i2]["ma_kho"]);
                    dr["ma_lo"] = "";
                    decimal sl = Public.Get_Decimal(ImportDetailView[i2]["so_luong"]);
                    dr["so_luong"] = sl;
                    // so_luong1 is the quantity times the factor: 5 units with he_so 12 give 60.
                    dr["so_luong1"] = sl * (he_so == 0 ? 1 : he_so);

                    decimal gia_nt = Public.Get_Decimal(ImportDetailView[i2]["gia_nt"]);
                    decimal gia = Public.Get_Decimal(ImportDetailView[i2]["gia"]);
                    // Amounts are quantity times unit price, rounded to the foreign and base
                    // precision options: sl 10 at gia_nt 2.5 gives tien_nt 25.
                    decimal tien_nt = Math.Round(sl * gia_nt, Options.Int("M_ROUND_TIEN_NT"));
                    decimal tien = Math.Round(sl * gia, Options.Int("M_ROUND_TIEN"));

                    string ma_ck = Public.Get_String(ImportDetailView[i2]["ma_ck"]);
                    dr["ma_ck"] = ma_ck;

                    decimal pt_ck = Public.Get_Decimal(ImportDetailView[i2]["pt_ck"]);
                    dr["pt_ck"] = pt_ck;
                    decimal ck_nt = 0;
                    decimal ck = 0;
                    // Discount is a percentage of the pre-discount amount. It is computed only
                    // when the product is non-zero, otherwise it stays 0: 25 at pt_ck 4 gives
                    // ck_nt 1.
                    if (tien_nt * pt_ck != 0)
                        ck_nt = Math.Round(tien_nt * pt_ck / 100, Options.Int("M_ROUND_TIEN_NT"));
                    if (tien * pt_ck != 0)
                        ck = Math.Round(tien * pt_ck / 100, Options.Int("M_ROUND_TIEN"));

                    string ma_thue = Public.Get_String(ImportDetailView[i2]["ma_thue"]);
                    dr["ma_thue"] = ma_thue;

                    decimal thue_suat = Public.Get_Decimal(ImportDetailView[i2]["thue_suat"]);
                    dr["thue_suat"] = thue_suat;
                    decimal thue_nt = 0;
                    decimal thue = 0;
                    // Tax follows the same rule on the amount before discount: 25 at thue_suat 10
                    // gives thue_nt 2.5.
                    if (tien_nt * thue_suat != 0)
                        thue_nt = Math.Round(tien_nt * thue_suat / 100, Options.Int("M_ROUND_TIEN_NT"));
                    if (tien * thue_suat != 0)
                        thue = Math.Round(tien * thue_suat / 100, Options.Int("M_ROUND_TIEN"));

                    // When the voucher currency is the base currency option, the amount is
                    // recomputed from gia_nt with base rounding. Both currency columns then carry
                    // that same amount, discount and tax, while gia keeps its source value.
                    if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                    {
                        tien = tien_nt = Math.Round(gia_nt * sl, Options.Int("M_ROUND_TIEN"));
                        if (tien_nt * pt_ck != 0)
                        {
                            ck_nt = Math.Round(tien_nt * pt_ck / 100, Options.Int("M_ROUND_TIEN"));
                            ck = ck_nt;
                        }
                        if (tien_nt * thue_suat != 0)
                        {
                            thue_nt = Math.Round(tien_nt * thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                            thue = thue_nt;
                        }
                    }

                    dr["gia"] = gia;
                    dr["gia_nt"] = gia_nt;
                    dr["tien"] = tien;
                    dr["tien_nt"] = tien_nt;
                    dr["ck_nt"] = ck_nt;
                    dr["ck"] = ck;
                    dr["thue_nt"] = thue_nt;
                    dr["thue"] = thue;

                    dr["tk_vt"] = ImportDetailView[i2]["tk_vt"];
                    // The 0-suffixed columns start out equal to the working price and amount
                    // columns.
                    dr["gia0"] = gia;
                    dr["gia_nt0"] = gia_nt;
                    dr["tien0"] = tien;
                    dr["tien_nt0"] = tien_nt;

                    // The discount account comes from the discount code catalogue and the tax
                    // account from the tax code catalogue.
                    dr["tk_ck"] = Public.Get_String(Sql.GetValue(Public.cn, "dmmack", "tk_ck_co", "ma_ck ='" + SqlText(ma_ck) + "'"));
                    dr["tk_thue"] = Public.Get_String(Sql.GetValue(Public.cn, "dmthue", "tk_thue_no", "ma_thue ='" + SqlText(ma_thue) + "'"));

                    // Stock on hand for this warehouse and item, recalculated when st_recalc is 1.
                    // It is then divided by the factor to express it in the line's unit: 120 with
                    // he_so 12 gives 10. A zero factor leaves it unconverted.
                    decimal ton13 = Stock.Get_Ton13(Public.Get_String(ImportDetailView[i2]["ma_kho"]), Public.Get_String(ImportDetailView[i2]["ma_vt"]), VoucherDefaults.st_recalc == 1);
                    if (he_so != 0)
                    {
                        ton13 = Math.Round(ton13 / he_so, Options.Int("M_ROUND_SL"));
                    }
                    dr["ton13"] = ton13;

                    // Zero-quantity lines are dropped, and ln advances only when a line is added,
                    // so numbering has no gaps.
                    if (sl != 0)
                    {
                        voucherlib.voucherlib.ListDataTables[1].Rows.Add(dr);
                        ln += 256;
                    }
                }
            }
            // Totals are recomputed once, after every line has been added.
            UpdateTotal();
        }

        /// <summary>
        /// Opens the multi-select pick list of ct67 lines (headers in ph67) and imports the chosen
        /// ones. A header ma_gd of 2 selects source ma_gd 2; any other value, 4 included, selects
        /// 1.
        /// </summary>
        public void RetrieveItemsFromRQ2()
        {
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E') return;
            int ma_gd = 1;

            int loai_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
            if (loai_gd == 2)
            {
                ma_gd = 2; 
            }
            else if (loai_gd == 4)
            {
                ma_gd = 1;
            }
            // ProcessData is set up through static properties before the call. The list opens
            // filtered to the voucher date (from and to are both ngay_ct) and to its customer.
            ProcessData.List2Browse = true;
            ProcessData.SysID = "PSTran";
            ProcessData.Gridid = "ctqtthm";
            ProcessData.MultiSelect = true;
            ProcessData.AutoSelectCt = true;
            ProcessData.DfDFrom = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            ProcessData.DfDTo = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]); ;
            ProcessData.DfMa_kh = Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            ProcessData.FormFilter = true;
            ProcessData.Ma_Kh_Visible = true;

            // Passes source tables ph67/ct67 with status 3 or 4 and the chosen ma_gd, sl_duyet as
            // the source quantity, the ph86/ct86 pair with status other than '0' and so_luong, and
            // the link columns stt_rec_rq2, ln_rq2, so_ct_rq2. The last two arguments add ten_vt
            // from dmvt and po_khsx and dau_tuan from ct67, joined on the item and on stt_rec plus
            // ln.
            ProcessData.GetDataFromPrevious(1, "ph67",
                                            "ct67", "status IN ('3','4') and ma_gd = "+ ma_gd,
                                            "1 = 1",
                                            "sl_duyet",
                                            "ph86", "ct86", "status <> '0'",
                                            "1=1", "so_luong", "stt_rec_rq2", "ln_rq2",
                                            "so_ct_rq2", "", "",
                                            "b.ten_vt as ten_vt, c.po_khsx as po_khsx, c.dau_tuan as dau_tuan",
                                            "LEFT JOIN dmvt b ON a.ma_vt = b.ma_vt LEFT JOIN ct67 c ON a.stt_rec = c.stt_rec AND a.ln = c.ln");
            // The voucher changes only when dsImp is set. ImportItemRQ2 then takes its header rows
            // from frmList.dv and its lines from ImportDetailView.
            if (ProcessData.dsImp != null)
            {
                ImportView = ProcessData.dvImp;
                ImportDetailView = ProcessData.dvImp1;
                ImportItemRQ2();
            }
        }

        /// <summary>
        /// Load handler that splits the pick list into the header grid on top and a new detail grid
        /// below. Each grid is half of the form height less 100: an 800x600 form gives 792x250
        /// grids at y 25 and y 275.
        /// </summary>
        public void FormImport_LoadRQ2(System.Object sender, System.EventArgs e)
        {
            ImportDataSet = frmList.ds;
            frmList.FormList.Size = new Size(voucherlib.voucherlib.frmVoucher.Width, voucherlib.voucherlib.frmVoucher.Height);
            //can chinh
            frmList.FormList.grdLookUp.Dock = DockStyle.None;
            // The grid is undocked first so that the explicit Location and Size take effect.
            frmList.FormList.grdLookUp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            frmList.FormList.grdLookUp.Location = new Point(0, 25);
            frmList.FormList.grdLookUp.Size = new Size(frmList.FormList.Size.Width - 8, (frmList.FormList.Size.Height - 100)/2);
            //grid1
            frmList.FormList.grdLookUp.AllowEditing = true;
            // Editing is on for the whole grid and then switched off from column 2 onward, so only
            // columns 0 and 1 stay editable.
            for (int i = 2; i < frmList.FormList.grdLookUp.Cols.Count; i++)
            {
                frmList.FormList.grdLookUp.Cols[i].AllowEditing = false;
            }
            frmList.FormList.grdLookUp.KeyUp += new KeyEventHandler(grdKeyup);
            //grid2
            grdLookUpCt = new FAGrid();
            grdLookUpCt.Location = new Point(0, frmList.FormList.grdLookUp.Size.Height + 25);
            grdLookUpCt.Size = frmList.FormList.grdLookUp.Size;
            grdLookUpCt.AutoResize = false;
            frmList.FormList.Controls.Add(grdLookUpCt);

            // ImportDetailView becomes a view over the ct67 table of the list dataset;
            // ImportItemRQ2 later filters this same view per header.
            ImportDetailTable = ImportDataSet.Tables["ct67"];
            ImportDetailView = new DataView(ImportDetailTable);
            grdLookUpCt.SetDataBinding(ImportDetailView, null);
            grdLookUpCt.SetGridDefine("ctqtthm");
            grdLookUpCt.AllowEditing = true;
            // Among columns 2 to Count-3, only SO_LUONG (matched case-insensitively) stays
            // editable, so the user can change the quantity that ImportItemRQ2 reads. Columns 0
            // and 1 and the last two keep the grid-wide setting.
            for (int i = 2; i < grdLookUpCt.Cols.Count - 2; i++)
            {
                if (String.Compare(grdLookUpCt.Cols[i].Name.ToUpper(), "SO_LUONG") != 0)
                    grdLookUpCt.Cols[i].AllowEditing = false;
            }

            // cm_PositionChanged runs on each header move. Setting position 0 and the filter below
            // make the detail grid show the current header's lines from the start; with no current
            // row the detail stays unfiltered.
            frmList.FormList.cm.PositionChanged += new EventHandler(cm_PositionChanged);
            if (frmList.FormList.cm.Count > 0) frmList.FormList.cm.Position = 0;
            frmList.FormList.grdLookUp.Select(0, 0);
            if (frmList.drv != null) ImportDetailView.RowFilter = "stt_rec = '" + Public.Get_String(frmList.drv["stt_rec"]) + "'";
        }

        /// <summary>
        /// Same flow as ImportItemPR1, but it also copies the description and repeats the customer
        /// into the second customer block, with tax number and contact from dmkh. Prices come from
        /// each line re-read through GetLnDetailFromRQ2, not from the pick list.
        /// </summary>
        public void ImportItemRQ2()
        {
            try
            {
                foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
                    drv.Delete();
            }
            catch { }
            ImportView = frmList.dv;
            ImportView.RowFilter = "tag = 1";
            int ln = -32768;

            for (int i1 = 0; i1 < ImportView.Count; i1++)
            {
                string stt_rec_hdr = Strings.Trim(Public.Get_String(ImportView[i1]["stt_rec"]));
                string ma_kh = Public.Get_String(ImportView[i1]["ma_kh"]).Trim();
                string ten_kh = Public.Get_String(ImportView[i1]["ten_kh"]).Trim();
                string dia_chi = Public.Get_String(ImportView[i1]["dia_chi"]).Trim();
                string dien_giai = Public.Get_String(ImportView[i1]["dien_giai"]).Trim();

                voucherlib.voucherlib.drvPh["ma_kh"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Kh.Value = ma_kh;
                voucherlib.voucherlib.drvPh["ten_kh0"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_Kh0.Value = ten_kh;
                voucherlib.voucherlib.drvPh["dia_chi"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtDia_chi.Value = dia_chi;
                voucherlib.voucherlib.drvPh["dien_giai"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtDien_Giai.Value = dien_giai;
                voucherlib.voucherlib.drvPh["ma_kh2"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_kh2.Value = ma_kh;
                voucherlib.voucherlib.drvPh["ten_kh20"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_kh20.Value = ten_kh;
                voucherlib.voucherlib.drvPh["dia_chi2"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtDia_chi2.Value = dia_chi;
                // Two separate dmkh lookups by customer code fetch the tax number and the contact.
                string ma_so_thue2 = Public.Get_String(Sql.GetValue(Public.cn, "dmkh", "ma_so_thue", "ma_kh='" + SqlText(ma_kh) + "'"));
                string ong_ba2 = Public.Get_String(Sql.GetValue(Public.cn, "dmkh", "ong_ba", "ma_kh='" + SqlText(ma_kh) + "'"));
                voucherlib.voucherlib.drvPh["ma_so_thue2"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_So_Thue2.Value = ma_so_thue2;
                voucherlib.voucherlib.drvPh["ong_ba2"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtOng_ba2.Value = ong_ba2;

                if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
                    ln = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 256;
                ImportDetailView.RowFilter = "stt_rec = '" + stt_rec_hdr + "'";
                for (int i2 = 0; i2 < ImportDetailView.Count; i2++)
                {
                    DataRow dr = voucherlib.voucherlib.ListDataTables[1].NewRow();
                    dr["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                    dr["ln"] = ln;

                    dr["stt_rec_rq2"] = ImportDetailView[i2]["stt_rec"];
                    dr["so_ct_rq2"] = ImportDetailView[i2]["so_ct"];
                    dr["ln_rq2"] = ImportDetailView[i2]["ln"];

                    dr["ma_vt"] = ImportDetailView[i2]["ma_vt"];
                    dr["ten_vt"] = ImportDetailView[i2]["ten_vt"];
                    // po_khsx and dau_tuan come from the joined ct67 columns added in
                    // RetrieveItemsFromRQ2.
                    dr["po_khsx"] = ImportDetailView[i2]["po_khsx"];
                    dr["dau_tuan"] = ImportDetailView[i2]["dau_tuan"];
                    dr["dvt"] = ImportDetailView[i2]["dvt"];
                    decimal he_so = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + SqlText(ImportDetailView[i2]["ma_vt"]) + "' and dvt = '" + SqlText(ImportDetailView[i2]["dvt"]) + "'"));
                    dr["he_so"] = he_so == 0 ? 1 : he_so;
                    dr["loai_vt_xuat"] = ImportDetailView[i2]["loai_vt_xuat"];
                    dr["ma_kho"] = Public.Get_String(ImportDetailView[i2]["ma_kho"]);
                    dr["ma_lo"] = "";
                    decimal sl = Public.Get_Decimal(ImportDetailView[i2]["so_luong"]);
                    dr["so_luong"] = sl;
                    dr["so_luong1"] = sl * (he_so == 0 ? 1 : he_so);

                    // If the source line cannot be re-read, it is skipped entirely: no row is
                    // added and ln does not advance.
                    DataRowView drvRQ2Ln1 = GetLnDetailFromRQ2(Public.Get_String(ImportDetailView[i2]["stt_rec"]), Public.Get_Int(ImportDetailView[i2]["ln"]));
                    if (drvRQ2Ln1 == null)
                    {
                        continue;
                    }
                    else
                    {                        
                        // so_ct_rq2 is replaced with so_ct from the re-read row.
                        dr["so_ct_rq2"] = drvRQ2Ln1["so_ct"];
                        decimal gia_nt0 = Public.Get_Decimal(drvRQ2Ln1["gia_nt0"]);
                        dr["gia_nt0"] = gia_nt0;
                        // Amounts come from the stored gia_nt0. The foreign amount is sl times
                        // gia_nt0, the base price is gia_nt0 times Ty_Gia rounded with
                        // M_ROUND_GIA, and the base amount is that price times sl. With gia_nt0 2,
                        // Ty_Gia 25000 and sl 3: tien_nt0 6, gia0 50000, tien0 150000.
                        decimal tien_nt0 = Math.Round(sl * gia_nt0, Options.Int("M_ROUND_TIEN_NT"));
                        dr["tien_nt0"] = tien_nt0;
                        decimal gia0 = Math.Round(gia_nt0 * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_GIA"));
                        dr["gia0"] = gia0;
                        decimal tien0 = Math.Round(gia0 * sl, Options.Int("M_ROUND_TIEN"));
                        dr["tien0"] = tien0;

                        // The working price and amount columns are given the same values as the
                        // 0-suffixed ones.
                        dr["gia"] = gia0;
                        dr["gia_nt"] = gia_nt0;
                        dr["tien"] = tien0;
                        dr["tien_nt"] = tien_nt0;

                        string ma_ck = Public.Get_String(drvRQ2Ln1["ma_ck"]);
                        // A blank discount code falls back to the voucher default. The account
                        // lookup below uses the code stored.
                        dr["ma_ck"] = ma_ck == "" ? VoucherDefaults.ma_ck : ma_ck;

                        decimal pt_ck = Public.Get_Decimal(drvRQ2Ln1["pt_ck"]);
                        dr["pt_ck"] = pt_ck;
                        // Discount and tax are computed unconditionally from the 0-suffixed
                        // amounts, with no base-currency case: tien0 150000 at pt_ck 5 gives ck
                        // 7500, and a zero rate gives 0.
                        dr["ck_nt"] = Math.Round((tien_nt0 * pt_ck) / 100, Options.Int("M_ROUND_TIEN_NT"));
                        dr["ck"] = Math.Round((tien0 * pt_ck) / 100, Options.Int("M_ROUND_TIEN"));

                        dr["ma_thue"] = drvRQ2Ln1["ma_thue"];

                        decimal thue_suat = Public.Get_Decimal(drvRQ2Ln1["thue_suat"]);
                        dr["thue_suat"] = thue_suat;
                        dr["thue_nt"] = Math.Round((tien_nt0 * thue_suat) / 100, Options.Int("M_ROUND_TIEN_NT"));
                        dr["thue"] = Math.Round((tien0 * thue_suat) / 100, Options.Int("M_ROUND_TIEN"));

                        // tk_vt comes from the pick-list line, because the re-read row does not
                        // select it.
                        dr["tk_vt"] = ImportDetailView[i2]["tk_vt"];

                        // This reads dr["ma_ck"], so the account follows the fallback code when
                        // the source code was blank.
                        dr["tk_ck"] = Public.Get_String(Sql.GetValue(Public.cn, "dmmack", "tk_ck_co", "ma_ck ='" + SqlText(dr["ma_ck"]) + "'"));
                        dr["tk_thue"] = Public.Get_String(Sql.GetValue(Public.cn, "dmthue", "tk_thue_no", "ma_thue ='" + SqlText(dr["ma_thue"]) + "'"));

                        decimal ton13 = Stock.Get_Ton13(Public.Get_String(ImportDetailView[i2]["ma_kho"]), Public.Get_String(ImportDetailView[i2]["ma_vt"]), VoucherDefaults.st_recalc == 1);
                        if (he_so != 0)
                        {
                            ton13 = Math.Round(ton13 / he_so, Options.Int("M_ROUND_SL"));
                        }
                        dr["ton13"] = ton13;

                        if (sl != 0)
                        {
                            voucherlib.voucherlib.ListDataTables[1].Rows.Add(dr);
                            ln += 256;
                        }
                    }
                }
            }
            UpdateTotal();
        }

        /// <summary>
        /// Runs a single-line query on ct67 by stt_rec, passed through SqlText, and integer ln,
        /// into a fresh DataSet. It returns the first row as a DataRowView, or null when nothing
        /// matches. The method is static and uses only Public.cn, so no form state is needed.
        /// </summary>
        public static DataRowView GetLnDetailFromRQ2(string pstt_rec, int pln)
        {
            string s = "select so_ct, stt_rec, ln, ma_vt,dvt, loai_vt_xuat, gia0, gia_nt0, ma_thue, thue_suat, thue, thue_nt, ma_ck, pt_ck, ck_nt, ck";
            s += " FROM ct67";
            s += " WHERE stt_rec = '" + SqlText(pstt_rec) +"' and ln = " + pln;

            DataSet ds = new DataSet();
            Sql.SQLRetrieve(Public.cn, s, "ct67", ref ds);
            DataTable dtRQ2Ln = ds.Tables["ct67"];
            DataView  dvRQ2Ln = new DataView(dtRQ2Ln);
            if (dvRQ2Ln != null && dvRQ2Ln.Count > 0)
                return dvRQ2Ln[0];
            return null;
        }
        /// <summary>
        /// Shows a filter dialog, then a non-modal pick list whose data comes from a Poctpna
        /// request; get_data_from 3 records which source is open. Show returns at once, so the
        /// selection is handled later by Main_mnuItems_Click, Main_tbFile_ButtonClick and
        /// FormImportPN_Load.
        /// </summary>
        public void RetrieveItemsFromPNA()
        {
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E') return;
            get_data_from = 3;
            //include filter form
            frmDataFilter frmFilter = new frmDataFilter();
            frmFilter.Text = Public.M_LAN == "V" ? "Lọc phiếu yêu cầu" : "Request Filter";
            // The filter fields are seeded from the header before the dialog opens. A result other
            // than OK returns without a list, but get_data_from and these fields keep their new
            // values.
            ma_kh_loc = Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            ngay_pn_loc = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            frmFilter.StartPosition = FormStartPosition.CenterParent;
            if (frmFilter.ShowDialog() != DialogResult.OK) return;
            //request params
            Poctpna ql = new Poctpna();
            // The request takes the filter fields as they stand after the dialog; so_pn_loc,
            // ngay_ct_loc2 and ma_dvcs_loc are not set in this method.
            ql.CustomerCode = ma_kh_loc;
            ql.VoucherNumber = so_pn_loc;
            ql.Ngay_pn = ngay_pn_loc;
            ql.Ngay_pn2 = ngay_ct_loc2;
            ql.UnitCode = ma_dvcs_loc;

            //init data grid, used later to push data to voucher
            formImport = new frmList();
            formImport.Width = voucherlib.voucherlib.frmVoucher.Width;
            formImport.Height = voucherlib.voucherlib.frmVoucher.Height;
            // The handlers, boObject and FormList are static on frmList, so each call replaces the
            // ones set by any earlier pick list.
            frmList.menuEventHandler = new EventHandler(Main_mnuItems_Click);
            frmList.toolbarButtonClickEventHandler = new ToolBarButtonClickEventHandler(Main_tbFile_ButtonClick);

            // Texts, shortcuts and pictures are parallel comma lists of three entries each, where
            // "-" in the texts is a separator.
            formImport.MenuItemsTexts = Public.M_LAN == "V" ? "&Chọn,-,&Thoát ra" : "&Select,-,&Exit";
            formImport.MenuItemsShortCuts = "121,0,131187";
            formImport.MenuItemsPics = "Save.bmp,print.bmp,close.bmp";
            formImport.SetSecurity = false;
            frmList.boObject = ql;
            frmList.FormList = formImport;
            frmList.FormList.Load += new System.EventHandler(this.FormImportPN_Load);
            formImport.Show();
        }

        /// <summary>
        /// Same steps as RetrieveItemsFromPNA, with get_data_from 4 and a
        /// PurchaseReceiptDetailReport request. It shares the FormImportPN_Load handler and the
        /// static frmList members.
        /// </summary>
        public void RetrieveItemsFromPNB()
        {
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E') return;
            get_data_from = 4;
            //include filter form
            frmDataFilter frmFilter = new frmDataFilter();
            frmFilter.Text = Public.M_LAN == "V" ? "Lọc phiếu yêu cầu" : "Request Filter";
            ma_kh_loc = Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            ngay_pn_loc = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            frmFilter.StartPosition = FormStartPosition.CenterParent;
            if (frmFilter.ShowDialog() != DialogResult.OK) return;
            //request params
            PurchaseReceiptDetailReport ql = new PurchaseReceiptDetailReport();
            ql.CustomerCode = ma_kh_loc;
            ql.VoucherNumber = so_pn_loc;
            ql.UnitCode = ma_dvcs_loc;
            ql.Ngay_pn = ngay_pn_loc;
            ql.Ngay_pn2 = ngay_ct_loc2;

            //init data grid, used later to push data to voucher
            formImport = new frmList();
            formImport.Width = voucherlib.voucherlib.frmVoucher.Width;
            formImport.Height = voucherlib.voucherlib.frmVoucher.Height;
            frmList.menuEventHandler = new EventHandler(Main_mnuItems_Click);
            frmList.toolbarButtonClickEventHandler = new ToolBarButtonClickEventHandler(Main_tbFile_ButtonClick);
            formImport.MenuItemsTexts = Public.M_LAN == "V" ? "&Chọn,-,&Thoát ra" : "&Select,-,&Exit";
            formImport.MenuItemsShortCuts = "121,0,131187";
            formImport.MenuItemsPics = "Save.bmp,print.bmp,close.bmp";
            formImport.SetSecurity = false;
            frmList.boObject = ql;
            frmList.FormList = formImport;
            // The Load handler is attached before Show so that it runs when the list first loads.
            frmList.FormList.Load += new System.EventHandler(this.FormImportPN_Load);
            formImport.Show();
        }
	}
}

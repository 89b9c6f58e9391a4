/*
 * Handles edits to the line grid of a voucher. After a cell changes, it fills catalog data for the
 * row, recomputes that row's amount, discount and tax in foreign and local currency, then
 * refreshes the header totals. Each case compares the new cell value with grid.Tag and returns
 * early when they match, so grid.Tag must hold the value from before the edit. Local values are
 * the foreign value times voucherlib.voucherlib.Ty_Gia. When the voucher currency Ma_Nt equals
 * option M_MA_NT0, local values copy the foreign ones and use local rounding. State is shared
 * through the static voucherlib.voucherlib members: the header row drvPh, the detail views and
 * tables, and the form's total boxes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using FA.Global;
using FA.Form;
using FA.Form.Control;
using soreportlib;
using Math = FA.Global.Math;

namespace voucher
{
    public partial class voucher : FAForm
    {
        #region Sự kiện AfterEdit
        /// <summary>
        /// Reads every row field into locals once, then switches on the lower-cased column name.
        /// Each case writes drv and the matching local in one assignment, so later formulas in the
        /// same case use the new value, not the one read at the start.
        /// </summary>
        private void GridCt_AfterEdit(Object sender, RowColEventArgs e)
           {
               FAGrid grid = sender as FAGrid;
               DataRowView drv = (grid.Rows[e.Row].DataSource) as DataRowView;
               String ma_vt = Public.Get_String(drv["ma_vt"]);
               String dvt = Public.Get_String(drv["dvt"]);
               Decimal he_so = Public.Get_Decimal(drv["he_so"]);
               Decimal so_luong = Public.Get_Decimal(drv["so_luong"]);
               Decimal gia = Public.Get_Decimal(drv["gia"]);
               Decimal gia_nt = Public.Get_Decimal(drv["gia_nt"]);
               Decimal tien = Public.Get_Decimal(drv["tien"]);
               Decimal tien_nt = Public.Get_Decimal(drv["tien_nt"]);
               String ma_ck = Public.Get_String(drv["ma_ck"]);
               String tk_ck = Public.Get_String(drv["tk_ck"]);
               Decimal pt_ck = Public.Get_Decimal(drv["pt_ck"]);
               Decimal ck = Public.Get_Decimal(drv["ck"]);
               Decimal ck_nt = Public.Get_Decimal(drv["ck_nt"]);
               String ma_kho = Public.Get_String(drv["ma_kho"]);
               String ma_thue = Public.Get_String(drv["ma_thue"]);
               Decimal thue_suat = Public.Get_Decimal(drv["thue_suat"]);
               Decimal thue_nt = Public.Get_Decimal(drv["thue_nt"]);
               Decimal thue = Public.Get_Decimal(drv["thue"]);
               Decimal so_luong1 = Public.Get_Decimal(drv["so_luong1"]);
               Decimal ton13 = Public.Get_Decimal(drv["ton13"]);
               // The price-list code chosen on the form. Only the item case uses it, and only
               // "01", "02" and "03" pick a price source; any other value leaves the price as it
               // was.
               String ma_bang_gia = Public.Get_String(txtMa_bang_gia.SelectedValue);
               switch (grid.Cols[e.Col].Name.ToLower())
               {
                   case "ma_kho":
                       // A changed warehouse reloads the stock figure. Stock is divided by he_so,
                       // the same factor that maps so_luong to so_luong1, and rounded to
                       // M_ROUND_SL; for example 120 with he_so 12 gives 10. A he_so of 0 skips
                       // the division.
                       if (ma_kho == Public.Get_String(grid.Tag)) return;
                       drv["ton13"] = ton13 = solib.Stock.Get_Ton13(ma_kho, ma_vt, VoucherDefaults.st_recalc == 1);
                       if (he_so != 0)
                       {
                           drv["ton13"] = ton13 = Math.Round(ton13 / he_so, Options.Int("M_ROUND_SL"));
                       }
                       break;

                   case "ma_vt":
                       if (ma_vt == Public.Get_String(grid.Tag)) return;
                       // Opens the item lookup seeded with the typed code. A null drvReturn means
                       // nothing was picked, and then nothing on the row changes and totals are
                       // not refreshed.
                       LookUpLib luMa_vt = new LookUpLib(ma_vt, true, true, "1=1", "dmvt");
                       if (luMa_vt.drvReturn != null)
                       {
                           ma_vt = Public.Get_String(luMa_vt.drvReturn["ma_vt"]);
                           drv["ma_vt"] = ma_vt;
                           drv["ten_vt"] = luMa_vt.drvReturn["ten_vt"];
                           dvt = Public.Get_String(luMa_vt.drvReturn["dvt"]);
                           drv["dvt"] = dvt;
                           // The factor comes from dmqddvt for this item and unit. A missing row
                           // reads as 0 and is stored as 1, but the local he_so stays 0, so the
                           // stock division below is skipped; dividing by 1 would give the same
                           // figure.
                           he_so = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + EscapeSql(ma_vt) + "' and dvt = '" + EscapeSql(dvt) + "'"));
                           drv["he_so"] = he_so == 0 ? 1 : he_so;
                           drv["tk_vt"] = luMa_vt.drvReturn["tk_vt"];
                           // A row with no warehouse reads stock from VoucherDefaults.ds_kho13
                           // instead. st_recalc equal to 1 becomes the boolean passed to
                           // Get_Ton13.
                           if (ma_kho == string.Empty) drv["ton13"] = ton13 = solib.Stock.Get_Ton13(VoucherDefaults.ds_kho13, ma_vt, VoucherDefaults.st_recalc == 1);
                           else drv["ton13"] = ton13 = solib.Stock.Get_Ton13(ma_kho, ma_vt, VoucherDefaults.st_recalc == 1);
                           if (he_so != 0)
                           {
                               drv["ton13"] = ton13 = Math.Round(ton13 / he_so, Options.Int("M_ROUND_SL"));
                           }
                           // A default discount code is filled only when the row has none, so a
                           // code already on the row is kept. Its percent and credit account
                           // tk_ck_co are read from dmmack.
                           if (ma_ck == "") 
                           {
                               drv["ma_ck"] = VoucherDefaults.ma_ck;
                               drv["pt_ck"] = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmmack", "pt_ck", "ma_ck ='" + EscapeSql(VoucherDefaults.ma_ck) + "'"));
                               drv["tk_ck"] = Public.Get_String(Sql.GetValue(Public.cn, "dmmack", "tk_ck_co", "ma_ck ='" + EscapeSql(VoucherDefaults.ma_ck) + "'"));
                           }
                           // A default tax code follows the same rule. Its rate and debit account
                           // tk_thue_no are read from dmthue.
                           if (ma_thue == "") 
                           {
                               drv["ma_thue"] = VoucherDefaults.ma_thue;
                               drv["thue_suat"] = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmthue", "thue_suat", "ma_thue ='" + EscapeSql(VoucherDefaults.ma_thue) + "'"));
                               drv["tk_thue"] = Public.Get_String(Sql.GetValue(Public.cn, "dmthue", "tk_thue_no", "ma_thue ='" + EscapeSql(VoucherDefaults.ma_thue) + "'"));
                           }
                        // List "01" uses the item's catalog gia_mua as the foreign price. The
                        // local price is that times the rate, rounded to M_ROUND_GIA; for example
                        // 10 × 23000 = 230000. In local currency the price is copied unchanged.
                        // Setting px_gia_dd to 1 marks that a price was filled here.
                        if (ma_bang_gia == "01")
                        {
                            gia_nt = Public.Get_Decimal(luMa_vt.drvReturn["gia_mua"]);
                            gia = Math.Round(gia_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_GIA"));

                            if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                            {
                                gia = gia_nt;
                                tien_nt = tien = Math.Round(gia_nt * so_luong, Options.Int("M_ROUND_TIEN"));
                            }
                            drv["px_gia_dd"] = 1;
                            drv["gia_nt"] = gia_nt;
                            drv["gia"] = gia;
                        }
                        if (ma_bang_gia == "02")
                        {
                            // Lists "02" and "03" both ask GetLastPurchasePrice for the header
                            // unit ma_dvcs and this item. "02" takes gia_mua2 and "03" takes
                            // gia_net2. A null result leaves the row's price as it was.
                            DataRowView drPrice = polib.PoPrice.GetLastPurchasePrice(Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]), ma_vt);
                            if (drPrice != null)
                            {
                                gia_nt = Public.Get_Decimal(drPrice["gia_mua2"]);
                                gia = Math.Round(gia_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_GIA"));
                                if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                                {
                                    gia = gia_nt;
                                }
                                drv["px_gia_dd"] = 1;
                                drv["gia_nt"] = gia_nt;
                                drv["gia"] = gia;
                            }
                        }
                        if (ma_bang_gia == "03")
                        {
                            DataRowView drPrice = polib.PoPrice.GetLastPurchasePrice(Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]), ma_vt);
                            if (drPrice != null)
                            {
                                gia_nt = Public.Get_Decimal(drPrice["gia_net2"]);
                                gia = Math.Round(gia_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_GIA"));
                                if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                                {
                                    gia = gia_nt;
                                }
                                drv["px_gia_dd"] = 1;
                                drv["gia_nt"] = gia_nt;
                                drv["gia"] = gia;
                            }
                        }
                        // Totals are refreshed once per item pick, even when no price list
                        // matched.
                        UpdateTotal();
                       }
                       break;

                   case "dvt":
                       if (dvt == Public.Get_String(grid.Tag)) return;
                       // The unit lookup is filtered to the current item in dmqddvt, so only that
                       // item's units can be picked.
                       LookUpLib luDvt = new LookUpLib(dvt, true, true, "ma_vt = '" + EscapeSql(ma_vt) + "'", "dmqddvt");
                       if (luDvt.drvReturn != null)
                       {
                           drv["dvt"] = dvt = Public.Get_String(luDvt.drvReturn["dvt"]);
                           drv["he_so"] = he_so = Public.Get_Decimal(luDvt.drvReturn["he_so"]);
                           // Base quantity is quantity times the new factor, for example 3 × 12 =
                           // 36. It is stored unrounded, unlike so_luong0 in UpdateQtyBase.
                           drv["so_luong1"] = so_luong1 = so_luong * he_so;
                           // Stock is reloaded after a unit change so it can be divided by the new
                           // factor below.
                           if (ma_kho == string.Empty) drv["ton13"] = ton13 = solib.Stock.Get_Ton13(VoucherDefaults.ds_kho13, ma_vt, VoucherDefaults.st_recalc == 1);
                           else drv["ton13"] = ton13 = solib.Stock.Get_Ton13(ma_kho, ma_vt, VoucherDefaults.st_recalc == 1);

                           if (he_so != 0)
                           {
                               drv["ton13"] = ton13 = Math.Round(ton13 / he_so, Options.Int("M_ROUND_SL"));
                           }
                       }
                       break;
                   case "ma_ck":
                       if (ma_ck == Public.Get_String(grid.Tag)) return;
                       // On a pick, discount equals pt_ck percent of tien_nt; for example 5 × 1000
                       // / 100 = 50. The local ck is that times the rate.
                       LookUpLib luMa_ck = new LookUpLib(ma_ck, true, true, "dmmack");
                       if (luMa_ck.drvReturn != null)
                       {
                           drv["ma_ck"] = ma_ck = Public.Get_String(luMa_ck.drvReturn["ma_ck"]);
                           drv["pt_ck"] = pt_ck = Public.Get_Decimal(luMa_ck.drvReturn["pt_ck"]);
                           drv["tk_ck"] = Public.Get_String(luMa_ck.drvReturn["tk_ck_co"]);
                           drv["ck_nt"] = ck_nt = Math.Round(pt_ck * tien_nt / 100, Options.Int("M_ROUND_TIEN_NT"));
                           drv["ck"] = ck = Math.Round(ck_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_TIEN"));
                       }
                       // This local-currency step runs even when no code was picked. It then uses
                       // the row's existing pt_ck, rounds to M_ROUND_TIEN and copies ck_nt into
                       // ck.
                       if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                       {
                           drv["ck_nt"] = ck_nt = Math.Round(pt_ck * tien_nt / 100, Options.Int("M_ROUND_TIEN"));
                           drv["ck"] = ck = ck_nt;
                       }
                       UpdateTotal();
                       break;
                   case "ma_thue":
                       if (ma_thue == Public.Get_String(grid.Tag)) return;
                       // The tax lookup only sets the code, account and rate. The tax amounts
                       // below are recomputed whether or not a code was picked.
                       LookUpLib luMa_thue = new LookUpLib(ma_thue, true, true, "dmthue");
                       if (luMa_thue.drvReturn != null)
                       {
                           drv["ma_thue"] = ma_thue = Public.Get_String(luMa_thue.drvReturn["ma_thue"]);
                           drv["tk_thue"] = luMa_thue.drvReturn["tk_thue_no"];
                           drv["thue_suat"] = thue_suat = Public.Get_Decimal(luMa_thue.drvReturn["thue_suat"]);
                       }
                       // Foreign tax comes from tien_nt and local tax from tien, each at thue_suat
                       // percent; for example 2000 × 10 / 100 = 200. In local currency, thue
                       // copies thue_nt.
                       drv["thue_nt"] = thue_nt = Math.Round(tien_nt * thue_suat / 100, Options.Int("M_ROUND_TIEN_NT"));
                       drv["thue"] = thue = Math.Round(tien * thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                       if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                       {
                           drv["thue_nt"] = thue_nt = Math.Round(tien_nt * thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                           drv["thue"] = thue = thue_nt;
                       }
                       UpdateTotal();
                       break;
                   // A quantity change recomputes base quantity, amounts, discount and tax from
                   // the row's current prices and percents. Foreign values are rounded to
                   // M_ROUND_TIEN_NT and local values to M_ROUND_TIEN. For example 4 × 2.5 = 10
                   // foreign, and at rate 23000 the discount at 5% is 0.5 foreign and 11500 local.
                   case "so_luong":
                       if (so_luong == Public.Get_Decimal(grid.Tag)) return;
                       drv["so_luong1"] = so_luong1 = so_luong * he_so;
                       drv["tien"] = tien = Math.Round(so_luong * gia, Options.Int("M_ROUND_TIEN"));
                       drv["tien_nt"] = tien_nt = Math.Round(so_luong * gia_nt, Options.Int("M_ROUND_TIEN_NT"));
                       drv["ck_nt"] = ck_nt = Math.Round(pt_ck * tien_nt / 100, Options.Int("M_ROUND_TIEN_NT"));
                       drv["ck"] = ck = Math.Round(ck_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_TIEN"));
                       drv["thue_nt"] = thue_nt = Math.Round(tien_nt * thue_suat / 100, Options.Int("M_ROUND_TIEN_NT"));
                       drv["thue"] = thue = Math.Round(tien * thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                       // In local currency the foreign values are recomputed with local rounding,
                       // and the local ones copy them, so both columns match.
                       if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                       {
                           drv["tien_nt"] = tien_nt = Math.Round(so_luong * gia_nt, Options.Int("M_ROUND_TIEN"));
                           drv["ck_nt"] = ck_nt = Math.Round(pt_ck * tien_nt / 100, Options.Int("M_ROUND_TIEN"));
                           drv["ck"] = ck = ck_nt;
                           drv["thue_nt"] = thue_nt = Math.Round(tien_nt * thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                           drv["thue"] = thue = thue_nt;
                       }
                       // so_luong0 is set first, then CalculateVat runs, and UpdateTotal comes
                       // last so the header sums include this row's new values.
                       UpdateQtyBase(drv);
                       CalculateVat();
                       UpdateTotal();
                       break;
                   case "so_luong1":
                       if (so_luong1 == Public.Get_Decimal(grid.Tag)) return;
                       // This is the reverse conversion, quantity = base quantity / he_so, for
                       // example 36 / 12 = 3. A missing he_so of 0 counts as 1, as it is stored.
                       drv["so_luong"] = so_luong = so_luong1 / (he_so == 0 ? 1 : he_so);
                       // From here the same chain as a quantity edit runs, using the quantity just
                       // derived from the base quantity.
                       drv["tien"] = tien = Math.Round(so_luong * gia, Options.Int("M_ROUND_TIEN"));
                       drv["tien_nt"] = tien_nt = Math.Round(so_luong * gia_nt, Options.Int("M_ROUND_TIEN_NT"));
                       drv["ck_nt"] = ck_nt = Math.Round(pt_ck * tien_nt / 100, Options.Int("M_ROUND_TIEN_NT"));
                       drv["ck"] = ck = Math.Round(ck_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_TIEN"));
                       drv["thue_nt"] = thue_nt = Math.Round(tien_nt * thue_suat / 100, Options.Int("M_ROUND_TIEN_NT"));
                       drv["thue"] = thue = Math.Round(tien * thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                       if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                       {
                           drv["tien_nt"] = tien_nt = Math.Round(so_luong * gia_nt, Options.Int("M_ROUND_TIEN"));
                           drv["ck_nt"] = ck_nt = Math.Round(pt_ck * tien_nt / 100, Options.Int("M_ROUND_TIEN"));
                           drv["ck"] = ck = ck_nt;
                           drv["thue_nt"] = thue_nt = Math.Round(tien_nt * thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                           drv["thue"] = thue = thue_nt;
                       }
                       UpdateQtyBase(drv);
                       CalculateVat();
                       UpdateTotal();
                       break;
                   // The local price and both amounts are recomputed only when gia_nt × Ty_Gia is
                   // non-zero. Clearing the price, or a rate of 0, leaves tien and tien_nt as they
                   // were, while discount and tax below are still recomputed from them.
                   case "gia_nt":
                       if (gia_nt == Public.Get_Decimal(grid.Tag)) return;
                       if (gia_nt * voucherlib.voucherlib.Ty_Gia != 0)
                       {
                           drv["gia"] = gia = Math.Round(gia_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_GIA"));
                           drv["tien_nt"] = tien_nt = Math.Round(gia_nt * so_luong, Options.Int("M_ROUND_TIEN_NT"));
                           drv["tien"] = tien = Math.Round(gia * so_luong, Options.Int("M_ROUND_TIEN"));
                       }
                       drv["ck_nt"] = ck_nt = Math.Round(pt_ck * tien_nt / 100, Options.Int("M_ROUND_TIEN_NT"));
                       drv["ck"] = ck = Math.Round(ck_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_TIEN"));
                       drv["thue_nt"] = thue_nt = Math.Round(tien_nt * thue_suat / 100, Options.Int("M_ROUND_TIEN_NT"));
                       drv["thue"] = thue = Math.Round(tien * thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                       if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                       {
                           // In local currency the price and amount copy the foreign ones.
                           // Discount and tax are then recomputed from the copied amount with
                           // local rounding.
                           drv["gia"] = gia = gia_nt;
                           drv["tien_nt"] = tien_nt = Math.Round(gia_nt * so_luong, Options.Int("M_ROUND_TIEN"));
                           drv["tien"] = tien = tien_nt;
                           drv["ck_nt"] = ck_nt = Math.Round(pt_ck * tien_nt / 100, Options.Int("M_ROUND_TIEN"));
                           drv["ck"] = ck = ck_nt;
                           drv["thue_nt"] = thue_nt = Math.Round(tien_nt * thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                           drv["thue"] = thue = thue_nt;
                       }
                       CalculateVat();
                       UpdateTotal();
                       break;
                   // Editing the local price recomputes only tien from gia × so_luong. Discount
                   // and foreign tax still come from the existing tien_nt, while local tax comes
                   // from the new tien.
                   case "gia":
                       if (gia == Public.Get_Decimal(grid.Tag)) return;
                       drv["tien"] = tien = Math.Round(gia * so_luong, Options.Int("M_ROUND_TIEN"));
                       drv["ck_nt"] = ck_nt = Math.Round(pt_ck * tien_nt / 100, Options.Int("M_ROUND_TIEN_NT"));
                       drv["ck"] = ck = Math.Round(ck_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_TIEN"));
                       drv["thue_nt"] = thue_nt = Math.Round(tien_nt * thue_suat / 100, Options.Int("M_ROUND_TIEN_NT"));
                       drv["thue"] = thue = Math.Round(tien * thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                       if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                       {
                           drv["ck_nt"] = ck_nt = Math.Round(pt_ck * tien_nt / 100, Options.Int("M_ROUND_TIEN"));
                           drv["ck"] = ck = ck_nt;
                           drv["thue_nt"] = thue_nt = Math.Round(tien_nt * thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                           drv["thue"] = thue = thue_nt;
                       }
                       CalculateVat();
                       UpdateTotal();
                       break;
                   // The local amount follows the foreign amount times the rate only when that
                   // product is non-zero. For example 12.5 × 23000 = 287500.
                   case "tien_nt":
                       if (tien_nt == Public.Get_Decimal(grid.Tag)) return;
                       if (tien_nt * voucherlib.voucherlib.Ty_Gia != 0)
                       {
                           drv["tien"] = tien = Math.Round(tien_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_TIEN"));
                       }

                       drv["ck_nt"] = ck_nt = Math.Round(pt_ck * tien_nt / 100, Options.Int("M_ROUND_TIEN_NT"));
                       drv["ck"] = ck = Math.Round(ck_nt * voucherlib.voucherlib.Ty_Gia, Options.Int("M_ROUND_TIEN"));
                       drv["thue_nt"] = thue_nt = Math.Round(tien_nt * thue_suat / 100, Options.Int("M_ROUND_TIEN_NT"));
                       drv["thue"] = thue = Math.Round(tien * thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                       if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
                       {
                           // In local currency the local amount copies the typed foreign amount
                           // before discount and tax are copied across.
                           drv["tien"] = tien = tien_nt;
                           drv["ck_nt"] = ck_nt = Math.Round(pt_ck * tien_nt / 100, Options.Int("M_ROUND_TIEN"));
                           drv["ck"] = ck = ck_nt;
                           drv["thue_nt"] = thue_nt = Math.Round(tien_nt * thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                           drv["thue"] = thue = thue_nt;
                       }
                       CalculateVat();
                       UpdateTotal();
                       break;
                   // The typed foreign tax is kept as entered. The local tax is recomputed from
                   // tien × thue_suat, except in local currency, where it copies the typed foreign
                   // tax.
                   case "thue_nt":
                       if (thue_nt == Public.Get_Decimal(grid.Tag)) return;
                       drv["thue"] = thue = Math.Round(tien * thue_suat / 100, Options.Int("M_ROUND_TIEN"));
                       if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0"))) drv["thue"] = thue = thue_nt;
                       CalculateVat();
                       UpdateTotal();
                       break;
                   // The local amount has no grid.Tag check and changes no other cell. Only VAT
                   // and totals are refreshed, so foreign values stay as they were.
                   case "tien":
                       CalculateVat();
                       UpdateTotal();
                       break;
               }
           }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; for example
        /// A'B becomes A''B. A null value is returned unchanged. Every lookup filter built in the
        /// edit handler passes its values through here.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        #endregion

        #region Xoa hang hoa
        /// <summary>
        /// Reads the line number ln before the row is removed and removes that line's serials
        /// through DeleteItemSeri. Any exception, including one from a null row, is caught and
        /// ignored, so this handler never throws.
        /// </summary>
        private void GridCt_BeforeDeleteRow(object sender, RowColEventArgs e)
        {
            try
            {
                FAGrid grid = sender as FAGrid;
                DataRowView drv = (grid.Rows[e.Row].DataSource) as DataRowView;
                Int32 ln = Public.Get_Int(drv["ln"]);
                DeleteItemSeri(ln);
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// After a row is gone, VAT and header totals are recomputed so they no longer include it.
        /// </summary>
        private void GridCt_AfterDeleteRow(object sender, RowColEventArgs e)
        {
            CalculateVat();
            UpdateTotal();
        }
        #endregion

        #region Hàm UpdateQtyBase
        /// <summary>
        /// so_luong0 is quantity times factor, rounded to M_ROUND_SL; for example 2.5 × 12 = 30. A
        /// factor of 0 gives 0.
        /// </summary>
        private void UpdateQtyBase(DataRowView currentRow)
          {
              Decimal so_luong = Public.Get_Decimal(currentRow["so_luong"]);
              Decimal he_so = Public.Get_Decimal(currentRow["he_so"]);
              currentRow["so_luong0"] = Math.Round(so_luong * he_so, Options.Int("M_ROUND_SL"));
          }
        #endregion

        #region Hàm Cập nhật tổng cộng
        /// <summary>
        /// Each total is a DataTable.Compute sum over rows of ListDataTables[1] whose stt_rec
        /// equals curVoucherID, so only the current voucher's lines count. One chained assignment
        /// writes each sum to both the header row drvPh and the form's text box.
        /// </summary>
        public void UpdateTotal()
        {
            voucherlib.voucherlib.drvPh["t_so_luong"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtT_So_Luong.Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(so_luong)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
            voucherlib.voucherlib.drvPh["t_tien"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tien.Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(tien)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
            voucherlib.voucherlib.drvPh["t_tien_nt"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tien_Nt.Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(tien_nt)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
            voucherlib.voucherlib.drvPh["t_thue"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Thue.Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(thue)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
            voucherlib.voucherlib.drvPh["t_thue_nt"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Thue_Nt.Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(thue_nt)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
            voucherlib.voucherlib.drvPh["t_ck"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Ck.Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(ck)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
            voucherlib.voucherlib.drvPh["t_ck_nt"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Ck_Nt.Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(ck_nt)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
            // Grand totals are computed after the sums above and read the header values just
            // written: amount plus tax minus discount, for example 1000 + 100 − 50 = 1050, with
            // the same rule for the foreign columns.
            voucherlib.voucherlib.drvPh["t_tt"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tt.Value = Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_tien"]) + Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_thue"]) - Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_ck"]);
            voucherlib.voucherlib.drvPh["t_tt_nt"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tt_Nt.Value = Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_tien_nt"]) + Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_thue_nt"]) - Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_ck_nt"]);
        }
        #endregion

        #region Sự kiện Search
        /// <summary>
        /// Shows the shared search form as a modal dialog, so this call returns only after that
        /// dialog closes.
        /// </summary>
        public void Search()
        {
            voucherlib.voucherlib.frmSearch.ShowDialog();
        }
        #endregion

        #region Hàm SetDBindings
        /// <summary>
        /// Binds the form's controls with the "txt" prefix to the header view ListDataViews[0] and
        /// the detail grid to ListDataViews[1]. The grid columns are then set up for the voucher
        /// code Ma_Ct with the "ct86" layout.
        /// </summary>
        public void SetDBindings()
        {
            FA.Form.DBindings.Set("txt", voucherlib.voucherlib.frmVoucher, voucherlib.voucherlib.ListDataViews[0]);
            voucherlib.voucherlib.ListGridDetails[0].SetDataBinding(voucherlib.voucherlib.ListDataViews[1], null);
            voucherlib.voucherlib.SetGridDefine(voucherlib.voucherlib.Ma_Ct, "ct86", voucherlib.voucherlib.ListGridDetails[0]);
        }
        #endregion

        #region Sự kiện FCRateSelect
        /// <summary>
        /// Returns at once when the rate box still holds its OldValue. Otherwise it uses the typed
        /// rate, not Ty_Gia, to recompute every line shown in the detail view.
        /// </summary>
        public void vFCRate()
        {
            if (((C1.Win.C1Input.C1TextBox)(voucherlib.voucherlib.txtTy_Gia)).Value == ((FANumeric)(voucherlib.voucherlib.txtTy_Gia)).OldValue) return;
            decimal ty_gia = Public.Get_Decimal(((C1.Win.C1Input.C1TextBox)(voucherlib.voucherlib.txtTy_Gia)).Value);
            // Each local value on every line is recomputed from its foreign value times the new
            // rate.
            for (Int32 i = 0; i < voucherlib.voucherlib.ListDataViews[1].Count; i++)
            {
                DataRowView drv = voucherlib.voucherlib.ListDataViews[1][i];
                decimal tien_nt = Public.Get_Decimal(drv["tien_nt"]);
                drv["tien"] = Math.Round(tien_nt * ty_gia, Options.Int("M_ROUND_TIEN"));
                decimal ck_nt = Public.Get_Decimal(drv["ck_nt"]);
                drv["ck"] = Math.Round(ck_nt * ty_gia, Options.Int("M_ROUND_TIEN"));
                decimal thue_nt = Public.Get_Decimal(drv["thue_nt"]);
                drv["thue"] = Math.Round(thue_nt * ty_gia, Options.Int("M_ROUND_TIEN"));
                decimal gia_nt = Public.Get_Decimal(drv["gia_nt"]);
                drv["gia"] = Math.Round(gia_nt * ty_gia, Options.Int("M_ROUND_GIA"));
            }
            // Header local totals are rescaled from the header foreign totals rather than summed
            // again from the lines. t_tt comes from t_tt_nt × rate, so rounding can make it differ
            // slightly from t_tien + t_thue − t_ck. t_so_luong and the foreign totals are left
            // unchanged.
            decimal t_tien_nt = Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_tien_nt"]);
            voucherlib.voucherlib.drvPh["t_tien"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tien.Value = Math.Round(t_tien_nt * ty_gia, Options.Int("M_ROUND_TIEN"));
            decimal t_thue_nt = Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_thue_nt"]);
            voucherlib.voucherlib.drvPh["t_thue"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Thue.Value = Math.Round(t_thue_nt * ty_gia, Options.Int("M_ROUND_TIEN"));
            decimal t_ck_nt = Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_ck_nt"]);
            voucherlib.voucherlib.drvPh["t_ck"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Ck.Value = Math.Round(t_ck_nt * ty_gia, Options.Int("M_ROUND_TIEN"));
            decimal t_tt_nt = Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_tt_nt"]);
            voucherlib.voucherlib.drvPh["t_tt"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtT_Tt.Value = Math.Round(t_tt_nt * ty_gia, Options.Int("M_ROUND_TIEN"));
        }
        #endregion

    }
}

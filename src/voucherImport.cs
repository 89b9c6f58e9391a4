/*
 * Imports lines from source vouchers chosen in a lookup form into the current voucher's detail
 * table. FormImportPN_Load puts the header grid in the top half of the lookup form and a detail
 * grid below it, and keeps the detail view filtered to the header row under the cursor. Users tick
 * headers and lines through the tag column, with Space, Ctrl+U or a click on TAG. ImportItemPN and
 * ImportItem2 then delete the existing detail rows and copy header fields of the ticked headers
 * into drvPh and the form. They append one priced row per detail line with a nonzero quantity.
 * ImportDetailView is created by the load handler and shared by the selection handlers and both
 * import methods.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using FA.Form;
using FA.Form.Control;
using FA.Global;

namespace voucher
{
	public partial class voucher : FAForm
	{
		/// <summary>
		/// Sizes the lookup form to match the voucher form. Its header grid goes below a 25-pixel
		/// strip, and grdLookUpCt is added beneath it, bound to a sorted view of the detail table.
		/// With a form 600 pixels high, each grid is (600 - 100) / 2 = 250 pixels high and the
		/// detail grid starts at y = 275.
		/// </summary>
		public void FormImportPN_Load(object sender, EventArgs e)
		{
			ImportDataSet = frmList.ds;
			frmList.FormList.Size = new Size(voucherlib.voucherlib.frmVoucher.Width, voucherlib.voucherlib.frmVoucher.Height);

			var lookupGrid = frmList.FormList.grdLookUp;
			lookupGrid.Dock = DockStyle.None;
			lookupGrid.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lookupGrid.Location = new Point(0, 25);
			lookupGrid.Size = new Size(frmList.FormList.Size.Width - 8, (frmList.FormList.Size.Height - 100) / 2);
			lookupGrid.AllowEditing = true;
			// Columns from index 2 on are read-only, so only the first two columns of the header
			// grid stay editable.
			for (int col = 2; col < lookupGrid.Cols.Count; col++)
			{
				lookupGrid.Cols[col].AllowEditing = false;
			}
			lookupGrid.KeyUp += new KeyEventHandler(grdKeyup);
			lookupGrid.MouseClick += new MouseEventHandler(grdMouseClick);

			grdLookUpCt = new FAGrid();
			grdLookUpCt.Location = new Point(0, lookupGrid.Size.Height + 25);
			grdLookUpCt.Size = lookupGrid.Size;
			grdLookUpCt.AutoResize = false;
			frmList.FormList.Controls.Add(grdLookUpCt);

			// Only sources 3 and 4 pick a detail table here; for any other get_data_from value
			// ImportDetailTable keeps whatever it already held.
			if (get_data_from == 3)
			{
				ImportDetailTable = ImportDataSet.Tables["ct71"];
			}
			else if (get_data_from == 4)
			{
				ImportDetailTable = ImportDataSet.Tables["ct72"];
			}
			ImportDetailView = new DataView(ImportDetailTable);
			ImportDetailView.Sort = "ngay_ct, so_ct";
			grdLookUpCt.SetDataBinding(ImportDetailView, null);
			grdLookUpCt.SetGridDefine("ctrq2");
			grdLookUpCt.AllowEditing = true;
			// The loop stops two columns short of the end and skips SO_LUONG, so the quantity to
			// import stays editable per line.
			for (int col = 2; col < grdLookUpCt.Cols.Count - 2; col++)
			{
				if (string.Compare(grdLookUpCt.Cols[col].Name.ToUpper(), "SO_LUONG") != 0)
					grdLookUpCt.Cols[col].AllowEditing = false;
			}

			// Each move of the header cursor refilters the detail view to that header's stt_rec;
			// the filter at the end applies the same rule to the row current when the form opens.
			frmList.FormList.cm.PositionChanged += new EventHandler(cm_PositionChanged);
			if (frmList.FormList.cm.Count > 0)
				frmList.FormList.cm.Position = 0;
			lookupGrid.Select(0, 0);
			if (frmList.drv != null)
				ImportDetailView.RowFilter = "stt_rec = '" + Public.Get_String(frmList.drv["stt_rec"]) + "'";
		}

		/// <summary>
		/// Replaces the voucher's detail lines with the lines of every ticked source header. For
		/// each header it writes customer, address, salesman, currency and rate into both drvPh and
		/// the form controls, so after several headers those fields hold the last header's values.
		/// Lines are priced from gia_nt and the header rate, and totals are recomputed after each
		/// header.
		/// </summary>
		public void ImportItemPN()
		{
			// Any exception while deleting the old rows is swallowed and the import goes on.
			try
			{
				foreach (DataRowView oldRow in voucherlib.voucherlib.ListDataViews[1])
					oldRow.Delete();
			}
			catch
			{
			}

			ImportView = frmList.dv;
			ImportView.RowFilter = "tag = 1";
			// Numbering starts at -32768 and steps by 256, so the first two added rows get -32768
			// and -32512.
			int lineNumber = -32768;

			for (int i = 0; i < ImportView.Count; i++)
			{
				string sttRec = Strings.Trim(Public.Get_String(ImportView[i]["stt_rec"]));
				// Source 1 takes ma_nx from the order found through stt_rec_dh and leaves it
				// unchanged when no order row comes back; other sources read ma_nx from the header
				// itself.
				if (get_data_from == 1)
				{
					string orderRec = Strings.Trim(Public.Get_String(ImportView[i]["stt_rec_dh"]));
					DataRowView orderRow = FA.Business.Poctpxc.GetDataFromPNA(orderRec);
					if (orderRow != null)
					{
						string transactionCode = Public.Get_String(orderRow["ma_nx"]).Trim();
						voucherlib.voucherlib.drvPh["ma_nx"] = transactionCode;
					}
				}
				else
				{
					string transactionCode = Public.Get_String(ImportView[i]["ma_nx"]).Trim();
					voucherlib.voucherlib.drvPh["ma_nx"] = transactionCode;
				}

				string customerCode = Public.Get_String(ImportView[i]["ma_kh"]).Trim();
				string address = Public.Get_String(ImportView[i]["dia_chi"]).Trim();
				string salesmanCode = Public.Get_String(ImportView[i]["ma_nvbh"]).Trim();
				string voucherNo = Public.Get_String(ImportView[i]["so_ct"]).Trim();
				string currencyCode = Public.Get_String(ImportView[i]["ma_nt"]).Trim();
				decimal exchangeRate = Public.Get_Decimal(ImportView[i]["ty_gia"]);

				voucher form = voucherlib.voucherlib.frmVoucher as voucher;

				form.txtMa_Kh.Value = customerCode;
				voucherlib.voucherlib.drvPh["ma_kh"] = customerCode;

				// The name comes from dmkh; SqlText doubles quotes so a code containing an
				// apostrophe stays one literal.
				string customerName = Public.Get_String(Sql.GetValue(Public.cn, "dmkh", "ten_kh", "ma_kh = '" + SqlText(customerCode) + "'"));
				form.txtTen_Kh0.Value = customerName;
				voucherlib.voucherlib.drvPh["ten_kh0"] = customerName;

				form.txtDia_chi.Value = address;
				voucherlib.voucherlib.drvPh["dia_chi"] = address;

				form.txtMa_nvbh.Value = salesmanCode;
				voucherlib.voucherlib.drvPh["ma_nvbh"] = salesmanCode;

				voucherlib.voucherlib.Ma_Nt = currencyCode;
				form.txtMa_Nt.Value = currencyCode;
				voucherlib.voucherlib.drvPh["ma_nt"] = currencyCode;

				voucherlib.voucherlib.Ty_Gia = exchangeRate;
				form.txtTy_Gia.Value = exchangeRate;
				voucherlib.voucherlib.drvPh["ty_gia"] = exchangeRate;

				// Once the detail view has rows, numbering resumes after the highest ln of the
				// current voucher; a maximum of 512 gives 768.
				if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
					lineNumber = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 256;

				// This filter replaces the one set by the cursor and ignores tag, so every line of
				// this header is imported, ticked or not.
				ImportDetailView.RowFilter = "stt_rec = '" + sttRec + "' ";
				for (int j = 0; j < ImportDetailView.Count; j++)
				{
					DataRowView detail = ImportDetailView[j];
					DataRow row = voucherlib.voucherlib.ListDataTables[1].NewRow();
					row["stt_rec"] = voucherlib.voucherlib.curVoucherID;
					row["ln"] = lineNumber;
					row["ma_vt"] = detail["ma_vt"];
					row["ten_vt"] = detail["ten_vt"];
					row["dvt"] = detail["dvt"];
					row["ma_kho"] = detail["ma_kho"];

					// he_so is the conversion factor for this item and unit; a zero factor counts
					// as 1, so 10 units with factor 12 give so_luong1 of 120.
					decimal factor = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + SqlText(detail["ma_vt"]) + "' and dvt = '" + SqlText(detail["dvt"]) + "'"));
					row["he_so"] = factor == 0 ? 1m : factor;
					row["ma_lo"] = "";

					// The source kind decides which set of link columns records the source
					// voucher, its number and its line; other values set none of them.
					if (get_data_from == 1)
					{
						row["stt_rec_rq2"] = sttRec;
						row["so_ct_rq2"] = voucherNo;
						row["ln_rq2"] = detail["ln_rq2"];
					}
					else if (get_data_from == 3)
					{
						row["stt_rec_pna"] = sttRec;
						row["so_ct_pna"] = voucherNo;
						row["ln_pna"] = detail["ln"];
					}
					else if (get_data_from == 4)
					{
						row["stt_rec_pnb"] = sttRec;
						row["so_ct_pnb"] = voucherNo;
						row["ln_pnb"] = detail["ln"];
					}

					decimal quantity = Public.Get_Decimal(detail["so_luong"]);
					row["so_luong"] = quantity;
					row["so_luong1"] = quantity * (factor == 0 ? 1m : factor);

					decimal priceNt = Public.Get_Decimal(detail["gia_nt"]);
					row["gia_nt"] = priceNt;
					// In this branch the base-currency price is the exchange rate times the
					// foreign price, rounded to M_ROUND_GIA; for example, a rate of 23000 and a
					// gia_nt of 1.5 gives 34500.
					decimal price = FA.Global.Math.Round(exchangeRate * priceNt, Options.Int("M_ROUND_GIA"));
					row["gia"] = price;

					// Amounts chain from the rounded foreign amount: 10 × 1.5 gives tien_nt 15,
					// and a rate of 23000 then gives tien 345000.
					decimal amountNt = FA.Global.Math.Round(quantity * priceNt, Options.Int("M_ROUND_TIEN_NT"));
					row["tien_nt"] = amountNt;
					decimal amount = FA.Global.Math.Round(exchangeRate * amountNt, Options.Int("M_ROUND_TIEN"));
					row["tien"] = amount;
					row["tk_vt"] = detail["tk_vt"];

					// Source 4 carries import duty instead of tax and discount. Duty is a
					// percentage of each amount, so 5% of 15 and of 345000 gives 0.75 and 17250.
					// In the base currency one value, rounded with the base-currency setting,
					// fills both columns.
					if (get_data_from == 4)
					{
						row["ma_thue_nk"] = Public.Get_String(detail["ma_thue_nk"]);
						decimal dutyRate = Public.Get_Decimal(detail["thue_suat_nk"]);
						row["thue_suat_nk"] = dutyRate;

						decimal dutyNt = 0;
						decimal duty = 0;
						if (amountNt * dutyRate != 0)
							dutyNt = FA.Global.Math.Round(amountNt * dutyRate / 100, Options.Int("M_ROUND_TIEN_NT"));
						if (amount * dutyRate != 0)
							duty = FA.Global.Math.Round(amount * dutyRate / 100, Options.Int("M_ROUND_TIEN"));
						if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
						{
							if (amountNt * dutyRate != 0)
							{
								dutyNt = FA.Global.Math.Round(amountNt * dutyRate / 100, Options.Int("M_ROUND_TIEN"));
								duty = dutyNt;
							}
						}
						row["nk_nt"] = dutyNt;
						row["nk"] = duty;
					}
					else
					{
						string taxCode = Public.Get_String(detail["ma_thue"]);
						row["ma_thue"] = taxCode;
						row["thue_suat"] = Public.Get_Decimal(detail["thue_suat"]);

						string discountCode = Public.Get_String(detail["ma_ck"]);
						row["ma_ck"] = discountCode;
						decimal discountRate = Public.Get_Decimal(detail["pt_ck"]);
						row["pt_ck"] = discountRate;

						decimal discountNt = 0;
						decimal discount = 0;
						if (amountNt * discountRate != 0)
							discountNt = FA.Global.Math.Round(amountNt * discountRate / 100, Options.Int("M_ROUND_TIEN_NT"));
						if (amount * discountRate != 0)
							discount = FA.Global.Math.Round(amount * discountRate / 100, Options.Int("M_ROUND_TIEN"));
						// In the base currency the price and amount are redone from the foreign
						// price with base rounding, so gia, tien_nt and tien match and the
						// discount is taken from that amount.
						if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
						{
							row["gia"] = priceNt;
							amountNt = FA.Global.Math.Round(priceNt * quantity, Options.Int("M_ROUND_TIEN"));
							row["tien_nt"] = amountNt;
							row["tien"] = amountNt;
							if (amountNt * discountRate != 0)
							{
								discountNt = FA.Global.Math.Round(amountNt * discountRate / 100, Options.Int("M_ROUND_TIEN"));
								discount = discountNt;
							}
						}
						row["ck_nt"] = discountNt;
						row["ck"] = discount;
						// Posting accounts for the discount and the tax are read from dmmack and
						// dmthue by code.
						row["tk_ck"] = Public.Get_String(Sql.GetValue(Public.cn, "dmmack", "tk_ck_co", "ma_ck ='" + SqlText(discountCode) + "'"));
						row["tk_thue"] = Public.Get_String(Sql.GetValue(Public.cn, "dmthue", "tk_thue_no", "ma_thue ='" + SqlText(taxCode) + "'"));
					}

					// The columns ending in 0 keep a copy of the imported price and amounts.
					row["gia_nt0"] = row["gia_nt"];
					row["gia0"] = row["gia"];
					row["tien_nt0"] = row["tien_nt"];
					row["tien0"] = row["tien"];

					// Stock on hand for the warehouse and item is divided by the factor to express
					// it in the line's unit; 120 with factor 12 gives 10, and with factor 0 it is
					// left as is.
					decimal stockOnHand = solib.Stock.Get_Ton13(Public.Get_String(detail["ma_kho"]), Public.Get_String(detail["ma_vt"]), VoucherDefaults.st_recalc == 1);
					if (factor != 0)
					{
						stockOnHand = FA.Global.Math.Round(stockOnHand / factor, Options.Int("M_ROUND_SL"));
					}
					row["ton13"] = stockOnHand;

					// A line with zero quantity is built but never added, and it uses up no line
					// number.
					if (quantity != 0)
					{
						voucherlib.voucherlib.ListDataTables[1].Rows.Add(row);
						lineNumber += 256;
					}
				}
				// Totals, currency display and rate handling run once per imported header, after
				// its lines.
				UpdateTotal();
				ApplyCurrencyDisplay();
				vFCRate();
			}
		}

		/// <summary>
		/// Variant import that takes prices from gia_nt0 and gia0 of the source lines, keeps only
		/// detail lines with tag 1, and computes both discount and tax per line. It copies only
		/// customer and address into the header and recomputes totals once, after all headers.
		/// </summary>
		public void ImportItem2()
		{
			try
			{
				foreach (DataRowView oldRow in voucherlib.voucherlib.ListDataViews[1])
					oldRow.Delete();
			}
			catch
			{
			}

			ImportView = frmList.dv;
			ImportView.RowFilter = "tag = 1";
			int lineNumber = -32768;

			for (int i = 0; i < ImportView.Count; i++)
			{
				string sttRec = Strings.Trim(Public.Get_String(ImportView[i]["stt_rec"]));
				string customerCode = Public.Get_String(ImportView[i]["ma_kh"]).Trim();
				string address = Public.Get_String(ImportView[i]["dia_chi"]).Trim();

				voucher form = voucherlib.voucherlib.frmVoucher as voucher;

				form.txtMa_Kh.Value = customerCode;
				voucherlib.voucherlib.drvPh["ma_kh"] = customerCode;

				form.txtDia_chi.Value = address;
				voucherlib.voucherlib.drvPh["dia_chi"] = address;

				if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
					lineNumber = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 256;

				// Unlike ImportItemPN, only lines ticked in the detail grid are imported.
				ImportDetailView.RowFilter = "stt_rec = '" + sttRec + "' and tag = 1";
				for (int j = 0; j < ImportDetailView.Count; j++)
				{
					DataRowView detail = ImportDetailView[j];
					DataRow row = voucherlib.voucherlib.ListDataTables[1].NewRow();
					row["stt_rec"] = voucherlib.voucherlib.curVoucherID;
					row["ln"] = lineNumber;
					row["ma_vt"] = detail["ma_vt"];
					row["ten_vt"] = detail["ten_vt"];
					row["dvt"] = detail["dvt"];

					decimal factor = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + SqlText(detail["ma_vt"]) + "' and dvt = '" + SqlText(detail["dvt"]) + "'"));
					row["he_so"] = factor == 0 ? 1m : factor;
					row["ma_kho"] = Public.Get_String(detail["ma_kho"]);
					row["ma_lo"] = "";

					decimal quantity = Public.Get_Decimal(detail["so_luong"]);
					row["so_luong"] = quantity;
					row["so_luong1"] = quantity * (factor == 0 ? 1m : factor);

					decimal priceNt = Public.Get_Decimal(detail["gia_nt0"]);
					row["gia_nt"] = priceNt;
					decimal price = Public.Get_Decimal(detail["gia0"]);
					row["gia"] = price;

					decimal amountNt = FA.Global.Math.Round(quantity * priceNt, Options.Int("M_ROUND_TIEN_NT"));
					row["tien_nt"] = amountNt;
					// Here tien is quantity times the source base price rather than a product of
					// the rate.
					decimal amount = FA.Global.Math.Round(quantity * price, Options.Int("M_ROUND_TIEN"));
					row["tien"] = amount;

					row["ma_ck"] = Public.Get_String(detail["ma_ck"]);
					decimal discountRate = Public.Get_Decimal(detail["pt_ck"]);
					row["pt_ck"] = discountRate;
					decimal discountNt = 0;
					decimal discount = 0;
					if (amountNt * discountRate != 0)
						discountNt = FA.Global.Math.Round(amountNt * discountRate / 100, Options.Int("M_ROUND_TIEN_NT"));
					if (amount * discountRate != 0)
						discount = FA.Global.Math.Round(amount * discountRate / 100, Options.Int("M_ROUND_TIEN"));

					row["ma_thue"] = Public.Get_String(detail["ma_thue"]);
					decimal taxRate = Public.Get_Decimal(detail["thue_suat"]);
					row["thue_suat"] = taxRate;
					decimal taxNt = 0;
					decimal tax = 0;
					if (amountNt * taxRate != 0)
						taxNt = FA.Global.Math.Round(amountNt * taxRate / 100, Options.Int("M_ROUND_TIEN_NT"));
					if (amount * taxRate != 0)
						tax = FA.Global.Math.Round(amount * taxRate / 100, Options.Int("M_ROUND_TIEN"));

					// In the base currency price, amount, discount and tax are all redone from the
					// foreign price with base rounding, so each pair of foreign and base columns
					// holds one value.
					if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
					{
						row["gia"] = priceNt;
						amountNt = FA.Global.Math.Round(priceNt * quantity, Options.Int("M_ROUND_TIEN"));
						row["tien_nt"] = amountNt;
						row["tien"] = amountNt;
						if (amountNt * discountRate != 0)
						{
							discountNt = FA.Global.Math.Round(amountNt * discountRate / 100, Options.Int("M_ROUND_TIEN"));
							discount = discountNt;
						}
						if (amountNt * taxRate != 0)
						{
							taxNt = FA.Global.Math.Round(amountNt * taxRate / 100, Options.Int("M_ROUND_TIEN"));
							tax = taxNt;
						}
					}
					row["ck_nt"] = discountNt;
					row["ck"] = discount;
					row["thue_nt"] = taxNt;
					row["thue"] = tax;
					row["tk_vt"] = detail["tk_vt"];

					if (quantity != 0)
					{
						voucherlib.voucherlib.ListDataTables[1].Rows.Add(row);
						lineNumber += 256;
					}
				}
			}
			UpdateTotal();
		}

		/// <summary>
		/// Makes a value fit for a quoted SQL literal by doubling single quotes; a null string
		/// gives an empty one.
		/// </summary>
		private static string SqlText(object value)
		{
			string text = Public.Get_String(value);
			return text == null ? string.Empty : text.Replace("'", "''");
		}

		/// <summary>
		/// Keeps the detail grid showing only the lines of the header row now current in the lookup
		/// list.
		/// </summary>
		private static void cm_PositionChanged(object sender, EventArgs e)
		{
			if (frmList.drv != null)
				ImportDetailView.RowFilter = "stt_rec = '" + Public.Get_String(frmList.drv["stt_rec"]) + "'";
		}

		/// <summary>
		/// Menu item 0 runs ImportItem and item 2 closes the active form; other indices do nothing.
		/// </summary>
		private void Main_mnuItems_Click(object sender, EventArgs e)
		{
			MenuItem item = sender as MenuItem;
			switch (item.Index)
			{
				case 0:
					ImportItem();
					break;
				case 2:
					Form.ActiveForm.Close();
					break;
			}
		}

		/// <summary>
		/// Buttons are matched by image index: 0 runs ImportItem and then closes formImport, and 2
		/// closes the active form.
		/// </summary>
		private void Main_tbFile_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			ToolBarButton button = e.Button;
			switch (button.ImageIndex)
			{
				case 0:
					ImportItem();
					formImport.Close();
					break;
				case 2:
					Form.ActiveForm.Close();
					break;
			}
		}

		/// <summary>
		/// Space without Ctrl applies SelectRow to the current header; Ctrl+U clears the tag on
		/// every header in the list view.
		/// </summary>
		private static void grdKeyup(object sender, KeyEventArgs e)
		{
			if (!e.Control & e.KeyCode == Keys.Space)
			{
				SelectRow();
			}
			if (e.Control & e.KeyCode == Keys.U)
			{
				SelectRows(0);
			}
			frmList.FormList.grdLookUp.Refresh();
		}

		/// <summary>
		/// Writes lType into tag on every row visible in frmList.dv.
		/// </summary>
		private static void SelectRows(int lType)
		{
			int last = frmList.dv.Count - 1;
			for (int i = 0; i <= last; i++)
			{
				frmList.dv[i]["tag"] = lType;
			}
		}

		/// <summary>
		/// If the current header's tag is 1, its visible detail lines are tagged 1 too. Otherwise
		/// every header and the visible detail lines are cleared. The visible lines belong to the
		/// current header because the detail view follows the cursor.
		/// </summary>
		private static void SelectRow()
		{
			frmList.drv.BeginEdit();
			int tag = Public.Get_Int(frmList.drv["tag"]);
			if (tag == 1)
			{
				frmList.drv["tag"] = 1;
				SelectRowsCt(1);
			}
			else
			{
				SelectRows(0);
				SelectRowsCt(0);
				frmList.drv["tag"] = 0;
				SelectRowsCt(0);
			}
			frmList.drv.EndEdit();
		}

		/// <summary>
		/// Writes lType into tag on every line the detail view currently shows.
		/// </summary>
		public static void SelectRowsCt(int lType)
		{
			int last = ImportDetailView.Count - 1;
			for (int i = 0; i <= last; i++)
			{
				ImportDetailView[i]["tag"] = lType;
			}
		}

		/// <summary>
		/// A single click in the TAG column runs SelectRow; both grids are redrawn after any click
		/// so that new tags show.
		/// </summary>
		private static void grdMouseClick(object sender, MouseEventArgs e)
		{
			var lookupGrid = frmList.FormList.grdLookUp;
			if (e.Clicks == 1 & Strings.Trim(lookupGrid.Cols[lookupGrid.Col].Name.ToUpper()) == "TAG")
			{
				SelectRow();
			}
			lookupGrid.Refresh();
			grdLookUpCt.Refresh();
		}

		/// <summary>
		/// Recomputes the voucher's total tax from t_tien_nt, t_tien and the rate in txtThue_Suat;
		/// 10% of 200 and of 4600000 gives 20 and 460000. UpdateTotal runs first so the amounts
		/// read are current, and it runs again after the tax is written.
		/// </summary>
		private void CalculateVat()
		{
			UpdateTotal();
			decimal taxNt = Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_thue_nt"]);
			decimal tax = Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_thue"]);
			decimal amountNt = Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_tien_nt"]);
			decimal amount = Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_tien"]);
			decimal taxRate = Public.Get_Decimal(txtThue_Suat.Value);

			taxNt = FA.Global.Math.Round(amountNt * taxRate / 100, Options.Int("M_ROUND_TIEN_NT"));
			voucherlib.voucherlib.drvPh["t_thue_nt"] = taxNt;
			tax = FA.Global.Math.Round(amount * taxRate / 100, Options.Int("M_ROUND_TIEN"));
			voucherlib.voucherlib.drvPh["t_thue"] = tax;
			// In the base currency both tax fields take the foreign amount's tax rounded with the
			// base-currency setting.
			if (voucherlib.voucherlib.Ma_Nt == Public.Get_String(Options.Str("M_MA_NT0")))
			{
				taxNt = FA.Global.Math.Round(amountNt * taxRate / 100, Options.Int("M_ROUND_TIEN"));
				voucherlib.voucherlib.drvPh["t_thue_nt"] = taxNt;
				tax = taxNt;
				voucherlib.voucherlib.drvPh["t_thue"] = tax;
			}

			voucher form = voucherlib.voucherlib.frmVoucher as voucher;
			form.txtT_Thue.Value = tax;
			form.txtT_Thue_Nt.Value = taxNt;
			UpdateTotal();
		}
	}
}

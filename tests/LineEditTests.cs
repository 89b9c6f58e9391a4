/*
 * Holds the User helpers, which drive the voucher form the way a person would, and the tests of
 * editing detail lines. User finds controls by name, types into header boxes, edits grid cells,
 * sends grid keys, and queues answers for lookup lists that open during a later call. The tests
 * type items, quantities, units, warehouses, discount and tax codes into the grid. They then check
 * the computed line values and header totals, the price each price list gives, currency conversion
 * and rounding, and the removal of a deleted line together with its serials.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1Input;
using FA.Form.Control;
using FA.Global;
using Xunit;
using VL = voucherlib.voucherlib;

namespace tests
{
	/// <summary>Drives the voucher form as a user does: header fields, grid cells, keys and the lookup list.</summary>
	static class User
	{
		/// <summary>Catalogues for the lookups: a second warehouse (and one of another unit), discount, tax, payment term, salesperson, template, two purchase receipts.</summary>
		public const string Lookups = @"
INSERT INTO dmkho (ma_kho, ten_kho, ma_dvcs) VALUES ('K2','Kho phụ','CTY'),('K9','Kho khác','XYZ');
INSERT INTO stbalance (ma_kho, ma_vt, ton13) VALUES ('K2','VT01',240);
INSERT INTO dmmack (ma_ck, ten_ck, pt_ck, tk_ck_co) VALUES ('CK5','Chiết khấu 5%',5,'5211');
INSERT INTO dmthue (ma_thue, ten_thue, thue_suat, tk_thue_no) VALUES ('T10','Thuế 10%',10,'33311');
INSERT INTO dmtt (ma_tt, ten_tt, han_tt, pt_gg, han_tt_gg) VALUES ('TT30','30 ngày',30,2,10);
INSERT INTO dmnvbh (ma_nvbh, ten_nvbh, ten_nvbh2) VALUES ('NV01','Nguyễn Văn Bán','Seller One');
INSERT INTO dmmauvatin (mau_bc, ten_mau) VALUES ('4','Hóa đơn bán hàng');
INSERT INTO ph71 (stt_rec, ma_ct, ma_dvcs, so_ct, ngay_ct, ma_nt, ty_gia) VALUES ('PNA1','PNA','CTY','PN1','2026-11-01','VND',1),('PNA2','PNA','CTY','PN2','2026-11-02','USD',25000);
INSERT INTO ct71 (stt_rec, ln, ma_vt, dvt, he_so, so_luong, gia_nt, gia, pt_ck) VALUES ('PNA1',1,'VT01','cái',1,100,4500,4500,10),('PNA2',1,'VT02','ram',1,10,2.2,55000,0);";

		public static Control Find(string name)
		{
			// Searches all nested controls and takes the first match; a name that is not found
			// throws on the index.
			return App.Form.Controls.Find(name, true)[0];
		}

		/// <summary>The user opens the field's tab, enters the field, types value and leaves it; a hidden field only gets the value and is validated.</summary>
		public static void Type(string name, object value)
		{
			C1TextBox box = (C1TextBox)Find(name);
			// Every enclosing tab page is selected so that the box can take focus.
			for (Control c = box; c != null; c = c.Parent)
				if (c is TabPage) ((TabControl)c.Parent).SelectedTab = (TabPage)c;
			// Focus fails for a hidden or disabled box; in that case the value is set and
			// OnValidated is invoked directly, so handlers of the Validated event still run.
			bool focused = box.Focus();
			box.Value = value;
			// Moving focus to the next control makes the box leave and validate, as when a user
			// tabs out.
			if (focused) App.Form.SelectNextControl(box, true, true, true, true);
			else typeof(Control).GetMethod("OnValidated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
		}

		public static FAGrid Grid { get { return VL.ListGridDetails[0]; } }

		/// <summary>Types text into a cell of the detail grid (row 1..n) and commits it, as the grid's editing does.</summary>
		public static void Cell(int row, string col, object text, FAGrid grid = null)
		{
			// Without a grid argument, the first detail grid is used.
			grid = grid ?? Grid;
			grid.Focus();
			grid.Select(row, grid.Cols[col].Index);
			// BeginEdit must return true; a cell that cannot be edited fails the test here.
			Assert.True(grid.BeginEdit(true));
			// The text is formatted with the current culture, so decimals are written the way the
			// grid parses them.
			grid.EditingControl.Text = Convert.ToString(text, CultureInfo.CurrentCulture);
			grid.EndEdit();
		}

		/// <summary>A key pressed in the grid outside editing (Down on the last line adds one, Delete deletes one).</summary>
		public static void GridKey(Keys key, FAGrid grid = null)
		{
			grid = grid ?? Grid;
			grid.Focus();
			// ProcessDataGridViewKey is the grid's own key handling outside an edit, so Down and
			// Delete act as they do when pressed.
			typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(key) });
		}

		/// <summary>Answers the next lookup list: notes the codes it shows (in before, then after typing search, when given) and presses key.</summary>
		public static void AnswerList(List<string> shown, string search, Keys key, List<string> before = null)
		{
			// The callback runs when the next lookup form appears, so it must be queued before the
			// call that opens the list.
			App.Answers.Enqueue(f =>
			{
				// The list form must have exactly one grid and one search box; Single throws
				// otherwise.
				DataGridView list = f.Controls.OfType<DataGridView>().Single();
				// Each code is read from the first cell of a row, as the rows stand when codes()
				// is called.
				Func<IEnumerable<string>> codes = () => list.Rows.Cast<DataGridViewRow>().Select(r => Public.Get_String(r.Cells[0].Value));
				if (before != null) before.AddRange(codes());
				if (search != null) f.Controls.OfType<TextBox>().Single().Text = search;
				shown.AddRange(codes());
				// The key goes to the form's ProcessCmdKey as a key message for its handle, the
				// way a pressed key reaches the form.
				System.Windows.Forms.Message msg = System.Windows.Forms.Message.Create(f.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
				f.GetType().GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { msg, key });
			});
		}

		/// <summary>
		/// Reads a column of the header row drvPh.
		/// </summary>
		public static object Ph(string col) { return VL.drvPh[col]; }
	}

	public class LineEditTests
	{
		[Fact]
		public void ALineTypedInTheGridTakesTheItemAndGivesAmountsDiscountTaxAndTotals()
		{
			App.ResetDb(Data.Sample + User.Lookups);
			App.Run(new[] { "PXC" }, f =>
			{
				VL.RunCommand("New");
				User.Type("txtMa_Gd", "1");
				((FACombo)User.Find("txtMa_bang_gia")).SelectedValue = "01";
				// Price list 01 has been chosen above; Down on the empty grid adds the first line.
				User.GridKey(Keys.Down);
				List<string> shown = new List<string>();
				User.AnswerList(shown, null, Keys.Enter);
				// The partial code opens the list with both items, and Enter takes the first,
				// VT01.
				User.Cell(1, "ma_vt", "VT");
				Assert.Equal(new[] { "VT01", "VT02" }, shown);
				Assert.Equal(VL.curVoucherID, App.Cell(0, "stt_rec"));
				// The first line number is -32768, and the next is 256 higher: -32512.
				Assert.Equal(-32768, App.Cell(0, "ln"));
				Assert.Equal("VT01", App.Cell(0, "ma_vt"));
				Assert.Equal("Bút bi", App.Cell(0, "ten_vt"));
				Assert.Equal("cái", App.Cell(0, "dvt"));
				Assert.Equal("156", App.Cell(0, "tk_vt"));
				Assert.Equal(5000m, App.Cell(0, "gia_nt"));
				Assert.Equal(740m, App.Cell(0, "ton13"));

				// 3 × 5000 gives 15000 in both currencies.
				User.Cell(1, "so_luong", 3);
				Assert.Equal(15000m, App.Cell(0, "tien_nt"));
				Assert.Equal(15000m, App.Cell(0, "tien"));
				User.AnswerList(shown, null, Keys.Enter);
				// Typing ck opens the discount list; Enter takes CK5, whose 5 percent of 15000 is
				// 750.
				User.Cell(1, "ma_ck", "ck");
				Assert.Equal("CK5", App.Cell(0, "ma_ck"));
				Assert.Equal(5m, App.Cell(0, "pt_ck"));
				Assert.Equal(750m, App.Cell(0, "ck"));
				Assert.Equal("5211", App.Cell(0, "tk_ck"));
				// Tax T10 is 10 percent of the 15000 before discount: 1500.
				User.Cell(1, "ma_thue", "T10");
				Assert.Equal(1500m, App.Cell(0, "thue"));
				Assert.Equal("33311", App.Cell(0, "tk_thue"));
				// Totals: 15000 − 750 + 1500 = 15750, which also shows in the total box.
				Assert.Equal(15000m, User.Ph("t_tien"));
				Assert.Equal(750m, User.Ph("t_ck"));
				Assert.Equal(1500m, User.Ph("t_thue"));
				Assert.Equal(15750m, User.Ph("t_tt"));
				Assert.Equal(15750m, ((C1TextBox)User.Find("txtT_Tt")).Value);

				User.GridKey(Keys.Down);
				// A second line gets the voucher's id and the next line number.
				User.Cell(2, "ma_vt", "VT02");
				Assert.Equal(VL.curVoucherID, App.Cell(1, "stt_rec"));
				Assert.Equal(-32512, App.Cell(1, "ln"));
				Assert.Equal(60000m, App.Cell(1, "gia_nt"));
			});
		}

		[Fact]
		public void UnitWarehouseAndBaseQuantityChangesRecomputeTheLine()
		{
			// The stored lines of PXC0000000901 lose their unit factor, for the check at the end.
			App.ResetDb(Data.Sample + User.Lookups + "UPDATE ct86 SET he_so = 0 WHERE stt_rec = 'PXC0000000901';");
			App.Run(new[] { "PXC" }, f =>
			{
				VL.RunCommand("New");
				User.Type("txtMa_Gd", "1");
				User.GridKey(Keys.Down);
				User.Cell(1, "ma_vt", "VT01");
				User.Cell(1, "so_luong", 3);
				// With unit cái the factor is 1, so the base quantity equals the quantity.
				Assert.Equal(3m, App.Cell(0, "so_luong1"));
				User.Cell(1, "dvt", "hộp");
				// hộp has factor 12: 3 × 12 = 36 base units, and the 740 shown for cái becomes 740
				// / 12 ≈ 61.667.
				Assert.Equal(12m, App.Cell(0, "he_so"));
				Assert.Equal(36m, App.Cell(0, "so_luong1"));
				Assert.Equal(61.667m, App.Cell(0, "ton13"));
				User.Cell(1, "ma_kho", "K2");
				// K2 holds 240, which shows as 240 / 12 = 20.
				Assert.Equal(20m, App.Cell(0, "ton13"));
				// 24 base units give 24 / 12 = 2 boxes, and so_luong0 keeps 24.
				User.Cell(1, "so_luong1", 24);
				Assert.Equal(2m, App.Cell(0, "so_luong"));
				Assert.Equal(24m, App.Cell(0, "so_luong0"));
				// A stored line without a unit factor takes the base quantity as its quantity.
				VL.RunCommand("Cancel");
				VL.RunCommand("Last");
				VL.RunCommand("Edit");
				User.Cell(1, "so_luong1", 5);
				Assert.Equal(5m, App.Cell(0, "so_luong"));
			});
		}

		[Fact]
		public void PriceLists02And03TakeTheLastPurchaseInTheVoucherCurrency()
		{
			App.ResetDb(Data.Sample + User.Lookups);
			App.Run(new[] { "PXC" }, f =>
			{
				VL.RunCommand("New");
				User.Type("txtMa_Gd", "1");
				FACombo priceList = (FACombo)User.Find("txtMa_bang_gia");
				// Price list 02 takes the item's last purchase price: 4500 for VT01, with
				// px_gia_dd set to 1.
				priceList.SelectedValue = "02";
				User.GridKey(Keys.Down);
				User.Cell(1, "ma_vt", "VT01");
				Assert.Equal(4500m, App.Cell(0, "gia_nt"));
				Assert.Equal(1, Public.Get_Int(App.Cell(0, "px_gia_dd")));
				// The last purchase of VT02 was in USD: its local price is taken in this VND voucher.
				User.GridKey(Keys.Down);
				User.Cell(2, "ma_vt", "VT02");
				Assert.Equal(55000m, App.Cell(1, "gia_nt"));
				// List 03 gives 4050, which is the last purchase price of 4500 less that receipt's
				// 10 percent discount.
				priceList.SelectedValue = "03";
				User.GridKey(Keys.Down);
				User.Cell(3, "ma_vt", "VT01");
				Assert.Equal(4050m, App.Cell(2, "gia_nt"));
			});
		}

		[Fact]
		public void ForeignAmountsFollowTheRateAndLocalOnesRoundToWholeUnits()
		{
			App.ResetDb(Data.Sample + User.Lookups);
			App.Run(new[] { "PXC" }, f =>
			{
				// The first voucher is in USD at 25000, one line of 2 at 2.4.
				VL.RunCommand("Edit");
				// A price of 2.5 USD at rate 25000 gives a local price of 62500; with quantity 2
				// that is 5 USD and 125000 local.
				User.Cell(1, "gia_nt", 2.5m);
				Assert.Equal(62500m, App.Cell(0, "gia"));
				Assert.Equal(5m, App.Cell(0, "tien_nt"));
				Assert.Equal(125000m, App.Cell(0, "tien"));
				Assert.Equal(125000m, User.Ph("t_tien"));
				VL.RunCommand("Cancel");
				// The second is in VND: the line's amounts are one figure, rounded to whole dong.
				VL.RunCommand("Next");
				VL.RunCommand("Edit");
				// The VND voucher keeps the typed 1000.5 as its local price; 3 × 1000.5 = 3001.5
				// becomes 3002.
				User.Cell(1, "gia_nt", 1000.5m);
				Assert.Equal(1000.5m, App.Cell(0, "gia"));
				User.Cell(1, "so_luong", 3);
				Assert.Equal(3002m, App.Cell(0, "tien_nt"));
				Assert.Equal(3002m, App.Cell(0, "tien"));
				Assert.Equal(3002m, User.Ph("t_tt"));
			});
		}

		[Fact]
		public void ADeletedLineTakesItsSerialsAndLeavesTheTotals()
		{
			// Adds a second line, VT02 at 60000, to PXC0000000901, plus three serials tied by
			// ln_item: S0 to the first line, S1 and S2 to the second.
			App.ResetDb(Data.Sample + User.Lookups + @"
INSERT INTO ct86 (stt_rec, ln, ma_vt, dvt, he_so, ma_kho, so_luong, gia_nt, gia, tien_nt, tien, tk_vt) VALUES ('PXC0000000901',-32512,'VT02','ram',1,'K1',1,60000,60000,60000,60000,'156');
INSERT INTO ctserial (stt_rec, ln_item, ln, ma_vt, so_seri_vt) VALUES ('PXC0000000901',-32768,-32768,'VT01','S0'),('PXC0000000901',-32512,-32768,'VT02','S1'),('PXC0000000901',-32512,-32764,'VT02','S2');");
			App.Run(new[] { "PXC" }, f =>
			{
				VL.RunCommand("Next");
				VL.RunCommand("Edit");
				// Row 2 is the added VT02 line.
				User.Grid.Select(2, User.Grid.Cols["so_luong"].Index);
				User.GridKey(Keys.Delete);
				// One line is left, and the totals drop the 60000 line, leaving 10 and 50000.
				Assert.Single(VL.ListDataViews[1]);
				// The view shows only the current rows of this voucher's serials, so deleted
				// serials do not appear.
				DataView serials = new DataView(VL.dsVoucher.Tables["Ctserial"], "stt_rec = 'PXC0000000901'", "", DataViewRowState.CurrentRows);
				Assert.Equal(new[] { "S0" }, serials.Cast<DataRowView>().Select(r => r["so_seri_vt"]));
				Assert.Equal(10m, User.Ph("t_so_luong"));
				Assert.Equal(50000m, User.Ph("t_tien"));
				Assert.Equal(50000m, User.Ph("t_tt"));
			});
		}
	}
}

/*
 * Tests of the voucher header, each starting from a fresh database with the lookup catalogues and
 * driving the form through the User helpers. A typed code is checked in two places: the columns it
 * fills in the header row, read by User.Ph, and the text boxes and labels read by the helpers
 * here. The tests cover the customer and the second customer, the lookup list, the other code
 * fields, the payment term's dates, the warehouse copied to the lines, and the issue-type box that
 * only transaction type 4 shows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FA.Global;
using Xunit;
using VL = voucherlib.voucherlib;

namespace tests
{
	public class HeaderTests
	{
		/// <summary>
		/// Box reads a C1TextBox's Value and Label reads an FALabel's Value; the casts throw if the
		/// named control is of another type.
		/// </summary>
		static object Box(string name) { return ((C1.Win.C1Input.C1TextBox)User.Find(name)).Value; }
		static object Label(string name) { return ((FA.Form.Control.FALabel)User.Find(name)).Value; }

		[Fact]
		public void ACustomerCodeFillsTheCustomerAndAnEmptySecondCustomer()
		{
			App.ResetDb(Data.Sample + User.Lookups);
			App.Run(new[] { "PXC" }, f =>
			{
				VL.RunCommand("New");
				User.Type("txtMa_Gd", "1");
				User.Type("txtMa_Kh", "KH01");
				Assert.Equal("KH01", User.Ph("ma_kh"));
				Assert.Equal("Công ty Minh An", Label("txtTen_Kh0"));
				Assert.Equal("Anh Minh", Box("txtOng_Ba"));
				Assert.Equal("12 Lê Lợi", Box("txtDia_chi"));
				// The second-customer block was empty, so it is expected to take the first
				// customer's code, name and contact.
				Assert.Equal("KH01", Box("txtMa_kh2"));
				Assert.Equal("Công ty Minh An", Label("txtTen_kh20"));
				Assert.Equal("Anh Minh", User.Ph("ong_ba2"));
				// A second customer: the address typed and the second customer stay.
				User.Type("txtMa_Kh", "KH02");
				// Name and contact follow the new code, but ma_kh2 is not refilled because it is
				// no longer empty.
				Assert.Equal("Cửa hàng Bình", User.Ph("ten_kh"));
				Assert.Equal("Chị Bình", User.Ph("ong_ba"));
				Assert.Equal("12 Lê Lợi", User.Ph("dia_chi"));
				Assert.Equal("KH01", User.Ph("ma_kh2"));
			});
		}

		[Fact]
		public void TheLookupListFiltersByPrefixPicksWithEnterAndEscCancels()
		{
			App.ResetDb(Data.Sample + User.Lookups);
			App.Run(new[] { "PXC" }, f =>
			{
				VL.RunCommand("New");
				User.Type("txtMa_Gd", "1");
				// first gets the codes shown before the search, second the codes shown after it,
				// and third those of a later list.
				List<string> first = new List<string>(), second = new List<string>(), third = new List<string>();
				// The answer is queued before typing, since the list opens during Type: the
				// lower-case prefix still offers both codes, the search narrows them to KH02, and
				// Enter picks it.
				User.AnswerList(second, "Cửa", Keys.Enter, first);
				User.Type("txtMa_Kh", "kh");
				Assert.Equal(new[] { "KH01", "KH02" }, first);
				Assert.Equal(new[] { "KH02" }, second);
				Assert.Equal("KH02", Box("txtMa_Kh"));
				Assert.Equal("Cửa hàng Bình", User.Ph("ten_kh0"));
				// Leaving the field unchanged opens no list.
				User.AnswerList(third, null, Keys.Escape);
				User.Type("txtMa_Kh", "KH02");
				// The answer queued for third is still waiting, which shows that retyping the same
				// code opened no list.
				Assert.Single(App.Answers);
				// Typing KH0 opens the list queued for third, which offers both codes; Escape
				// cancels, and the header keeps KH02's name and the second customer.
				User.Type("txtMa_Kh", "KH0");
				Assert.Equal(new[] { "KH01", "KH02" }, third);
				Assert.Equal("Cửa hàng Bình", User.Ph("ten_kh0"));
				Assert.Equal("KH02", User.Ph("ma_kh2"));
			});
		}

		[Fact]
		public void ReasonSecondCustomerSalespersonTemplateAndTaxAccountTakeTheirLookups()
		{
			App.ResetDb(Data.Sample + User.Lookups);
			App.Run(new[] { "PXC" }, f =>
			{
				VL.RunCommand("New");
				User.Type("txtMa_Gd", "1");
				User.Type("txtMa_Nx", "1331");
				Assert.Equal("1331", User.Ph("ma_nx"));
				Assert.Equal("Thuế GTGT được khấu trừ", Label("txtTen_Nx"));
				// A second customer typed directly fills its own name, contact and tax-code boxes.
				User.Type("txtMa_kh2", "KH02");
				Assert.Equal("Cửa hàng Bình", User.Ph("ten_kh2"));
				Assert.Equal("Chị Bình", Box("txtOng_ba2"));
				Assert.Equal("0202", Box("txtMa_So_Thue2"));
				User.Type("txtMa_nvbh", "NV01");
				Assert.Equal("Nguyễn Văn Bán", User.Ph("ten_nvbh"));
				User.Type("txtMau_bc", "4");
				Assert.Equal("4", User.Ph("mau_bc"));
				User.Type("txtTk_Thue", "1331");
				Assert.Equal("1331", User.Ph("tk_thue"));
			});
		}

		[Fact]
		public void APaymentTermSetsTheDueAndDiscountDatesAndClearingItResetsThem()
		{
			App.ResetDb(Data.Sample + User.Lookups);
			App.Run(new[] { "PXC" }, f =>
			{
				VL.RunCommand("New");
				User.Type("txtMa_Gd", "1");
				// TT30 has a 30-day term, a 2 percent early-payment discount and a 10-day discount
				// period, so for today D the due date is D+30 and the discount date D+10.
				User.Type("txtMa_tt", "TT30");
				Assert.Equal(DateTime.Today.AddDays(30), User.Ph("ngay_tt"));
				Assert.Equal(DateTime.Today.AddDays(10), Box("txtNgay_tt_ck"));
				Assert.Equal(2m, Public.Get_Decimal(User.Ph("pt_tt_ck")));
				// A due date typed by hand stays when the unchanged term is passed through.
				User.Type("txtNgay_tt", DateTime.Today.AddDays(45));
				User.Type("txtMa_tt", "TT30");
				Assert.Equal(DateTime.Today.AddDays(45), User.Ph("ngay_tt"));
				// An empty term resets the due date to today, the discount date to DBNull and the
				// percentage to 0.
				User.Type("txtMa_tt", "");
				Assert.Equal(DateTime.Today, User.Ph("ngay_tt"));
				Assert.Equal(DBNull.Value, User.Ph("ngay_tt_ck"));
				Assert.Equal(0m, Public.Get_Decimal(User.Ph("pt_tt_ck")));
			});
		}

		[Fact]
		public void TheWarehouseGoesToEveryLineAndOnlyTheUnitsWarehousesAreOffered()
		{
			// Adds a second line in K1 to voucher PXC0000000901, so the header warehouse has more
			// than one line to reach.
			App.ResetDb(Data.Sample + User.Lookups
				+ "INSERT INTO ct86 (stt_rec, ln, ma_vt, dvt, he_so, ma_kho, so_luong) VALUES ('PXC0000000901',-32512,'VT02','ram',1,'K1',1);");
			App.Run(new[] { "PXC" }, f =>
			{
				VL.RunCommand("Next");
				VL.RunCommand("Edit");
				User.Type("txtMa_kho", "K2");
				Assert.Equal("K2", User.Ph("ma_kho"));
				// Both detail lines now carry K2.
				Assert.Equal(new[] { "K2", "K2" }, VL.ListDataViews[1].Cast<DataRowView>().Select(r => r["ma_kho"]));
				List<string> shown = new List<string>();
				// K9 belongs to unit XYZ, so the list opened by typing it offers only K1 and K2;
				// Escape cancels and every line keeps K2.
				User.AnswerList(shown, "K", Keys.Escape);
				User.Type("txtMa_kho", "K9");
				Assert.Equal(new[] { "K1", "K2" }, shown);
				Assert.Equal(new[] { "K2", "K2" }, VL.ListDataViews[1].Cast<DataRowView>().Select(r => r["ma_kho"]));
			});
		}

		[Fact]
		public void TransactionType4ShowsTheIssueTypeAndRefusesIssueType0()
		{
			App.ResetDb(Data.Sample + User.Lookups);
			App.Run(new[] { "PXC" }, f =>
			{
				// The second voucher has transaction type 1 and issue type 0.
				VL.RunCommand("Next");
				VL.RunCommand("Edit");
				// Transaction type 1 keeps the issue-type box hidden.
				Assert.False(User.Find("txtLoai_xuat").Visible);
				User.Type("txtMa_Gd", "4");
				Assert.Equal("Xuất hóa đơn", User.Ph("ten_gd"));
				// Switching to type 4 shows the box and sets issue type 1, even though the voucher
				// held 0.
				Assert.Equal(1, Public.Get_Int(User.Ph("loai_xuat")));
				Assert.True(User.Find("txtLoai_xuat").Visible);
				User.Type("txtLoai_xuat", "0");
				// Typing 0 is refused, and the header keeps 1.
				Assert.Equal(1, Public.Get_Int(User.Ph("loai_xuat")));
				User.Type("txtMa_Gd", "2");
				// Type 2 hides the box again.
				Assert.False(User.Find("txtLoai_xuat").Visible);
			});
		}
	}
}

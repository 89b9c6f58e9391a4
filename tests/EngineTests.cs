/*
 * Drives the PXC voucher engine through its commands on the sample database: cancelling a new
 * voucher, refused saves, search, and currency and rate changes that recompute local amounts.
 */
using System;
using System.Data;
using System.Linq;
using FA.Global;
using Xunit;
using VL = voucherlib.voucherlib;

namespace tests
{
	public class EngineTests
	{
		[Fact]
		public void CancelDropsANewVoucherAndNavigationWaitsForIt()
		{
			App.ResetDb(Data.Sample);
			App.Run(new[] { "PXC" }, f =>
			{
				SaveTests.NewVoucher(f, 1);
				Assert.Equal(3, VL.cmPh.Count);
				Assert.True(f.txtMa_Kh.Enabled);
				// The tax total field stays read-only even while a voucher is being added.
				Assert.False(User.Find("txtT_Thue_Nt").Enabled);
				Assert.Equal("PX003", Public.Get_String(VL.drvPh["so_ct"]));
				int position = VL.posPh;
				// While a voucher is being added, navigation and Edit neither move the position
				// nor leave add mode.
				VL.RunCommand("First");
				VL.RunCommand("Edit");
				Assert.Equal(position, VL.posPh);
				Assert.Equal('A', VL.M_MODE);
				VL.RunCommand("Cancel");
				Assert.Equal('U', VL.M_MODE);
				Assert.Equal(2, VL.cmPh.Count);
				// Cancel removes both the new header and its detail line, and nothing is written
				// to ph86.
				Assert.Equal(0, VL.ListDataTables[1].Select("ma_vt = 'VT01' AND so_luong = 1").Length);
				Assert.False(f.txtMa_Kh.Enabled);
				Assert.Null(Sql.Scalar(Public.cn, "SELECT 1 FROM ph86 WHERE so_ct LIKE '%PX003'"));
			});
		}

		[Fact]
		public void SaveRefusesEmptyRequiredFieldsLinesWithoutItemAndUnknownItems()
		{
			App.ResetDb(Data.Sample);
			App.Run(new[] { "PXC" }, f =>
			{
				DataRow line = SaveTests.NewVoucher(f, 1);
				// One queued Ok answers each refused save's message box; App.Messages collects the
				// four texts in order, and the voucher stays in add mode throughout.
				for (int i = 0; i < 4; i++) App.Answers.Enqueue(App.Ok);
				VL.drvPh["ma_kh"] = f.txtMa_Kh.Value = "";
				VL.RunCommand("Save");
				line["ma_vt"] = "";
				VL.drvPh["ma_kh"] = f.txtMa_Kh.Value = "KH01";
				VL.RunCommand("Save");
				line["ma_vt"] = "VT99";
				VL.RunCommand("Save");
				line.Delete();
				VL.RunCommand("Save");
				Assert.Equal(new[] { "Chưa nhập Ma_Kh.", "Dòng 1 chưa có mã vật tư.", "Mã vật tư VT99 không có trong danh mục.", "Chứng từ chưa có dòng nào." }, App.Messages);
				Assert.Equal('A', VL.M_MODE);
			});
		}

		[Fact]
		public void SearchNarrowsTheListByNumberAndByDates()
		{
			App.ResetDb(Data.Sample);
			App.Run(new[] { "PXC" }, f =>
			{
				voucher.search frm = (voucher.search)VL.frmSearch;
				// Each queued answer runs against the search dialog when it is shown.
				App.Answers.Enqueue(d => { frm.txtSo_Ct.Value = "PX001"; frm.btnOk.PerformClick(); });
				VL.RunCommand("Search");
				Assert.Equal(1, VL.cmPh.Count);
				Assert.Equal("PXC0000000901", VL.curVoucherID);
				Assert.Equal("VT01", App.Cell(0, "ma_vt"));
				App.Answers.Enqueue(d => { frm.txtSo_Ct.Value = ""; frm.txtNgay_Ct1.Value = new DateTime(2026, 12, 2); frm.txtNgay_Ct2.Value = new DateTime(2026, 12, 31); frm.btnOk.PerformClick(); });
				VL.RunCommand("Search");
				Assert.Equal("PXC0000000902", VL.curVoucherID);
				Assert.Equal(1, VL.cmPh.Count);
				// Nothing found: no voucher shows.
				App.Answers.Enqueue(d => { frm.txtMa_Kh.Value = "ZZZ"; frm.btnOk.PerformClick(); });
				VL.RunCommand("Search");
				Assert.Equal(0, VL.cmPh.Count);
				// When no voucher matches, the header fields show blank.
				Assert.Equal(new[] { "", "", "" }, new[] { "txtMa_Kh", "txtSo_Ct", "txtT_Tt_Nt" }.Select(name => User.Find(name).Text));
				// Cancelling the dialog leaves the previous, empty result.
				App.Answers.Enqueue(d => d.DialogResult = System.Windows.Forms.DialogResult.Cancel);
				VL.RunCommand("Search");
				Assert.Equal(0, VL.cmPh.Count);
			});
		}
	
		[Fact]
		public void ANewCurrencyTakesItsRateAndANewRateRecomputesTheLocalAmounts()
		{
			// A USD rate dated today, so choosing USD picks up 24000.
			App.ResetDb(Data.Sample + "INSERT INTO dmtgnt VALUES ('USD', CURRENT_DATE, 24000);");
			App.Run(new[] { "PXC" }, f =>
			{
				DataRow line = SaveTests.NewVoucher(f, 2);
				line["gia_nt"] = 2.5m;
				line["tien_nt"] = 5m;
				line["thue_nt"] = 0.5m;
				f.UpdateTotal();
				User.Type("txtMa_Nt", "USD");
				Assert.Equal("USD", VL.Ma_Nt);
				Assert.Equal(24000m, VL.Ty_Gia);
				Assert.Equal(24000m, Public.Get_Decimal(VL.drvPh["ty_gia"]));
				// Foreign amounts times the rate: 2.5 × 24000 = 60000, 5 × 24000 = 120000, 0.5 ×
				// 24000 = 12000.
				Assert.Equal(60000m, line["gia"]);
				Assert.Equal(120000m, line["tien"]);
				Assert.Equal(12000m, line["thue"]);
				Assert.True(VL.ListGridDetails[0].Cols["tien"].Visible);
				User.Type("txtTy_Gia", 25000.41m);
				// With rate 25000.41, 2.5 × 25000.41 = 62501.025 becomes 62501.03 (price kept to
				// two decimals), and 5 × 25000.41 = 125002.05 becomes 125002 (amount kept whole);
				// with a single line, t_tien equals that amount.
				Assert.Equal(62501.03m, line["gia"]);
				Assert.Equal(125002m, line["tien"]);
				Assert.Equal(125002m, Public.Get_Decimal(VL.drvPh["t_tien"]));
			});
		}
	}
}

/*
 * Tests that drive the PXC voucher screen through voucherlib commands and then check the database:
 * saving a new voucher, refusing edits of linked vouchers, the stock check on save, and deleting.
 * Each test resets the database to the sample data plus its own SQL, then works inside App.Run,
 * where commands act on the shared VL state (mode, current voucher id, data tables and views).
 * Message boxes and dialogs are answered from App.Answers in queue order, so each answer must be
 * queued before the command that raises it, and App.Messages collects the texts that were shown.
 */
using System;
using System.Data;
using FA.Global;
using Xunit;
using VL = voucherlib.voucherlib;

namespace tests
{
	public class SaveTests
	{
		/// <summary>A header filled as a user leaves it after the lookups, and one line of VT01.</summary>
		internal static DataRow NewVoucher(voucher.voucher f, decimal so_luong)
		{
			// New must leave the screen in mode 'A'; the header and line values below go into the
			// blank voucher it creates.
			VL.RunCommand("New");
			Assert.Equal('A', VL.M_MODE);
			// Each header field is set on both drvPh and its text box, so the row and the form
			// agree as they would after the lookups.
			VL.drvPh["ma_kh"] = f.txtMa_Kh.Value = "KH01";
			VL.drvPh["ma_kh2"] = f.txtMa_kh2.Value = "KH01";
			VL.drvPh["ma_gd"] = f.txtMa_Gd.Value = 1;
			DataRow line = VL.ListDataTables[1].NewRow();
			line["ma_vt"] = "VT01";
			line["dvt"] = "hộp";
			// A he_so of 12 makes each box count as 12 units of stock, so a quantity of 2 takes 24
			// units and 41 takes 492.
			line["he_so"] = 12;
			line["ma_kho"] = "K1";
			line["so_luong"] = so_luong;
			line["gia_nt"] = line["gia"] = 60000;
			// Amounts are 60000 times the quantity, e.g. 120000 for 2; a caller that changes the
			// price later leaves these as they are.
			line["tien_nt"] = line["tien"] = 60000 * so_luong;
			// The line is added to the detail table and returned, so callers can change its item,
			// unit or price.
			VL.ListDataTables[1].Rows.Add(line);
			return line;
		}

		[Fact]
		public void NewVoucherSavesWithTheNextNumberAndPostsItsStock()
		{
			App.ResetDb(Data.Sample);
			App.Run(new[] { "PXC" }, f =>
			{
				NewVoucher(f, 2);
				// The tax is set on the header only; the ct86 check below shows that the single
				// line receives all 12000.
				VL.drvPh["t_thue_nt"] = VL.drvPh["t_thue"] = 12000m;
				string id = VL.curVoucherID;
				VL.RunCommand("Save");
				Assert.Equal('U', VL.M_MODE);
				Assert.Equal(id, VL.curVoucherID);
				// The stored number is the next one, PX003, right-aligned in 12 characters, and
				// the dmct counter moves to the same number.
				Assert.Equal("PX003".PadLeft(12), Public.Get_String(Sql.Scalar(Public.cn, "SELECT so_ct FROM ph86 WHERE stt_rec = @p0", id)));
				Assert.Equal("PX003", Public.Get_String(Sql.Scalar(Public.cn, "SELECT so_ct FROM dmct WHERE ma_ct = 'PXC'")));
				Assert.Equal(12000m, Public.Get_Decimal(Sql.Scalar(Public.cn, "SELECT thue FROM ct86 WHERE stt_rec = @p0", id)));
				// Two boxes at he_so 12 take 24 units out of K1, leaving 476.
				Assert.Equal(476m, solib.Stock.Get_Ton13("K1", "VT01", false));
			});
		}
	
		[Fact]
		public void EditIsRefusedForALinkedReceiptOrInvoiceAndElseSavesTheChange()
		{
			// ct74 links a receipt to 902 and ct81 links an invoice to 901; the balance of 490 and
			// a ledger row issuing 10 for 901 make stock agree with that voucher.
			App.ResetDb(Data.Sample + "INSERT INTO ct74 VALUES ('PN1', 1, 'PXC0000000902'); INSERT INTO ct81 VALUES ('HD1', 1, 'PXC0000000901');"
				+ "UPDATE stbalance SET ton13 = 490 WHERE ma_vt = 'VT01'; INSERT INTO stledger (stt_rec, ln, ma_kho, ma_vt, sl_xuat) VALUES ('PXC0000000901', -32768, 'K1', 'VT01', 10);");
			App.Run(new[] { "PXC" }, f =>
			{
				// One Ok for each refusal message below, in the order they appear.
				App.Answers.Enqueue(App.Ok);
				App.Answers.Enqueue(App.Ok);
				// The voucher shown first is 902, which is refused for its receipt; after Next,
				// 901 is refused for its invoice, and both refusals leave the mode at 'U'.
				VL.RunCommand("Edit");
				Assert.Equal('U', VL.M_MODE);
				VL.RunCommand("Next");
				VL.RunCommand("Edit");
				Assert.Equal('U', VL.M_MODE);
				Assert.Equal(new[] { "Đã có phiếu nhập hàng, không được sửa xóa!", "Đã có phiếu xuất VAT, không được sửa xóa!" }, App.Messages);
				// Removing the invoice link lets the next Edit through, so the check reads the
				// tables at the time of Edit.
				Sql.Execute(Public.cn, "DELETE FROM ct81");
				VL.RunCommand("Edit");
				Assert.Equal('E', VL.M_MODE);
				Assert.True(f.txtMa_Kh.Enabled);
				VL.ListDataViews[1][0]["so_luong"] = 500m;
				// UpdateTotal recomputes the totals after the quantity is changed in the view,
				// before Save.
				f.UpdateTotal();
				VL.RunCommand("Save");
				Assert.Equal('U', VL.M_MODE);
				Assert.Equal(500m, Public.Get_Decimal(Sql.Scalar(Public.cn, "SELECT so_luong FROM ct86 WHERE stt_rec = 'PXC0000000901'")));
				// The old issue of 10 is taken back before the new 500 is posted: 490 + 10 - 500 =
				// 0.
				Assert.Equal(0m, solib.Stock.Get_Ton13("K1", "VT01", true));
			});
		}

		[Fact]
		public void StockCheckRefusesMoreThanOnHandWhenAddingAndEditing()
		{
			App.ResetDb(Data.Sample + "UPDATE stbalance SET ton13 = 490 WHERE ma_vt = 'VT01'; INSERT INTO stledger (stt_rec, ln, ma_kho, ma_vt, sl_xuat) VALUES ('PXC0000000901', -32768, 'K1', 'VT01', 10);");
			App.Run(new[] { "PXC" }, f =>
			{
				// 41 boxes at he_so 12 is 492 units, which is more than the 490 on hand.
				NewVoucher(f, 41);
				// Two Oks: one for the refusal when adding and one for the refusal when editing.
				App.Answers.Enqueue(App.Ok);
				App.Answers.Enqueue(App.Ok);
				VL.RunCommand("Save");
				Assert.Equal('A', VL.M_MODE);
				Assert.Equal("Vật tư VT01 không đủ tồn kho, tồn hiện tại 490", App.Messages[0]);
				VL.RunCommand("Cancel");
				// Cancel drops the unsaved voucher, so only the two sample vouchers remain.
				Assert.Equal(2, VL.cmPh.Count);
				VL.RunCommand("Last");
				VL.RunCommand("Edit");
				// Editing 901 counts its own 10 back, giving 500 available, one short of 501.
				VL.ListDataViews[1][0]["so_luong"] = 501m;
				VL.RunCommand("Save");
				Assert.Equal('E', VL.M_MODE);
				Assert.Equal(2, App.Messages.Count);
			});
		}

		[Fact]
		public void DeleteAsksUpdatesTheRequestAndRemovesTheVoucher()
		{
			// Request RQ1 has status '5' and one approved line of 10, linked to the line of 901;
			// 903 and 904 are headers only, added so the order of vouchers after each delete can
			// be seen.
			App.ResetDb(Data.Sample + "INSERT INTO ph67 (stt_rec, so_ct, ngay_ct, status, ma_gd) VALUES ('RQ1', 'YC1', '2026-12-01', '5', 1);"
				+ "INSERT INTO ct67 (stt_rec, ln, ma_vt, so_luong, sl_duyet) VALUES ('RQ1', 1, 'VT01', 10, 10);"
				+ "UPDATE ct86 SET stt_rec_rq2 = 'RQ1', ln_rq2 = 1 WHERE stt_rec = 'PXC0000000901';"
				+ "UPDATE stbalance SET ton13 = 490 WHERE ma_vt = 'VT01'; INSERT INTO stledger (stt_rec, ln, ma_kho, ma_vt, sl_xuat) VALUES ('PXC0000000901', -32768, 'K1', 'VT01', 10);"
				+ "INSERT INTO ph86 (stt_rec, ma_ct, ma_dvcs, ngay_ct, status) VALUES ('PXC0000000903', 'PXC', 'CTY', '2026-12-03', '1'), ('PXC0000000904', 'PXC', 'CTY', '2026-12-04', '1');");
			App.Run(new[] { "PXC" }, f =>
			{
				// 902, 904, 903, 901 by date: after the last the previous shows, after the first the next.
				VL.RunCommand("Last");
				// Answering No to the confirmation keeps all four vouchers.
				App.Answers.Enqueue(dialog => dialog.DialogResult = System.Windows.Forms.DialogResult.No);
				VL.RunCommand("Delete");
				Assert.Equal(4, VL.cmPh.Count);
				App.Answers.Enqueue(App.Ok);
				VL.RunCommand("Delete");
				Assert.Equal(3, VL.cmPh.Count);
				// Deleting the last voucher shows the one before it, 903.
				Assert.Equal("PXC0000000903", VL.curVoucherID);
				VL.RunCommand("First");
				App.Answers.Enqueue(App.Ok);
				VL.RunCommand("Delete");
				// Deleting the first voucher, 902, shows the next one, 904.
				Assert.Equal("PXC0000000904", VL.curVoucherID);
				Assert.Null(Sql.Scalar(Public.cn, "SELECT 1 FROM ct86 WHERE stt_rec = 'PXC0000000901'"));
				// Deleting 901 sets the request's status from '5' to '3' and returns its 10 units
				// to K1: 490 + 10 = 500.
				Assert.Equal("3", Sql.Scalar(Public.cn, "SELECT status FROM ph67"));
				Assert.Equal(500m, solib.Stock.Get_Ton13("K1", "VT01", false));
			});
		}
	}
}

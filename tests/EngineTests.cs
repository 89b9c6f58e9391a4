using System;
using System.Data;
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
				Assert.Equal("PX003", Public.Get_String(VL.drvPh["so_ct"]));
				int position = VL.posPh;
				VL.RunCommand("First");
				VL.RunCommand("Edit");
				Assert.Equal(position, VL.posPh);
				Assert.Equal('A', VL.M_MODE);
				VL.RunCommand("Cancel");
				Assert.Equal('U', VL.M_MODE);
				Assert.Equal(2, VL.cmPh.Count);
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
				App.Answers.Enqueue(d => { frm.txtSo_Ct.Value = "PX001"; frm.btnOk.PerformClick(); });
				VL.RunCommand("Search");
				Assert.Equal(1, VL.cmPh.Count);
				Assert.Equal("PXC0000000901", VL.curVoucherID);
				Assert.Equal("VT01", App.Cell(0, "ma_vt"));
				App.Answers.Enqueue(d => { frm.txtSo_Ct.Value = ""; frm.txtNgay_Ct1.Value = new DateTime(2026, 12, 2); frm.txtNgay_Ct2.Value = new DateTime(2026, 12, 31); frm.btnOk.PerformClick(); });
				VL.RunCommand("Search");
				Assert.Equal("PXC0000000902", VL.curVoucherID);
				Assert.Equal(1, VL.cmPh.Count);
				App.Answers.Enqueue(d => d.DialogResult = System.Windows.Forms.DialogResult.Cancel);
				VL.RunCommand("Search");
				Assert.Equal(1, VL.cmPh.Count);
			});
		}
	}
}

/*
 * Runs the PXC voucher screen on the sample database and checks browsing, opening one voucher by
 * id, the vouchers a user without read right can see, and login and rights checks.
 */
using System;
using System.Linq;
using FA.Global;
using Xunit;
using VL = voucherlib.voucherlib;

namespace tests
{
	public class BrowseTests
	{
		[Fact]
		public void StartShowsTheUnitsVouchersAndNavigates()
		{
			App.ResetDb(Data.Sample);
			App.Run(new[] { "PXC" }, f =>
			{
				Assert.Equal(2, VL.cmPh.Count);
				Assert.Equal("PXC0000000902", VL.curVoucherID);
				Assert.Equal("KH02", Public.Get_String(f.txtMa_Kh.Value));
				Assert.Equal(1, VL.ListDataViews[1].Count);
				Assert.Equal("VT02", App.Cell(0, "ma_vt"));
				Assert.Equal("USD", VL.Ma_Nt);
				Assert.True(VL.ListGridDetails[0].Cols["tien"].Visible);
				VL.RunCommand("Next");
				Assert.Equal("PXC0000000901", VL.curVoucherID);
				Assert.Equal("Công ty Minh An", Public.Get_String(VL.drvPh["ten_kh0"]));
				Assert.Equal("VT01", App.Cell(0, "ma_vt"));
				Assert.False(VL.ListGridDetails[0].Cols["tien"].Visible);
				VL.RunCommand("First");
				Assert.Equal("PXC0000000902", VL.curVoucherID);
				Assert.False(f.txtMa_Kh.Enabled);
			});
		}

		[Fact]
		public void OneVoucherByIdAndOwnVouchersWithoutReadRight()
		{
			App.ResetDb(Data.Sample);
			// A second argument limits the list to that one voucher id.
			App.Run(new[] { "PXC", "PXC0000000901" }, f => Assert.Equal(1, VL.cmPh.Count));
			// The clerk has no read right, so only the clerk's own voucher 902 is listed and
			// asking for 901 by id finds nothing; finally restores admin for the tests that
			// follow.
			App.User = App.Password = "clerk";
			try
			{
				App.Run(new[] { "PXC" }, f =>
				{
					Assert.Equal(1, VL.cmPh.Count);
					Assert.Equal("PXC0000000902", VL.curVoucherID);
				});
				App.Run(new[] { "PXC", "PXC0000000901" }, f => Assert.Equal(0, VL.cmPh.Count));
			}
			finally { App.User = App.Password = "admin"; }
		}

		[Fact]
		public void LoginRefusesAWrongPassword()
		{
			App.ResetDb(Data.Sample);
			Assert.False(Security.CheckLogin("admin", "wrong"));
			Assert.True(Security.CheckLogin("clerk", "clerk"));
			// A successful login also sets the session user id and default unit.
			Assert.Equal(2, Session.CurrUserId);
			Assert.Equal("CTY", Session.DfUnit);
			Public.SysID = "PSTran";
			Assert.False(Security.CheckRights("read"));
			Assert.True(Security.CheckRights("edit"));
		}
	}
}

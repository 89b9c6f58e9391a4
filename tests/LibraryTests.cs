/*
 * Fixes the behaviour of the shared libraries the program relies on: conversions, rounding and
 * string helpers, table reads with related names, saving changes by key, voucher numbering, the
 * unit check, stock on hand, and spreading tax over lines. Most tests reset the database from the
 * sample data; the last one works on an in-memory table.
 */
using System;
using System.Data;
using FA.Global;
using Xunit;

namespace tests
{
	/// <summary>The rules of the suite's libraries that the jobs rest on.</summary>
	public class LibraryTests
	{
		[Fact]
		public void ConversionsRoundingAndStrings()
		{
			Assert.Equal(12.5m, Public.Get_Decimal("12.5"));
			Assert.Equal("1900-01-01", Public.Convert_to_en_US(DBNull.Value));
			Assert.Equal("2026-12-05", Public.Convert_to_en_US(new DateTime(2026, 12, 5)));
			// Halves are rounded away from zero: 2.345 becomes 2.35 and -2.5 becomes -3.
			Assert.Equal(2.35m, FA.Global.Math.Round(2.345m, 2));
			Assert.Equal(-3m, FA.Global.Math.Round(-2.5m, 0));
			Assert.Equal("   PX1", Strings.PadL("PX1", 6, ' '));
			// InList matches whole comma-separated items and allows a space after the comma, so
			// VT011 does not count as VT01.
			Assert.True(Strings.InList("VT01, VT02", "VT02"));
			Assert.False(Strings.InList("VT011,VT02", "VT01"));
		}

		[Fact]
		public void TableReadsItsRelationsAndWritesChangesBackByKey()
		{
			App.ResetDb(Data.Sample + "INSERT INTO dmmagd (ma_gd, ma_ct, ten_gd) VALUES (1, 'PNA', 'Other voucher type');");
			FA.Data.Table ph = new FA.Data.Table("Ph86");
			ph.Where = "ma_ct = 'PXC'";
			ph.Order = "ngay_ct DESC";
			ph.First = 1;
			ph.SetDataRelation("ten_kh", "ten_kh0", "dmkh", "ma_kh", "dmkh", "ma_kh", "Ph86", null, null, false);
			// The relation's filter picks the PXC row of dmmagd, not the PNA row that was added
			// with the same ma_gd.
			ph.SetDataRelation("ten_gd", "ten_gd", "dmmagd", "ma_gd, ma_ct", "dmmagd", "ma_gd, ma_ct", "Ph86", "ma_ct = 'PXC'", null, true);
			DataTable dt = ph.ReadData();
			Assert.Null(ph.Exception);
			Assert.Equal("Ph86", dt.TableName);
			Assert.Single(dt.Rows);
			Assert.Equal("Cửa hàng Bình", dt.Rows[0]["ten_kh0"]);
			Assert.Equal("Xuất bán", dt.Rows[0]["ten_gd"]);

			FA.Data.Table ct = new FA.Data.Table("Ct86");
			DataTable lines = ct.ReadData();
			lines.PrimaryKey = new[] { lines.Columns["stt_rec"], lines.Columns["ln"] };
			lines.Rows.Find(new object[] { "PXC0000000901", -32768 })["so_luong"] = 7m;
			lines.Rows.Find(new object[] { "PXC0000000902", -32768 }).Delete();
			DataRow added = lines.NewRow();
			added["stt_rec"] = "PXC0000000901";
			added["ln"] = -32512;
			added["ma_vt"] = "VT02";
			lines.Rows.Add(added);
			// One changed, one deleted and one added row make 3 affected records; the delete and
			// the add cancel out, so the table still counts 2 lines.
			ct.SaveData(lines.GetChanges());
			Assert.Null(ct.Exception);
			Assert.Equal(3, ct.AffectedRecords);
			Assert.Equal(7m, Sql.Scalar(Public.cn, "SELECT so_luong FROM ct86 WHERE ln = -32768 AND stt_rec = 'PXC0000000901'"));
			Assert.Equal(2L, Sql.Scalar(Public.cn, "SELECT count(*) FROM ct86"));
			Assert.Equal("VT02", Sql.Scalar(Public.cn, "SELECT ma_vt FROM ct86 WHERE ln = -32512"));
		}

		[Fact]
		public void NumberingUnitCheckAndStockOnHand()
		{
			App.ResetDb(Data.Sample + "INSERT INTO stledger (stt_rec, ln, ma_kho, ma_vt, sl_nhap) VALUES ('OB2', 1, 'K2', 'VT01', 20);");
			FA.Business.DmCt dmct = new FA.Business.DmCt("PXC");
			Assert.Equal("PX003", dmct.So_Ct);
			// Setting a number makes the next one by incrementing its digits at the same width, so
			// PX0099 gives PX0100; an empty number gives 1.
			dmct.So_Ct = "PX0099";
			Assert.Equal("PX0100", dmct.So_Ct);
			dmct.So_Ct = "";
			Assert.Equal("1", dmct.So_Ct);
			Assert.True(FA.Business.DmCt.CheckSaveVoucher("CTY"));
			Assert.Throws<InvalidOperationException>(() => FA.Business.DmCt.CheckSaveVoucher("XYZ"));
			Assert.Equal(500m, solib.Stock.Get_Ton13("K1", "VT01", false));
			// Including K2 adds the 20 received in stledger to K1's 500, giving 520; an empty
			// warehouse list gives the same total.
			Assert.Equal(520m, solib.Stock.Get_Ton13("K1,K2", "VT01", true));
			Assert.Equal(520m, solib.Stock.Get_Ton13("", "VT01", true));
		}

		[Fact]
		public void TaxSpreadAndAuditPutTheRoundingOnTheLargestLine()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("tien", typeof(decimal));
			dt.Columns.Add("thue", typeof(decimal));
			dt.Rows.Add(100m, 0m);
			dt.Rows.Add(100m, 0m);
			dt.Rows.Add(200m, 0m);
			auditamount.auditamount.DistributeAmounts(10m, "tien", "thue", dt.DefaultView, 0);
			// Spreading 10 in proportion to 100, 100 and 200 gives 2.5, 2.5 and 5; rounded to
			// whole units the first two become 3 each, and the largest line takes the rest, 10 − 6
			// = 4.
			Assert.Equal(new[] { 3m, 3m, 4m }, new[] { (decimal)dt.Rows[0]["thue"], (decimal)dt.Rows[1]["thue"], (decimal)dt.Rows[2]["thue"] });
			auditamount.auditamount.AuditAmounts(12m, "thue", dt.DefaultView, 0);
			// Auditing to 12 adds the difference of 2 to the largest line: 4 + 2 = 6.
			Assert.Equal(6m, dt.Rows[2]["thue"]);
		}
	}
}

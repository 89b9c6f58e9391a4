/*
 * Checks that the item-availability tools receive either the current line or all of the voucher's
 * lines, by reading the entries they append to a log file in the test output folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using VL = voucherlib.voucherlib;

namespace tests
{
	public class ItemAvailabilityTests
	{
		static readonly string Log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "insd.log");

		/// <summary>The log's lines once it has count of them, waiting at most 20 seconds.</summary>
		static string[] LogLines(int count)
		{
			for (int i = 0; i < 200 && !(File.Exists(Log) && File.ReadAllLines(Log).Length >= count); i++) Thread.Sleep(100);
			return File.Exists(Log) ? File.ReadAllLines(Log) : new string[0];
		}

		[Fact]
		public void ToolsStartWithTheCurrentLineOrAllLines()
		{
			// The log is deleted first, so LogLines counts only this test's entries.
			File.Delete(Log);
			App.ResetDb(Data.Sample + PrintTests.TwoLines);
			App.Run(new[] { "PXC" }, f =>
			{
				Assert.Equal("PXC0000000903", VL.curVoucherID);
				// With row 2 current, the first tool gets only VT02, while the second gets both
				// lines.
				VL.ListGridDetails[0].Row = 2;
				VL.RunCommand("ItemAvailabilityByPeriod");
				Assert.Equal(new[] { "insd5 VT02 # 2026-12-10" }, LogLines(1));
				VL.RunCommand("ItemPhysicalAvailabilityByWarehouse");
				Assert.Equal("insd7 VT01,VT02 cái,ram 1.000000,1.000000 2026-12-10,2026-12-10", LogLines(2).Last());
			});
		}
	}
}

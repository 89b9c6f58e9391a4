/*
 * Tests printing and the amount-in-words routine. The print tests answer the print dialog with a
 * queued callback that records what the dialog shows and chooses copies and template. They then
 * compare the files in the printed folder before and after the command. The Num2Words tests switch
 * the language for one call each and check Vietnamese and English readings of amounts.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FA.Global;
using soreportlib;
using Xunit;
using VL = voucherlib.voucherlib;

namespace tests
{
	public class PrintTests
	{
		/// <summary>A third voucher, the latest: two lines (the second without warehouse) worth 1,250,000, two serials on line 1.</summary>
		internal const string TwoLines = @"
INSERT INTO ph86 (stt_rec, ma_ct, ma_dvcs, ngay_ct, ngay_lct, so_ct, ma_kh, ten_kh, dia_chi, ma_nt, ty_gia, status, user_id0, ma_gd, ma_nx, t_so_luong, t_tien_nt, t_tien, t_tt_nt, t_tt)
VALUES ('PXC0000000903','PXC','CTY','2026-12-10','2026-12-10','     PX003','KH01','Công ty Minh An','12 Lê Lợi','VND',1,'1',1,1,'632',140,1250000,1250000,1250000,1250000);
INSERT INTO ct86 (stt_rec, ln, ma_vt, dvt, he_so, ma_kho, so_luong, gia_nt, gia, tien_nt, tien, tk_vt) VALUES
('PXC0000000903',1,'VT01','cái',1,'K1',130,5000,5000,650000,650000,'156'),
('PXC0000000903',2,'VT02','ram',1,'',10,60000,60000,600000,600000,'156');
INSERT INTO ctserial (stt_rec, ln_item, ln, ma_vt, so_seri_vt, so_luong) VALUES
('PXC0000000903',1,1,'VT01','SR-0001',1),('PXC0000000903',1,2,'VT01','SR-0002',1);";

		static string[] Printed()
		{
			// Each printed copy is a file in this folder; the tests take only the files that were
			// not there before the command, so files from earlier runs do not matter.
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "printed");
			return Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
		}

		/// <summary>
		/// Set by the dialog callback and read by the test after the command returns.
		/// </summary>
		static string shown;

		/// <summary>Notes what the dialog shows (title, copies, templates), then sets copies and template and closes it with result.</summary>
		static Action<Form> Answer(int copies, int template, DialogResult result)
		{
			return f =>
			{
				voucher.print frm = (voucher.print)f;
				// Records the title, the default copy count and the number of templates as one
				// string before changing them.
				shown = frm.txtTitle.Value + "/" + frm.txtSo_Lien.Value + "/" + frm.cboMau_Bao_Cao.Items.Count;
				frm.txtSo_Lien.Value = copies;
				frm.cboMau_Bao_Cao.SelectedIndex = template;
				f.DialogResult = result;
			};
		}

		[Fact]
		public void PrintWritesTheCopiesWithVariablesLinesAndSerials()
		{
			App.ResetDb(Data.Sample + TwoLines);
			App.Run(new[] { "PXC" }, f =>
			{
				Assert.Equal("PXC0000000903", VL.curVoucherID);
				string[] before = Printed();
				App.Answers.Enqueue(Answer(2, 0, DialogResult.OK));
				VL.RunCommand("Print");
				// The dialog showed its title, 2 copies by default and 2 templates.
				Assert.Equal("PHIẾU XUẤT KHO/2/2", shown);
				// Sorted by name, so copies[1] is the second copy.
				string[] copies = Printed().Except(before).OrderBy(x => x).ToArray();
				Assert.Equal(2, copies.Length);
				foreach (string file in copies)
				{
					string text = File.ReadAllText(file);
					Assert.Contains("Template: pxc01.rpt", text);
					// The stored number is padded to ten characters, and the number variable keeps
					// the padding.
					Assert.Contains("t_Number: Số:      PX003", text);
					Assert.Contains("t_Date: Ngày 10 tháng 12 năm 2026", text);
					Assert.Contains("s_byword: Bằng chữ: Một triệu hai trăm năm mươi nghìn đồng", text);
					Assert.Contains("company_name: Công ty TNHH Thương mại Mẫu", text);
					Assert.Contains("[Ph86] 1 row(s)", text);
					Assert.Contains("[Ct86] 2 row(s)", text);
					Assert.Contains("VT01", text);
					Assert.Contains("VT02", text);
					// Template pxc01 prints no serials.
					Assert.DoesNotContain("SR-0001", text);
				}
				Assert.StartsWith("Copy 2/2", File.ReadAllText(copies[1]));

				before = Printed();
				App.Answers.Enqueue(Answer(1, 1, DialogResult.OK));
				VL.RunCommand("Print");
				// Template index 1 is pxc02, which adds the serial table.
				string serials = File.ReadAllText(Printed().Except(before).Single());
				Assert.Contains("Template: pxc02.rpt", serials);
				Assert.Contains("[ctserial] 3 row(s)", serials);
				Assert.Contains("SR-0001", serials);
				Assert.Contains("SR-0002", serials);
			});
		}

		static string Words(string lan, decimal amount)
		{
			// The language is restored in finally, so even a failing call leaves M_LAN as it was
			// for other tests.
			string old = Public.M_LAN;
			Public.M_LAN = lan;
			try { return reportlib.Num2Words(amount); }
			finally { Public.M_LAN = old; }
		}

		[Fact]
		public void Num2WordsReadsTensAndUnitsInVietnamese()
		{
			Assert.Equal("Không đồng", Words("V", 0));
			Assert.Equal("Mười đồng", Words("V", 10));
			Assert.Equal("Mười một đồng", Words("V", 11));
			// After a ten, 5 is read lăm; 1 after twenty or more is read mốt; 10 alone is read
			// Mười.
			Assert.Equal("Mười lăm đồng", Words("V", 15));
			Assert.Equal("Hai mươi mốt đồng", Words("V", 21));
			Assert.Equal("Hai mươi lăm đồng", Words("V", 25));
			Assert.Equal("Năm mươi đồng", Words("V", 50));
			// A zero tens digit between hundreds and units is read linh.
			Assert.Equal("Một trăm linh một đồng", Words("V", 101));
			Assert.Equal("Ba trăm mười đồng", Words("V", 310));
		}

		[Fact]
		public void Num2WordsReadsThousandsMillionsAndBillionsInVietnamese()
		{
			Assert.Equal("Một nghìn đồng", Words("V", 1000));
			// Inside a larger number an empty hundreds place is still read, as không trăm.
			Assert.Equal("Hai nghìn không trăm linh năm đồng", Words("V", 2005));
			Assert.Equal("Một triệu hai trăm năm mươi nghìn đồng", Words("V", 1250000));
			Assert.Equal("Hai triệu không trăm hai mươi mốt nghìn không trăm hai mươi mốt đồng", Words("V", 2021021));
			Assert.Equal("Ba tỷ không trăm linh năm triệu đồng", Words("V", 3005000000));
			Assert.Equal("Một nghìn hai trăm tỷ không trăm linh một đồng", Words("V", 1200000000001));
			// The fraction is rounded, so 1000.5 reads as 1001.
			Assert.Equal("Một nghìn không trăm linh một đồng", Words("V", 1000.5m));
		}

		[Fact]
		public void Num2WordsReadsEnglish()
		{
			Assert.Equal("Zero dong", Words("E", 0));
			Assert.Equal("Twenty-one dong", Words("E", 21));
			// English joins tens and units with a hyphen and adds no "and".
			Assert.Equal("Two thousand five dong", Words("E", 2005));
			Assert.Equal("One million two hundred fifty thousand dong", Words("E", 1250000));
			Assert.Equal("Three billion five million dong", Words("E", 3005000000));
		}
	}
}

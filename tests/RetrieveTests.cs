/*
 * Tests taking lines from earlier vouchers into a new one. Each test seeds the source vouchers,
 * opens a new voucher, queues answers for the filter dialog and sometimes the pick list, runs the
 * retrieve command, and checks the lines and header it produced. A queued pick-list answer is used
 * while the command runs. Otherwise the list stays open afterwards, and the test reaches it
 * through frmList.FormList. The helpers press keys, click cells and send window messages through
 * the controls' protected handlers, so the forms' own event code runs.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FA.Form;
using FA.Form.Control;
using FA.Global;
using Xunit;
using VL = voucherlib.voucherlib;

namespace tests
{
	/// <summary>Taking lines from earlier vouchers (RQ2, PR1, TO2, PNA, PNB) into a voucher being added.</summary>
	public class RetrieveTests
	{
		/// <summary>
		/// A discount code, a default discount CKD with its own account, and a tax code; vdefaults
		/// makes CKD the default discount.
		/// </summary>
		const string Codes = @"
INSERT INTO dmmack (ma_ck, ten_ck, pt_ck, tk_ck_co) VALUES ('CK5','Chiết khấu 5%',5,'5211'),('CKD','Chiết khấu mặc định',0,'521D');
INSERT INTO dmthue (ma_thue, ten_thue, thue_suat, tk_thue_no) VALUES ('10','Thuế 10%',10,'33311');
UPDATE vdefaults SET ma_ck = 'CKD';
";

		// ---- driving the program as a user does ----

		/// <summary>Runs a menu command; its dialogs take every answer queued for them.</summary>
		static void Run(string command)
		{
			// The answer count is read and the queue cleared before asserting, so a leftover
			// answer fails this test without reaching the next one.
			VL.RunCommand(command);
			int unused = App.Answers.Count;
			App.Answers.Clear();
			Assert.Equal(0, unused);
		}

		static void Call(System.Windows.Forms.Control c, string method, EventArgs e)
		{
			// Looks up the protected handler by name and by the type of e, so the overload for
			// that argument type is the one invoked.
			c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
		}

		/// <summary>Presses and releases a key on a control.</summary>
		static void Key(System.Windows.Forms.Control c, Keys key)
		{
			// Down, then up, each through the control's own handler, so overrides and key events
			// run.
			Call(c, "OnKeyDown", new KeyEventArgs(key));
			Call(c, "OnKeyUp", new KeyEventArgs(key));
		}

		/// <summary>Clicks the cell of a grid's data row (1..n) and column.</summary>
		static void Click(FAGrid grid, int row, string col)
		{
			// Rows are counted from 1 while the grid's display rows start at 0, hence row - 1; the
			// click point is the cell's centre.
			Rectangle r = grid.GetCellDisplayRectangle(grid.Columns[col].Index, row - 1, false);
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
			// Down, up and click in that order, as a real click raises them.
			Call(grid, "OnMouseDown", e);
			Call(grid, "OnMouseUp", e);
			Call(grid, "OnMouseClick", e);
		}

		static void Send(System.Windows.Forms.Control c, int msg, int wParam)
		{
			// Calls WndProc with a message built for the control's handle; reading Handle creates
			// the handle if it does not exist yet.
			typeof(System.Windows.Forms.Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { System.Windows.Forms.Message.Create(c.Handle, msg, (IntPtr)wParam, IntPtr.Zero) });
		}

		/// <summary>Moves to the header row (1..n) and presses Space there as the message loop delivers it: the form's keys first, else the key to the grid, then its character; no edit starts.</summary>
		static void Space(frmList list, int row)
		{
			list.grdLookUp.Select(row, 1);
			list.grdLookUp.Focus();
			System.Windows.Forms.Message down = System.Windows.Forms.Message.Create(list.grdLookUp.Handle, 0x100, (IntPtr)Keys.Space, IntPtr.Zero);
			// PreProcessMessage returns true when the form's key handling used the key; only when
			// it returns false does the grid get the key-down.
			if (!list.grdLookUp.PreProcessMessage(ref down)) Send(list.grdLookUp, 0x100, (int)Keys.Space);
			Send(list.grdLookUp, 0x102, ' ');
			Send(list.grdLookUp, 0x101, (int)Keys.Space);
			Assert.False(list.grdLookUp.IsCurrentCellInEditMode);
		}

		static void MenuSelect(frmList list)
		{
			// Clicks the first item of the first menu, which the tests use to confirm the ticked
			// rows.
			list.Menu.MenuItems[0].MenuItems[0].PerformClick();
		}

		static void ToolbarSelect(frmList list)
		{
			ToolBar bar = list.Controls.OfType<ToolBar>().Single();
			// Clicks the toolbar's first button through its OnButtonClick handler.
			Call(bar, "OnButtonClick", new ToolBarButtonClickEventArgs(bar.Buttons[0]));
		}

		/// <summary>The date filter of ProcessData from 2020-01-01 to the voucher's date, any customer.</summary>
		static void AnswerPreviousFilter(Form f)
		{
			Processlib.ProcessData.FilterForm filter = (Processlib.ProcessData.FilterForm)f;
			// The dialog opens with today as its start date; the test moves it back so the seeded
			// source vouchers fall inside.
			Assert.Equal(DateTime.Today, Public.Get_DateTime(filter.txtNgay_ct1.Value));
			filter.txtNgay_ct1.Value = new DateTime(2020, 1, 1);
			// An empty customer code takes every customer.
			filter.txtMa_kh.Value = "";
			filter.btnOk.PerformClick();
		}

		/// <summary>The voucher's filter dialog from 2020-01-01, any customer.</summary>
		static void AnswerDataFilter(Form f)
		{
			voucher.frmDataFilter filter = (voucher.frmDataFilter)f;
			filter.txtNgay_ct.Value = new DateTime(2020, 1, 1);
			filter.txtMa_kh.Value = "";
			filter.btnOk.PerformClick();
		}

		static object Ph(string col) { return VL.drvPh[col]; }

		static string Box(voucher.voucher f, string name)
		{
			// Reads a text box of the voucher form f, by name, as a string.
			return Public.Get_String(((FATextBox)f.Controls.Find(name, true)[0]).Value);
		}

		// ---- the five sources ----

		[Fact]
		public void ApprovedRequestsRQ2()
		{
			// Three requests: status 3 and 4 are offered and status 1 is not; request 1 has two
			// lines approved for 10 and 2, and request 2 has one line in boxes with discount CK5.
			App.ResetDb(Data.Sample + Codes + @"
INSERT INTO ph67 (stt_rec, ma_ct, ma_dvcs, so_ct, ngay_ct, status, ma_gd, ma_kh, ten_kh, dia_chi, dien_giai) VALUES
('RQ20000000001','RQ2','CTY','YC001','2020-01-10','3',1,'KH01','Công ty Minh An','12 Lê Lợi','Yêu cầu 1'),
('RQ20000000002','RQ2','CTY','YC002','2020-01-11','4',1,'KH02','Cửa hàng Bình','5 Trần Phú','Yêu cầu 2'),
('RQ20000000003','RQ2','CTY','YC003','2020-01-11','1',1,'KH02','Cửa hàng Bình','5 Trần Phú','Chưa duyệt');
INSERT INTO ct67 (stt_rec, ln, so_ct, ma_vt, dvt, ma_kho, tk_vt, so_luong, sl_duyet, gia_nt0, ma_ck, pt_ck, ma_thue, thue_suat, po_khsx, dau_tuan) VALUES
('RQ20000000001',1,'YC001','VT01','cái','K1','156',12,10,5000,'',0,'10',10,'PO1','W01'),
('RQ20000000001',2,'YC001','VT02','thùng','K1','156',2,2,60000,'',0,'',0,'',''),
('RQ20000000002',1,'YC002','VT01','hộp','K1','156',3,3,60000,'CK5',5,'',0,'',''),
('RQ20000000003',1,'YC003','VT02','ram','K1','156',1,1,60000,'',0,'',0,'','');");
			App.Run(new[] { "PXC" }, f =>
			{
				VL.RunCommand("New");
				// The first answer goes to the date filter and the second to the pick list; both
				// are used while the command runs.
				App.Answers.Enqueue(AnswerPreviousFilter);
				App.Answers.Enqueue(form =>
				{
					frmList list = (frmList)form;
					// YC003, with status 1, is not offered.
					Assert.Equal(new[] { "YC001", "YC002" }, frmList.dv.Cast<DataRowView>().Select(r => Public.Get_String(r["so_ct"])));
					Space(list, 1);
					// AutoSelectCt ticks the lines of the ticked request.
					Assert.All(frmList.ds.Tables[1].Select("stt_rec = 'RQ20000000001'"), r => Assert.Equal(1, Public.Get_Int(r["tag"])));
					// Row 2 ticks YC002 as well, and the menu confirms.
					Space(list, 2);
					list.Menu.MenuItems[0].MenuItems[0].PerformClick();
				});
				Run("RetrieveItemsFromRQ2");

				// Two lines come from YC001 and one from YC002.
				Assert.Equal(3, VL.ListDataViews[1].Count);
				// The approved quantity of 10 is taken, not the requested 12; 10 × 5000 = 50000,
				// and 10 percent tax is 5000.
				Assert.Equal(10m, App.Cell(0, "so_luong"));
				Assert.Equal("RQ20000000001", App.Cell(0, "stt_rec_rq2"));
				Assert.Equal(1, App.Cell(0, "ln_rq2"));
				Assert.Equal(50000m, App.Cell(0, "tien_nt"));
				Assert.Equal(5000m, App.Cell(0, "thue"));
				// A blank discount code takes the default, and its account.
				Assert.Equal("CKD", App.Cell(0, "ma_ck"));
				Assert.Equal("521D", App.Cell(0, "tk_ck"));
				Assert.Equal("33311", App.Cell(0, "tk_thue"));
				// A unit without conversion row counts with factor 1.
				Assert.Equal(1m, App.Cell(1, "he_so"));
				Assert.Equal(2m, App.Cell(1, "so_luong1"));
				Assert.Equal(-32512, App.Cell(1, "ln"));
				// The third line, 3 boxes of VT01, is 3 × 12 = 36 base units; 3 × 60000 = 180000,
				// with a 5 percent discount of 9000 on CK5's account.
				Assert.Equal(36m, App.Cell(2, "so_luong1"));
				Assert.Equal(180000m, App.Cell(2, "tien"));
				Assert.Equal(9000m, App.Cell(2, "ck"));
				Assert.Equal("5211", App.Cell(2, "tk_ck"));
				// The header takes the last request's customer, in both customer blocks.
				Assert.Equal("KH02", Ph("ma_kh"));
				Assert.Equal("Yêu cầu 2", Ph("dien_giai"));
				Assert.Equal("KH02", Ph("ma_kh2"));
				Assert.Equal("0202", Box(f, "txtMa_So_Thue2"));
				Assert.Equal("Chị Bình", Box(f, "txtOng_ba2"));
				// Header total: 50000 + 2 × 60000 + 180000 = 350000.
				Assert.Equal(350000m, Public.Get_Decimal(Ph("t_tien")));
			});
		}

		[Fact]
		public void TransportOrdersPR1()
		{
			// Statuses 1 and 2 are offered and 0 is not; the list still shows a customer name,
			// which the insert does not give.
			App.ResetDb(Data.Sample + Codes + @"
INSERT INTO ph77 (stt_rec, ma_ct, ma_dvcs, so_ct, ngay_ct, status, ma_kh, dia_chi) VALUES
('PR10000000001','PR1','CTY','LVC01','2020-01-12','1','KH01','12 Lê Lợi'),
('PR10000000002','PR1','CTY','LVC02','2020-01-12','2','KH02','5 Trần Phú'),
('PR10000000003','PR1','CTY','LVC03','2020-01-12','0','KH02','5 Trần Phú');
INSERT INTO ct77 (stt_rec, ln, so_ct, ma_vt, ten_vt, dvt, ma_kho, tk_vt, so_luong, gia_nt, gia, ma_ck, pt_ck, ma_thue, thue_suat) VALUES
('PR10000000001',1,'LVC01','VT01','Bút bi','cái','K1','156',20,5000,5000,'CK5',5,'10',10),
('PR10000000002',1,'LVC02','VT02','Giấy A4','thùng','K1','156',3,60000,60000,'',0,'',0),
('PR10000000003',1,'LVC03','VT02','Giấy A4','ram','K1','156',1,60000,60000,'',0,'',0);");
			App.Run(new[] { "PXC" }, f =>
			{
				VL.RunCommand("New");
				App.Answers.Enqueue(AnswerPreviousFilter);
				App.Answers.Enqueue(form =>
				{
					frmList list = (frmList)form;
					Assert.Equal(2, frmList.dv.Count);
					Assert.Equal("Công ty Minh An", frmList.dv[0]["ten_kh"]);
					// Clicks on the tag column tick both rows, and the toolbar's first button
					// confirms.
					Click(list.grdLookUp, 1, "tag");
					Click(list.grdLookUp, 2, "tag");
					ToolbarSelect(list);
				});
				Run("RetrieveItemsFromPR1");

				Assert.Equal(2, VL.ListDataViews[1].Count);
				Assert.Equal("PR10000000001", App.Cell(0, "stt_rec_pr1"));
				Assert.Equal(1, App.Cell(0, "ln_pr1"));
				// 20 × 5000 = 100000, with a 5 percent discount of 5000 and 10 percent tax of
				// 10000.
				Assert.Equal(20m, App.Cell(0, "so_luong"));
				Assert.Equal(100000m, App.Cell(0, "tien"));
				Assert.Equal(5000m, App.Cell(0, "ck"));
				Assert.Equal(10000m, App.Cell(0, "thue"));
				Assert.Equal("5211", App.Cell(0, "tk_ck"));
				// Three thùng of VT02 at 60000 give 180000; with no conversion row, the base
				// quantity is also 3.
				Assert.Equal(3m, App.Cell(1, "so_luong1"));
				Assert.Equal(180000m, App.Cell(1, "tien_nt"));
				// The header takes the last order's customer and address.
				Assert.Equal("KH02", Ph("ma_kh"));
				Assert.Equal("Cửa hàng Bình", Ph("ten_kh0"));
				Assert.Equal("5 Trần Phú", Ph("dia_chi"));
			});
		}

		[Fact]
		public void TransportQuantitiesTO2()
		{
			App.ResetDb(Data.Sample + Codes + @"
INSERT INTO ph96 (stt_rec, ma_ct, ma_dvcs, so_ct, ngay_ct, status, ma_kh, ten_kh, dia_chi) VALUES
('TO20000000001','TO2','CTY','VC001','2020-01-13','1','KH01','Công ty Minh An','12 Lê Lợi'),
('TO20000000002','TO2','CTY','VC002','2020-01-13','2','KH02','Cửa hàng Bình','5 Trần Phú'),
('TO20000000003','TO2','CTY','VC003','2020-02-03','1','KH01','Công ty Minh An','12 Lê Lợi');
INSERT INTO ctqtthm23 (stt_rec, ln, stt_rec_vc, ln_vc, so_lenh_vc, stt_rec_rq2, ln_rq2, so_ct_rq2, ma_vt, dvt, ma_kho, sl_nhap_qt, sl_xuat_qt, gia_nt, ma_ck, pt_ck, ma_thue, thue_suat) VALUES
('QT00000000001',1,'TO20000000001',1,'VC001','RQ20000000001',1,'YC001','VT01','cái','K1',10,4,5000,'CK5',5,'10',10),
('QT00000000002',1,'TO20000000002',1,'VC002','RQ20000000002',2,'YC002','VT02','thùng','K1',5,0,60000,'',0,'',0),
('QT00000000003',1,'TO20000000003',1,'VC003','RQ20000000003',1,'YC003','VT01','cái','K1',7,0,5000,'',0,'',0);");
			App.Run(new[] { "PXC" }, f =>
			{
				VL.RunCommand("New");
				// The end date set here leaves out VC003, which is dated after it, so two orders
				// are offered.
				App.Answers.Enqueue(d =>
				{
					((voucher.frmDataFilter)d).txtNgay_ct2.Value = new DateTime(2020, 1, 31);
					AnswerDataFilter(d);
				});
				Run("RetrieveItemsFromTO2");
				// The chosen dates are stored in voucher.voucher's static fields.
				Assert.Equal(new DateTime(2020, 1, 1), voucher.voucher.ngay_ct_loc);
				Assert.Equal(new DateTime(2020, 1, 31), voucher.voucher.ngay_ct_loc2);

				// Here the list stays open after the command, and the test drives it directly.
				frmList list = frmList.FormList;
				Assert.True(list.Visible);
				Assert.Equal(2, frmList.dv.Count);
				Space(list, 1);
				// Ticking row 1 ticks its line in ImportDetailView.
				Assert.Equal(1, Public.Get_Int(voucher.voucher.ImportDetailView[0]["tag"]));
				Space(list, 2);
				ToolbarSelect(list);
				// Confirming hides the list.
				Assert.False(list.Visible);

				Assert.Equal(2, VL.ListDataViews[1].Count);
				Assert.Equal("TO20000000001", App.Cell(0, "stt_rec_vc"));
				Assert.Equal(1, App.Cell(0, "ln_vc"));
				Assert.Equal("RQ20000000001", App.Cell(0, "stt_rec_rq2"));
				Assert.Equal("YC001", App.Cell(0, "so_ct_rq2"));
				// The quantity is what came in less what went out, 10 − 4 = 6; 6 × 5000 = 30000,
				// with a 5 percent discount of 1500 and 10 percent tax of 3000.
				Assert.Equal(6m, App.Cell(0, "so_luong"));
				Assert.Equal(30000m, App.Cell(0, "tien"));
				Assert.Equal(1500m, App.Cell(0, "ck"));
				Assert.Equal(3000m, App.Cell(0, "thue"));
				Assert.Equal("156", App.Cell(0, "tk_vt"));
				// The second line keeps the request line it came from, 2, and 5 − 0 = 5 in both
				// quantities.
				Assert.Equal(2, App.Cell(1, "ln_rq2"));
				Assert.Equal(5m, App.Cell(1, "so_luong"));
				Assert.Equal(5m, App.Cell(1, "so_luong1"));
				Assert.Equal("KH02", Ph("ma_kh"));
				Assert.Equal("Cửa hàng Bình", Ph("ten_kh0"));
			});
		}

		/// <summary>
		/// Three USD receipts at rate 25000; PN002 has two lines, one of them in thùng, and differs
		/// from PN001 in customer, salesperson and reason.
		/// </summary>
		const string Receipts = @"
INSERT INTO ph71 (stt_rec, ma_ct, ma_dvcs, so_ct, ngay_ct, status, ma_kh, ten_kh, dia_chi, ma_nt, ty_gia, ma_nvbh, ma_nx) VALUES
('PNA0000000001','PNA','CTY','PN001','2020-01-08','1','KH01','Công ty Minh An','12 Lê Lợi','USD',25000,'NV01','632'),
('PNA0000000002','PNA','CTY','PN002','2020-01-09','1','KH02','Cửa hàng Bình','5 Trần Phú','USD',25000,'NV02','1331'),
('PNA0000000003','PNA','CTY','PN003','2020-01-09','1','KH02','Cửa hàng Bình','5 Trần Phú','USD',25000,'NV02','1331');
INSERT INTO ct71 (stt_rec, ln, so_ct, ngay_ct, ma_vt, dvt, ma_kho, tk_vt, so_luong, gia_nt, ma_ck, pt_ck, ma_thue, thue_suat) VALUES
('PNA0000000001',1,'PN001','2020-01-08','VT01','cái','K1','156',30,0.2,'CK5',5,'10',10),
('PNA0000000002',1,'PN002','2020-01-09','VT02','ram','K1','156',4,2.5,'',0,'',0),
('PNA0000000002',2,'PN002','2020-01-09','VT01','thùng','K1','156',2,3,'',0,'',0),
('PNA0000000003',1,'PN003','2020-01-09','VT02','ram','K1','156',1,2.5,'',0,'',0);";

		[Fact]
		public void PurchaseReceiptsPNA()
		{
			App.ResetDb(Data.Sample + Codes + Receipts);
			App.Run(new[] { "PXC" }, f =>
			{
				VL.RunCommand("New");
				App.Answers.Enqueue(AnswerDataFilter);
				Run("RetrieveItemsFromPNA");
				// The filter's start date is stored in ngay_pn_loc.
				Assert.Equal(new DateTime(2020, 1, 1), voucher.voucher.ngay_pn_loc);
				frmList list = frmList.FormList;
				Assert.Equal(3, frmList.dv.Count);
				Click(list.grdLookUp, 1, "tag");
				Click(list.grdLookUp, 2, "tag");
				// Two ticked receipts give three lines; the test then closes the list itself.
				MenuSelect(list);
				list.Close();

				Assert.Equal(3, VL.ListDataViews[1].Count);
				Assert.Equal("PNA0000000001", App.Cell(0, "stt_rec_pna"));
				Assert.Equal(1, App.Cell(0, "ln_pna"));
				// 30 × 0.2 = 6 USD; the local price is 0.2 × 25000 = 5000 and the amount 6 × 25000
				// = 150000; the 5 percent discount is 0.3 USD, 7500 local.
				Assert.Equal(30m, App.Cell(0, "so_luong"));
				Assert.Equal(5000m, App.Cell(0, "gia"));
				Assert.Equal(6m, App.Cell(0, "tien_nt"));
				Assert.Equal(150000m, App.Cell(0, "tien"));
				Assert.Equal(0.3m, App.Cell(0, "ck_nt"));
				Assert.Equal(7500m, App.Cell(0, "ck"));
				Assert.Equal("5211", App.Cell(0, "tk_ck"));
				// The third line is PN002's second line: 2 thùng × 3 = 6 USD, or 150000 local.
				Assert.Equal("PN002", App.Cell(2, "so_ct_pna"));
				Assert.Equal(2, App.Cell(2, "ln_pna"));
				Assert.Equal(2m, App.Cell(2, "so_luong1"));
				Assert.Equal(150000m, App.Cell(2, "tien"));
				// Customer, salesperson, reason, currency and rate come from the last receipt.
				Assert.Equal("KH02", Ph("ma_kh"));
				Assert.Equal("Cửa hàng Bình", Ph("ten_kh0"));
				Assert.Equal("NV02", Ph("ma_nvbh"));
				Assert.Equal("1331", Ph("ma_nx"));
				Assert.Equal("USD", Ph("ma_nt"));
				Assert.Equal(25000m, Public.Get_Decimal(Ph("ty_gia")));
				Assert.Equal("USD", VL.Ma_Nt);
				// Without a customer code every receipt of the dates is read.
				Assert.Equal(3, new FA.Business.Poctpna { Ngay_pn = Public.GetEmptyDate(), Ngay_pn2 = Public.GetEmptyDate() }.ReadData().Tables["phxx"].Rows.Count);
			});
		}

		[Fact]
		public void ImportReceiptsPNBWithDuty()
		{
			// Two USD import receipts carrying duty codes; the first line is 10 boxes of VT01 at
			// 2.
			App.ResetDb(Data.Sample + Codes + @"
INSERT INTO ph72 (stt_rec, ma_ct, ma_dvcs, so_ct, ngay_ct, status, ma_kh, ten_kh, dia_chi, ma_nt, ty_gia, ma_nvbh, ma_nx) VALUES
('PNB0000000001','PNB','CTY','NK001','2020-01-07','1','KH02','Cửa hàng Bình','5 Trần Phú','USD',25000,'NV02','632'),
('PNB0000000002','PNB','CTY','NK002','2020-01-07','1','KH02','Cửa hàng Bình','5 Trần Phú','USD',25000,'NV02','632');
INSERT INTO ct72 (stt_rec, ln, so_ct, ngay_ct, ma_vt, dvt, ma_kho, tk_vt, so_luong, gia_nt, ma_thue_nk, thue_suat_nk) VALUES
('PNB0000000001',1,'NK001','2020-01-07','VT01','hộp','K1','156',10,2,'NK5',5),
('PNB0000000002',1,'NK002','2020-01-07','VT02','ram','K1','156',6,3,'NK10',10);");
			App.Run(new[] { "PXC" }, f =>
			{
				VL.RunCommand("New");
				App.Answers.Enqueue(AnswerDataFilter);
				Run("RetrieveItemsFromPNB");
				frmList list = frmList.FormList;
				Space(list, 1);
				Space(list, 2);
				ToolbarSelect(list);

				Assert.Equal(2, VL.ListDataViews[1].Count);
				Assert.Equal("PNB0000000001", App.Cell(0, "stt_rec_pnb"));
				Assert.Equal("NK001", App.Cell(0, "so_ct_pnb"));
				Assert.Equal(1, App.Cell(0, "ln_pnb"));
				// 10 boxes × 12 = 120 base units; 10 × 2 = 20 USD, or 500000 local; duty of 5
				// percent on 20 is 1 USD, or 25000 local.
				Assert.Equal(120m, App.Cell(0, "so_luong1"));
				Assert.Equal(500000m, App.Cell(0, "tien"));
				Assert.Equal("NK5", App.Cell(0, "ma_thue_nk"));
				Assert.Equal(1m, App.Cell(0, "nk_nt"));
				Assert.Equal(25000m, App.Cell(0, "nk"));
				Assert.Equal("NK002", App.Cell(1, "so_ct_pnb"));
				Assert.Equal(1.8m, App.Cell(1, "nk_nt"));
				Assert.Equal(45000m, App.Cell(1, "nk"));
				Assert.Equal("USD", Ph("ma_nt"));
				// Foreign total: 20 + 18 = 38.
				Assert.Equal(38m, Public.Get_Decimal(Ph("t_tien_nt")));
				// The receipt report with empty dates reads both import receipts.
				Assert.Equal(2, new FA.Business.PurchaseReceiptDetailReport { Ngay_pn = Public.GetEmptyDate(), Ngay_pn2 = Public.GetEmptyDate() }.ReadData().Tables["phxx"].Rows.Count);
			});
		}

		// ---- the rules ----

		[Fact]
		public void OnlyTheOpenQuantityOfTheCountedVouchersIsOffered()
		{
			// Request 1 has lines of 10 and 5, and request 2 one line of 2; posted voucher 911
			// (status 1) took 4, 5 and 2, and draft 912 (status 0) took 3.
			App.ResetDb(Data.Sample + Codes + @"
INSERT INTO ph67 (stt_rec, ma_ct, ma_dvcs, so_ct, ngay_ct, status, ma_gd, ma_kh, ten_kh, dia_chi) VALUES
('RQ20000000001','RQ2','CTY','YC001','2020-01-10','3',1,'KH01','Công ty Minh An','12 Lê Lợi'),
('RQ20000000002','RQ2','CTY','YC002','2020-01-10','3',1,'KH01','Công ty Minh An','12 Lê Lợi');
INSERT INTO ct67 (stt_rec, ln, so_ct, ma_vt, dvt, ma_kho, tk_vt, so_luong, sl_duyet, gia_nt0) VALUES
('RQ20000000001',1,'YC001','VT01','cái','K1','156',10,10,5000),
('RQ20000000001',2,'YC001','VT02','ram','K1','156',5,5,60000),
('RQ20000000002',1,'YC002','VT02','ram','K1','156',2,2,60000);
INSERT INTO ph86 (stt_rec, ma_ct, ma_dvcs, ngay_ct, ngay_lct, so_ct, ma_kh, ma_nt, ty_gia, status, user_id0, ma_gd) VALUES
('PXC0000000911','PXC','CTY','2020-01-15','2020-01-15','     PX011','KH01','VND',1,'1',1,1),
('PXC0000000912','PXC','CTY','2020-01-15','2020-01-15','     PX012','KH01','VND',1,'0',1,1);
INSERT INTO ct86 (stt_rec, ln, ma_vt, dvt, he_so, ma_kho, so_luong, stt_rec_rq2, ln_rq2, so_ct_rq2) VALUES
('PXC0000000911',-32768,'VT01','cái',1,'K1',4,'RQ20000000001',1,'YC001'),
('PXC0000000911',-32512,'VT02','ram',1,'K1',5,'RQ20000000001',2,'YC001'),
('PXC0000000911',-32256,'VT02','ram',1,'K1',2,'RQ20000000002',1,'YC002'),
('PXC0000000912',-32768,'VT01','cái',1,'K1',3,'RQ20000000001',1,'YC001');");
			App.Run(new[] { "PXC" }, f =>
			{
				VL.RunCommand("New");
				App.Answers.Enqueue(AnswerPreviousFilter);
				App.Answers.Enqueue(form =>
				{
					// The request taken in full is left out; of the other only the line with 6
					// left (10 less 4; the draft voucher, status 0, does not count).
					Assert.Equal("YC001", Assert.Single(frmList.dv.Cast<DataRowView>())["so_ct"]);
					Assert.Equal(6m, Assert.Single(frmList.ds.Tables[1].Rows.Cast<DataRow>())["so_luong"]);
					// Ticking and confirming takes just the open line.
					Space((frmList)form, 1);
					MenuSelect((frmList)form);
				});
				Run("RetrieveItemsFromRQ2");
				Assert.Single(VL.ListDataViews[1].Cast<DataRowView>());
				Assert.Equal(6m, App.Cell(0, "so_luong"));
				Assert.Equal(1, App.Cell(0, "ln_rq2"));

				// Select with nothing ticked takes nothing.
				App.Answers.Enqueue(AnswerPreviousFilter);
				App.Answers.Enqueue(form => MenuSelect((frmList)form));
				Run("RetrieveItemsFromRQ2");
				// Nothing is imported: dsImp stays null, and the voucher still has one line.
				Assert.Null(Processlib.ProcessData.dsImp);
				Assert.Single(VL.ListDataViews[1].Cast<DataRowView>());
			});
		}

		[Fact]
		public void BaseCurrencyReceiptSkipsZeroQuantityLines()
		{
			// One VND receipt with a zero-quantity middle line; its stored gia of 1 is not what
			// the lines take.
			App.ResetDb(Data.Sample + Codes + @"
INSERT INTO ph71 (stt_rec, ma_ct, ma_dvcs, so_ct, ngay_ct, status, ma_kh, ten_kh, dia_chi, ma_nt, ty_gia, ma_nvbh, ma_nx) VALUES
('PNA0000000001','PNA','CTY','PN001','2020-01-08','1','KH01','Công ty Minh An','12 Lê Lợi','VND',1,'NV01','632');
INSERT INTO ct71 (stt_rec, ln, so_ct, ngay_ct, ma_vt, dvt, ma_kho, tk_vt, so_luong, gia_nt, gia, ma_ck, pt_ck) VALUES
('PNA0000000001',1,'PN001','2020-01-08','VT01','cái','K1','156',3,1234,1,'CK5',5),
('PNA0000000001',2,'PN001','2020-01-08','VT02','ram','K1','156',0,60000,1,'',0),
('PNA0000000001',3,'PN001','2020-01-08','VT02','ram','K1','156',2,60000,1,'',0);");
			App.Run(new[] { "PXC" }, f =>
			{
				VL.RunCommand("New");
				App.Answers.Enqueue(AnswerDataFilter);
				Run("RetrieveItemsFromPNA");
				Space(frmList.FormList, 1);
				// Row 1 ticks the only receipt, and the toolbar confirms.
				ToolbarSelect(frmList.FormList);

				Assert.Equal(2, VL.ListDataViews[1].Count);
				// In the base currency the local price and amounts are the foreign ones.
				Assert.Equal(1234m, App.Cell(0, "gia"));
				// 3 × 1234 = 3702; the 5 percent discount, 185.1, becomes 185.
				Assert.Equal(3702m, App.Cell(0, "tien_nt"));
				Assert.Equal(3702m, App.Cell(0, "tien"));
				Assert.Equal(185m, App.Cell(0, "ck_nt"));
				Assert.Equal(185m, App.Cell(0, "ck"));
				// The zero-quantity line is left out and uses no line number.
				Assert.Equal(3, App.Cell(1, "ln_pna"));
				Assert.Equal(-32512, App.Cell(1, "ln"));
				// 3702 + 2 × 60000 = 123702.
				Assert.Equal(123702m, Public.Get_Decimal(Ph("t_tien")));
			});
		}

		[Fact]
		public void TicksFollowSpaceCtrlUAndClicksOnTag()
		{
			App.ResetDb(Data.Sample + Codes + Receipts);
			App.Run(new[] { "PXC" }, f =>
			{
				VL.RunCommand("New");
				App.Answers.Enqueue(AnswerDataFilter);
				Run("RetrieveItemsFromPNA");
				frmList list = frmList.FormList;
				// tag reads a list row counted from 1; linesTicked counts the ticked rows in
				// ImportDetailView.
				Func<int, int> tag = row => Public.Get_Int(frmList.dv[row - 1]["tag"]);
				Func<int> linesTicked = () => voucher.voucher.ImportDetailView.Cast<DataRowView>().Count(r => Public.Get_Int(r["tag"]) == 1);

				// Space ticks the row under the cursor and its lines.
				Space(list, 2);
				Assert.Equal(new[] { 0, 1, 0 }, new[] { tag(1), tag(2), tag(3) });
				// PN002 has two lines, and both are ticked.
				Assert.Equal(2, linesTicked());
				// A click on the tick box does the same for its row.
				Click(list.grdLookUp, 3, "tag");
				Assert.Equal(new[] { 0, 1, 1 }, new[] { tag(1), tag(2), tag(3) });
				// After the click, the detail view counts a single ticked line.
				Assert.Equal(1, linesTicked());
				// A click elsewhere changes nothing.
				Click(list.grdLookUp, 1, "so_ct");
				Assert.Equal(new[] { 0, 1, 1 }, new[] { tag(1), tag(2), tag(3) });
				// Unticking a row clears every row, and the row's lines.
				Space(list, 3);
				Assert.Equal(new[] { 0, 0, 0 }, new[] { tag(1), tag(2), tag(3) });
				Assert.Equal(0, linesTicked());
				// Ctrl+U clears every row.
				Space(list, 1);
				Space(list, 2);
				// Ctrl+U is sent as key down and key up on the grid.
				Key(list.grdLookUp, Keys.Control | Keys.U);
				Assert.Equal(new[] { 0, 0, 0 }, new[] { tag(1), tag(2), tag(3) });
				// Closes the list, which the command left open.
				list.Close();
			});
		}
	}
}

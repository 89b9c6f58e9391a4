/*
 * Tests for the serial and lot pop-ups of the PXC voucher: serials and lots typed during save are
 * written to ctserial and ctlo and shown again, a failed save posts no stock, missing serials or
 * lots refuse the save, and deleting a line takes its serials and lots with it. The pop-up is a
 * modal dialog answered by a delegate queued in App.Answers; the delegate reads and fills the grid
 * through Shown and Fill, then closes it with OK or Cancel. SerialLotData adds the serial-managed
 * VT03 and the lot-managed VT04 to the sample data, plus voucher 903 with its serials and lot, and
 * sets the PXC counter so the next new voucher gets PX004.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;
using Xunit;
using VL = voucherlib.voucherlib;

namespace tests
{
	public class SerialLotTests
	{
		/// <summary>
		/// VT03 serial-managed, VT04 lot-managed, both on hand in K1; voucher 903 with a VT01 line, a
		/// VT03 line of 2 with its two serials and a VT04 line of 5 with lot L01.
		/// </summary>
		const string SerialLotData = @"
INSERT INTO dmvt (ma_vt, ten_vt, dvt, tk_vt, gia_mua, seri_yn, lo_yn) VALUES ('VT03','Máy in','cái','156',3000000,1,0),('VT04','Sữa hộp','hộp','156',20000,0,1);
INSERT INTO dmqddvt (ma_vt, dvt, he_so) VALUES ('VT03','cái',1),('VT04','hộp',1);
INSERT INTO stledger (stt_rec, ln, ma_ct, ngay_ct, ma_dvcs, ma_kho, ma_vt, sl_nhap) VALUES ('OB1',3,'OB','2026-01-01','CTY','K1','VT03',10),('OB1',4,'OB','2026-01-01','CTY','K1','VT04',50);
INSERT INTO stbalance (ma_kho, ma_vt, ton13) VALUES ('K1','VT03',10),('K1','VT04',50);
INSERT INTO ph86 (stt_rec, ma_ct, ma_dvcs, ngay_ct, ngay_lct, so_ct, ma_kh, ma_kh2, ma_nt, ty_gia, status, user_id0, ma_gd, ma_nx)
VALUES ('PXC0000000903','PXC','CTY','2026-12-06','2026-12-06','     PX003','KH01','KH01','VND',1,'1',1,1,'632');
INSERT INTO ct86 (stt_rec, ln, ma_vt, dvt, he_so, ma_kho, so_luong, gia_nt, gia, tien_nt, tien, tk_vt) VALUES
('PXC0000000903',-32768,'VT01','cái',1,'K1',1,5000,5000,5000,5000,'156'),
('PXC0000000903',-32512,'VT03','cái',1,'K1',2,3000000,3000000,6000000,6000000,'156'),
('PXC0000000903',-32256,'VT04','hộp',1,'K1',5,20000,20000,100000,100000,'156');
INSERT INTO ctserial (stt_rec, ln_item, ln, nxt, ma_ct, ma_vt, dvt, ma_kho, so_seri_vt, so_luong) VALUES
('PXC0000000903',-32512,-32768,2,'PXC','VT03','cái','K1','SN-A',1),('PXC0000000903',-32512,-32764,2,'PXC','VT03','cái','K1','SN-B',1);
INSERT INTO ctlo (stt_rec, ln_item, ln, nxt, ma_kho, ma_vt, ma_lo, dvt, he_so, so_luong, ok_yn) VALUES
('PXC0000000903',-32256,-32768,2,'K1','VT04','L01','hộp',1,5,1);
UPDATE dmct SET so_ct = 'PX003' WHERE ma_ct = 'PXC';
";

		/// <summary>A new voucher with one line of the item in its unit of 1.</summary>
		static DataRow NewVoucher(voucher.voucher f, string ma_vt, string dvt, decimal so_luong)
		{
			// Reuses the VT01 voucher from SaveTests and changes only the item, unit and factor;
			// price and amounts stay at 60000 per unit unless the caller sets them.
			DataRow line = SaveTests.NewVoucher(f, so_luong);
			line["ma_vt"] = ma_vt;
			line["dvt"] = dvt;
			line["he_so"] = 1;
			return line;
		}

		/// <summary>The values of a column in the pop-up's lower grid, as shown.</summary>
		static object[] Shown(FAGrid grid, string col)
		{
			// Row 0 is the grid's header row, so data rows run from 1 to Rows.Count - 1; each
			// value is read from the DataRowView that row is bound to.
			return Enumerable.Range(1, grid.Rows.Count - 1).Select(r => ((DataRowView)grid.Rows[r].DataSource)[col]).ToArray();
		}

		static void Fill(FAGrid grid, string col, params object[] values)
		{
			// Values are entered one per data row through User.Cell, as a user would type them;
			// there must be at least as many values as data rows, and any extra values are
			// ignored.
			for (int r = 1; r < grid.Rows.Count; r++) User.Cell(r, col, values[r - 1], grid);
		}

		/// <summary>The text of the status line, which shows inside the window.</summary>
		static string Notify(voucher.voucher f)
		{
			Control bar = f.Controls["statusBar"];
			// The assertion fails unless the status bar lies inside the form's client area, so the
			// message checked is one a user could see.
			Assert.True(f.ClientRectangle.Contains(bar.Bounds));
			return bar.Text;
		}

		static void Run(string command)
		{
			VL.RunCommand(command);
		}

		/// <summary>Ctrl+F1 / Ctrl+F2: the detail grid's context menu items.</summary>
		static void ContextCommand(int index)
		{
			// Clicks the menu item at that index in the first detail grid; the tests use 0 for the
			// serial pop-up and 2 for the lot pop-up.
			VL.ListGridDetails[0].ContextMenu.MenuItems[index].PerformClick();
		}

		static DataRow[] Rows(string table)
		{
			// Returns the current voucher's rows of that table in the in-memory dataset, unsaved
			// changes included; the id is pasted into the filter text.
			return VL.dsVoucher.Tables[table].Select("stt_rec = '" + VL.curVoucherID + "'");
		}

		[Fact]
		public void SerialsTypedInThePopUpOnSaveAreSavedAndShownAgain()
		{
			App.ResetDb(Data.Sample + SerialLotData);
			App.Run(new[] { "PXC" }, f =>
			{
				DataRow line = NewVoucher(f, "VT03", "cái", 2);
				string id = VL.curVoucherID;
				object[] blank = null;
				int opened = -1;
				// Save opens the serial pop-up for VT03; this answer records the blank grid and
				// t_opened, types two serials and closes the pop-up with OK.
				App.Answers.Enqueue(d =>
				{
					MgSerial.frmDetail2 pop = (MgSerial.frmDetail2)d;
					blank = Shown(pop.grdDetail, "so_seri_vt");
					Fill(pop.grdDetail, "so_seri_vt", "SN-1", "SN-2");
					opened = Public.Get_Int(MgSerial.frmDetail2.dv[0]["t_opened"]);
					d.DialogResult = DialogResult.OK;
				});
				Run("Save");
				// One blank serial row per unit: a quantity of 2 gives two rows.
				Assert.Equal(new object[] { "", "" }, blank);
				Assert.Equal(0, opened);
				Assert.Equal('U', VL.M_MODE);
				DataTable saved = Sql.Select(Public.cn, "SELECT ln_item, ma_vt, so_seri_vt, so_luong, so_ct FROM ctserial WHERE stt_rec = @p0 ORDER BY ln", id);
				// Each serial is saved as its own row with a quantity of 1, under the line's ln
				// and the new number PX004, one past the PX003 set in SerialLotData.
				Assert.Equal(new[] { "SN-1", "SN-2" }, saved.Rows.Cast<DataRow>().Select(r => Public.Get_String(r["so_seri_vt"])).ToArray());
				Assert.All(saved.Rows.Cast<DataRow>(), r =>
				{
					Assert.Equal(line["ln"], r["ln_item"]);
					Assert.Equal("VT03", r["ma_vt"]);
					Assert.Equal(1m, r["so_luong"]);
					Assert.Equal("PX004", Public.Get_String(r["so_ct"]).Trim());
				});

				object[] shown = null;
				bool editable = true;
				App.Answers.Enqueue(d =>
				{
					MgSerial.frmDetail2 pop = (MgSerial.frmDetail2)d;
					shown = Shown(pop.grdDetail, "so_seri_vt");
					editable = pop.grdDetail.AllowEditing;
					d.DialogResult = DialogResult.Cancel;
				});
				// With the voucher in mode 'U', reopening the pop-up from the menu shows the saved
				// serials in a grid that does not allow editing.
				ContextCommand(0);
				Assert.Equal(new object[] { "SN-1", "SN-2" }, shown);
				Assert.False(editable);
			});
		}

		[Fact]
		public void ASerialTooLongToSaveFailsTheSaveAndPostsNoStock()
		{
			App.ResetDb(Data.Sample + SerialLotData);
			App.Run(new[] { "PXC" }, f =>
			{
				NewVoucher(f, "VT03", "cái", 2);
				App.Answers.Enqueue(d =>
				{
					// The second serial is 51 characters long; the save then fails with a single
					// message, answered by the queued Ok.
					Fill(((MgSerial.frmDetail2)d).grdDetail, "so_seri_vt", "SN-1", new string('9', 51));
					d.DialogResult = DialogResult.OK;
				});
				App.Answers.Enqueue(App.Ok);
				Run("Save");
				Assert.Single(App.Messages);
				// VT03 still shows 10 on hand, so the failed save posted no stock.
				Assert.Equal(10m, solib.Stock.Get_Ton13("K1", "VT03", false));
			});
		}

		[Fact]
		public void LotsTypedInThePopUpOnSaveAreSavedAndShownAgain()
		{
			App.ResetDb(Data.Sample + SerialLotData);
			App.Run(new[] { "PXC" }, f =>
			{
				DataRow line = NewVoucher(f, "VT04", "hộp", 5);
				// The price is set to VT04's 20000, and the lot rows take it as gia.
				line["gia_nt"] = line["gia"] = 20000m;
				string id = VL.curVoucherID;
				object[] so_luong = null, ton13 = null;
				// The pop-up opens with one row holding the line quantity 5 and the 50 on hand in
				// K1; it is split into L07 with 3 and, on a second row made by pressing Down, L08
				// with 2.
				App.Answers.Enqueue(d =>
				{
					MgBatch.frmDetail2 pop = (MgBatch.frmDetail2)d;
					so_luong = Shown(pop.grdDetail, "so_luong");
					ton13 = Shown(pop.grdDetail, "ton13");
					Fill(pop.grdDetail, "ma_lo", "L07");
					Fill(pop.grdDetail, "so_luong", 3);
					User.GridKey(Keys.Down, pop.grdDetail);
					User.Cell(2, "ma_lo", "L08", pop.grdDetail);
					User.Cell(2, "so_luong", 2, pop.grdDetail);
					d.DialogResult = DialogResult.OK;
				});
				Run("Save");
				Assert.Equal(new object[] { 5m }, so_luong);
				Assert.Equal(new object[] { 50m }, ton13);
				Assert.Equal('U', VL.M_MODE);
				DataTable saved = Sql.Select(Public.cn, "SELECT ln_item, ma_vt, ma_lo, so_luong, gia, tien, ok_yn, ngay_nhap FROM ctlo WHERE stt_rec = @p0 ORDER BY ln", id);
				// Each lot amount is price times lot quantity, 3 x 20000 = 60000 and 2 x 20000 =
				// 40000, not a share of the line's own 300000.
				Assert.Equal(new object[] { "L07", 3m, 60000m, "L08", 2m, 40000m }, saved.Rows.Cast<DataRow>().SelectMany(r => new[] { r["ma_lo"], r["so_luong"], r["tien"] }));
				Assert.All(saved.Rows.Cast<DataRow>(), lot =>
				{
					Assert.Equal(line["ln"], lot["ln_item"]);
					Assert.Equal(20000m, lot["gia"]);
					Assert.Equal(1, Public.Get_Int(lot["ok_yn"]));
					// Saved lots get ok_yn 1 and today's date as ngay_nhap.
					Assert.Equal(DateTime.Today, lot["ngay_nhap"]);
				});

				object[] shown = null;
				App.Answers.Enqueue(d =>
				{
					shown = Shown(((MgBatch.frmDetail2)d).grdDetail, "ma_lo");
					d.DialogResult = DialogResult.Cancel;
				});
				// Menu item 2 reopens the lot pop-up, which shows the two saved lots.
				ContextCommand(2);
				Assert.Equal(new object[] { "L07", "L08" }, shown);
			});
		}

		[Fact]
		public void MissingSerialsRefuseTheSaveUnlessCheckSeriIsSet()
		{
			App.ResetDb(Data.Sample + SerialLotData);
			App.Run(new[] { "PXC" }, f =>
			{
				NewVoucher(f, "VT03", "cái", 2);
				App.Answers.Enqueue(d =>
				{
					// Only one of the two serials is typed.
					Fill(((MgSerial.frmDetail2)d).grdDetail, "so_seri_vt", "SN-1", "");
					d.DialogResult = DialogResult.OK;
				});
				Run("Save");
				// The save is refused with the M22 message in the status bar, the mode stays 'A',
				// and the blank serial row is dropped from memory, leaving one row.
				Assert.Equal('A', VL.M_MODE);
				Assert.Equal(SysMessage.Str("M22"), Notify(f));
				Assert.Single(Rows("Ctserial"));
				VL.RunCommand("Cancel");

				// With check_seri set, cancelling the pop-up no longer blocks the save: the header
				// is stored with no serials.
				Sql.Execute(Public.cn, "UPDATE vdefaults SET check_seri = 1");
				NewVoucher(f, "VT03", "cái", 2);
				string id = VL.curVoucherID;
				App.Answers.Enqueue(d => d.DialogResult = DialogResult.Cancel);
				Run("Save");
				Assert.Equal('U', VL.M_MODE);
				Assert.Equal(1L, Sql.Scalar(Public.cn, "SELECT count(*) FROM ph86 WHERE stt_rec = @p0", id));
				Assert.Equal(0L, Sql.Scalar(Public.cn, "SELECT count(*) FROM ctserial WHERE stt_rec = @p0", id));
			});
			// Every queued answer was used, so the pop-up opened on both saves.
			Assert.Empty(App.Answers);
		}

		[Fact]
		public void MissingLotsRefuseTheSaveAndBlankLotRowsGo()
		{
			// Blanking the lot code of 903 leaves its one lot row without a lot.
			App.ResetDb(Data.Sample + SerialLotData + "UPDATE ctlo SET ma_lo = '' WHERE stt_rec = 'PXC0000000903';");
			App.Run(new[] { "PXC", "PXC0000000903" }, f =>
			{
				VL.RunCommand("Edit");
				Assert.Equal('E', VL.M_MODE);
				// Cancel closes the lot pop-up without entering a lot.
				App.Answers.Enqueue(d => d.DialogResult = DialogResult.Cancel);
				Run("Save");
				Assert.Equal('E', VL.M_MODE);
				// The save is refused with M21 and the mode stays 'E'; the blank lot row leaves
				// the in-memory voucher, but the stored row remains, as the count after the run
				// shows.
				Assert.Equal(SysMessage.Str("M21"), Notify(f));
				Assert.Empty(Rows("Ctlo"));
			});
			Assert.Empty(App.Answers);
			Assert.Equal(1L, Sql.Scalar(Public.cn, "SELECT count(*) FROM ctlo WHERE stt_rec = 'PXC0000000903'"));
		}

		[Fact]
		public void DeletedLinesTakeTheirSerialsAndLots()
		{
			App.ResetDb(Data.Sample + SerialLotData);
			App.Run(new[] { "PXC", "PXC0000000903" }, f =>
			{
				VL.RunCommand("Edit");
				FAGrid grid = VL.ListGridDetails[0];
				// ProcessDataGridViewKey is a non-public method of C1FlexGridBase, called through
				// reflection so the Delete key goes through the grid's own key handling.
				MethodInfo key = typeof(C1.Win.C1FlexGrid.C1FlexGridBase).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance);
				// Row 2 is the VT03 line, after the header row and the VT01 line; deleting it
				// removes its two serials from memory.
				grid.Select(2, grid.Cols["ma_vt"].Index);
				key.Invoke(grid, new object[] { new KeyEventArgs(Keys.Delete) });
				Assert.Equal(2, VL.ListDataViews[1].Count);
				Assert.Empty(Rows("Ctserial"));
				// The VT04 line has moved up to row 2, so selecting the same cell deletes it.
				grid.Select(2, grid.Cols["ma_vt"].Index);
				key.Invoke(grid, new object[] { new KeyEventArgs(Keys.Delete) });
				Assert.Single(Rows("Ctlo"));
				Run("Save");
				Assert.Equal('U', VL.M_MODE);
			});
			// After the save only the VT01 line is stored, and no serial or lot rows remain for
			// 903.
			Assert.Equal(1L, Sql.Scalar(Public.cn, "SELECT count(*) FROM ct86 WHERE stt_rec = 'PXC0000000903'"));
			Assert.Equal(0L, Sql.Scalar(Public.cn, "SELECT count(*) FROM ctserial WHERE stt_rec = 'PXC0000000903'"));
			Assert.Equal(0L, Sql.Scalar(Public.cn, "SELECT count(*) FROM ctlo WHERE stt_rec = 'PXC0000000903'"));
		}
	}
}

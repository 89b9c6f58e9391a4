/*
 * Runs a voucher form whose header row and detail rows live in shared voucherlib state, and fills
 * its detail grid from earlier documents. On load it fills the combos, moves the shared detail
 * grid over a placeholder group box, binds the data and hooks the grid events.
 * RetrieveItemsFromTO2 gathers filter values in a dialog, then opens a non-modal list whose Load
 * handler stacks a header grid over a detail grid. ImportItemTO2, reached through ImportItem once
 * get_data_from is 2, turns the ticked rows into detail lines. Static fields carry the import
 * dataset, views and filter values between these steps. RetrieveItemsFromPR1 instead configures
 * Processlib.ProcessData and hands the chosen views to ImportItemPR1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace voucher
{
	public partial class voucher : FA.Form.Control.FAForm
	{
		/// <summary>
		/// Static, so the list form's Load handler, its position-change handler and the import
		/// methods share one dataset and its views. ImportView holds the selectable header rows and
		/// ImportDetailView their detail rows; each retrieval replaces both.
		/// </summary>
		public static DataSet ImportDataSet;
		public static DataTable dtImp;
		public static DataTable ImportDetailTable;
		public static DataView ImportView;
		public static DataView ImportDetailView;
						
		public static DataRowView drvImp;
		/// <summary>
		/// Lower grid of the list form, created in FormImport_LoadTO2 and placed below the header
		/// grid.
		/// </summary>
		public static FA.Form.Control.FAGrid grdLookUpCt;
        public static FA.Form.frmList formImport;
        /// <summary>
        /// ngay_ct_loc is prefilled from the voucher date before the filter dialog opens. After the
        /// dialog closes, it and ngay_ct_loc2 are passed on as the request date range.
        /// </summary>
        public static DateTime ngay_ct_loc; 
		public static DateTime ngay_pn_loc;
		public static DateTime ngay_ct_loc2;
		/// <summary>
		/// Its st_recalc flag, when 1, asks Get_Ton13 in ImportItemTO2 to recalculate the stock
		/// balance.
		/// </summary>
		public static solib.VoucherDefault VoucherDefaults;
				
		FA.Form.LookUpLib luMa_Kh;
		FA.Form.LookUpLib luMa_kh2;
		FA.Form.LookUpLib luMa_tt;
		FA.Form.LookUpLib luMa_Nx;
		FA.Form.LookUpLib luMau_bc;
		FA.Form.LookUpLib luTk_Thue;

        /// <summary>
        /// Read from the static voucherlib.frmVoucher when this instance is constructed; the
        /// as-cast gives null if that object is not a voucher.
        /// </summary>
        System.Windows.Forms.Form frmVoucher = (voucherlib.voucherlib.frmVoucher as voucher);
		public voucherlib.VoucherGridItemsValid itemsValid = new voucherlib.VoucherGridItemsValid();
		
		FA.Form.Control.FATabControl tabCt;
        private System.Windows.Forms.TabPage tabPageCt;

		FA.Form.Control.FAGroupBox grpGrid;
		FA.Form.Control.FANumericTien txtT_Tien;
		FA.Form.Control.FANumericTienNt txtT_Tien_Nt;
		FA.Form.Control.FANumericTien txtT_Tt;
		FA.Form.Control.FANumericTienNt txtT_Tt_Nt;
		FA.Form.Control.FANumericSoLuong txtT_So_Luong;
		FA.Form.Control.FALabel faLabel12;
		FA.Form.Control.FALabel faLabel15;
		FA.Form.Control.FALabel faLabel16;
		FA.Form.Control.FALabel faLabel19;
		FA.Form.Control.FALabel faLabel20;
		FA.Form.Control.FATextBox txtGhi_chu;
		FA.Form.Control.FATextBox txtSo_Seri;
		FA.Form.Control.FANumericTienNt txtT_Thue_Nt;
		FA.Form.Control.FANumericTien txtT_Thue;
		
		FA.Form.Control.FATabControl tabPh;
		private System.Windows.Forms.TabPage tabpagePh_page0;
		private System.Windows.Forms.TabPage tabpagePh_page1;
		private System.Windows.Forms.TabPage tabpagePh_page2;
		FA.Form.Control.FALabel faLabel24;
		FA.Form.Control.FALabel txtTen_nvbh;
		public FA.Form.Control.FATextBox txtMa_nvbh;
		FA.Form.Control.FALabel faLabel1;
		FA.Form.Control.FATextBox txtDia_chi;
		FA.Form.Control.FALabel txtTen_Kh0;
		FA.Form.Control.FALabel txtTen_Nx;
		FA.Form.Control.FALabel faLabel7;
		public FA.Form.Control.FATextBox txtMa_Kh;
		private FA.Form.Control.FATextBox txtMa_Nx;
		FA.Form.Control.FATextBox txtOng_Ba;
		FA.Form.Control.FATextBox txtDien_Giai;
		FA.Form.Control.FALabel faLabel10;
		FA.Form.Control.FALabel faLabel8;
		FA.Form.Control.FALabel faLabel9;
		FA.Form.Control.FATextBoxPadL txtSo_Ct;
		FA.Form.Control.FALabel faLabel2;
		FA.Form.Control.FALabel faLabel3;
		FA.Form.Control.FADateTime txtNgay_Lct;
		FA.Form.Control.FALabel faLabel4;
		FA.Form.Control.FACombo cboAction;
		FA.Form.Control.FADateTime txtNgay_Ct;
		FA.Form.Control.FALabel faLabel6;
		FA.Form.Control.FALabel faLabel5;
		FA.Form.Control.FACombo txtStatus;
		FA.Form.Control.FATextBox txtMa_Nt;
		FA.Form.Control.FALabel faLabel17;
		FA.Form.Control.FANumericTyGia txtTy_Gia;
		FA.Form.Control.FANumeric txtThue_Suat;
		FA.Form.Control.FATextBox txtTk_Thue;
		FA.Form.Control.FATextBox txtMau_bc;
		FA.Form.Control.FALabel faLabel14;
		FA.Form.Control.FALabel faLabel13;
		FA.Form.Control.FALabel faLabel11;
		public FA.Form.Control.FATextBox txtMa_kh2;
		FA.Form.Control.FATextBox txtDia_chi2;
		FA.Form.Control.FALabel faLabel18;
		FA.Form.Control.FATextBox txtMa_httt;
		FA.Form.Control.FALabel faLabel27;
		FA.Form.Control.FALabel faLabel28;
		FA.Form.Control.FALabel faLabel29;
		FA.Form.Control.FALabel faLabel30;
		FA.Form.Control.FADateTime txtNgay_tt_ck;
		FA.Form.Control.FALabel faLabel31;
		FA.Form.Control.FALabel txtTen_kh20;
		FA.Form.Control.FANumericHeSo txtPt_tt_ck;
		FA.Form.Control.FATextBox txtOng_ba2;
		FA.Form.Control.FALabel faLabel32;
		FA.Form.Control.FALabel faLabel33;
		FA.Form.Control.FADateTime txtNgay_tt;
		FA.Form.Control.FALabel faLabel34;
		FA.Form.Control.FATextBox txtMa_tt;
		FA.Form.Control.FATextBox txtMa_So_Thue2;
		FA.Form.Control.FALabel faLabel36;
		FA.Form.Control.FADateTime txtNgay_Nh;
		FA.Form.Control.FADateTimeFormula txtThoi_gian_ch;
		FA.Form.Control.FALabel faLabel37;
		FA.Form.Control.FALabel faLabel38;
		FA.Form.Control.FADateTime txtNgay_de_nghi_nh;
		FA.Form.Control.FATextBox txtMa_kho;
		FA.Form.Control.FALabel faLabel39;
		FA.Form.Control.FALabel faLabel40;
		FA.Form.Control.FADateTime txtNgay_hua_nh;
		FA.Form.Control.FATextBox txtMa_htvc;
		FA.Form.Control.FALabel faLabel41;
		FA.Form.Control.FATextBox txtOng_ba3;
		FA.Form.Control.FALabel faLabel42;
		FA.Form.Control.FALabel faLabel43;
		FA.Form.Control.FATextBox txtDia_chi3;
		FA.Form.Control.FANumericTien txtT_Ck;
		FA.Form.Control.FANumericTienNt txtT_Ck_Nt;
		FA.Form.Control.FALabel faLabel21;
		FA.Form.Control.FALabel txtTen_gd;
		public FA.Form.Control.FANumeric txtMa_Gd;
		FA.Form.Control.FALabel faLabel22;
		FA.Form.Control.FACombo txtMa_bang_gia;
		FA.Form.Control.FATextBox txtMa_dvcs;
		FA.Form.Control.FALabel faLabel23;
		FA.Form.Control.FATextBox txtLoai_xuat;
		FA.Form.Control.FALabel faLabel26;
		FA.Form.Control.FALabel faLabel35;
		FA.Form.Control.FACheckBox txtKhong_hop_le_thue;
		
		private System.ComponentModel.IContainer components = null;

		public voucher()
		{
			// InitializeComponent runs only when MainApp.IsInitComponent is false; when the flag
			// is true, this constructor creates no designer controls.
			if (!MainApp.IsInitComponent) 
                InitializeComponent();
		}
		
		private void voucher_Load(object sender, System.EventArgs e)
		{
            voucherlib.voucherlib.frmVoucher_Init_Status(txtStatus);  
            // Reading ma_bang_gia from the current header row throws if drvPh is null. The catch
            // then fills the price-table combo with the fixed code "00", so loading continues
            // either way.
            try
            {
                polib.PoPrice.Init_cboPoPrice(txtMa_bang_gia, voucherlib.voucherlib.Ma_Ct, FA.Global.Public.Get_String(voucherlib.voucherlib.drvPh["ma_bang_gia"]));
            }
            catch
            {
                polib.PoPrice.Init_cboPoPrice(txtMa_bang_gia, voucherlib.voucherlib.Ma_Ct, "00");
            }

            voucherlib.voucherlib.frmVoucher_Init_Actions(cboAction); 
            voucherlib.voucherlib.frmVoucher_InitFC(txtMa_Nt, txtTy_Gia);

		    voucherlib.voucherlib.frmVoucher_InitDateVoucher(txtNgay_Lct, txtNgay_Ct);

			
			// The shared detail grid is renamed, added to the detail tab and given grpGrid's
			// bounds and anchors. grpGrid therefore only marks the layout, and BringToFront puts
			// the grid on top of it.
			voucherlib.voucherlib.ListGridDetails[0].Name = "grdCtDkList";
		    tabPageCt.Controls.AddRange(new Control[] { voucherlib.voucherlib.ListGridDetails[0] });
			voucherlib.voucherlib.ListGridDetails[0].Top = grpGrid.Top;
			voucherlib.voucherlib.ListGridDetails[0].Left = grpGrid.Left;
			voucherlib.voucherlib.ListGridDetails[0].Height = grpGrid.Height;
			voucherlib.voucherlib.ListGridDetails[0].Width = grpGrid.Width;
			voucherlib.voucherlib.ListGridDetails[0].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			voucherlib.voucherlib.ListGridDetails[0].BringToFront();
			
			// Bindings are set only after the grid is placed. The header position-change handler
			// is then called once by hand, with null arguments, for the current row.
			voucherlib.voucherlib.SetDBindings();
            voucherlib.voucherlib.cmPh_PositionChanged(null, null);
        
			voucherlib.voucherlib.ListGridDetails[0].AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(GridCt_AfterEdit);
			voucherlib.voucherlib.ListGridDetails[0].BeforeDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(GridCt_BeforeDeleteRow);
		    voucherlib.voucherlib.ListGridDetails[0].AfterDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(GridCt_AfterDeleteRow);

            // Context menu of the detail grid: serial detail (Ctrl+F1) and batch detail (Ctrl+F2),
            // with a separator between them. The captions come from message keys M11 and M12.
            ContextMenu myContextMenu = new ContextMenu();
            MenuItem mnuDetailSerial = new MenuItem(FA.Global.SysMessage.Str("M11"), new System.EventHandler(ShowDetailSerial),Shortcut.CtrlF1);
            MenuItem mnuDetailBatch = new MenuItem(FA.Global.SysMessage.Str("M12"), new System.EventHandler(ShowDetailBatch),Shortcut.CtrlF2);
            myContextMenu.MenuItems.Add(mnuDetailSerial);
            myContextMenu.MenuItems.Add("-");
            myContextMenu.MenuItems.Add(mnuDetailBatch);
            voucherlib.voucherlib.ListGridDetails[0].ContextMenu = myContextMenu;

            FA.Form.MenuLib vMenuLib = new FA.Form.MenuLib(voucherlib.voucherlib.frmVoucher,FA.Global.Public.SysID);
			vMenuLib.AddMenuToForm();
			// Each page of both tab controls is selected once in turn and the first is selected
			// again, so every page has been shown once during loading.
			foreach(TabPage page in tabCt.TabPages)
			{
				tabCt.SelectedTab = page;
			}
			tabCt.SelectedIndex = 0;
			foreach(TabPage page in tabPh.TabPages)
			{
				tabPh.SelectedTab = page;
			}
			tabPh.SelectedIndex = 0;
			
			// Set last, so anything that checks FinishedLoad sees false during all the setup
			// above.
			voucherlib.voucherlib.FinishedLoad = true;			
		}

		public void ImportItem()
		{
            // RetrieveItemsFromTO2 sets get_data_from to 2, which routes here to ImportItemTO2. A
            // value of 1 goes to ImportItemRQ2 and 3 or 4 to ImportItemPN; any other value imports
            // nothing.
            if (get_data_from == 1)
                ImportItemRQ2();
		    if (get_data_from == 2)
                ImportItemTO2();
            if (get_data_from == 3 || get_data_from == 4)
                ImportItemPN();
		}

		//Tạo phiếu ĐV từ phiếu YCĐV
		public void RetrieveItemsFromTO2()
		{
            // Works only while the voucher is being added or edited (mode 'A' or 'E'); in any
            // other mode the call does nothing.
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E') return;
            // Stored before the dialog opens, so a later ImportItem call takes the TO2 path.
            get_data_from = 2;
            frmDataFilter frmFilter = new frmDataFilter();
            // M_LAN "V" picks the Vietnamese captions; any other value picks the English ones.
            frmFilter.Text = (FA.Global.Public.M_LAN == "V" ? "Lọc phiếu yêu cầu" : "Request Filter");
            lblma_kh_loc = (FA.Global.Public.M_LAN == "V" ? "Mã NCC:" : "Supplyer:");
            lblngay_ct_loc = (FA.Global.Public.M_LAN == "V" ? "Từ ngày:" : "Date from:");
            lblso_ct_loc = (FA.Global.Public.M_LAN == "V" ? "Số lệnh vc:" : "Request No:");
            // The filter starts from the current header's customer and date. Whatever these static
            // fields hold after the dialog closes is what the business object receives below.
            ma_kh_loc = FA.Global.Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            ngay_ct_loc = FA.Global.Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            frmFilter.StartPosition = FormStartPosition.CenterParent;

            // Cancelling the filter leaves the voucher untouched.
            if (frmFilter.ShowDialog() != DialogResult.OK) return;

            FA.Business.Inctto2 vbobj = new FA.Business.Inctto2();
            vbobj.CustomerCode = ma_kh_loc;
            vbobj.RequestNumber = so_ct_loc;
            vbobj.Ngay_rq = ngay_ct_loc;
            vbobj.Ngay_rq2 = ngay_ct_loc2;
		    formImport = new FA.Form.frmList();
			
			formImport.Width = voucherlib.voucherlib.frmVoucher.Width;
			formImport.Height = voucherlib.voucherlib.frmVoucher.Height;

            // The menu and toolbar handlers are stored in static frmList members. The menu lists
            // Select, a separator and Exit, matched position by position by the shortcut and
            // picture lists.
            FA.Form.frmList.menuEventHandler = new System.EventHandler(Main_mnuItems_Click);
            FA.Form.frmList.toolbarButtonClickEventHandler = new System.Windows.Forms.ToolBarButtonClickEventHandler(Main_tbFile_ButtonClick);

            formImport.MenuItemsTexts = FA.Global.Public.M_LAN == "V" ? "&Chọn,-,&Thoát ra" : "&Select,-,&Exit";
            formImport.MenuItemsShortCuts = "121,0,131187";
            formImport.MenuItemsPics = "Save.bmp,print.bmp,close.bmp";
            formImport.SetSecurity = false;
            FA.Form.frmList.boObject = vbobj;
            FA.Form.frmList.FormList = formImport;

            // FormImport_LoadTO2 builds the detail grid when the list form loads. Show is
            // non-modal, so this method returns at once while the list stays open.
            FA.Form.frmList.FormList.Load += new EventHandler(FormImport_LoadTO2);
            
            formImport.Show();
		}

        public void FormImport_LoadTO2(object sender, EventArgs e)
        {
            // Sizes the list to the voucher form and stacks two grids: the header grid takes half
            // of the height left after 100 pixels, and the new detail grid sits under it. For a
            // form 600 pixels high, each grid is (600 - 100) / 2 = 250 high, and the detail grid
            // starts at 250 + 25 = 275.
            ImportDataSet = FA.Form.frmList.ds;
            FA.Form.frmList.FormList.Size = new Size(voucherlib.voucherlib.frmVoucher.Width, voucherlib.voucherlib.frmVoucher.Height);
            FA.Form.frmList.FormList.grdLookUp.Dock = DockStyle.None;
            FA.Form.frmList.FormList.grdLookUp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            FA.Form.frmList.FormList.grdLookUp.Location = new Point(0, 25);
            FA.Form.frmList.FormList.grdLookUp.Size = new Size(FA.Form.frmList.FormList.Size.Width - 8, (FA.Form.frmList.FormList.Size.Height - 100) / 2);
            // In the header grid only the first two columns stay editable; every column from index
            // 2 on is read-only.
            FA.Form.frmList.FormList.grdLookUp.AllowEditing = true;
			
            for (int i = 2; i < FA.Form.frmList.FormList.grdLookUp.Cols.Count; i++)
            {
                FA.Form.frmList.FormList.grdLookUp.Cols[i].AllowEditing = false;
            }
            FA.Form.frmList.FormList.grdLookUp.KeyUp += new KeyEventHandler(grdKeyup);

            grdLookUpCt = new FA.Form.Control.FAGrid();
            grdLookUpCt.Location = new Point(0, FA.Form.frmList.FormList.grdLookUp.Size.Height + 25);
            grdLookUpCt.Size = FA.Form.frmList.FormList.grdLookUp.Size;
            grdLookUpCt.AutoResize = false;
            FA.Form.frmList.FormList.Controls.Add(grdLookUpCt);

            // Detail rows come from the ctqtthm table of the list dataset, shown through a fresh
            // view with the ctqtthm grid definition.
            ImportDetailTable = ImportDataSet.Tables["ctqtthm"];
            ImportDetailView = new DataView(ImportDetailTable);
            grdLookUpCt.SetDataBinding(ImportDetailView, null);
            grdLookUpCt.SetGridDefine("ctqtthm");
            grdLookUpCt.AllowEditing = true;
			
            // Columns from index 2 up to Count - 3 are locked, except SO_LUONG (matched after
            // upper-casing). The quantity therefore stays editable, as do the first two and the
            // last two columns.
            for (int i = 2; i < grdLookUpCt.Cols.Count - 2; i++)
            {
                if (string.Compare(grdLookUpCt.Cols[i].Name.ToUpper(), "SO_LUONG") != 0)
                    grdLookUpCt.Cols[i].AllowEditing = false;
            }
			
            // cm_PositionChanged is hooked before moving to the first row. The detail view is also
            // filtered here to the stt_rec of frmList.drv when that row exists.
            FA.Form.frmList.FormList.cm.PositionChanged += new EventHandler(cm_PositionChanged);
            if (FA.Form.frmList.FormList.cm.Count > 0) FA.Form.frmList.FormList.cm.Position = 0;
            FA.Form.frmList.FormList.grdLookUp.Select(0, 0);
            if (FA.Form.frmList.drv != null)
            {
                ImportDetailView.RowFilter = "stt_rec = '" + FA.Global.Public.Get_String(FA.Form.frmList.drv["stt_rec"]) + "'";
            }
        }

		/// <summary>
		/// Replaces every detail line of the voucher with lines built from the ticked header rows
		/// of the list form and their details, then recomputes the totals.
		/// </summary>
		public void ImportItemTO2()
		{
			// Existing detail rows are deleted first; any exception raised while deleting is
			// swallowed and the import continues.
			try
			{
				
				foreach(DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
					drv.Delete();
			}
			catch{}

			// Numbering starts at -32768 while there are no detail lines and rises by 256 per
			// added line: -32768, -32512, -32256.
			int ln = -32768; 
			ImportView = FA.Form.frmList.dv;
			// Only header rows ticked with tag = 1 in the list form are imported.
			ImportView.RowFilter = "tag = 1";
	 
			for(int k=0; k < ImportView.Count; k++)
			{
				string vstt_rec_hdr = FA.Global.Strings.Trim(FA.Global.Public.Get_String(ImportView[k]["stt_rec"]));
				string vma_kh = FA.Global.Public.Get_String(ImportView[k]["ma_kh"]).Trim();
				string vten_kh = FA.Global.Public.Get_String(ImportView[k]["ten_kh"]).Trim();
                string vdia_chi = FA.Global.Public.Get_String(ImportView[k]["dia_chi"]).Trim();
				
                // Each chained assignment sets the control's Value and then the header column.
                // With several ticked headers, the customer of the last one remains.
                voucherlib.voucherlib.drvPh["ma_kh"] =  ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Kh.Value = vma_kh;
                voucherlib.voucherlib.drvPh["ten_kh0"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_Kh0.Value = vten_kh;
                voucherlib.voucherlib.drvPh["dia_chi"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtDia_chi.Value = vdia_chi;

				// When lines already exist, numbering continues at the voucher's largest ln plus
				// 256, so a maximum of 512 gives 768. This is recomputed for each ticked header.
				if(voucherlib.voucherlib.ListDataViews[1].Count != 0)
					ln = FA.Global.Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)","stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 256;
				
				// Narrows the detail view to this header's rows. The filter is overwritten on each
				// pass, so afterwards the view shows only the last header's details.
				ImportDetailView.RowFilter = "stt_rec = '" + vstt_rec_hdr + "'";
				for(int i = 0; i < ImportDetailView.Count; i++)
				{
					// Each new line keeps the source stt_rec, document number and line fields, so
					// it can be traced back to the rows it came from.
					DataRow dr = voucherlib.voucherlib.ListDataTables[1].NewRow();
					dr["stt_rec"] = voucherlib.voucherlib.curVoucherID;
					dr["ln"] = ln;
					dr["stt_rec_rq2"] = ImportDetailView[i]["stt_rec_rq2"];
					dr["so_ct_rq2"] = ImportDetailView[i]["so_ct_rq2"];
					dr["ln_rq2"] = ImportDetailView[i]["ln_rq2"];
					dr["stt_rec_vc"] = ImportDetailView[i]["stt_rec"];
					dr["so_lenh_vc"] = ImportDetailView[i]["so_lenh_vc"];
					dr["ln_vc"] = ImportDetailView[i]["ln_vc"];
					dr["ma_vt"] = ImportDetailView[i]["ma_vt"];
					dr["ten_vt"] = ImportDetailView[i]["ten_vt"];
					dr["dvt"] = ImportDetailView[i]["dvt"];
					// The conversion factor is looked up in dmqddvt by item and unit, with quotes
					// in both codes doubled before they go into the filter text.
					decimal vhe_so = FA.Global.Public.Get_Decimal(FA.Global.Sql.GetValue(FA.Global.Public.cn,"dmqddvt","he_so","ma_vt ='" + FA.Global.Public.Get_String(ImportDetailView[i]["ma_vt"]).Replace("'", "''") + "' and dvt = '" + FA.Global.Public.Get_String(ImportDetailView[i]["dvt"]).Replace("'", "''") + "'"));
					// A missing factor is stored as 1, and so_luong1 below uses the same. The stock
					// division further down is skipped for such lines.
					dr["he_so"] = vhe_so == 0 ? 1: vhe_so; 
		
					dr["loai_vt_xuat"] = ImportDetailView[i]["loai_vt_xuat"];
					dr["ma_kho"] = FA.Global.Public.Get_String(ImportDetailView[i]["ma_kho"]);
					dr["ma_lo"] = "";

					// so_luong1 is the quantity times the factor: 5 with a factor of 12 gives 60.
					decimal so_luong = FA.Global.Public.Get_Decimal(ImportDetailView[i]["so_luong"]);
					dr["so_luong"] = so_luong;
					dr["so_luong1"] = so_luong * (vhe_so == 0 ? 1 : vhe_so);
					
					decimal vgia_nt = FA.Global.Public.Get_Decimal(ImportDetailView[i]["gia_nt"]);
					decimal vgia = FA.Global.Public.Get_Decimal(ImportDetailView[i]["gia"]);
					// Each amount is quantity times price, rounded to its option digits; discount
					// and tax are percentages of it. With quantity 10, gia_nt 2.5, pt_ck 4 and
					// thue_suat 10, this gives tien_nt 25, ck_nt 1 and thue_nt 2.5.
					decimal vtien_nt = FA.Global.Math.Round(so_luong * vgia_nt, FA.Global.Options.Int("M_ROUND_TIEN_NT"));
					decimal vtien = FA.Global.Math.Round(so_luong * vgia, FA.Global.Options.Int("M_ROUND_TIEN"));
	
					string vma_ck = FA.Global.Public.Get_String(ImportDetailView[i]["ma_ck"]);
					dr["ma_ck"] = vma_ck;
					decimal vpt_ck = FA.Global.Public.Get_Decimal(ImportDetailView[i]["pt_ck"]);
					dr["pt_ck"] = vpt_ck;
					decimal vck_nt = 0;
                    decimal vck = 0;
					// When either factor is zero, the rounding is skipped and the value stays 0.
					if(vtien_nt * vpt_ck != 0)
						vck_nt = FA.Global.Math.Round(vtien_nt * vpt_ck / 100, FA.Global.Options.Int("M_ROUND_TIEN_NT"));
					if(vtien * vpt_ck != 0)
						vck = FA.Global.Math.Round(vtien * vpt_ck / 100, FA.Global.Options.Int("M_ROUND_TIEN"));
					
					string vma_thue =  FA.Global.Public.Get_String(ImportDetailView[i]["ma_thue"]);
					dr["ma_thue"] = vma_thue;
					decimal vthue_suat = FA.Global.Public.Get_Decimal(ImportDetailView[i]["thue_suat"]);
					dr["thue_suat"] = vthue_suat;
					decimal vthue_nt = 0;
					decimal vthue;
					if(vtien_nt * vthue_suat != 0)
						vthue_nt = FA.Global.Math.Round(vtien_nt * vthue_suat / 100, FA.Global.Options.Int("M_ROUND_TIEN_NT"));

					if(vtien * vthue_suat != 0)
						vthue = FA.Global.Math.Round(vtien * vthue_suat / 100, FA.Global.Options.Int("M_ROUND_TIEN"));					
					else
						vthue = 0;

					
					// When the voucher currency equals the base currency M_MA_NT0, tien and
					// tien_nt are both recomputed from gia_nt with the M_ROUND_TIEN digits.
					// Discount and tax then get the same value in both columns when their products
					// are nonzero.
					if(voucherlib.voucherlib.Ma_Nt == FA.Global.Public.Get_String(FA.Global.Options.Str("M_MA_NT0")))
					{
						vtien = vtien_nt = FA.Global.Math.Round(vgia_nt * so_luong,FA.Global.Options.Int("M_ROUND_TIEN"));
						if(vtien_nt * vpt_ck != 0)
						{
							vck_nt = FA.Global.Math.Round(vtien_nt * vpt_ck / 100, FA.Global.Options.Int("M_ROUND_TIEN"));
							vck = vck_nt;
						}
						if(vtien_nt * vthue_suat != 0)
						{
							vthue_nt = FA.Global.Math.Round(vtien_nt * vthue_suat / 100, FA.Global.Options.Int("M_ROUND_TIEN"));
							vthue = vthue_nt;
						}
					}

					dr["gia"] = vgia;
					dr["gia_nt"] = vgia_nt;

					dr["tien"] = vtien;
					dr["tien_nt"] = vtien_nt;
					dr["ck_nt"] = vck_nt;
					dr["ck"] = vck;
					dr["thue_nt"] = vthue_nt;
					dr["thue"] = vthue;
			
					dr["tk_vt"] = ImportDetailView[i]["tk_vt"];

					// gia0, gia_nt0, tien0 and tien_nt0 keep copies of the price and amount
					// computed above.
					dr["gia0"] = vgia ;
					dr["gia_nt0"] = vgia_nt;
					dr["tien0"] = vtien ;
					dr["tien_nt0"] = vtien_nt;

                    // The discount account is dmmack.tk_ck_co for the line's discount code. The
                    // tax account is dmthue.tk_thue_no for its tax code.
                    dr["tk_ck"] = FA.Global.Public.Get_String(FA.Global.Sql.GetValue(FA.Global.Public.cn, "dmmack", "tk_ck_co", "ma_ck ='" + vma_ck.Replace("'", "''") + "'"));
                    dr["tk_thue"] = FA.Global.Public.Get_String(FA.Global.Sql.GetValue(FA.Global.Public.cn, "dmthue", "tk_thue_no", "ma_thue ='" + vma_thue.Replace("'", "''") + "'"));
                    						
					// Stock of the item in the line's warehouse, recalculated when st_recalc is 1.
					// It is divided by the looked-up factor when that factor is nonzero and
					// rounded to M_ROUND_SL: 120 in stock with a factor of 12 shows 10.
					decimal vTon13 = solib.Stock.Get_Ton13(FA.Global.Public.Get_String(ImportDetailView[i]["ma_kho"]),FA.Global.Public.Get_String(ImportDetailView[i]["ma_vt"]),VoucherDefaults.st_recalc == 1);
					if(vhe_so != 0)
					{
						vTon13 = FA.Global.Math.Round(vTon13 / vhe_so,FA.Global.Options.Int("M_ROUND_SL"));
					}					
					dr["ton13"] = vTon13;

					// Lines with zero quantity are built but not added. ln advances only for added
					// lines, so numbering has no gaps.
					if(so_luong != 0)
					{
						voucherlib.voucherlib.ListDataTables[1].Rows.Add(dr);
						ln = ln + 256;
					}
				}
                    
			}

			// Totals are recomputed once, after all lines are in.
			UpdateTotal();
		}

        //Tạo phiếu PXC từ phiếu lệnh vc.
        public void RetrieveItemsFromPR1()
        {
            // Same rule as the TO2 path: only in mode 'A' or 'E'.
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E') return;

            // ProcessData is set up through static fields before GetDataFromPrevious runs: a
            // multi-select browse under SysID PR1TranPXC with a grid id equal to it, both date
            // bounds at the voucher date, and the voucher customer as the default filter.
            Processlib.ProcessData.List2Browse = true;
            Processlib.ProcessData.SysID = "PR1TranPXC";
            Processlib.ProcessData.Gridid = Processlib.ProcessData.SysID;
            Processlib.ProcessData.MultiSelect = true;
            Processlib.ProcessData.AutoSelectCt = true;
            Processlib.ProcessData.DfDFrom = FA.Global.Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfDTo = FA.Global.Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfMa_kh = FA.Global.Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            Processlib.ProcessData.FormFilter = true;
            Processlib.ProcessData.Ma_Kh_Visible = true;
            // The arguments name ph77/ct77 filtered to status 1 or 2 and ph86/ct86 with status
            // other than 0, each using so_luong as the quantity column. They also give the link
            // fields stt_rec_pr1, ln_pr1 and so_ct_pr1, and add ten_kh from dmkh through a left
            // join on ma_kh.
            Processlib.ProcessData.GetDataFromPrevious(
                5, 
                "ph77", "ct77", //Phieu yeu cau VC
                "status IN ('1','2')", "1 = 1", "so_luong",
                "ph86", "ct86",  //Phieu lenh VC
                "status <> '0'","1=1", "so_luong",
                "stt_rec_pr1", "ln_pr1", "so_ct_pr1",
                "b.ten_kh as ten_kh",
                "LEFT JOIN dmkh b ON a.ma_kh = b.ma_kh", "", "");

            // When dsImp is null, nothing is imported. Otherwise the header and detail views go
            // into the shared static fields that ImportItemPR1 reads.
            if (Processlib.ProcessData.dsImp != null)
            {
                ImportView = Processlib.ProcessData.dvImp;
                ImportDetailView = Processlib.ProcessData.dvImp1;
                ImportItemPR1();
            }
        }
	}
}

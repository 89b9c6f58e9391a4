using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using C1.Win.C1List;


using System.Text;

using System.Collections.Generic;

using FA.Form.Control;
using System.ComponentModel;

using System.Drawing.Imaging;


namespace voucher
{
    public partial class voucher : FAForm
    {
        private void InitializeComponent()
        {
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(voucher));
            FA.Form.Control.FAList faList1 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList faList2 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style9 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style10 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style11 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style12 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style13 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList faList3 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style14 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList faList4 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style15 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style16 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style17 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style18 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style19 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style20 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style21 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList faList5 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style22 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList faList6 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style23 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style24 = new C1.Win.C1List.Style();
            this.tabCt = new FA.Form.Control.FATabControl();
            this.tabPageCt = new System.Windows.Forms.TabPage();
            this.grpGrid = new FA.Form.Control.FAGroupBox();
            this.txtT_Tien = new FA.Form.Control.FANumericTien();
            this.txtT_Tien_Nt = new FA.Form.Control.FANumericTienNt();
            this.txtT_Tt = new FA.Form.Control.FANumericTien();
            this.txtT_Tt_Nt = new FA.Form.Control.FANumericTienNt();
            this.txtT_So_Luong = new FA.Form.Control.FANumericSoLuong();
            this.faLabel12 = new FA.Form.Control.FALabel();
            this.faLabel15 = new FA.Form.Control.FALabel();
            this.faLabel16 = new FA.Form.Control.FALabel();
            this.faLabel19 = new FA.Form.Control.FALabel();
            this.faLabel20 = new FA.Form.Control.FALabel();
            this.txtGhi_chu = new FA.Form.Control.FATextBox();
            this.txtSo_Seri = new FA.Form.Control.FATextBox();
            this.txtT_Thue_Nt = new FA.Form.Control.FANumericTienNt();
            this.txtT_Thue = new FA.Form.Control.FANumericTien();
            this.tabPh = new FA.Form.Control.FATabControl();
            this.tabpagePh_page0 = new System.Windows.Forms.TabPage();
            this.faLabel35 = new FA.Form.Control.FALabel();
            this.txtLoai_xuat = new FA.Form.Control.FATextBox();
            this.faLabel26 = new FA.Form.Control.FALabel();
            this.txtMa_dvcs = new FA.Form.Control.FATextBox();
            this.faLabel23 = new FA.Form.Control.FALabel();
            this.txtTen_gd = new FA.Form.Control.FALabel();
            this.txtMa_Gd = new FA.Form.Control.FANumeric();
            this.faLabel22 = new FA.Form.Control.FALabel();
            this.faLabel24 = new FA.Form.Control.FALabel();
            this.txtTen_nvbh = new FA.Form.Control.FALabel();
            this.txtMa_nvbh = new FA.Form.Control.FATextBox();
            this.faLabel1 = new FA.Form.Control.FALabel();
            this.txtDia_chi = new FA.Form.Control.FATextBox();
            this.txtTen_Kh0 = new FA.Form.Control.FALabel();
            this.txtTen_Nx = new FA.Form.Control.FALabel();
            this.faLabel7 = new FA.Form.Control.FALabel();
            this.txtMa_Kh = new FA.Form.Control.FATextBox();
            this.txtMa_Nx = new FA.Form.Control.FATextBox();
            this.txtOng_Ba = new FA.Form.Control.FATextBox();
            this.txtDien_Giai = new FA.Form.Control.FATextBox();
            this.faLabel10 = new FA.Form.Control.FALabel();
            this.faLabel8 = new FA.Form.Control.FALabel();
            this.faLabel9 = new FA.Form.Control.FALabel();
            this.txtSo_Ct = new FA.Form.Control.FATextBoxPadL();
            this.faLabel2 = new FA.Form.Control.FALabel();
            this.faLabel3 = new FA.Form.Control.FALabel();
            this.txtNgay_Lct = new FA.Form.Control.FADateTime();
            this.faLabel4 = new FA.Form.Control.FALabel();
            this.cboAction = new FA.Form.Control.FACombo();
            this.txtNgay_Ct = new FA.Form.Control.FADateTime();
            this.faLabel6 = new FA.Form.Control.FALabel();
            this.faLabel5 = new FA.Form.Control.FALabel();
            this.txtStatus = new FA.Form.Control.FACombo();
            this.txtMa_Nt = new FA.Form.Control.FATextBox();
            this.faLabel17 = new FA.Form.Control.FALabel();
            this.txtTy_Gia = new FA.Form.Control.FANumericTyGia();
            this.tabpagePh_page1 = new System.Windows.Forms.TabPage();
            this.txtMa_kh2 = new FA.Form.Control.FATextBox();
            this.txtDia_chi2 = new FA.Form.Control.FATextBox();
            this.faLabel18 = new FA.Form.Control.FALabel();
            this.txtMa_httt = new FA.Form.Control.FATextBox();
            this.faLabel27 = new FA.Form.Control.FALabel();
            this.faLabel28 = new FA.Form.Control.FALabel();
            this.faLabel29 = new FA.Form.Control.FALabel();
            this.faLabel30 = new FA.Form.Control.FALabel();
            this.txtNgay_tt_ck = new FA.Form.Control.FADateTime();
            this.faLabel31 = new FA.Form.Control.FALabel();
            this.txtTen_kh20 = new FA.Form.Control.FALabel();
            this.txtPt_tt_ck = new FA.Form.Control.FANumericHeSo();
            this.txtOng_ba2 = new FA.Form.Control.FATextBox();
            this.faLabel32 = new FA.Form.Control.FALabel();
            this.faLabel33 = new FA.Form.Control.FALabel();
            this.txtNgay_tt = new FA.Form.Control.FADateTime();
            this.faLabel34 = new FA.Form.Control.FALabel();
            this.txtMa_tt = new FA.Form.Control.FATextBox();
            this.txtMa_So_Thue2 = new FA.Form.Control.FATextBox();
            this.tabpagePh_page2 = new System.Windows.Forms.TabPage();
            this.faLabel36 = new FA.Form.Control.FALabel();
            this.txtNgay_Nh = new FA.Form.Control.FADateTime();
            this.txtThoi_gian_ch = new FA.Form.Control.FADateTimeFormula();
            this.faLabel37 = new FA.Form.Control.FALabel();
            this.faLabel38 = new FA.Form.Control.FALabel();
            this.txtNgay_de_nghi_nh = new FA.Form.Control.FADateTime();
            this.txtMa_kho = new FA.Form.Control.FATextBox();
            this.faLabel39 = new FA.Form.Control.FALabel();
            this.faLabel40 = new FA.Form.Control.FALabel();
            this.txtNgay_hua_nh = new FA.Form.Control.FADateTime();
            this.txtMa_htvc = new FA.Form.Control.FATextBox();
            this.faLabel41 = new FA.Form.Control.FALabel();
            this.txtOng_ba3 = new FA.Form.Control.FATextBox();
            this.faLabel42 = new FA.Form.Control.FALabel();
            this.faLabel43 = new FA.Form.Control.FALabel();
            this.txtDia_chi3 = new FA.Form.Control.FATextBox();
            this.txtThue_Suat = new FA.Form.Control.FANumeric();
            this.txtTk_Thue = new FA.Form.Control.FATextBox();
            this.txtMau_bc = new FA.Form.Control.FATextBox();
            this.faLabel14 = new FA.Form.Control.FALabel();
            this.faLabel13 = new FA.Form.Control.FALabel();
            this.faLabel11 = new FA.Form.Control.FALabel();
            this.txtT_Ck = new FA.Form.Control.FANumericTien();
            this.txtT_Ck_Nt = new FA.Form.Control.FANumericTienNt();
            this.faLabel21 = new FA.Form.Control.FALabel();
            this.txtMa_bang_gia = new FA.Form.Control.FACombo();
            this.txtKhong_hop_le_thue = new FA.Form.Control.FACheckBox();
            this.tabCt.SuspendLayout();
            this.tabPageCt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Tien)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Tien_Nt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Tt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Tt_Nt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_So_Luong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGhi_chu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Seri)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Thue_Nt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Thue)).BeginInit();
            this.tabPh.SuspendLayout();
            this.tabpagePh_page0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoai_xuat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_gd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Gd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_nvbh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_nvbh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDia_chi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_Kh0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_Nx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Nx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOng_Ba)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDien_Giai)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Nt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTy_Gia)).BeginInit();
            this.tabpagePh_page1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_kh2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDia_chi2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_httt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_tt_ck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_kh20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPt_tt_ck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOng_ba2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_tt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_tt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_So_Thue2)).BeginInit();
            this.tabpagePh_page2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Nh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtThoi_gian_ch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_de_nghi_nh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_kho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_hua_nh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_htvc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel41)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOng_ba3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel42)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel43)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDia_chi3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtThue_Suat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTk_Thue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMau_bc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Ck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Ck_Nt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_bang_gia)).BeginInit();
            this.SuspendLayout();
            // 
            // tabCt
            // 
            this.tabCt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabCt.Controls.Add(this.tabPageCt);
            this.tabCt.Location = new System.Drawing.Point(0, 286);
            this.tabCt.Name = "tabCt";
            this.tabCt.SelectedIndex = 0;
            this.tabCt.Size = new System.Drawing.Size(804, 213);
            this.tabCt.TabIndex = 1;
            // 
            // tabPageCt
            // 
            this.tabPageCt.Controls.Add(this.grpGrid);
            this.tabPageCt.Location = new System.Drawing.Point(4, 22);
            this.tabPageCt.Name = "tabPageCt";
            this.tabPageCt.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCt.Size = new System.Drawing.Size(796, 187);
            this.tabPageCt.TabIndex = 0;
            this.tabPageCt.Tag = "#L=016#";
            this.tabPageCt.Text = "Chi tiet";
            this.tabPageCt.UseVisualStyleBackColor = true;
            // 
            // grpGrid
            // 
            this.grpGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpGrid.Location = new System.Drawing.Point(3, 3);
            this.grpGrid.Name = "grpGrid";
            this.grpGrid.Size = new System.Drawing.Size(790, 181);
            this.grpGrid.TabIndex = 0;
            this.grpGrid.TabStop = false;
            this.grpGrid.Tag = "";
            // 
            // txtT_Tien
            // 
            this.txtT_Tien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtT_Tien.Enabled = false;
            this.txtT_Tien.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtT_Tien.Location = new System.Drawing.Point(717, 505);
            this.txtT_Tien.Name = "txtT_Tien";
            this.txtT_Tien.OldValue = null;
            this.txtT_Tien.Size = new System.Drawing.Size(84, 20);
            this.txtT_Tien.TabIndex = 4;
            this.txtT_Tien.Tag = null;
            this.txtT_Tien.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_Tien.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtT_Tien_Nt
            // 
            this.txtT_Tien_Nt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtT_Tien_Nt.Enabled = false;
            this.txtT_Tien_Nt.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtT_Tien_Nt.Location = new System.Drawing.Point(627, 505);
            this.txtT_Tien_Nt.Name = "txtT_Tien_Nt";
            this.txtT_Tien_Nt.OldValue = null;
            this.txtT_Tien_Nt.Size = new System.Drawing.Size(84, 20);
            this.txtT_Tien_Nt.TabIndex = 3;
            this.txtT_Tien_Nt.Tag = null;
            this.txtT_Tien_Nt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_Tien_Nt.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtT_Tt
            // 
            this.txtT_Tt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtT_Tt.Enabled = false;
            this.txtT_Tt.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtT_Tt.Location = new System.Drawing.Point(717, 572);
            this.txtT_Tt.Name = "txtT_Tt";
            this.txtT_Tt.OldValue = null;
            this.txtT_Tt.Size = new System.Drawing.Size(84, 20);
            this.txtT_Tt.TabIndex = 8;
            this.txtT_Tt.Tag = null;
            this.txtT_Tt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_Tt.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtT_Tt_Nt
            // 
            this.txtT_Tt_Nt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtT_Tt_Nt.Enabled = false;
            this.txtT_Tt_Nt.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtT_Tt_Nt.Location = new System.Drawing.Point(627, 572);
            this.txtT_Tt_Nt.Name = "txtT_Tt_Nt";
            this.txtT_Tt_Nt.OldValue = null;
            this.txtT_Tt_Nt.Size = new System.Drawing.Size(84, 20);
            this.txtT_Tt_Nt.TabIndex = 7;
            this.txtT_Tt_Nt.Tag = null;
            this.txtT_Tt_Nt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_Tt_Nt.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtT_So_Luong
            // 
            this.txtT_So_Luong.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtT_So_Luong.Enabled = false;
            this.txtT_So_Luong.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtT_So_Luong.Location = new System.Drawing.Point(537, 505);
            this.txtT_So_Luong.Name = "txtT_So_Luong";
            this.txtT_So_Luong.OldValue = null;
            this.txtT_So_Luong.Size = new System.Drawing.Size(84, 20);
            this.txtT_So_Luong.TabIndex = 2;
            this.txtT_So_Luong.Tag = null;
            this.txtT_So_Luong.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_So_Luong.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // faLabel12
            // 
            this.faLabel12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel12.AutoSize = true;
            this.faLabel12.Location = new System.Drawing.Point(465, 509);
            this.faLabel12.Name = "faLabel12";
            this.faLabel12.Size = new System.Drawing.Size(54, 13);
            this.faLabel12.TabIndex = 33;
            this.faLabel12.Tag = "#L=010#";
            this.faLabel12.Value = "Tong cong";
            // 
            // faLabel15
            // 
            this.faLabel15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel15.AutoSize = true;
            this.faLabel15.Location = new System.Drawing.Point(537, 531);
            this.faLabel15.Name = "faLabel15";
            this.faLabel15.Size = new System.Drawing.Size(54, 13);
            this.faLabel15.TabIndex = 36;
            this.faLabel15.Tag = "#L=038#";
            this.faLabel15.Value = "Tien thue";
            // 
            // faLabel16
            // 
            this.faLabel16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel16.AutoSize = true;
            this.faLabel16.Location = new System.Drawing.Point(537, 576);
            this.faLabel16.Name = "faLabel16";
            this.faLabel16.Size = new System.Drawing.Size(54, 13);
            this.faLabel16.TabIndex = 37;
            this.faLabel16.Tag = "#L=039#";
            this.faLabel16.Value = "Tong TT";
            // 
            // faLabel19
            // 
            this.faLabel19.AutoSize = true;
            this.faLabel19.Location = new System.Drawing.Point(13, 129);
            this.faLabel19.Name = "faLabel19";
            this.faLabel19.Size = new System.Drawing.Size(54, 13);
            this.faLabel19.TabIndex = 50;
            this.faLabel19.Tag = "#L=042#";
            this.faLabel19.Value = "Ghi chu";
            // 
            // faLabel20
            // 
            this.faLabel20.AutoSize = true;
            this.faLabel20.Location = new System.Drawing.Point(13, 106);
            this.faLabel20.Name = "faLabel20";
            this.faLabel20.Size = new System.Drawing.Size(54, 13);
            this.faLabel20.TabIndex = 48;
            this.faLabel20.Tag = "#L=048#";
            this.faLabel20.Value = "So seri";
            // 
            // txtGhi_chu
            // 
            this.txtGhi_chu.AttachInGrid = false;
            this.txtGhi_chu.Items = null;
            this.txtGhi_chu.Location = new System.Drawing.Point(97, 125);
            this.txtGhi_chu.MaxLength = 0;
            this.txtGhi_chu.Name = "txtGhi_chu";
            this.txtGhi_chu.OldValue = null;
            this.txtGhi_chu.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtGhi_chu.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtGhi_chu.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtGhi_chu.Size = new System.Drawing.Size(156, 20);
            this.txtGhi_chu.TabIndex = 5;
            this.txtGhi_chu.Tag = null;
            // 
            // txtSo_Seri
            // 
            this.txtSo_Seri.AttachInGrid = false;
            this.txtSo_Seri.Items = null;
            this.txtSo_Seri.Location = new System.Drawing.Point(97, 102);
            this.txtSo_Seri.MaxLength = 0;
            this.txtSo_Seri.Name = "txtSo_Seri";
            this.txtSo_Seri.OldValue = null;
            this.txtSo_Seri.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtSo_Seri.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtSo_Seri.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtSo_Seri.Size = new System.Drawing.Size(83, 20);
            this.txtSo_Seri.TabIndex = 4;
            this.txtSo_Seri.Tag = null;
            // 
            // txtT_Thue_Nt
            // 
            this.txtT_Thue_Nt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtT_Thue_Nt.Enabled = false;
            this.txtT_Thue_Nt.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtT_Thue_Nt.Location = new System.Drawing.Point(627, 527);
            this.txtT_Thue_Nt.Name = "txtT_Thue_Nt";
            this.txtT_Thue_Nt.OldValue = null;
            this.txtT_Thue_Nt.Size = new System.Drawing.Size(84, 20);
            this.txtT_Thue_Nt.TabIndex = 5;
            this.txtT_Thue_Nt.Tag = null;
            this.txtT_Thue_Nt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_Thue_Nt.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.txtT_Thue_Nt.Validated += new System.EventHandler(this.txtT_Thue_Nt_Validated);
            // 
            // txtT_Thue
            // 
            this.txtT_Thue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtT_Thue.Enabled = false;
            this.txtT_Thue.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtT_Thue.Location = new System.Drawing.Point(717, 527);
            this.txtT_Thue.Name = "txtT_Thue";
            this.txtT_Thue.OldValue = null;
            this.txtT_Thue.Size = new System.Drawing.Size(84, 20);
            this.txtT_Thue.TabIndex = 6;
            this.txtT_Thue.Tag = null;
            this.txtT_Thue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_Thue.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // tabPh
            // 
            this.tabPh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabPh.Controls.Add(this.tabpagePh_page0);
            this.tabPh.Controls.Add(this.tabpagePh_page1);
            this.tabPh.Controls.Add(this.tabpagePh_page2);
            this.tabPh.Location = new System.Drawing.Point(0, 35);
            this.tabPh.Name = "tabPh";
            this.tabPh.SelectedIndex = 0;
            this.tabPh.Size = new System.Drawing.Size(801, 221);
            this.tabPh.TabIndex = 0;
            // 
            // tabpagePh_page0
            // 
            this.tabpagePh_page0.Controls.Add(this.txtKhong_hop_le_thue);
            this.tabpagePh_page0.Controls.Add(this.faLabel35);
            this.tabpagePh_page0.Controls.Add(this.txtLoai_xuat);
            this.tabpagePh_page0.Controls.Add(this.faLabel26);
            this.tabpagePh_page0.Controls.Add(this.txtMa_dvcs);
            this.tabpagePh_page0.Controls.Add(this.faLabel23);
            this.tabpagePh_page0.Controls.Add(this.txtTen_gd);
            this.tabpagePh_page0.Controls.Add(this.txtMa_Gd);
            this.tabpagePh_page0.Controls.Add(this.faLabel22);
            this.tabpagePh_page0.Controls.Add(this.faLabel24);
            this.tabpagePh_page0.Controls.Add(this.txtTen_nvbh);
            this.tabpagePh_page0.Controls.Add(this.txtMa_nvbh);
            this.tabpagePh_page0.Controls.Add(this.faLabel1);
            this.tabpagePh_page0.Controls.Add(this.txtDia_chi);
            this.tabpagePh_page0.Controls.Add(this.txtTen_Kh0);
            this.tabpagePh_page0.Controls.Add(this.txtTen_Nx);
            this.tabpagePh_page0.Controls.Add(this.faLabel7);
            this.tabpagePh_page0.Controls.Add(this.txtMa_Kh);
            this.tabpagePh_page0.Controls.Add(this.txtMa_Nx);
            this.tabpagePh_page0.Controls.Add(this.txtOng_Ba);
            this.tabpagePh_page0.Controls.Add(this.txtDien_Giai);
            this.tabpagePh_page0.Controls.Add(this.faLabel10);
            this.tabpagePh_page0.Controls.Add(this.faLabel8);
            this.tabpagePh_page0.Controls.Add(this.faLabel9);
            this.tabpagePh_page0.Controls.Add(this.txtSo_Ct);
            this.tabpagePh_page0.Controls.Add(this.faLabel2);
            this.tabpagePh_page0.Controls.Add(this.faLabel3);
            this.tabpagePh_page0.Controls.Add(this.txtNgay_Lct);
            this.tabpagePh_page0.Controls.Add(this.faLabel4);
            this.tabpagePh_page0.Controls.Add(this.cboAction);
            this.tabpagePh_page0.Controls.Add(this.txtNgay_Ct);
            this.tabpagePh_page0.Controls.Add(this.faLabel6);
            this.tabpagePh_page0.Controls.Add(this.faLabel5);
            this.tabpagePh_page0.Controls.Add(this.txtStatus);
            this.tabpagePh_page0.Controls.Add(this.txtMa_Nt);
            this.tabpagePh_page0.Controls.Add(this.faLabel17);
            this.tabpagePh_page0.Controls.Add(this.txtTy_Gia);
            this.tabpagePh_page0.Location = new System.Drawing.Point(4, 22);
            this.tabpagePh_page0.Name = "tabpagePh_page0";
            this.tabpagePh_page0.Padding = new System.Windows.Forms.Padding(3);
            this.tabpagePh_page0.Size = new System.Drawing.Size(793, 195);
            this.tabpagePh_page0.TabIndex = 0;
            this.tabpagePh_page0.Tag = "#L=600#";
            this.tabpagePh_page0.Text = "Thong tin chinh";
            this.tabpagePh_page0.UseVisualStyleBackColor = true;
            // 
            // faLabel35
            // 
            this.faLabel35.AutoSize = true;
            this.faLabel35.Location = new System.Drawing.Point(199, 146);
            this.faLabel35.Name = "faLabel35";
            this.faLabel35.Size = new System.Drawing.Size(54, 13);
            this.faLabel35.TabIndex = 211;
            this.faLabel35.Tag = "#L=055#";
            this.faLabel35.Value = "1 - Trả lại đã có HĐ mua hàng, 2 - Trả lại chưa có HĐ mua hàng";
            // 
            // txtLoai_xuat
            // 
            this.txtLoai_xuat.AttachInGrid = false;
            this.txtLoai_xuat.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLoai_xuat.Items = "0|1|2";
            this.txtLoai_xuat.Location = new System.Drawing.Point(97, 142);
            this.txtLoai_xuat.MaxLength = 1;
            this.txtLoai_xuat.Name = "txtLoai_xuat";
            this.txtLoai_xuat.OldValue = null;
            this.txtLoai_xuat.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtLoai_xuat.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtLoai_xuat.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtLoai_xuat.Size = new System.Drawing.Size(96, 20);
            this.txtLoai_xuat.TabIndex = 208;
            this.txtLoai_xuat.Tag = null;
            this.txtLoai_xuat.Value = "0";
            this.txtLoai_xuat.Validated += new System.EventHandler(this.txtLoai_xuat_Validated);
            // 
            // faLabel26
            // 
            this.faLabel26.AutoSize = true;
            this.faLabel26.Location = new System.Drawing.Point(8, 146);
            this.faLabel26.Name = "faLabel26";
            this.faLabel26.Size = new System.Drawing.Size(54, 13);
            this.faLabel26.TabIndex = 209;
            this.faLabel26.Tag = "#L=054#";
            this.faLabel26.Value = "Tai khoan co";
            // 
            // txtMa_dvcs
            // 
            this.txtMa_dvcs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMa_dvcs.AttachInGrid = false;
            this.txtMa_dvcs.BackColor = System.Drawing.Color.LightGray;
            this.txtMa_dvcs.Items = null;
            this.txtMa_dvcs.Location = new System.Drawing.Point(701, 3);
            this.txtMa_dvcs.MaxLength = 0;
            this.txtMa_dvcs.Name = "txtMa_dvcs";
            this.txtMa_dvcs.OldValue = null;
            this.txtMa_dvcs.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtMa_dvcs.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtMa_dvcs.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtMa_dvcs.ReadOnly = true;
            this.txtMa_dvcs.Size = new System.Drawing.Size(84, 20);
            this.txtMa_dvcs.TabIndex = 206;
            this.txtMa_dvcs.TabStop = false;
            this.txtMa_dvcs.Tag = null;
            // 
            // faLabel23
            // 
            this.faLabel23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel23.AutoSize = true;
            this.faLabel23.Location = new System.Drawing.Point(581, 7);
            this.faLabel23.Name = "faLabel23";
            this.faLabel23.Size = new System.Drawing.Size(54, 13);
            this.faLabel23.TabIndex = 207;
            this.faLabel23.Tag = "#L=917#";
            this.faLabel23.Value = "Mã đvcs";
            // 
            // txtTen_gd
            // 
            this.txtTen_gd.AutoSize = true;
            this.txtTen_gd.ForeColor = System.Drawing.Color.Blue;
            this.txtTen_gd.Location = new System.Drawing.Point(145, 7);
            this.txtTen_gd.Name = "txtTen_gd";
            this.txtTen_gd.Size = new System.Drawing.Size(55, 13);
            this.txtTen_gd.TabIndex = 94;
            this.txtTen_gd.Tag = null;
            this.txtTen_gd.Value = "";
            // 
            // txtMa_Gd
            // 
            this.txtMa_Gd.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_Gd.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtMa_Gd.Location = new System.Drawing.Point(97, 3);
            this.txtMa_Gd.MaxLength = 0;
            this.txtMa_Gd.Name = "txtMa_Gd";
            this.txtMa_Gd.OldValue = null;
            this.txtMa_Gd.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtMa_Gd.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtMa_Gd.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtMa_Gd.Size = new System.Drawing.Size(42, 20);
            this.txtMa_Gd.TabIndex = 0;
            this.txtMa_Gd.Tag = "#NB#";
            this.txtMa_Gd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMa_Gd.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.txtMa_Gd.Validated += new System.EventHandler(this.txtMa_Gd_Validated);
            // 
            // faLabel22
            // 
            this.faLabel22.AutoSize = true;
            this.faLabel22.Location = new System.Drawing.Point(10, 7);
            this.faLabel22.Name = "faLabel22";
            this.faLabel22.Size = new System.Drawing.Size(54, 13);
            this.faLabel22.TabIndex = 93;
            this.faLabel22.Tag = "#L=005#";
            this.faLabel22.Value = "Loai phieu thu";
            // 
            // faLabel24
            // 
            this.faLabel24.AutoSize = true;
            this.faLabel24.Location = new System.Drawing.Point(267, 123);
            this.faLabel24.Name = "faLabel24";
            this.faLabel24.Size = new System.Drawing.Size(54, 13);
            this.faLabel24.TabIndex = 85;
            this.faLabel24.Tag = "#L=607#";
            this.faLabel24.Value = "Tai khoan no";
            this.faLabel24.Visible = false;
            // 
            // txtTen_nvbh
            // 
            this.txtTen_nvbh.AutoSize = true;
            this.txtTen_nvbh.Location = new System.Drawing.Point(458, 123);
            this.txtTen_nvbh.Name = "txtTen_nvbh";
            this.txtTen_nvbh.Size = new System.Drawing.Size(67, 13);
            this.txtTen_nvbh.TabIndex = 84;
            this.txtTen_nvbh.Tag = null;
            this.txtTen_nvbh.Value = " ";
            this.txtTen_nvbh.Visible = false;
            // 
            // txtMa_nvbh
            // 
            this.txtMa_nvbh.AttachInGrid = false;
            this.txtMa_nvbh.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_nvbh.Items = null;
            this.txtMa_nvbh.Location = new System.Drawing.Point(356, 119);
            this.txtMa_nvbh.MaxLength = 0;
            this.txtMa_nvbh.Name = "txtMa_nvbh";
            this.txtMa_nvbh.OldValue = null;
            this.txtMa_nvbh.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtMa_nvbh.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtMa_nvbh.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtMa_nvbh.Size = new System.Drawing.Size(96, 20);
            this.txtMa_nvbh.TabIndex = 6;
            this.txtMa_nvbh.Tag = null;
            this.txtMa_nvbh.Visible = false;
            this.txtMa_nvbh.Validated += new System.EventHandler(this.txtMa_nvbh_Validated);
            // 
            // faLabel1
            // 
            this.faLabel1.AutoSize = true;
            this.faLabel1.Location = new System.Drawing.Point(8, 76);
            this.faLabel1.Name = "faLabel1";
            this.faLabel1.Size = new System.Drawing.Size(48, 13);
            this.faLabel1.TabIndex = 82;
            this.faLabel1.Tag = "#L=604#";
            this.faLabel1.Value = "Dien giai";
            // 
            // txtDia_chi
            // 
            this.txtDia_chi.AttachInGrid = false;
            this.txtDia_chi.Items = null;
            this.txtDia_chi.Location = new System.Drawing.Point(97, 72);
            this.txtDia_chi.MaxLength = 0;
            this.txtDia_chi.Name = "txtDia_chi";
            this.txtDia_chi.OldValue = null;
            this.txtDia_chi.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtDia_chi.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtDia_chi.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtDia_chi.Size = new System.Drawing.Size(316, 20);
            this.txtDia_chi.TabIndex = 3;
            this.txtDia_chi.Tag = null;
            // 
            // txtTen_Kh0
            // 
            this.txtTen_Kh0.AutoSize = true;
            this.txtTen_Kh0.Location = new System.Drawing.Point(199, 30);
            this.txtTen_Kh0.Name = "txtTen_Kh0";
            this.txtTen_Kh0.Size = new System.Drawing.Size(62, 13);
            this.txtTen_Kh0.TabIndex = 83;
            this.txtTen_Kh0.Tag = null;
            this.txtTen_Kh0.Value = "                         ";
            // 
            // txtTen_Nx
            // 
            this.txtTen_Nx.AutoSize = true;
            this.txtTen_Nx.Location = new System.Drawing.Point(199, 122);
            this.txtTen_Nx.Name = "txtTen_Nx";
            this.txtTen_Nx.Size = new System.Drawing.Size(56, 13);
            this.txtTen_Nx.TabIndex = 23;
            this.txtTen_Nx.Tag = null;
            this.txtTen_Nx.Value = " ";
            // 
            // faLabel7
            // 
            this.faLabel7.AutoSize = true;
            this.faLabel7.Location = new System.Drawing.Point(8, 30);
            this.faLabel7.Name = "faLabel7";
            this.faLabel7.Size = new System.Drawing.Size(48, 13);
            this.faLabel7.TabIndex = 11;
            this.faLabel7.Tag = "#L=602#";
            this.faLabel7.Value = "Ma NCC";
            // 
            // txtMa_Kh
            // 
            this.txtMa_Kh.AttachInGrid = false;
            this.txtMa_Kh.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_Kh.Items = null;
            this.txtMa_Kh.Location = new System.Drawing.Point(97, 26);
            this.txtMa_Kh.MaxLength = 0;
            this.txtMa_Kh.Name = "txtMa_Kh";
            this.txtMa_Kh.OldValue = null;
            this.txtMa_Kh.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtMa_Kh.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtMa_Kh.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtMa_Kh.Size = new System.Drawing.Size(96, 20);
            this.txtMa_Kh.TabIndex = 1;
            this.txtMa_Kh.Tag = "#NB#";
            this.txtMa_Kh.Validated += new System.EventHandler(this.txtMa_Kh_Validated);
            // 
            // txtMa_Nx
            // 
            this.txtMa_Nx.AttachInGrid = false;
            this.txtMa_Nx.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_Nx.Items = null;
            this.txtMa_Nx.Location = new System.Drawing.Point(97, 118);
            this.txtMa_Nx.MaxLength = 0;
            this.txtMa_Nx.Name = "txtMa_Nx";
            this.txtMa_Nx.OldValue = null;
            this.txtMa_Nx.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtMa_Nx.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtMa_Nx.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtMa_Nx.Size = new System.Drawing.Size(96, 20);
            this.txtMa_Nx.TabIndex = 5;
            this.txtMa_Nx.Tag = "#NB#";
            this.txtMa_Nx.Validated += new System.EventHandler(this.txtMa_Nx_Validated);
            // 
            // txtOng_Ba
            // 
            this.txtOng_Ba.AttachInGrid = false;
            this.txtOng_Ba.Items = null;
            this.txtOng_Ba.Location = new System.Drawing.Point(97, 49);
            this.txtOng_Ba.MaxLength = 0;
            this.txtOng_Ba.Name = "txtOng_Ba";
            this.txtOng_Ba.OldValue = null;
            this.txtOng_Ba.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtOng_Ba.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtOng_Ba.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtOng_Ba.Size = new System.Drawing.Size(316, 20);
            this.txtOng_Ba.TabIndex = 2;
            this.txtOng_Ba.Tag = null;
            // 
            // txtDien_Giai
            // 
            this.txtDien_Giai.AttachInGrid = false;
            this.txtDien_Giai.Items = null;
            this.txtDien_Giai.Location = new System.Drawing.Point(97, 96);
            this.txtDien_Giai.MaxLength = 0;
            this.txtDien_Giai.Name = "txtDien_Giai";
            this.txtDien_Giai.OldValue = null;
            this.txtDien_Giai.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtDien_Giai.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtDien_Giai.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtDien_Giai.Size = new System.Drawing.Size(316, 20);
            this.txtDien_Giai.TabIndex = 4;
            this.txtDien_Giai.Tag = null;
            // 
            // faLabel10
            // 
            this.faLabel10.AutoSize = true;
            this.faLabel10.Location = new System.Drawing.Point(8, 122);
            this.faLabel10.Name = "faLabel10";
            this.faLabel10.Size = new System.Drawing.Size(54, 13);
            this.faLabel10.TabIndex = 14;
            this.faLabel10.Tag = "#L=606#";
            this.faLabel10.Value = "Tai khoan co";
            // 
            // faLabel8
            // 
            this.faLabel8.AutoSize = true;
            this.faLabel8.Location = new System.Drawing.Point(8, 53);
            this.faLabel8.Name = "faLabel8";
            this.faLabel8.Size = new System.Drawing.Size(48, 13);
            this.faLabel8.TabIndex = 12;
            this.faLabel8.Tag = "#L=603#";
            this.faLabel8.Value = "Nguoi giao hang";
            // 
            // faLabel9
            // 
            this.faLabel9.AutoSize = true;
            this.faLabel9.Location = new System.Drawing.Point(8, 100);
            this.faLabel9.Name = "faLabel9";
            this.faLabel9.Size = new System.Drawing.Size(48, 13);
            this.faLabel9.TabIndex = 13;
            this.faLabel9.Tag = "#L=605#";
            this.faLabel9.Value = "Dien giai";
            // 
            // txtSo_Ct
            // 
            this.txtSo_Ct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSo_Ct.AttachInGrid = false;
            this.txtSo_Ct.Items = null;
            this.txtSo_Ct.Location = new System.Drawing.Point(701, 26);
            this.txtSo_Ct.MaxLength = 0;
            this.txtSo_Ct.Name = "txtSo_Ct";
            this.txtSo_Ct.OldValue = null;
            this.txtSo_Ct.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtSo_Ct.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtSo_Ct.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtSo_Ct.Size = new System.Drawing.Size(84, 20);
            this.txtSo_Ct.TabIndex = 7;
            this.txtSo_Ct.Tag = "#NB#";
            this.txtSo_Ct.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSo_Ct.TrimStart = true;
            // 
            // faLabel2
            // 
            this.faLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel2.AutoSize = true;
            this.faLabel2.Location = new System.Drawing.Point(581, 30);
            this.faLabel2.Name = "faLabel2";
            this.faLabel2.Size = new System.Drawing.Size(48, 13);
            this.faLabel2.TabIndex = 1;
            this.faLabel2.Tag = "#L=609#";
            this.faLabel2.Value = "So chung tu";
            // 
            // faLabel3
            // 
            this.faLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel3.AutoSize = true;
            this.faLabel3.Location = new System.Drawing.Point(581, 53);
            this.faLabel3.Name = "faLabel3";
            this.faLabel3.Size = new System.Drawing.Size(48, 13);
            this.faLabel3.TabIndex = 3;
            this.faLabel3.Tag = "#L=610#";
            this.faLabel3.Value = "Ngay lap chung tu";
            // 
            // txtNgay_Lct
            // 
            this.txtNgay_Lct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNgay_Lct.AttachInGrid = false;
            this.txtNgay_Lct.EmptyAsNull = true;
            this.txtNgay_Lct.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Lct.Location = new System.Drawing.Point(701, 49);
            this.txtNgay_Lct.Name = "txtNgay_Lct";
            this.txtNgay_Lct.OldValue = null;
            this.txtNgay_Lct.Size = new System.Drawing.Size(84, 20);
            this.txtNgay_Lct.TabIndex = 8;
            this.txtNgay_Lct.Tag = "#NB#";
            this.txtNgay_Lct.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DownArrow;
            // 
            // faLabel4
            // 
            this.faLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel4.AutoSize = true;
            this.faLabel4.Location = new System.Drawing.Point(581, 76);
            this.faLabel4.Name = "faLabel4";
            this.faLabel4.Size = new System.Drawing.Size(48, 13);
            this.faLabel4.TabIndex = 5;
            this.faLabel4.Tag = "#L=611#";
            this.faLabel4.Value = "Ngay hach toan";
            // 
            // cboAction
            // 
            this.cboAction.AddItemSeparator = ';';
            this.cboAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboAction.Caption = "";
            this.cboAction.CaptionHeight = 17;
            this.cboAction.CaptionStyle = style1;
            this.cboAction.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cboAction.ColumnCaptionHeight = 17;
            this.cboAction.ColumnFooterHeight = 17;
            this.cboAction.ContentHeight = 15;
            this.cboAction.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cboAction.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cboAction.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cboAction.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cboAction.EditorHeight = 15;
            this.cboAction.EvenRowStyle = style2;
            this.cboAction.FooterStyle = style3;
            this.cboAction.HeadingStyle = style4;
            this.cboAction.HighLightRowStyle = style5;
            this.cboAction.Images.Add(((System.Drawing.Image)(resources.GetObject("cboAction.Images"))));
            this.cboAction.ItemHeight = 15;
            this.cboAction.ItemsString = null;
            faList1.Display = "Sử dụng";
            faList1.Value = "1";
            this.cboAction.List = new FA.Form.Control.FAList[] {
        faList1};
            this.cboAction.Location = new System.Drawing.Point(647, 141);
            this.cboAction.MatchEntryTimeout = ((long)(2000));
            this.cboAction.MaxDropDownItems = ((short)(5));
            this.cboAction.MaxLength = 32767;
            this.cboAction.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cboAction.Name = "cboAction";
            this.cboAction.OddRowStyle = style6;
            this.cboAction.OldValue = null;
            this.cboAction.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cboAction.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cboAction.RowSubDividerColor = System.Drawing.Color.DarkGray;
            faList2.Display = "Sử dụng";
            faList2.Value = "1";
            this.cboAction.select = faList2;
            this.cboAction.SelectedStyle = style7;
            this.cboAction.Size = new System.Drawing.Size(138, 21);
            this.cboAction.Style = style8;
            this.cboAction.TabIndex = 13;
            this.cboAction.TabStop = false;
            this.cboAction.Text = "faCombo2";
            this.cboAction.PropBag = resources.GetString("cboAction.PropBag");
            // 
            // txtNgay_Ct
            // 
            this.txtNgay_Ct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNgay_Ct.AttachInGrid = false;
            this.txtNgay_Ct.EmptyAsNull = true;
            this.txtNgay_Ct.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Ct.Location = new System.Drawing.Point(701, 72);
            this.txtNgay_Ct.Name = "txtNgay_Ct";
            this.txtNgay_Ct.OldValue = null;
            this.txtNgay_Ct.Size = new System.Drawing.Size(84, 20);
            this.txtNgay_Ct.TabIndex = 9;
            this.txtNgay_Ct.Tag = "#NB#";
            this.txtNgay_Ct.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DownArrow;
            // 
            // faLabel6
            // 
            this.faLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel6.AutoSize = true;
            this.faLabel6.Location = new System.Drawing.Point(581, 145);
            this.faLabel6.Name = "faLabel6";
            this.faLabel6.Size = new System.Drawing.Size(48, 13);
            this.faLabel6.TabIndex = 10;
            this.faLabel6.Tag = "#LS033#";
            this.faLabel6.Value = "Xu ly";
            // 
            // faLabel5
            // 
            this.faLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel5.AutoSize = true;
            this.faLabel5.Location = new System.Drawing.Point(581, 100);
            this.faLabel5.Name = "faLabel5";
            this.faLabel5.Size = new System.Drawing.Size(48, 13);
            this.faLabel5.TabIndex = 7;
            this.faLabel5.Tag = "#L=612#";
            this.faLabel5.Value = "Ty gia";
            // 
            // txtStatus
            // 
            this.txtStatus.AddItemSeparator = ';';
            this.txtStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStatus.Caption = "";
            this.txtStatus.CaptionHeight = 17;
            this.txtStatus.CaptionStyle = style9;
            this.txtStatus.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtStatus.ColumnCaptionHeight = 17;
            this.txtStatus.ColumnFooterHeight = 17;
            this.txtStatus.ContentHeight = 15;
            this.txtStatus.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.txtStatus.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtStatus.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtStatus.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.txtStatus.EditorHeight = 15;
            this.txtStatus.Enabled = false;
            this.txtStatus.EvenRowStyle = style10;
            this.txtStatus.FooterStyle = style11;
            this.txtStatus.HeadingStyle = style12;
            this.txtStatus.HighLightRowStyle = style13;
            this.txtStatus.Images.Add(((System.Drawing.Image)(resources.GetObject("txtStatus.Images"))));
            this.txtStatus.ItemHeight = 15;
            this.txtStatus.ItemsString = null;
            faList3.Display = "Sử dụng";
            faList3.Value = "1";
            this.txtStatus.List = new FA.Form.Control.FAList[] {
        faList3};
            this.txtStatus.Location = new System.Drawing.Point(647, 118);
            this.txtStatus.MatchEntryTimeout = ((long)(2000));
            this.txtStatus.MaxDropDownItems = ((short)(5));
            this.txtStatus.MaxLength = 32767;
            this.txtStatus.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.OddRowStyle = style14;
            this.txtStatus.OldValue = null;
            this.txtStatus.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.txtStatus.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.txtStatus.RowSubDividerColor = System.Drawing.Color.DarkGray;
            faList4.Display = "Sử dụng";
            faList4.Value = "1";
            this.txtStatus.select = faList4;
            this.txtStatus.SelectedStyle = style15;
            this.txtStatus.Size = new System.Drawing.Size(138, 21);
            this.txtStatus.Style = style16;
            this.txtStatus.TabIndex = 12;
            this.txtStatus.Text = "faCombo1";
            this.txtStatus.PropBag = resources.GetString("txtStatus.PropBag");
            // 
            // txtMa_Nt
            // 
            this.txtMa_Nt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMa_Nt.AttachInGrid = false;
            this.txtMa_Nt.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_Nt.Items = null;
            this.txtMa_Nt.Location = new System.Drawing.Point(665, 96);
            this.txtMa_Nt.MaxLength = 0;
            this.txtMa_Nt.Name = "txtMa_Nt";
            this.txtMa_Nt.OldValue = null;
            this.txtMa_Nt.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtMa_Nt.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtMa_Nt.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtMa_Nt.Size = new System.Drawing.Size(32, 20);
            this.txtMa_Nt.TabIndex = 10;
            this.txtMa_Nt.Tag = "#NB#";
            // 
            // faLabel17
            // 
            this.faLabel17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel17.AutoSize = true;
            this.faLabel17.Location = new System.Drawing.Point(581, 122);
            this.faLabel17.Name = "faLabel17";
            this.faLabel17.Size = new System.Drawing.Size(54, 13);
            this.faLabel17.TabIndex = 8;
            this.faLabel17.Tag = "#LS011#";
            this.faLabel17.Value = "Trang thai";
            // 
            // txtTy_Gia
            // 
            this.txtTy_Gia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTy_Gia.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtTy_Gia.Location = new System.Drawing.Point(701, 96);
            this.txtTy_Gia.Name = "txtTy_Gia";
            this.txtTy_Gia.OldValue = null;
            this.txtTy_Gia.Size = new System.Drawing.Size(84, 20);
            this.txtTy_Gia.TabIndex = 11;
            this.txtTy_Gia.Tag = "#NB#";
            this.txtTy_Gia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTy_Gia.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // tabpagePh_page1
            // 
            this.tabpagePh_page1.Controls.Add(this.txtSo_Seri);
            this.tabpagePh_page1.Controls.Add(this.txtGhi_chu);
            this.tabpagePh_page1.Controls.Add(this.faLabel19);
            this.tabpagePh_page1.Controls.Add(this.faLabel20);
            this.tabpagePh_page1.Controls.Add(this.txtMa_kh2);
            this.tabpagePh_page1.Controls.Add(this.txtDia_chi2);
            this.tabpagePh_page1.Controls.Add(this.faLabel18);
            this.tabpagePh_page1.Controls.Add(this.txtMa_httt);
            this.tabpagePh_page1.Controls.Add(this.faLabel27);
            this.tabpagePh_page1.Controls.Add(this.faLabel28);
            this.tabpagePh_page1.Controls.Add(this.faLabel29);
            this.tabpagePh_page1.Controls.Add(this.faLabel30);
            this.tabpagePh_page1.Controls.Add(this.txtNgay_tt_ck);
            this.tabpagePh_page1.Controls.Add(this.faLabel31);
            this.tabpagePh_page1.Controls.Add(this.txtTen_kh20);
            this.tabpagePh_page1.Controls.Add(this.txtPt_tt_ck);
            this.tabpagePh_page1.Controls.Add(this.txtOng_ba2);
            this.tabpagePh_page1.Controls.Add(this.faLabel32);
            this.tabpagePh_page1.Controls.Add(this.faLabel33);
            this.tabpagePh_page1.Controls.Add(this.txtNgay_tt);
            this.tabpagePh_page1.Controls.Add(this.faLabel34);
            this.tabpagePh_page1.Controls.Add(this.txtMa_tt);
            this.tabpagePh_page1.Controls.Add(this.txtMa_So_Thue2);
            this.tabpagePh_page1.Location = new System.Drawing.Point(4, 22);
            this.tabpagePh_page1.Name = "tabpagePh_page1";
            this.tabpagePh_page1.Padding = new System.Windows.Forms.Padding(3);
            this.tabpagePh_page1.Size = new System.Drawing.Size(793, 167);
            this.tabpagePh_page1.TabIndex = 4;
            this.tabpagePh_page1.Tag = "#L=700#";
            this.tabpagePh_page1.Text = "Hoa don";
            this.tabpagePh_page1.UseVisualStyleBackColor = true;
            // 
            // txtMa_kh2
            // 
            this.txtMa_kh2.AttachInGrid = false;
            this.txtMa_kh2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_kh2.Items = null;
            this.txtMa_kh2.Location = new System.Drawing.Point(97, 10);
            this.txtMa_kh2.MaxLength = 0;
            this.txtMa_kh2.Name = "txtMa_kh2";
            this.txtMa_kh2.OldValue = null;
            this.txtMa_kh2.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtMa_kh2.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtMa_kh2.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtMa_kh2.Size = new System.Drawing.Size(96, 20);
            this.txtMa_kh2.TabIndex = 0;
            this.txtMa_kh2.Tag = "#NB#";
            this.txtMa_kh2.Validated += new System.EventHandler(this.txtMa_kh2_Validated);
            // 
            // txtDia_chi2
            // 
            this.txtDia_chi2.AttachInGrid = false;
            this.txtDia_chi2.Items = null;
            this.txtDia_chi2.Location = new System.Drawing.Point(97, 56);
            this.txtDia_chi2.MaxLength = 0;
            this.txtDia_chi2.Name = "txtDia_chi2";
            this.txtDia_chi2.OldValue = null;
            this.txtDia_chi2.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtDia_chi2.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtDia_chi2.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtDia_chi2.Size = new System.Drawing.Size(308, 20);
            this.txtDia_chi2.TabIndex = 2;
            this.txtDia_chi2.Tag = null;
            // 
            // faLabel18
            // 
            this.faLabel18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel18.AutoSize = true;
            this.faLabel18.Location = new System.Drawing.Point(551, 14);
            this.faLabel18.Name = "faLabel18";
            this.faLabel18.Size = new System.Drawing.Size(54, 13);
            this.faLabel18.TabIndex = 38;
            this.faLabel18.Tag = "#L=708#";
            this.faLabel18.Value = "Han TT";
            // 
            // txtMa_httt
            // 
            this.txtMa_httt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMa_httt.AttachInGrid = false;
            this.txtMa_httt.Items = null;
            this.txtMa_httt.Location = new System.Drawing.Point(691, 102);
            this.txtMa_httt.MaxLength = 0;
            this.txtMa_httt.Name = "txtMa_httt";
            this.txtMa_httt.OldValue = null;
            this.txtMa_httt.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtMa_httt.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtMa_httt.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtMa_httt.Size = new System.Drawing.Size(96, 20);
            this.txtMa_httt.TabIndex = 13;
            this.txtMa_httt.Tag = null;
            // 
            // faLabel27
            // 
            this.faLabel27.AutoSize = true;
            this.faLabel27.Location = new System.Drawing.Point(13, 37);
            this.faLabel27.Name = "faLabel27";
            this.faLabel27.Size = new System.Drawing.Size(54, 13);
            this.faLabel27.TabIndex = 74;
            this.faLabel27.Tag = "#L=703#";
            this.faLabel27.Value = "Nguoi nhan hang";
            // 
            // faLabel28
            // 
            this.faLabel28.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel28.AutoSize = true;
            this.faLabel28.Location = new System.Drawing.Point(551, 106);
            this.faLabel28.Name = "faLabel28";
            this.faLabel28.Size = new System.Drawing.Size(54, 13);
            this.faLabel28.TabIndex = 83;
            this.faLabel28.Tag = "#L=712#";
            this.faLabel28.Value = "MST";
            // 
            // faLabel29
            // 
            this.faLabel29.AutoSize = true;
            this.faLabel29.Location = new System.Drawing.Point(13, 60);
            this.faLabel29.Name = "faLabel29";
            this.faLabel29.Size = new System.Drawing.Size(54, 13);
            this.faLabel29.TabIndex = 75;
            this.faLabel29.Tag = "#L=704#";
            this.faLabel29.Value = "Dien giai";
            // 
            // faLabel30
            // 
            this.faLabel30.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel30.AutoSize = true;
            this.faLabel30.Location = new System.Drawing.Point(551, 83);
            this.faLabel30.Name = "faLabel30";
            this.faLabel30.Size = new System.Drawing.Size(54, 13);
            this.faLabel30.TabIndex = 82;
            this.faLabel30.Tag = "#L=711#";
            this.faLabel30.Value = "Ma thue";
            // 
            // txtNgay_tt_ck
            // 
            this.txtNgay_tt_ck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNgay_tt_ck.AttachInGrid = false;
            this.txtNgay_tt_ck.EmptyAsNull = true;
            this.txtNgay_tt_ck.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_tt_ck.Location = new System.Drawing.Point(691, 79);
            this.txtNgay_tt_ck.Name = "txtNgay_tt_ck";
            this.txtNgay_tt_ck.OldValue = null;
            this.txtNgay_tt_ck.Size = new System.Drawing.Size(96, 20);
            this.txtNgay_tt_ck.TabIndex = 12;
            this.txtNgay_tt_ck.Tag = null;
            this.txtNgay_tt_ck.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DownArrow;
            // 
            // faLabel31
            // 
            this.faLabel31.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel31.AutoSize = true;
            this.faLabel31.Location = new System.Drawing.Point(551, 60);
            this.faLabel31.Name = "faLabel31";
            this.faLabel31.Size = new System.Drawing.Size(54, 13);
            this.faLabel31.TabIndex = 81;
            this.faLabel31.Tag = "#L=710#";
            this.faLabel31.Value = "Ma thue";
            // 
            // txtTen_kh20
            // 
            this.txtTen_kh20.AutoSize = true;
            this.txtTen_kh20.Location = new System.Drawing.Point(193, 14);
            this.txtTen_kh20.Name = "txtTen_kh20";
            this.txtTen_kh20.Size = new System.Drawing.Size(67, 13);
            this.txtTen_kh20.TabIndex = 76;
            this.txtTen_kh20.Tag = null;
            this.txtTen_kh20.Value = " ";
            // 
            // txtPt_tt_ck
            // 
            this.txtPt_tt_ck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPt_tt_ck.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtPt_tt_ck.Location = new System.Drawing.Point(691, 56);
            this.txtPt_tt_ck.Name = "txtPt_tt_ck";
            this.txtPt_tt_ck.OldValue = null;
            this.txtPt_tt_ck.Size = new System.Drawing.Size(96, 20);
            this.txtPt_tt_ck.TabIndex = 11;
            this.txtPt_tt_ck.Tag = null;
            this.txtPt_tt_ck.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPt_tt_ck.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtOng_ba2
            // 
            this.txtOng_ba2.AttachInGrid = false;
            this.txtOng_ba2.Items = null;
            this.txtOng_ba2.Location = new System.Drawing.Point(97, 33);
            this.txtOng_ba2.MaxLength = 0;
            this.txtOng_ba2.Name = "txtOng_ba2";
            this.txtOng_ba2.OldValue = null;
            this.txtOng_ba2.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtOng_ba2.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtOng_ba2.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtOng_ba2.Size = new System.Drawing.Size(308, 20);
            this.txtOng_ba2.TabIndex = 1;
            this.txtOng_ba2.Tag = null;
            // 
            // faLabel32
            // 
            this.faLabel32.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel32.AutoSize = true;
            this.faLabel32.Location = new System.Drawing.Point(551, 37);
            this.faLabel32.Name = "faLabel32";
            this.faLabel32.Size = new System.Drawing.Size(54, 13);
            this.faLabel32.TabIndex = 80;
            this.faLabel32.Tag = "#L=709#";
            this.faLabel32.Value = "Ma thue";
            // 
            // faLabel33
            // 
            this.faLabel33.AutoSize = true;
            this.faLabel33.Location = new System.Drawing.Point(13, 14);
            this.faLabel33.Name = "faLabel33";
            this.faLabel33.Size = new System.Drawing.Size(54, 13);
            this.faLabel33.TabIndex = 73;
            this.faLabel33.Tag = "#L=701#";
            this.faLabel33.Value = "Ma Kh";
            // 
            // txtNgay_tt
            // 
            this.txtNgay_tt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNgay_tt.AttachInGrid = false;
            this.txtNgay_tt.EmptyAsNull = true;
            this.txtNgay_tt.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_tt.Location = new System.Drawing.Point(691, 33);
            this.txtNgay_tt.Name = "txtNgay_tt";
            this.txtNgay_tt.OldValue = null;
            this.txtNgay_tt.Size = new System.Drawing.Size(96, 20);
            this.txtNgay_tt.TabIndex = 10;
            this.txtNgay_tt.Tag = null;
            this.txtNgay_tt.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DownArrow;
            // 
            // faLabel34
            // 
            this.faLabel34.AutoSize = true;
            this.faLabel34.Location = new System.Drawing.Point(13, 83);
            this.faLabel34.Name = "faLabel34";
            this.faLabel34.Size = new System.Drawing.Size(54, 13);
            this.faLabel34.TabIndex = 78;
            this.faLabel34.Tag = "#L=705#";
            this.faLabel34.Value = "MST";
            // 
            // txtMa_tt
            // 
            this.txtMa_tt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMa_tt.AttachInGrid = false;
            this.txtMa_tt.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_tt.Items = null;
            this.txtMa_tt.Location = new System.Drawing.Point(691, 10);
            this.txtMa_tt.MaxLength = 0;
            this.txtMa_tt.Name = "txtMa_tt";
            this.txtMa_tt.OldValue = null;
            this.txtMa_tt.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtMa_tt.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtMa_tt.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtMa_tt.Size = new System.Drawing.Size(96, 20);
            this.txtMa_tt.TabIndex = 9;
            this.txtMa_tt.Tag = null;
            this.txtMa_tt.Validated += new System.EventHandler(this.txtMa_tt_Validated);
            // 
            // txtMa_So_Thue2
            // 
            this.txtMa_So_Thue2.AttachInGrid = false;
            this.txtMa_So_Thue2.Items = null;
            this.txtMa_So_Thue2.Location = new System.Drawing.Point(97, 79);
            this.txtMa_So_Thue2.MaxLength = 0;
            this.txtMa_So_Thue2.Name = "txtMa_So_Thue2";
            this.txtMa_So_Thue2.OldValue = null;
            this.txtMa_So_Thue2.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtMa_So_Thue2.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtMa_So_Thue2.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtMa_So_Thue2.Size = new System.Drawing.Size(114, 20);
            this.txtMa_So_Thue2.TabIndex = 3;
            this.txtMa_So_Thue2.Tag = null;
            // 
            // tabpagePh_page2
            // 
            this.tabpagePh_page2.Controls.Add(this.faLabel36);
            this.tabpagePh_page2.Controls.Add(this.txtNgay_Nh);
            this.tabpagePh_page2.Controls.Add(this.txtThoi_gian_ch);
            this.tabpagePh_page2.Controls.Add(this.faLabel37);
            this.tabpagePh_page2.Controls.Add(this.faLabel38);
            this.tabpagePh_page2.Controls.Add(this.txtNgay_de_nghi_nh);
            this.tabpagePh_page2.Controls.Add(this.txtMa_kho);
            this.tabpagePh_page2.Controls.Add(this.faLabel39);
            this.tabpagePh_page2.Controls.Add(this.faLabel40);
            this.tabpagePh_page2.Controls.Add(this.txtNgay_hua_nh);
            this.tabpagePh_page2.Controls.Add(this.txtMa_htvc);
            this.tabpagePh_page2.Controls.Add(this.faLabel41);
            this.tabpagePh_page2.Controls.Add(this.txtOng_ba3);
            this.tabpagePh_page2.Controls.Add(this.faLabel42);
            this.tabpagePh_page2.Controls.Add(this.faLabel43);
            this.tabpagePh_page2.Controls.Add(this.txtDia_chi3);
            this.tabpagePh_page2.Location = new System.Drawing.Point(4, 22);
            this.tabpagePh_page2.Name = "tabpagePh_page2";
            this.tabpagePh_page2.Padding = new System.Windows.Forms.Padding(3);
            this.tabpagePh_page2.Size = new System.Drawing.Size(793, 167);
            this.tabpagePh_page2.TabIndex = 3;
            this.tabpagePh_page2.Tag = "#L=800#";
            this.tabpagePh_page2.Text = "Giao hang";
            this.tabpagePh_page2.UseVisualStyleBackColor = true;
            // 
            // faLabel36
            // 
            this.faLabel36.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel36.AutoSize = true;
            this.faLabel36.Location = new System.Drawing.Point(562, 101);
            this.faLabel36.Name = "faLabel36";
            this.faLabel36.Size = new System.Drawing.Size(54, 13);
            this.faLabel36.TabIndex = 92;
            this.faLabel36.Tag = "#L=808#";
            this.faLabel36.Value = "Ngay nhan hang";
            // 
            // txtNgay_Nh
            // 
            this.txtNgay_Nh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNgay_Nh.AttachInGrid = false;
            this.txtNgay_Nh.EmptyAsNull = true;
            this.txtNgay_Nh.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Nh.Location = new System.Drawing.Point(693, 97);
            this.txtNgay_Nh.Name = "txtNgay_Nh";
            this.txtNgay_Nh.OldValue = null;
            this.txtNgay_Nh.Size = new System.Drawing.Size(94, 20);
            this.txtNgay_Nh.TabIndex = 8;
            this.txtNgay_Nh.Tag = null;
            this.txtNgay_Nh.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DownArrow;
            // 
            // txtThoi_gian_ch
            // 
            this.txtThoi_gian_ch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtThoi_gian_ch.AttachInGrid = false;
            this.txtThoi_gian_ch.Location = new System.Drawing.Point(693, 28);
            this.txtThoi_gian_ch.MaxLength = 0;
            this.txtThoi_gian_ch.Name = "txtThoi_gian_ch";
            this.txtThoi_gian_ch.OldValue = null;
            this.txtThoi_gian_ch.Size = new System.Drawing.Size(94, 20);
            this.txtThoi_gian_ch.TabIndex = 4;
            this.txtThoi_gian_ch.Tag = null;
            // 
            // faLabel37
            // 
            this.faLabel37.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel37.AutoSize = true;
            this.faLabel37.Location = new System.Drawing.Point(562, 32);
            this.faLabel37.Name = "faLabel37";
            this.faLabel37.Size = new System.Drawing.Size(54, 13);
            this.faLabel37.TabIndex = 89;
            this.faLabel37.Tag = "#L=805#";
            this.faLabel37.Value = "Thoi gian van chuyen";
            // 
            // faLabel38
            // 
            this.faLabel38.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel38.AutoSize = true;
            this.faLabel38.Location = new System.Drawing.Point(562, 55);
            this.faLabel38.Name = "faLabel38";
            this.faLabel38.Size = new System.Drawing.Size(54, 13);
            this.faLabel38.TabIndex = 88;
            this.faLabel38.Tag = "#L=806#";
            this.faLabel38.Value = "Ngay de nghi nhan hang";
            // 
            // txtNgay_de_nghi_nh
            // 
            this.txtNgay_de_nghi_nh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNgay_de_nghi_nh.AttachInGrid = false;
            this.txtNgay_de_nghi_nh.EmptyAsNull = true;
            this.txtNgay_de_nghi_nh.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_de_nghi_nh.Location = new System.Drawing.Point(693, 51);
            this.txtNgay_de_nghi_nh.Name = "txtNgay_de_nghi_nh";
            this.txtNgay_de_nghi_nh.OldValue = null;
            this.txtNgay_de_nghi_nh.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtNgay_de_nghi_nh.Size = new System.Drawing.Size(94, 20);
            this.txtNgay_de_nghi_nh.TabIndex = 5;
            this.txtNgay_de_nghi_nh.Tag = null;
            this.txtNgay_de_nghi_nh.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DownArrow;
            // 
            // txtMa_kho
            // 
            this.txtMa_kho.AttachInGrid = false;
            this.txtMa_kho.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_kho.Items = null;
            this.txtMa_kho.Location = new System.Drawing.Point(97, 51);
            this.txtMa_kho.MaxLength = 0;
            this.txtMa_kho.Name = "txtMa_kho";
            this.txtMa_kho.OldValue = null;
            this.txtMa_kho.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtMa_kho.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtMa_kho.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtMa_kho.Size = new System.Drawing.Size(96, 20);
            this.txtMa_kho.TabIndex = 2;
            this.txtMa_kho.Tag = null;
            this.txtMa_kho.Validated += new System.EventHandler(this.txtMa_kho_Validated);
            // 
            // faLabel39
            // 
            this.faLabel39.AutoSize = true;
            this.faLabel39.Location = new System.Drawing.Point(13, 55);
            this.faLabel39.Name = "faLabel39";
            this.faLabel39.Size = new System.Drawing.Size(54, 13);
            this.faLabel39.TabIndex = 70;
            this.faLabel39.Tag = "#L=803#";
            this.faLabel39.Value = "Ma thue";
            // 
            // faLabel40
            // 
            this.faLabel40.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel40.AutoSize = true;
            this.faLabel40.Location = new System.Drawing.Point(562, 78);
            this.faLabel40.Name = "faLabel40";
            this.faLabel40.Size = new System.Drawing.Size(54, 13);
            this.faLabel40.TabIndex = 69;
            this.faLabel40.Tag = "#L=807#";
            this.faLabel40.Value = "Ngay hua nhan hang";
            // 
            // txtNgay_hua_nh
            // 
            this.txtNgay_hua_nh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNgay_hua_nh.AttachInGrid = false;
            this.txtNgay_hua_nh.EmptyAsNull = true;
            this.txtNgay_hua_nh.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_hua_nh.Location = new System.Drawing.Point(693, 74);
            this.txtNgay_hua_nh.Name = "txtNgay_hua_nh";
            this.txtNgay_hua_nh.OldValue = null;
            this.txtNgay_hua_nh.Size = new System.Drawing.Size(94, 20);
            this.txtNgay_hua_nh.TabIndex = 7;
            this.txtNgay_hua_nh.Tag = null;
            this.txtNgay_hua_nh.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DownArrow;
            // 
            // txtMa_htvc
            // 
            this.txtMa_htvc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMa_htvc.AttachInGrid = false;
            this.txtMa_htvc.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_htvc.Items = null;
            this.txtMa_htvc.Location = new System.Drawing.Point(693, 5);
            this.txtMa_htvc.MaxLength = 0;
            this.txtMa_htvc.Name = "txtMa_htvc";
            this.txtMa_htvc.OldValue = null;
            this.txtMa_htvc.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtMa_htvc.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtMa_htvc.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtMa_htvc.Size = new System.Drawing.Size(94, 20);
            this.txtMa_htvc.TabIndex = 3;
            this.txtMa_htvc.Tag = null;
            // 
            // faLabel41
            // 
            this.faLabel41.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel41.AutoSize = true;
            this.faLabel41.Location = new System.Drawing.Point(562, 9);
            this.faLabel41.Name = "faLabel41";
            this.faLabel41.Size = new System.Drawing.Size(54, 13);
            this.faLabel41.TabIndex = 68;
            this.faLabel41.Tag = "#L=804#";
            this.faLabel41.Value = "Ma thue";
            // 
            // txtOng_ba3
            // 
            this.txtOng_ba3.AttachInGrid = false;
            this.txtOng_ba3.Items = null;
            this.txtOng_ba3.Location = new System.Drawing.Point(97, 5);
            this.txtOng_ba3.MaxLength = 0;
            this.txtOng_ba3.Name = "txtOng_ba3";
            this.txtOng_ba3.OldValue = null;
            this.txtOng_ba3.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtOng_ba3.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtOng_ba3.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtOng_ba3.Size = new System.Drawing.Size(296, 20);
            this.txtOng_ba3.TabIndex = 0;
            this.txtOng_ba3.Tag = null;
            // 
            // faLabel42
            // 
            this.faLabel42.AutoSize = true;
            this.faLabel42.Location = new System.Drawing.Point(13, 32);
            this.faLabel42.Name = "faLabel42";
            this.faLabel42.Size = new System.Drawing.Size(54, 13);
            this.faLabel42.TabIndex = 67;
            this.faLabel42.Tag = "#L=802#";
            this.faLabel42.Value = "Dien giai";
            // 
            // faLabel43
            // 
            this.faLabel43.AutoSize = true;
            this.faLabel43.Location = new System.Drawing.Point(13, 9);
            this.faLabel43.Name = "faLabel43";
            this.faLabel43.Size = new System.Drawing.Size(54, 13);
            this.faLabel43.TabIndex = 66;
            this.faLabel43.Tag = "#L=801#";
            this.faLabel43.Value = "Nguoi giao hang";
            // 
            // txtDia_chi3
            // 
            this.txtDia_chi3.AttachInGrid = false;
            this.txtDia_chi3.Items = null;
            this.txtDia_chi3.Location = new System.Drawing.Point(97, 28);
            this.txtDia_chi3.MaxLength = 0;
            this.txtDia_chi3.Name = "txtDia_chi3";
            this.txtDia_chi3.OldValue = null;
            this.txtDia_chi3.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtDia_chi3.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtDia_chi3.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtDia_chi3.Size = new System.Drawing.Size(296, 20);
            this.txtDia_chi3.TabIndex = 1;
            this.txtDia_chi3.Tag = null;
            // 
            // txtThue_Suat
            // 
            this.txtThue_Suat.CustomFormat = "##";
            this.txtThue_Suat.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtThue_Suat.Location = new System.Drawing.Point(816, 96);
            this.txtThue_Suat.Name = "txtThue_Suat";
            this.txtThue_Suat.OldValue = null;
            this.txtThue_Suat.Size = new System.Drawing.Size(42, 20);
            this.txtThue_Suat.TabIndex = 7;
            this.txtThue_Suat.Tag = null;
            this.txtThue_Suat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtThue_Suat.Visible = false;
            this.txtThue_Suat.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.txtThue_Suat.Validated += new System.EventHandler(this.txtThue_Suat_Validated);
            // 
            // txtTk_Thue
            // 
            this.txtTk_Thue.AttachInGrid = false;
            this.txtTk_Thue.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTk_Thue.Items = null;
            this.txtTk_Thue.Location = new System.Drawing.Point(816, 119);
            this.txtTk_Thue.MaxLength = 0;
            this.txtTk_Thue.Name = "txtTk_Thue";
            this.txtTk_Thue.OldValue = null;
            this.txtTk_Thue.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtTk_Thue.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtTk_Thue.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtTk_Thue.Size = new System.Drawing.Size(83, 20);
            this.txtTk_Thue.TabIndex = 8;
            this.txtTk_Thue.Tag = null;
            this.txtTk_Thue.Visible = false;
            this.txtTk_Thue.Validated += new System.EventHandler(this.txtTk_Thue_Validated);
            // 
            // txtMau_bc
            // 
            this.txtMau_bc.AttachInGrid = false;
            this.txtMau_bc.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMau_bc.Items = null;
            this.txtMau_bc.Location = new System.Drawing.Point(816, 70);
            this.txtMau_bc.MaxLength = 0;
            this.txtMau_bc.Name = "txtMau_bc";
            this.txtMau_bc.OldValue = null;
            this.txtMau_bc.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.None;
            this.txtMau_bc.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)((((((C1.Win.C1Input.PreValidationInheritFlags.MaskType | C1.Win.C1Input.PreValidationInheritFlags.EditMask) 
            | C1.Win.C1Input.PreValidationInheritFlags.Separators) 
            | C1.Win.C1Input.PreValidationInheritFlags.Delimiters) 
            | C1.Win.C1Input.PreValidationInheritFlags.DefaultValue) 
            | C1.Win.C1Input.PreValidationInheritFlags.Animation)));
            this.txtMau_bc.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.None;
            this.txtMau_bc.Size = new System.Drawing.Size(29, 20);
            this.txtMau_bc.TabIndex = 4;
            this.txtMau_bc.Tag = null;
            this.txtMau_bc.Visible = false;
            this.txtMau_bc.Validated += new System.EventHandler(this.txtMau_bc_Validated);
            // 
            // faLabel14
            // 
            this.faLabel14.AutoSize = true;
            this.faLabel14.Location = new System.Drawing.Point(756, 123);
            this.faLabel14.Name = "faLabel14";
            this.faLabel14.Size = new System.Drawing.Size(54, 13);
            this.faLabel14.TabIndex = 89;
            this.faLabel14.Tag = "#L=037#";
            this.faLabel14.Value = "Tk thue";
            this.faLabel14.Visible = false;
            // 
            // faLabel13
            // 
            this.faLabel13.AutoSize = true;
            this.faLabel13.Location = new System.Drawing.Point(756, 100);
            this.faLabel13.Name = "faLabel13";
            this.faLabel13.Size = new System.Drawing.Size(54, 13);
            this.faLabel13.TabIndex = 88;
            this.faLabel13.Tag = "#L=036#";
            this.faLabel13.Value = "Thue suat";
            this.faLabel13.Visible = false;
            // 
            // faLabel11
            // 
            this.faLabel11.AutoSize = true;
            this.faLabel11.Location = new System.Drawing.Point(756, 73);
            this.faLabel11.Name = "faLabel11";
            this.faLabel11.Size = new System.Drawing.Size(54, 13);
            this.faLabel11.TabIndex = 87;
            this.faLabel11.Tag = "#L=035#";
            this.faLabel11.Value = "Mau bc";
            this.faLabel11.Visible = false;
            // 
            // txtT_Ck
            // 
            this.txtT_Ck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtT_Ck.Enabled = false;
            this.txtT_Ck.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtT_Ck.Location = new System.Drawing.Point(717, 549);
            this.txtT_Ck.Name = "txtT_Ck";
            this.txtT_Ck.OldValue = null;
            this.txtT_Ck.Size = new System.Drawing.Size(84, 20);
            this.txtT_Ck.TabIndex = 39;
            this.txtT_Ck.Tag = null;
            this.txtT_Ck.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_Ck.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtT_Ck_Nt
            // 
            this.txtT_Ck_Nt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtT_Ck_Nt.Enabled = false;
            this.txtT_Ck_Nt.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtT_Ck_Nt.Location = new System.Drawing.Point(627, 549);
            this.txtT_Ck_Nt.Name = "txtT_Ck_Nt";
            this.txtT_Ck_Nt.OldValue = null;
            this.txtT_Ck_Nt.Size = new System.Drawing.Size(84, 20);
            this.txtT_Ck_Nt.TabIndex = 38;
            this.txtT_Ck_Nt.Tag = null;
            this.txtT_Ck_Nt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_Ck_Nt.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // faLabel21
            // 
            this.faLabel21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel21.AutoSize = true;
            this.faLabel21.Location = new System.Drawing.Point(537, 552);
            this.faLabel21.Name = "faLabel21";
            this.faLabel21.Size = new System.Drawing.Size(54, 13);
            this.faLabel21.TabIndex = 40;
            this.faLabel21.Tag = "#L=053#";
            this.faLabel21.Value = "Chiet khau";
            // 
            // txtMa_bang_gia
            // 
            this.txtMa_bang_gia.AddItemSeparator = ';';
            this.txtMa_bang_gia.Caption = "";
            this.txtMa_bang_gia.CaptionHeight = 17;
            this.txtMa_bang_gia.CaptionStyle = style17;
            this.txtMa_bang_gia.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtMa_bang_gia.ColumnCaptionHeight = 17;
            this.txtMa_bang_gia.ColumnFooterHeight = 17;
            this.txtMa_bang_gia.ContentHeight = 15;
            this.txtMa_bang_gia.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.txtMa_bang_gia.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtMa_bang_gia.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtMa_bang_gia.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.txtMa_bang_gia.EditorHeight = 15;
            this.txtMa_bang_gia.EvenRowStyle = style18;
            this.txtMa_bang_gia.FooterStyle = style19;
            this.txtMa_bang_gia.HeadingStyle = style20;
            this.txtMa_bang_gia.HighLightRowStyle = style21;
            this.txtMa_bang_gia.Images.Add(((System.Drawing.Image)(resources.GetObject("txtMa_bang_gia.Images"))));
            this.txtMa_bang_gia.ItemHeight = 15;
            this.txtMa_bang_gia.ItemsString = null;
            faList5.Display = "Sử dụng";
            faList5.Value = "1";
            this.txtMa_bang_gia.List = new FA.Form.Control.FAList[] {
        faList5};
            this.txtMa_bang_gia.Location = new System.Drawing.Point(4, 262);
            this.txtMa_bang_gia.MatchEntryTimeout = ((long)(2000));
            this.txtMa_bang_gia.MaxDropDownItems = ((short)(5));
            this.txtMa_bang_gia.MaxLength = 32767;
            this.txtMa_bang_gia.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.txtMa_bang_gia.Name = "txtMa_bang_gia";
            this.txtMa_bang_gia.OddRowStyle = style22;
            this.txtMa_bang_gia.OldValue = null;
            this.txtMa_bang_gia.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.txtMa_bang_gia.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.txtMa_bang_gia.RowSubDividerColor = System.Drawing.Color.DarkGray;
            faList6.Display = "Sử dụng";
            faList6.Value = "1";
            this.txtMa_bang_gia.select = faList6;
            this.txtMa_bang_gia.SelectedStyle = style23;
            this.txtMa_bang_gia.Size = new System.Drawing.Size(148, 21);
            this.txtMa_bang_gia.Style = style24;
            this.txtMa_bang_gia.TabIndex = 206;
            this.txtMa_bang_gia.TabStop = false;
            this.txtMa_bang_gia.Text = "faCombo2";
            this.txtMa_bang_gia.PropBag = resources.GetString("txtMa_bang_gia.PropBag");
            // 
            // txtKhong_hop_le_thue
            // 
            this.txtKhong_hop_le_thue.AutoSize = true;
            this.txtKhong_hop_le_thue.BackColor = System.Drawing.Color.Transparent;
            this.txtKhong_hop_le_thue.Location = new System.Drawing.Point(97, 167);
            this.txtKhong_hop_le_thue.Name = "txtKhong_hop_le_thue";
            this.txtKhong_hop_le_thue.Size = new System.Drawing.Size(113, 17);
            this.txtKhong_hop_le_thue.TabIndex = 278;
            this.txtKhong_hop_le_thue.Tag = "";
            this.txtKhong_hop_le_thue.Text = "Không hợp lệ thuế";
            this.txtKhong_hop_le_thue.UseVisualStyleBackColor = false;
            // 
            // voucher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(806, 619);
            this.Controls.Add(this.txtMa_bang_gia);
            this.Controls.Add(this.txtThue_Suat);
            this.Controls.Add(this.txtT_Ck);
            this.Controls.Add(this.txtTk_Thue);
            this.Controls.Add(this.txtT_Ck_Nt);
            this.Controls.Add(this.txtMau_bc);
            this.Controls.Add(this.faLabel21);
            this.Controls.Add(this.tabPh);
            this.Controls.Add(this.txtT_Thue);
            this.Controls.Add(this.faLabel14);
            this.Controls.Add(this.txtT_Thue_Nt);
            this.Controls.Add(this.faLabel16);
            this.Controls.Add(this.faLabel13);
            this.Controls.Add(this.faLabel15);
            this.Controls.Add(this.faLabel11);
            this.Controls.Add(this.faLabel12);
            this.Controls.Add(this.txtT_So_Luong);
            this.Controls.Add(this.txtT_Tt);
            this.Controls.Add(this.txtT_Tt_Nt);
            this.Controls.Add(this.txtT_Tien);
            this.Controls.Add(this.txtT_Tien_Nt);
            this.Controls.Add(this.tabCt);
            this.Name = "voucher";
            this.Text = "voucher";
            this.Load += new System.EventHandler(this.voucher_Load);
            this.tabCt.ResumeLayout(false);
            this.tabPageCt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Tien)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Tien_Nt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Tt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Tt_Nt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_So_Luong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGhi_chu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Seri)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Thue_Nt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Thue)).EndInit();
            this.tabPh.ResumeLayout(false);
            this.tabpagePh_page0.ResumeLayout(false);
            this.tabpagePh_page0.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoai_xuat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_gd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Gd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_nvbh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_nvbh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDia_chi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_Kh0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_Nx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Nx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOng_Ba)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDien_Giai)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Nt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTy_Gia)).EndInit();
            this.tabpagePh_page1.ResumeLayout(false);
            this.tabpagePh_page1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_kh2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDia_chi2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_httt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_tt_ck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_kh20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPt_tt_ck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOng_ba2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_tt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_tt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_So_Thue2)).EndInit();
            this.tabpagePh_page2.ResumeLayout(false);
            this.tabpagePh_page2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Nh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtThoi_gian_ch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_de_nghi_nh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_kho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_hua_nh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_htvc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOng_ba3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel43)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDia_chi3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtThue_Suat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTk_Thue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMau_bc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Ck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Ck_Nt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_bang_gia)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

     

}

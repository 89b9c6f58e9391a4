#region
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using FA.Form.Control;
using FA.Global;
using MgSerial;
using MgBatch;
using System.Diagnostics;

#endregion

namespace voucher
{
	public partial class voucher:FA.Form.Control.FAForm
	{
		//******************************************************************
		//*-- Sub Name: txtMa_nvbh_Validated
		//******************************************************************

        private void txtMa_nvbh_Validated(object sender, System.EventArgs e)
        {
            // Nothing happens until voucherlib.voucherlib.FinishedLoad is true, so Validated
            // events raised before that neither run a lookup nor overwrite drvPh.
            if (!voucherlib.voucherlib.FinishedLoad) return;

            string sOldValue;
            string sValue = Public.Get_String(this.txtMa_nvbh.Value);
            sOldValue = Public.Get_String(this.txtMa_nvbh.OldValue);
            // The lookup is skipped only when the field is empty and equal to OldValue; any
            // non-empty value is looked up again even if unchanged.
            if (String.Compare(sValue, sOldValue) != 0 || sValue != String.Empty)
            {
                // The lookup runs against dmnvbh using the typed text; a null drvReturn leaves
                // drvPh and the text boxes as they were.
                FA.Form.LookUpLib lu = new FA.Form.LookUpLib(sValue, false, true, "dmnvbh");
                if (lu.drvReturn != null)
                {
                    // The code from the returned row replaces the typed text, so drvPh and the box
                    // both hold the code that was found rather than what was typed.
                    sValue = Public.Get_String(lu.drvReturn["ma_nvbh"]);
                    voucherlib.voucherlib.drvPh["ma_nvbh"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_nvbh.Value = sValue;
                    // The name column depends on Public.M_LAN: "V" takes ten_nvbh and any other
                    // value takes ten_nvbh2. The result goes to drvPh and txtTen_nvbh in one
                    // chained assignment.
                    voucherlib.voucherlib.drvPh["ten_nvbh"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_nvbh.Value =
                    Public.M_LAN == "V"
                            ? Public.Get_String(lu.drvReturn["ten_nvbh"])
                            : Public.Get_String(lu.drvReturn["ten_nvbh2"]);
                }
            }
        }
		//******************************************************************
		//*-- Sub Name: txtMa_kho_Validated
		//******************************************************************

        private void txtMa_kho_Validated(object sender, System.EventArgs e)
        {
            if (!voucherlib.voucherlib.FinishedLoad) return;
            string sOldValue;
            string sValue = Public.Get_String(this.txtMa_kho.Value);
            sOldValue = Public.Get_String(this.txtMa_kho.OldValue);
            // Same condition as the ma_nvbh handler: an empty, unchanged field is the only case
            // that skips the lookup.
            if (String.Compare(sValue, sOldValue) != 0 || sValue != String.Empty)
            {
                // The filter limits dmkho to rows whose ma_dvcs equals the header's ma_dvcs, so a
                // code from another ma_dvcs cannot be returned.
                FA.Form.LookUpLib lu = new FA.Form.LookUpLib(sValue, true, true, "ma_dvcs = '" + Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]) + "'", "dmkho");
                if (lu.drvReturn != null)
                {
                    sValue = Public.Get_String(lu.drvReturn["ma_kho"]);
                    voucherlib.voucherlib.drvPh["ma_kho"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_kho.Value = sValue;
                    // Every row in the detail view gets the new ma_kho, overwriting its own value;
                    // BeginEdit and EndEdit commit each row's change before moving to the next.
                    // For example, rows holding K1, K2 and K1 all end up with the chosen code.
                    foreach (DataRowView drvCt in voucherlib.voucherlib.ListDataViews[1])
                    {
                        drvCt.BeginEdit();
                        drvCt["ma_kho"] = sValue;
                        drvCt.EndEdit();
                    }
                }
            }
        }

		//******************************************************************
		//*-- Sub Name: txtMau_bc_Validated
		//******************************************************************

        private void txtMau_bc_Validated(object sender, System.EventArgs e)
        {
            string sValue;
            string sOldValue;
            sValue = Public.Get_String(this.txtMau_bc.Value);
            sOldValue = Public.Get_String(this.txtMau_bc.OldValue);
            // This handler needs both a change and a non-empty value, so clearing the field leaves
            // drvPh["mau_bc"] as it was.
            if (String.Compare(sValue, sOldValue) != 0 && sValue != String.Empty)
            {
                // The lookup object is kept in the luMau_bc field, so its drvReturn can still be
                // read after the handler ends.
                this.luMau_bc = new FA.Form.LookUpLib(sValue, true, true, "dmmauvatin");
                if (this.luMau_bc.drvReturn != null)
                {
                    sValue =
                    Public.Get_String(this.luMau_bc.drvReturn["mau_bc"]);
                    voucherlib.voucherlib.drvPh["mau_bc"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMau_bc.Value = sValue;
                }
            }
        }

		//******************************************************************
		//*-- Sub Name: txtTk_Thue_Validated
		//******************************************************************

        private void txtTk_Thue_Validated(object sender, System.EventArgs e)
        {
            string sValue;
            string sOldValue;
            sValue = Public.Get_String(this.txtTk_Thue.Value);
            sOldValue = Public.Get_String(this.txtTk_Thue.OldValue);
            if (String.Compare(sValue, sOldValue) != 0 && sValue != String.Empty)
            {
                // Same pattern as txtMau_bc_Validated: the dmnx lookup returns column tk, which is
                // stored under the header's tk_thue.
                this.luTk_Thue = new FA.Form.LookUpLib(sValue, true, true, "dmnx");
                if (this.luTk_Thue.drvReturn != null)
                {
                    sValue =
                    Public.Get_String(this.luTk_Thue.drvReturn["tk"]);
                    voucherlib.voucherlib.drvPh["tk_thue"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTk_Thue.Value = sValue;
                }
            }
        }

		
		//******************************************************************
		//*-- Sub Name: ItemAvailabilityByPeriod
		//*-- Purpose : Hien ton kho tai thoi diem xac dinh
		//******************************************************************

		public void ItemAvailabilityByPeriod()
		{
			// Works on the current row of the first detail grid. A grid row with no DataRowView, a
			// missing header row or an empty ma_vt ends the method before anything is launched.
			int iRow = voucherlib.voucherlib.ListGridDetails[0].Row;
			DataRowView drvDetail = voucherlib.voucherlib.ListGridDetails[0].Rows[iRow].DataSource as DataRowView;
			if (drvDetail == null) return;

			if (voucherlib.voucherlib.drvPh == null) return;
			string sMa_Vt = Public.Get_String(drvDetail["ma_vt"]);
			if (sMa_Vt == "") return;
			string sMa_Kho = Public.Get_String(drvDetail["ma_kho"]);
			// An empty ma_kho is sent as "#", so the executable still receives three
			// space-separated arguments.
			if (sMa_Kho == "") sMa_Kho = "#";
			// The header date is converted with Public.Convert_to_en_US; a result of "1900-01-01"
			// is also sent as "#".
			string sNgay_ct = Public.Convert_to_en_US(voucherlib.voucherlib.drvPh["ngay_ct"]);
			if (sNgay_ct == "1900-01-01")
				sNgay_ct = "#";

			object[] oPara = new object[3];
			oPara[0] = sMa_Vt;
			oPara[1] = sMa_Kho;
			oPara[2] = sNgay_ct;

			
			// The executable is looked for in Public.AppPath. If the file is absent, nothing is
			// started and no message is shown.
			string strProject = "insd5.exe";
			if (Public.FileExists(Public.AppPath + strProject))
			{
				Process pro = new Process();
				pro.StartInfo.FileName = Public.AppPath + strProject;
				pro.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
				// String.Format takes oPara as its params array, so the three placeholders become
				// ma_vt, ma_kho and the date. For example, ma_vt V01 with an empty ma_kho and a
				// 1900-01-01 date gives "V01 # #".
				pro.StartInfo.Arguments = String.Format("{0} {1} {2}", oPara);
				// The process is started but not waited on, so the form remains usable while it
				// runs.
				pro.Start();
			}
		}

		//******************************************************************
		//*-- Sub Name: ItemAvailabilityByWarehouse
		//*-- Purpose : Hien ton kho tu khi moi phat sinh
		//******************************************************************

		public void ItemAvailabilityByWarehouse()
		{
			// Makes the same checks as ItemAvailabilityByPeriod but leaves out ma_kho; only ma_vt
			// and the header date go to insd6.exe, as two arguments.
			int iRow = voucherlib.voucherlib.ListGridDetails[0].Row;
			DataRowView drvDetail = voucherlib.voucherlib.ListGridDetails[0].Rows[iRow].DataSource as DataRowView;
			if (drvDetail == null) return;

			if (voucherlib.voucherlib.drvPh == null) return;
			string sMa_Vt = Public.Get_String(drvDetail["ma_vt"]);
			if (sMa_Vt == "") return;
			string sNgay_ct = Public.Convert_to_en_US(voucherlib.voucherlib.drvPh["ngay_ct"]);
			if (sNgay_ct == "1900-01-01")
				sNgay_ct = "#";

			object[] oPara = new object[2];
			oPara[0] = sMa_Vt;
			oPara[1] = sNgay_ct;

			string strProject = "insd6.exe";
			if (Public.FileExists(Public.AppPath + strProject))
			{
				Process pro = new Process();
				pro.StartInfo.FileName = Public.AppPath + strProject;
				pro.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
				pro.StartInfo.Arguments = String.Format("{0} {1}", oPara);
				pro.Start();
			}
		}

        //******************************************************************
        //*-- Sub Name: ItemPhysicalAvailabilityByWarehouse
        //*-- Purpose : Hien ton kho tu khi moi phat sinh
        //******************************************************************

        public void ItemPhysicalAvailabilityByWarehouse()
        {

            string sMa_vt = "";
            string sDvt = "";
            string sHe_so = "";
            string sNgay_ct = "";
            // One pass over all detail rows builds four parallel comma-joined lists, one entry per
            // row, so position n in each list belongs to the same row. The header date is repeated
            // once for every row.
            foreach (DataRowView drvCt in voucherlib.voucherlib.ListDataViews[1])
            {
                sMa_vt += Public.Get_String(drvCt["ma_vt"]) + ",";
                sDvt += Public.Get_String(drvCt["dvt"]) + ",";
                sHe_so += Public.Get_String(drvCt["he_so"]) + ",";
                sNgay_ct += Public.Convert_to_en_US(voucherlib.voucherlib.drvPh["ngay_ct"]) + ",";
            }
            // With no detail rows the lists stay empty and nothing is launched. Otherwise each
            // list ends with a comma, which the next lines strip; for example, rows V01 and V02
            // with he_so 1 and 12 give "V01,V02" and "1,12".
            if (sMa_vt.Length == 0) return;
            sMa_vt = sMa_vt.Substring(0, sMa_vt.Length - 1);
            sDvt = sDvt.Substring(0, sDvt.Length - 1);
            sHe_so = sHe_so.Substring(0, sHe_so.Length - 1);
             sNgay_ct = sNgay_ct.Substring(0,sNgay_ct.Length - 1);

            object[] oPara = new object[4];
            oPara[0] = sMa_vt;
            oPara[1] = sDvt;
            oPara[2] = sHe_so;
            oPara[3] = sNgay_ct;

            string strProject = "insd7.exe";
            if (Public.FileExists(Public.AppPath + strProject))
            {
                Process pro = new Process();
                pro.StartInfo.FileName = Public.AppPath + strProject;
                pro.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                // The four lists become four space-separated arguments to insd7.exe, in the order
                // ma_vt, dvt, he_so, date.
                pro.StartInfo.Arguments = String.Format("{0} {1} {2} {3}", oPara);
                pro.Start();
            }
        }
		//******************************************************************
		//*-- Sub Name: ShowDetailSerial
		//*-- Purpose : Hien thi frmDetailSerial
		//******************************************************************

        private void ShowDetailSerial(object sender, EventArgs e)
        {
            // Opens the serial editor with v_mode true and ignores the bool result.
            AddSerialNumber(true);
        }

        //******************************************************************
        //*-- Sub Name: AddSerialNumber
        //******************************************************************

        private bool AddSerialNumber(bool v_mode)
        {
            // Returns true when GetItemSeris gives no dataset, or when the popup closes with OK
            // and t_opened sums to zero. Returns false when the popup is not closed with OK, or
            // when t_opened sums to a non-zero value.
            DataView dvCt = voucherlib.voucherlib.ListDataViews[1];
            DataTable dtSerial = voucherlib.voucherlib.dsVoucher.Tables["Ctserial"];
            DataView dvserial = new DataView(dtSerial);
            // dvserial holds only the current voucher's Ctserial rows. GetItemSeris uses it,
            // together with the detail view and v_mode, to build the item and seri tables.
            dvserial.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
            DataSet ds = MgSerial.MgSerial.GetItemSeris(voucherlib.voucherlib.Ma_Ct, dvCt, dvserial, v_mode);
            if (ds == null) return true;
            DataTable dtTable = ds.Tables["item"];
            DataTable dtSerTable = ds.Tables["seri"];
            DataView view = new DataView(dtTable);
            DataView viewSer = new DataView(dtSerTable);
            // The popup receives its views, grid ids and mode through static fields of
            // MgSerial.frmDetail2, all assigned before the form is created.
            MgSerial.frmDetail2.dv = view;
            MgSerial.frmDetail2.dvCt = viewSer;
            MgSerial.frmDetail2.gridid = "ItemSeri";
            MgSerial.frmDetail2.grididCt = "ItemSeriCt";
            MgSerial.frmDetail2.M_MODE = voucherlib.voucherlib.M_MODE;
            MgSerial.frmDetail2 popfrm = new MgSerial.frmDetail2();
            popfrm.StartPosition = FormStartPosition.CenterParent;
            // The popup is given the same size as the voucher form.
            popfrm.Width = voucherlib.voucherlib.frmVoucher.Width;
            popfrm.Height = voucherlib.voucherlib.frmVoucher.Height;
            // The popup is modal, so DialogResult below is the user's answer.
            popfrm.ShowDialog();
            if (popfrm.DialogResult == DialogResult.OK)
            {
                // On OK, all Ctserial rows of the current voucher are deleted first and then
                // rebuilt from the popup's seri table, so the stored serials match what the popup
                // holds.
                dvserial.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
                try
                {
                    foreach (DataRowView drCur in dvserial)
                    {
                        string strstt_rec = Public.Get_String(drCur["stt_rec"]);
                        if (strstt_rec == voucherlib.voucherlib.curVoucherID)
                        {
                            drCur.Delete();
                        }
                    }
                }
                catch
                {
                }

                // ln starts at -32768 and grows by 4 for each row actually added, while nxt is 2
                // on every row. For example, three non-empty serials get ln -32768, -32764 and
                // -32760.
                int nxt = 2;
                int ln = -32768;
                viewSer.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
                // Select works on the seri table itself, picking its rows for curVoucherID.
                DataRow[] arrRows = viewSer.Table.Select("stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
                foreach (DataRow dr in arrRows)
                {
                    // Each new row takes header fields from drvPh and item fields from the popup
                    // row, with so_luong set to 1 for each serial.
                    DataRow dtRow = voucherlib.voucherlib.dsVoucher.Tables["Ctserial"].NewRow();
                    dtRow["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                    dtRow["ln_item"] = dr["ln_item"];
                    dtRow["ln"] = ln;
                    dtRow["nxt"] = nxt;
                    dtRow["ma_gd"] = voucherlib.voucherlib.drvPh["ma_gd"];
                    dtRow["ma_dvcs"] = voucherlib.voucherlib.drvPh["ma_dvcs"];
                    dtRow["ma_kh"] = voucherlib.voucherlib.drvPh["ma_kh"];
                    dtRow["ma_ct"] = voucherlib.voucherlib.drvPh["ma_ct"];
                    dtRow["so_ct"] = voucherlib.voucherlib.drvPh["so_ct"];
                    dtRow["ngay_ct"] = voucherlib.voucherlib.drvPh["ngay_ct"];
                    dtRow["so_luong"] = 1;
                    string strMa_vt = Public.Get_String(dr["ma_vt"]);
                    dtRow["ma_vt"] = strMa_vt;
                    dtRow["dvt"] = Public.Get_String(dr["dvt"]);
                    dtRow["ma_kho"] = Public.Get_String(dr["ma_kho"]);
                    string strSoSeri = Public.Get_String(dr["so_seri_vt"]);
                    dtRow["so_seri_vt"] = strSoSeri;
                    // Rows with an empty so_seri_vt are built but never added, and they do not
                    // advance ln.
                    if (String.Compare(strSoSeri, String.Empty) != 0)
                    {
                        voucherlib.voucherlib.dsVoucher.Tables["Ctserial"].Rows.Add(dtRow);
                        ln += 4;
                    }
                }
            }
            else
            {
                return false;
            }
            // Even after OK, a non-zero sum of t_opened across the item rows makes the method
            // return false. By that point the Ctserial rows have already been rebuilt.
            if (Public.Get_Int(dtTable.Compute("SUM(t_opened)", "1=1")) != 0)
            {
                return false;
            }
            return true;
           
        }

        //******************************************************************
        //*-- Sub Name: DeleteItemSeri
        //******************************************************************

        public void DeleteItemSeri(int pln_item)
        {
            // Deletes the current voucher's Ctserial rows whose ln_item equals pln_item. For
            // example, pln_item 3 removes only rows with ln_item 3 and keeps serials of every
            // other line and voucher.
            DataView dv = new DataView(voucherlib.voucherlib.dsVoucher.Tables["Ctserial"]);
            dv.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
            foreach (DataRowView dr in dv)
            {
                int n_item = Public.Get_Int(dr["ln_item"]);
                string n_id = Public.Get_String(dr["stt_rec"]);
                if ((n_item == pln_item) && (n_id == voucherlib.voucherlib.curVoucherID))
                {
                    dr.Delete();
                }
            }
        }

        //******************************************************************
        //*-- Sub Name: ShowDetailBatch
        //*-- Purpose :Hien thi frmDetailbatch
        //******************************************************************

        private void ShowDetailBatch(object sender, System.EventArgs e)
        {
            // Opens the batch editor with viewmode true and ignores the bool result.
            AddBatchNo(true);
        }


        //******************************************************************
        //*-- Sub Name: AddBatchNo
        //******************************************************************

        private bool AddBatchNo(bool viewmode)
        {
            //init dataview
            DataView dvCt = voucherlib.voucherlib.ListDataViews[1];
            // Follows the same flow as AddSerialNumber, but for the Ctlo table through MgBatch;
            // each row carries ma_lo, ma_vi_tri and a so_luong instead of one serial.
            DataTable dtbatch = voucherlib.voucherlib.dsVoucher.Tables["Ctlo"];
            DataView dvbatch = new DataView(dtbatch);
            dvbatch.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
            DataSet ds = MgBatch.MgBatch.GetItemBatch(voucherlib.voucherlib.Ma_Ct, dvCt, dvbatch, viewmode);
            // A null dataset from GetItemBatch means no popup is shown and the result is true.
            if (ds == null) return true;
            DataTable dtItem = ds.Tables["item"];
            DataTable dtBatch = ds.Tables["batch"];
            DataView view = new DataView(dtItem);
            DataView viewBatch = new DataView(dtBatch);
            // As with the serial popup, the views, grid ids and mode reach MgBatch.frmDetail2
            // through static fields set before the form is created.
            MgBatch.frmDetail2.dv = view;
            MgBatch.frmDetail2.dvCt = viewBatch;
            MgBatch.frmDetail2.gridid = "ItemLo";
            MgBatch.frmDetail2.grididCt = "ItemLoCt";
            MgBatch.frmDetail2.M_MODE = voucherlib.voucherlib.M_MODE;
            MgBatch.frmDetail2 popfrm = new MgBatch.frmDetail2();
            popfrm.StartPosition = FormStartPosition.CenterParent;
            popfrm.Width = voucherlib.voucherlib.frmVoucher.Width;
            popfrm.Height = voucherlib.voucherlib.frmVoucher.Height;
            popfrm.ShowDialog();

            // In mode 'U' the method returns once the popup is closed, so no batch rows are
            // rebuilt and blank ones are not cleaned.
            if (voucherlib.voucherlib.M_MODE == 'U') return true;

            if (popfrm.DialogResult == DialogResult.OK)
            {
                // On OK, all Ctlo rows of the current voucher are deleted and then rebuilt from
                // the popup's batch table.
                dvbatch.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
                try
                {
                    foreach (DataRowView drCur in dvbatch)
                    {
                        string strstt_rec = Public.Get_String(drCur["stt_rec"]);
                        if (strstt_rec == voucherlib.voucherlib.curVoucherID)
                        {
                            drCur.Delete();
                        }
                    }
                }
                catch
                {
                }

                // ln and nxt are numbered the same way as in AddSerialNumber: ln starts at -32768
                // and steps by 4 for each added row.
                int nxt = 2;
                int ln = -32768;
                DataRow[] arrRows = dtBatch.Select("stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
                foreach (DataRow dr in arrRows)
                {
                    // Most columns are copied straight from the popup row; ma_kh and ngay_nhap
                    // come from drvPh.
                    DataRow nRow = voucherlib.voucherlib.dsVoucher.Tables["Ctlo"].NewRow();
                    nRow["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                    nRow["ln_item"] = dr["ln_item"];
                    nRow["ln"] = ln;
                    nRow["nxt"] = nxt;
                    nRow["ma_kho"] = Public.Get_String(dr["ma_kho"]);
                    string strMa_vt = Public.Get_String(dr["ma_vt"]);
                    nRow["ma_vt"] = strMa_vt;
                    string strMa_lo = Public.Get_String(dr["ma_lo"]);
                    nRow["ma_lo"] = strMa_lo;
                    nRow["dvt"] = dr["dvt"];
                    nRow["po_khsx"] = dr["po_khsx"];
                    nRow["dau_tuan"] = dr["dau_tuan"];
                    nRow["he_so"] = dr["he_so"];
                    decimal decSolg = Public.Get_Decimal(dr["so_luong"]);
                    nRow["so_luong"] = decSolg;
                    nRow["gia_nt"] = dr["gia_nt"];
                    nRow["gia"] = dr["gia"];
                    nRow["tien_nt"] = dr["tien_nt"];
                    nRow["tien"] = dr["tien"];
                    nRow["ma_kh"] = voucherlib.voucherlib.drvPh["ma_kh"];
                    nRow["ngay_nhap"] = voucherlib.voucherlib.drvPh["ngay_ct"];
                    nRow["ngay_bdsd"] = dr["ngay_bdsd"];
                    nRow["ngay_hhsd"] = dr["ngay_hhsd"];
                    nRow["ngay_sx"] = dr["ngay_sx"];
                    nRow["ton13"] = dr["ton13"];
                    string strvit = Public.Get_String(dr["ma_vi_tri"]);
                    nRow["ma_vi_tri"] = strvit;
                    nRow["ton14"] = dr["ton14"];
                    nRow["ton_lk"] = dr["ton_lk"];
                    nRow["ok_yn"] = dr["ok_yn"];
                    // A row is kept only if ma_vt is non-empty, ma_lo or ma_vi_tri is set, and
                    // so_luong is not zero. For example, V01 with an empty ma_lo, ma_vi_tri A1 and
                    // so_luong 5 is added, but the same row with so_luong 0 is dropped.
                    if (strMa_vt != "" && (strMa_lo != "" || strvit != "") && decSolg != 0)
                    {
                        voucherlib.voucherlib.dsVoucher.Tables["Ctlo"].Rows.Add(nRow);
                        ln += 4;
                    }
                }
                // DeleteBlankRows then sweeps the current voucher's Ctlo rows again, on OK and on
                // cancel alike.
                DeleteBlankRows();
            }
            else
            {
                DeleteBlankRows();
                return false;
            }
            // After OK the result is false if t_opened sums to a non-zero value over the item
            // rows, or if MAX(ok_yn) over the voucher's batch rows is 0. For example, batch rows
            // whose ok_yn values are all 0 give false.
            if (Public.Get_Int(dtItem.Compute("SUM(t_opened)", "1=1")) != 0 || Public.Get_Int(dtBatch.Compute("MAX(ok_yn)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) == 0)
            {
                return false;
            }
            return true;


        }

        //******************************************************************
        //*-- Sub Name: DeleteBatchNo
        //******************************************************************

        public void DeleteBatchNo(int pln_item)
        {
            // Works like DeleteItemSeri, but on Ctlo: only the current voucher's rows with ln_item
            // equal to pln_item are deleted.
            DataView dv = new DataView(voucherlib.voucherlib.dsVoucher.Tables["Ctlo"]);
            dv.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
            foreach (DataRowView dr in dv)
            {
                int n_item = Public.Get_Int(dr["ln_item"]);
                string n_id = Public.Get_String(dr["stt_rec"]);
                if ((n_item == pln_item) && (n_id == voucherlib.voucherlib.curVoucherID))
                {
                    dr.Delete();
                }
            }
        }

        //******************************************************************
        //*-- Sub Name: DeleteBatchNotInList
        //*-- Purpose : Xoa lo Khong no item trong Grid
        //******************************************************************

        public void DeleteBatchNotInList()
        {
            // Builds a comma-joined list of ma_vt from every detail row, for example "V01,V02",
            // with no trailing comma.
            string strMa_vt_list = "";
            foreach (DataRowView drCur in voucherlib.voucherlib.ListDataViews[1])
            {
                if (strMa_vt_list == "") strMa_vt_list = Public.Get_String(drCur["ma_vt"]);
                else strMa_vt_list = strMa_vt_list + "," + Public.Get_String(drCur["ma_vt"]);
            }
            DataView dv = new DataView(voucherlib.voucherlib.dsVoucher.Tables["Ctlo"]);
            dv.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
            // Deletes the current voucher's Ctlo rows whose ma_vt is not found by Strings.InList
            // in that list, so batches of items no longer in the detail grid are removed as well.
            foreach (DataRowView dr in dv)
            {
                int n_item = Public.Get_Int(dr["ln_item"]);
                string n_id = Public.Get_String(dr["stt_rec"]);
                string nvt = Public.Get_String(dr["ma_vt"]);
                if ((n_id == voucherlib.voucherlib.curVoucherID) && (!Strings.InList(strMa_vt_list, nvt)))
                {
                    dr.Delete();
                }
            }
        }

        //******************************************************************
        //*-- Sub Name: DeleteBlankRows
        //*-- Purpose : Delete Blank Rows in Grid
        //******************************************************************

        private void DeleteBlankRows()
        {
            DataView dv = new DataView(voucherlib.voucherlib.dsVoucher.Tables["Ctlo"]);
            dv.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
            foreach (DataRowView dr in dv)
            {

                string n_id = Public.Get_String(dr["stt_rec"]);
                int n_item = Public.Get_Int(dr["ln_item"]);
                string strMa_lo = Public.Get_String(dr["ma_lo"]);
                string strMa_vi_tri = Public.Get_String(dr["ma_vi_tri"]);
                decimal so_luong = Public.Get_Decimal(dr["so_luong"]);

                // Because && binds tighter than ||, a row is deleted when it belongs to the
                // current voucher and either has both ma_lo and ma_vi_tri empty or has so_luong 0.
                // For example, ma_lo L1 with so_luong 0 is deleted, while an empty ma_lo with
                // ma_vi_tri A1 and so_luong 2 is kept.
                if ((n_id == voucherlib.voucherlib.curVoucherID) && (strMa_lo == "" && strMa_vi_tri == "" || so_luong == 0))
                {
                    dr.Delete();
                }
            }
        }
		//******************************************************************
		//*-- Sub Name: txtMa_Gd_Validated
		//******************************************************************

        private void txtMa_Gd_Validated(object sender, EventArgs e)
        {
            if (!voucherlib.voucherlib.FinishedLoad) return;
            string sOldValue;
            string sValue = Public.Get_String(this.txtMa_Gd.Value);
            sOldValue = Public.Get_String(this.txtMa_Gd.OldValue);
            // The dmgd lookup runs on every validation, whether or not the value changed. It is
            // filtered to rows whose ma_ct equals voucherlib.voucherlib.Ma_Ct.
            FA.Form.LookUpLib lu = new FA.Form.LookUpLib(sValue, true, true, "ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "'", "dmgd");
            if (lu.drvReturn != null)
            {
                sValue = Public.Get_String(lu.drvReturn["ma_gd"]);
                string sTen_gd = Public.Get_String(lu.drvReturn["ten_gd"]);
                voucherlib.voucherlib.drvPh["ma_gd"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Gd.Value = sValue;
                voucherlib.voucherlib.drvPh["ten_gd"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_gd.Value = sTen_gd;
            }
            // sValue holds the looked-up code, or the typed text if the lookup returned nothing.
            // When it is "4" and loai_xuat is "0", loai_xuat is set to 1 in both drvPh and the
            // box.
            if (sValue.Equals("4") && Public.Get_String(this.txtLoai_xuat.Value).Equals("0"))
                voucherlib.voucherlib.drvPh["loai_xuat"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtLoai_xuat.Value = 1;
       
            // The visibility refresh runs after drvPh["ma_gd"] is written, so it reads the new
            // value.
            Ma_Gd_Refresh();
        }

        //******************************************************************
        //*-- Sub Name: Ma_Gd_Refresh
        //******************************************************************
        private void Ma_Gd_Refresh()
        {
            // Returns early when there is no header row or cmPh.Count is 0 or less, leaving the
            // controls' visibility unchanged.
            if (voucherlib.voucherlib.drvPh == null || voucherlib.voucherlib.cmPh.Count <= 0) return;
            int iMa_Gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
            // Only a ma_gd of 4 shows faLabel26, txtLoai_xuat and faLabel35; any other value hides
            // all three.
            if (iMa_Gd == 4)
            {
                ((voucher)voucherlib.voucherlib.frmVoucher).faLabel26.Visible = true;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtLoai_xuat.Visible = true;
                ((voucher)voucherlib.voucherlib.frmVoucher).faLabel35.Visible = true;
            }
            else
            {
                ((voucher)voucherlib.voucherlib.frmVoucher).faLabel26.Visible = false;
                ((voucher)voucherlib.voucherlib.frmVoucher).txtLoai_xuat.Visible = false;
                ((voucher)voucherlib.voucherlib.frmVoucher).faLabel35.Visible = false;
            }
        }

		#region Event Handlers

        private void txtLoai_xuat_Validated(object sender, System.EventArgs e)
        {
            if (!voucherlib.voucherlib.FinishedLoad) return;
            string sValue = Public.Get_String(this.txtLoai_xuat.Value);
            string sOldValue = Public.Get_String(this.txtLoai_xuat.OldValue);
            // Applies the txtMa_Gd_Validated rule from the other side: while txtMa_Gd is 4, a
            // loai_xuat of "0" is changed to 1 in both drvPh and the box.
            if (sValue.Equals("0") && Public.Get_Int(((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Gd.Value) == 4)
                voucherlib.voucherlib.drvPh["loai_xuat"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtLoai_xuat.Value = 1;
        }

		#endregion Event Handlers


        protected override void Dispose( bool disposing )
        {
            // components is disposed only when disposing is true. base.Dispose runs in both cases,
            // so the form still releases its own resources.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
    
   	}
}

using System;
using System.Data;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace FA.Form
{
	/// <summary>
	/// The pop-up of the serial and lot libraries: the lines above, the details of the line under
	/// the cursor below. Unless the mode is 'U' the details can be typed, added and deleted; a
	/// detail added takes the line's key columns. OK and Cancel close it.
	/// </summary>
	public class frmDetail : System.Windows.Forms.Form
	{
		public FAGrid grdItem = new FAGrid();
		public FAGrid grdDetail = new FAGrid();
		protected readonly DataView items, details;
		readonly string gridid, grididCt;
		readonly char mode;
		readonly string[] lineColumns;
		DataRowView drvItem;

		protected frmDetail(string title, DataView dv, DataView dvCt, string gridid, string grididCt, char mode, params string[] lineColumns)
		{
			items = dv;
			details = dvCt;
			this.gridid = gridid;
			this.grididCt = grididCt;
			this.mode = mode;
			this.lineColumns = lineColumns;
			Text = title;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			Panel pnlButtons = new Panel();
			pnlButtons.Dock = DockStyle.Bottom;
			pnlButtons.Height = 40;
			Button btnOk = new Button();
			btnOk.Text = "OK";
			btnOk.DialogResult = DialogResult.OK;
			btnOk.SetBounds(10, 7, 80, 26);
			Button btnCancel = new Button();
			btnCancel.Text = Public.M_LAN == "V" ? "Hủy" : "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(100, 7, 80, 26);
			pnlButtons.Controls.AddRange(new System.Windows.Forms.Control[] { btnOk, btnCancel });
			grdItem.Dock = DockStyle.Top;
			grdItem.Height = 200;
			grdDetail.Dock = DockStyle.Fill;
			Controls.AddRange(new System.Windows.Forms.Control[] { grdDetail, grdItem, pnlButtons });
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			Load += new EventHandler(frmDetail_Load);
			FormClosing += (s, e) => grdDetail.Select(0, 0);
		}

		/// <summary>Counts the details of each line again after a change.</summary>
		protected virtual void Count()
		{
		}

		/// <summary>Sets the columns of a new detail beside the line's key columns.</summary>
		protected virtual void NewDetail(DataRow row)
		{
		}

		void frmDetail_Load(object sender, EventArgs e)
		{
			grdItem.SetDataBinding(items, "");
			grdItem.SetGridDefine(gridid);
			grdItem.AllowEditing = false;
			grdDetail.SetDataBinding(details, "");
			grdDetail.SetGridDefine(grididCt);
			grdDetail.AllowEditing = grdDetail.AllowAddNew = grdDetail.AllowDelete = mode != 'U' && items.Count > 0;
			grdItem.CurrentCellChanged += new EventHandler(grdItem_CurrentCellChanged);
			details.Table.TableNewRow += new DataTableNewRowEventHandler(Detail_TableNewRow);
			details.Table.RowChanged += (s, a) => Count();
			details.Table.RowDeleted += (s, a) => Count();
			grdItem_CurrentCellChanged(grdItem, e);
		}

		/// <summary>The detail grid follows the line under the cursor (the first line at the start).</summary>
		void grdItem_CurrentCellChanged(object sender, EventArgs e)
		{
			DataRowView drv = grdItem.Rows[grdItem.Row].DataSource as DataRowView;
			if (drv == null && grdItem.Row == 0 && items.Count > 0) drv = items[0];
			if (drv == null || (drvItem != null && drv.Row == drvItem.Row)) return;
			grdDetail.Select(0, 0);
			drvItem = drv;
			details.RowFilter = "ln_item = " + Public.Get_Int(drv["ln_item"]);
		}

		/// <summary>A detail added in the grid belongs to the line under the cursor.</summary>
		void Detail_TableNewRow(object sender, DataTableNewRowEventArgs e)
		{
			if (drvItem == null) return;
			foreach (string col in lineColumns) e.Row[col] = drvItem[col];
			NewDetail(e.Row);
		}
	}
}

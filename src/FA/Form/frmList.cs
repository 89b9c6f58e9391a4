using System;
using System.Data;
using System.Windows.Forms;
using FA.Form.Control;

namespace FA.Form
{
	public class frmList : System.Windows.Forms.Form
	{
		public static EventHandler menuEventHandler;
		public static ToolBarButtonClickEventHandler toolbarButtonClickEventHandler;
		public static FA.Business.BusinessTier boObject;
		public static frmList FormList;
		public static DataSet ds;
		public static DataView dv;
		public static DataRowView drv;
		public string MenuItemsTexts, MenuItemsShortCuts, MenuItemsPics;
		public bool SetSecurity;
		public FAGrid grdLookUp = new FAGrid();
		public CurrencyManager cm;

		public frmList()
		{
			throw new NotImplementedException("frmList: jobs 10-11, list of source vouchers");
		}
	}
}

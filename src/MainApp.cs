/*
 * Starts a voucher program. It opens the connection, reads a voucher type and an optional record
 * id from the command line, and, after a successful login, builds a filter for the header rows. It
 * loads the data through a business object and places that object, the forms and the data in
 * static fields of voucherlib. Those fields are set before VoucherInit and frmVoucher_Init run,
 * and the connection is closed once the form exits or any exception is caught.
 */
using System;
using System.Windows.Forms;
using FA.Global;
using FA.Business;
using FA.Form.Control;
using voucherlib;

namespace voucher
{
	public partial class voucher : FAForm
	{

		public static int get_data_from = 0;
		public static string lblma_kh_loc = "";
		public static string lblso_ct_loc = "";
		public static string lblngay_ct_loc = "";
		public static string ma_kh_loc = "";
		public static string so_ct_loc = "";
		public static string so_pn_loc = "";
		public static string ma_dvcs_loc = "";

	}

	public class MainApp
	{
		public static bool IsInitComponent = false;

		[STAThread]
		static void Main(string[] args)
		{
			FA.Global.Public.CreateConnetion();
			FA.Global.Public.CreatePublic();
			voucherlib.voucherlib vlib = new voucherlib.voucherlib();

			string sMa_Ct = "";
			string sStt_Rec = "";
			// Two arguments give the voucher type and then the record id; one gives only the type.
			// Any other count leaves both empty, so the filter becomes ma_ct = ''.
			if (args.Length == 2)
			{
				sStt_Rec = args[1];
				sMa_Ct = args[0];
			}
			else if (args.Length == 1)
			{
				sStt_Rec = "";
				sMa_Ct = args[0];
			}
			Application.CurrentCulture = FA.Global.Public.ci;

			try
			{
				if (Security.isLogin())
				{
					Public.SysID = "PSTran";
					FA.Global.Message.InitMessage(Public.SysID);

					FA.Business.BusinessTier boVoucher = new FA.Business.Poctpxc();
					boVoucher.PhOrder = voucherlib.voucherlib.PhOrderDefault;
					boVoucher.CtOrder = voucherlib.voucherlib.CtOrderDefault;

					string sWhere = "";
					// A specific record id takes priority over the voucher type; the unit and
					// ownership limits below hold for it too.
					if (sStt_Rec != string.Empty)
						sWhere = string.Format("status <> '*' AND stt_rec = '{0}'", sStt_Rec.Replace("'", "''"));
					else
						sWhere = string.Format("status <> '*'  AND ma_ct = '{0}'", sMa_Ct.Replace("'", "''"));
					sWhere += string.Format(" AND ma_dvcs = '{0}'", Session.DfUnit);
					// Users without read rights see only rows whose user_id0 matches their own id.
					if (!Security.CheckRights("read"))
					{
						sWhere += string.Format(" AND user_id0 = {0}", Session.CurrUserId);
					}

					voucher frmUI = new voucher();
					search frmSearch = new search();
					FA.Business.DmCt boDmct = new FA.Business.DmCt(sMa_Ct);
					voucherlib.voucherlib.Ma_Ct = sMa_Ct;
					voucherlib.voucherlib.boDmct = boDmct;
 					voucherlib.voucherlib.boVoucher = boVoucher;
					// The combined filter goes through GetPhWhere before the ReadData call below
					// uses PhWhere.
					boVoucher.PhWhere = voucherlib.voucherlib.GetPhWhere(sWhere);

					boVoucher.First = boDmct.M_Sl_Ct0;
					voucherlib.voucherlib.dsVoucher = boVoucher.ReadData();
					voucherlib.voucherlib.ListTableNames = new string[2] { "ph86", "ct86" };
					voucherlib.voucherlib.frmVoucher = frmUI;
					voucherlib.voucherlib.frmSearch = frmSearch;
					voucherlib.voucherlib.frmVoucherFirstControl = frmUI.txtMa_Gd;
					voucherlib.voucherlib.vlib = vlib;

					voucherlib.voucherlib.VoucherInit(true);
					vlib.frmVoucher_Init(frmUI);

					frmUI.Text = FA.Global.Message.Str("000");
					frmSearch.Text = FA.Global.Message.Str("122");
					// The views exist only after VoucherInit, so the filter and sort are set here.
					voucherlib.voucherlib.ListDataViews[0].RowFilter = "status <> '*'";
					voucherlib.voucherlib.ListDataViews[1].Sort = "stt_rec, ln";
					// Set last, after all setup and just before the form starts.
					IsInitComponent = true;
					Application.Run(frmUI);
					Public.CloseConnection();
				}
			}
			catch (Exception ex)
			{
				Public.PrintError(ex);
				FA.Global.Public.CloseConnection();
			}
		}
	}
}

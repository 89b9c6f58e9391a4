using System;
using FA.Global;

namespace Processlib
{
	public static class CheckEdit
	{
		/// <summary>
		/// False, with err 1, when a goods-receipt line (ct74) links to the voucher, or with err 2
		/// when a VAT-invoice line (ct81) does; true when it is free to change.
		/// </summary>
		public static bool PsProcess(string stt_rec, string ma_ct, ref int err)
		{
			err = 0;
			if (Sql.Scalar(Public.cn, "SELECT 1 FROM ct74 WHERE stt_rec_px = @p0 LIMIT 1", stt_rec) != null) err = 1;
			else if (Sql.Scalar(Public.cn, "SELECT 1 FROM ct81 WHERE stt_rec_px = @p0 LIMIT 1", stt_rec) != null) err = 2;
			return err == 0;
		}
	}
}

/*
 * Builds header/detail DataSets for voucher pickers and reports, and loads and saves one voucher
 * type with its line, serial, lot and location rows. PurchaseReceiptDetailReport, Poctpna, Inctto2
 * and Poctrq2 each turn their property values into WHERE fragments that start as "1=1" and grow
 * with " and ..." clauses. Each then fetches a header table and a detail table through
 * Sql.SQLRetrieve into one DataSet and links them by stt_rec. Poctpxc reads Ph86 and four child
 * tables filtered by the same header condition, and SaveData writes changed rows back through
 * DataTier objects before calling the database function postps for each changed header.
 * SqlText.Escape doubles single quotes in codes and voucher numbers before they go into quoted SQL
 * literals.
 */
using System;
using System.Data;
using FA.Data;
using FA.Global;
using voucherlib;
using FA.Business;


namespace FA.Business {
    /// <summary>
    /// Selects ph72 headers by customer, date range, voucher-number prefix and unit-code prefix,
    /// then loads their ct72 lines with item names from dmvt, linked by stt_rec.
    /// </summary>
    public class PurchaseReceiptDetailReport : BusinessTier {
        private string _so_pn;
        private string _ma_kh;
        private string _ma_dvcs;
        /// <summary>
        /// Inclusive bounds on ngay_ct; a value equal to Public.GetEmptyDate() leaves that end of
        /// the range open.
        /// </summary>
        private DateTime _ngay_pn;
        private DateTime _ngay_pn2;

        public string CustomerCode {
            get { return _ma_kh; }
            set { _ma_kh = value; }
        }
        public string UnitCode {
            get { return _ma_dvcs; }
            set { _ma_dvcs = value; }
        }
        public string VoucherNumber {
            get { return _so_pn; }
            set { _so_pn = value; }
        }

        public DateTime Ngay_pn {
            get { return _ngay_pn; }
            set { _ngay_pn = value; }
        }

        public DateTime Ngay_pn2 {
            get { return _ngay_pn2; }
            set { _ngay_pn2 = value; }
        }
        /// <summary>
        /// Only _so_pn is set to "", so an unset VoucherNumber adds no filter, while _ma_dvcs and
        /// _ma_kh start as null.
        /// </summary>
        public PurchaseReceiptDetailReport() {
            _so_pn = "";
        }

        /// <summary>
        /// The header query text is built first and then embedded as a subquery in the detail
        /// query, so both tables come from the same filter in two round trips.
        /// </summary>
        public override DataSet ReadData() {
            DataSet dsData = new DataSet("ctrq2");
            DataTable dtCt = null, dtPh = null;
            string ngay_where = "1=1";
            string so_ct_where = "1=1";
            string ma_kh_where = "1=1";
            string ma_dvcs_where = "1=1";
            // A null or empty customer code adds no filter.
            if (!string.IsNullOrEmpty(_ma_kh))
                ma_kh_where += string.Format(" and ma_kh ='{0}'", SqlText.Escape(_ma_kh)); 
            // Both bounds are optional and independent, e.g. setting only Ngay_pn2 gives "1=1 and
            // ngay_ct <='...'" with no lower bound.
            if (_ngay_pn != Public.GetEmptyDate())
                ngay_where += string.Format(" and ngay_ct >='{0}'", Public.Convert_to_en_US(_ngay_pn));
            if (_ngay_pn2 != Public.GetEmptyDate())
                ngay_where += string.Format(" and ngay_ct <='{0}'", Public.Convert_to_en_US(_ngay_pn2));
            // Prefix match: VoucherNumber "PN01" gives "so_ct like 'PN01%'", which matches PN01
            // and PN015 alike.
            if (string.Compare(_so_pn, string.Empty) != 0)
                so_ct_where += string.Format(" and so_ct like '{0}%'", SqlText.Escape(_so_pn));
            // A null UnitCode compares as nonzero against string.Empty, and Escape(null) formats
            // as nothing, so the clause becomes "ma_dvcs like '%'", which still drops rows whose
            // ma_dvcs is NULL.
            if (string.Compare(_ma_dvcs, string.Empty) != 0)
                ma_dvcs_where += string.Format(" and ma_dvcs like '{0}%'", SqlText.Escape(_ma_dvcs));

            string sql = string.Format(" SELECT 0 as tag, stt_rec, so_ct , ngay_ct, ma_kh, ten_kh, dia_chi,  ma_nt, ty_gia, ma_nvbh, ma_nx");
            sql += string.Format(" FROM ph72 ");
            sql += string.Format(" WHERE {0} and {1} and {2} and {3}", ma_kh_where, ngay_where, so_ct_where, ma_dvcs_where);

            Sql.SQLRetrieve(Public.cn, sql, "phxx", ref dsData);

            dtPh = dsData.Tables["phxx"];

            string sql1 = string.Format(" SELECT 0 as tag, a.stt_rec, a.ngay_ct, a.so_ct , a.ma_vt, a.dvt,a.ma_kho, a.he_so, a.ma_thue");
            sql1 += string.Format(" ,a.so_luong as so_luong_mua, a.so_luong as so_luong_yc, a.gia_nt0, a.gia0, a.tien_nt0, a.tien0, a.so_luong, ");
            sql1 += string.Format(" a.tk_vt, b.ten_vt, a.ma_thue_nk, a.thue_suat_nk, a.tk_thue_nk, a.nk_nt, a.nk_nt, a.stt_rec_pr1, a.so_ct_pr1, a.ln_pr1, a.ln, a.gia_nt, a.gia, a.tien_nt, a.tien");
            sql1 += string.Format(" FROM ct72 a LEFT JOIN dmvt b ON a.ma_vt = b.ma_vt ");
            // Reusing the full header query as a subquery keeps the lines limited to exactly the
            // selected headers without sending an id list from the client.
            sql1 += string.Format(" WHERE stt_rec IN (SELECT stt_rec FROM ({0})a)", sql);

            Sql.SQLRetrieve(Public.cn, sql1, "ct72", ref dsData);

            dtCt = dsData.Tables["ct72"];

            // With createConstraints false, no unique or foreign-key constraint is added, so
            // duplicate header ids or lines without a header do not make Relations.Add throw;
            // callers walk lines through "rPh_Ct".
            DataRelation relation = new DataRelation("rPh_Ct", dtPh.Columns["stt_rec"], dtCt.Columns["stt_rec"], false);


            dsData.Relations.Add(relation);

            return dsData;
        }
    }
    /// <summary>
    /// Same two-step pattern as PurchaseReceiptDetailReport, but over ph71/ct71; headers also carry
    /// stt_rec_pr1 and so_ct_pr1, and lines carry discount and tax-rate columns instead of
    /// import-tax columns.
    /// </summary>
    public class Poctpna : BusinessTier
    {
        private string _so_pn;
        private string _ma_kh;
        private string _ma_dvcs;
        private DateTime _ngay_pn;
        private DateTime _ngay_pn2;

        public string UnitCode
        {
            get { return _ma_dvcs; }
            set { _ma_dvcs = value; }
        }
        public string CustomerCode
        {
            get { return _ma_kh; }
            set { _ma_kh = value; }
        }
        public string VoucherNumber
        {
            get { return _so_pn; }
            set { _so_pn = value; }
        }

        public DateTime Ngay_pn
        {
            get { return _ngay_pn; }
            set { _ngay_pn = value; }
        }

        public DateTime Ngay_pn2
        {
            get { return _ngay_pn2; }
            set { _ngay_pn2 = value; }
        }
        public Poctpna()
        {
            _so_pn = "";
        }

        public override DataSet ReadData()
        {
            DataSet dsData = new DataSet("ctrq2");
            DataTable dtCt = null, dtPh = null;
            string ngay_where = "1=1";
            string so_ct_where = "1=1";
            string ma_kh_where = "1=1";
            string ma_dvcs_where = "1=1";
            // Each optional filter is appended only when its value is set, so with no properties
            // set all four fragments stay "1=1" and every ph71 header is read.
            if (!string.IsNullOrEmpty(_ma_kh))
                ma_kh_where += string.Format(" and ma_kh ='{0}'", SqlText.Escape(_ma_kh));
            if (_ngay_pn != Public.GetEmptyDate())
                ngay_where += string.Format(" and ngay_ct >='{0}'", Public.Convert_to_en_US(_ngay_pn));
            if (_ngay_pn2 != Public.GetEmptyDate())
                ngay_where += string.Format(" and ngay_ct <='{0}'", Public.Convert_to_en_US(_ngay_pn2));
            if (string.Compare(_so_pn, string.Empty) != 0)
                so_ct_where += string.Format(" and so_ct like '{0}%'", SqlText.Escape(_so_pn));
            if (string.Compare(_ma_dvcs, string.Empty) != 0)
                ma_dvcs_where += string.Format(" and ma_dvcs like '{0}%'", SqlText.Escape(_ma_dvcs));

            string sql = string.Format(" SELECT 0 as tag, stt_rec, so_ct , ngay_ct, ma_kh, ten_kh, dia_chi, stt_rec_pr1, so_ct_pr1, ma_nt, ty_gia, ma_nvbh, ma_nx");
            sql += string.Format(" FROM ph71 ");
            sql += string.Format(" WHERE {0} and {1} and {2} and {3}", ma_kh_where, ngay_where, so_ct_where, ma_dvcs_where);

            Sql.SQLRetrieve(Public.cn, sql, "phxx", ref dsData);

            dtPh = dsData.Tables["phxx"];
            string sql1 = string.Format(" SELECT 0 as tag, a.stt_rec, a.ngay_ct, a.so_ct, a.ma_vt, a.dvt,a.ma_kho, a.he_so, a.ma_ck, a.pt_ck, a.ma_thue, a.thue_suat ");
            sql1 += string.Format(" ,a.so_luong as so_luong_mua, a.so_luong as so_luong_yc, a.gia_nt0, a.gia0, a.tien_nt0, a.tien0, a.so_luong, ");
            sql1 += string.Format(" a.tk_vt, b.ten_vt,  a.gia_nt, a.gia, a.tien_nt, a.tien, a.stt_rec_pr1, a.so_ct_pr1, a.ln_pr1, a.ln");
            sql1 += string.Format(" FROM ct71 a LEFT JOIN dmvt b ON a.ma_vt = b.ma_vt ");
            // The detail rows are limited to the headers chosen above by running the header query
            // again as a subquery.
            sql1 += string.Format(" WHERE stt_rec IN (SELECT stt_rec FROM ({0})a)", sql);

            Sql.SQLRetrieve(Public.cn, sql1, "ct71", ref dsData);

            dtCt = dsData.Tables["ct71"];

            // The relation is created without constraints, so orphaned or duplicated stt_rec
            // values do not raise an error.
            DataRelation relation = new DataRelation("rPh_Ct", dtPh.Columns["stt_rec"], dtCt.Columns["stt_rec"], false);

            dsData.Relations.Add(relation);

            return dsData;
        }
    }
    /// <summary>
    /// Collects lines from ctqtthm23 that still have a nonzero balance, grouped per source voucher
    /// line, and the ph96 headers they belong to.
    /// </summary>
    public class Inctto2 : BusinessTier {
        private string _ma_kh;
        private string _so_ct_rq;
        private DateTime _ngay_rq;
        /// <summary>
        /// Inclusive ngay_ct bounds; Public.GetEmptyDate() means no bound on that side.
        /// </summary>
        private DateTime _ngay_rq2;

        public string CustomerCode {
            get { return _ma_kh; }
            set { _ma_kh = value; }
        }

        public string RequestNumber {
            get { return _so_ct_rq; }
            set { _so_ct_rq = value; }
        }

        public DateTime Ngay_rq {
            get { return _ngay_rq; }
            set { _ngay_rq = value; }
        }

        public DateTime Ngay_rq2 {
            get { return _ngay_rq2; }
            set { _ngay_rq2 = value; }
        }

        /// <summary>
        /// RequestNumber starts as "" so that, unless set, no so_ct_rq2 filter is added.
        /// </summary>
        public Inctto2() {
            _so_ct_rq = "";
        }

        public override DataSet ReadData() {
            DataSet dsData = new DataSet("ctqtthm");
            DataTable dtCt = null, dtPh = null;
            string ngay_where = "1=1";
            string so_ct_where = "1=1";
            if (_ngay_rq != Public.GetEmptyDate())
                ngay_where += string.Format(" and ngay_ct >='{0}'", Public.Convert_to_en_US(_ngay_rq));
            if (_ngay_rq2 != Public.GetEmptyDate())
                ngay_where += string.Format(" and ngay_ct <='{0}'", Public.Convert_to_en_US(_ngay_rq2));
            // The request number is trimmed and matched anywhere in so_ct_rq2, e.g. " 12 " gives
            // "like '%12%'", which also matches RQ120.
            if (string.Compare(_so_ct_rq, string.Empty) != 0)
                so_ct_where += string.Format(" and so_ct_rq2 like '%{0}%'", SqlText.Escape(Strings.Trim(_so_ct_rq)));

            // The inner query filters raw rows by request number and then groups them per voucher
            // line, summing in and out quantities; so_luong is the net, e.g. rows (in 10, out 4)
            // and (in 0, out 6) net to 0 and are dropped by "so_luong <> 0". The date filter runs
            // in the outer query against the ph96 date joined in as c.ngay_ct.
            string sql = " SELECT 0 as tag, a.*, c.ngay_ct, d.ten_vt, d.tk_vt, d.tk_gv FROM ( ";
            sql += string.Format("SELECT stt_rec_vc as stt_rec, ln_vc, so_lenh_vc, ma_vt, dvt, loai_vt_xuat");
            sql += string.Format(",max(stt_rec_rq2) as stt_rec_rq2, max(ln_rq2) as ln_rq2, max(so_ct_rq2) as so_ct_rq2");
            sql += string.Format(",max(he_so) as he_so, max(ma_kho) as ma_kho, sum(sl_nhap_qt) as sl_nhap_qt, sum(sl_xuat_qt) as sl_xuat_qt, sum(sl_nhap_qt - sl_xuat_qt) as sl_con_lai, sum(sl_nhap_qt - sl_xuat_qt) as so_luong");
            // Only gia_nt is carried from the source rows; gia, tien_nt and tien come back as
            // constant 0.
            sql += string.Format(",max(ma_ck) as ma_ck, max(pt_ck) as pt_ck,max(ma_thue) as ma_thue, max(thue_suat) as thue_suat ,max(gia_nt) as gia_nt, 0 as gia, 0 as tien_nt, 0 as tien ");
            sql += string.Format(" FROM ctqtthm23 ");
            sql += string.Format(" WHERE {0}", so_ct_where);
            sql += string.Format(" GROUP BY stt_rec_vc, ln_vc, so_lenh_vc, ma_vt, dvt, loai_vt_xuat");
            sql += string.Format(") a LEFT JOIN ph96 c ON a.stt_rec = c.stt_rec LEFT JOIN dmvt d ON a.ma_vt = d.ma_vt");
            sql += string.Format(" WHERE so_luong <> 0 and {0}", ngay_where);
            sql += string.Format(" ORDER BY stt_rec, ln_vc, ma_vt");

            Sql.SQLRetrieve(Public.cn, sql, "ctqtthm", ref dsData);

            dtCt = dsData.Tables["ctqtthm"];

            // Headers are taken from ph96 for the stt_rec values in the detail result, and kept
            // only where the database function inlist accepts their status against '1,2'.
            string sql1 = string.Format(" SELECT 0 as tag, * ");
            sql1 += string.Format(" FROM ph96 ");
            sql1 += string.Format(" WHERE inlist(status,'1,2') and stt_rec IN (SELECT distinct stt_rec FROM ({0})a)", sql);

            Sql.SQLRetrieve(Public.cn, sql1, "phxx", ref dsData);

            dtPh = dsData.Tables["phxx"];

            // Detail rows whose header fails the status test stay in dtCt without a parent;
            // because constraints are off, this does not fail.
            DataRelation relation = new DataRelation("rPh_Ct", dtPh.Columns["stt_rec"], dtCt.Columns["stt_rec"], false);

            dsData.Relations.Add(relation);

            return dsData;
        }
    }

    /// <summary>
    /// Reads and saves one voucher as Ph86 headers with Ct86 lines and Ctserial, Ctlo and Ctvitri
    /// child rows, all tied to the header by stt_rec.
    /// </summary>
    public class Poctpxc : BusinessTier
    {
        public Poctpxc()
        {
        }

        /// <summary>
        /// Each table is read through its own Table tier. The four child filters repeat the header
        /// condition PhWhere, ordering and row limit as an IN subquery so that they return rows for
        /// the same headers. On success, the returned DataSet has all five tables related to Ph86
        /// and every row Unchanged.
        /// </summary>
        public override DataSet ReadData()
        {            
            DataSet ds = new DataSet("Poctpxc");
            DataTable ctTable = null;
            DataTable phTable = null;
            DataTable ctserial = null;
            DataTable ct_lo = null;
            DataTable ct_vitri = null;
            DataTier phTier = null;
            DataTier ctTier = null;
            DataTier serialTier = null;
            DataTier loTier = null;
            DataTier vitriTier = null;
            try
            {
                // Cleared first so that after the call Exception reflects only this read.
                Exception = null;

                phTier = new Table("Ph86");
                phTier.Group = this.PhGroup;
                phTier.Order = this.PhOrder;
                phTier.Where = this.PhWhere;
                phTier.First = this.First;
                // Both customer lookups read ten_kh from dmkh, one through ma_kh and one through
                // ma_kh2, and land under distinct names ten_kh0 and ten_kh20; the ma_gd lookup
                // joins on two columns and is limited to the current voucherlib.voucherlib.Ma_Ct.
                phTier.SetDataRelation("ten_kh", "ten_kh0", "dmkh", "ma_kh", "dmkh", "ma_kh", "Ph86", null, null, false);
                phTier.SetDataRelation("ten_kh", "ten_kh20", "dmkh2", "ma_kh", "dmkh", "ma_kh2", "Ph86", null, null, false);
                phTier.SetDataRelation("ten_nvbh", "ten_nvbh", "dmnvbh", "ma_nvbh", "dmnvbh", "ma_nvbh", "Ph86", null, null, false);
                phTier.SetDataRelation("ten_nx", "ten_nx", "dmnx", "ma_nx", "dmnx", "ma_nx", "Ph86", null, null, false);
                phTier.SetDataRelation("ten_gd", "ten_gd", "dmmagd", "ma_gd, ma_ct", "dmmagd", "ma_gd, ma_ct", "Ph86", "ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "'", null, true);

                phTable = phTier.ReadData();
                // The header key is stt_rec alone; Columns["Stt_Rec"] resolves case-insensitively
                // to the stt_rec column when the name is unique.
                phTable.PrimaryKey = new DataColumn[] { phTable.Columns["Stt_Rec"] };

                ctTier = new Table("Ct86");
                ctTier.Group = this.CtGroup;
                ctTier.Order = this.CtOrder;
                // When First is 0 or more, the subquery repeats the header ordering and LIMIT,
                // e.g. First 20 gives "... ORDER BY <Order> LIMIT 20)", so lines of headers past
                // the first 20 are not read; First 0 returns no lines, and a negative First means
                // no limit. The derived filter is also stored back into CtWhere.
                if (phTier.First >= 0)
                {
                    ctTier.Where = CtWhere = " stt_rec IN (SELECT stt_rec from ph86 where " + this.PhWhere + " ORDER BY " + phTier.Order + " LIMIT " + phTier.First + ")";
                }
                else
                {
                    ctTier.Where = CtWhere = " stt_rec IN (SELECT stt_rec from ph86 where " + this.PhWhere + " ORDER BY " + phTier.Order + ")";
                }
                ctTier.SetDataRelation("ten_vt, gia_ton, sua_tk_vt, weight, volume, lo_yn", "ten_vt, gia_ton, sua_tk_vt, weight, volume, lo_yn", "dmvt", "ma_vt", "dmvt", "ma_vt", "Ct86", null, null, false);
                ctTable = ctTier.ReadData();
                // Lines are keyed by (stt_rec, ln); a duplicate pair would throw here and be
                // caught below.
                ctTable.PrimaryKey = new DataColumn[] { ctTable.Columns["Stt_Rec"], ctTable.Columns["Ln"] };

                serialTier = new Table("Ctserial");
                // Same limit rule as for the lines, so serial rows match the header set read
                // above.
                if (phTier.First >= 0)
                {
                    serialTier.Where = " 1 = 1 AND stt_rec IN ( SELECT stt_rec FROM ph86 WHERE " + this.PhWhere + " ORDER BY " + phTier.Order + " LIMIT " + phTier.First + ")";
                }
                else
                {
                    serialTier.Where = " 1 = 1 AND stt_rec IN ( SELECT stt_rec FROM ph86 WHERE " + this.PhWhere + " ORDER BY " + phTier.Order + ")";
                }
                serialTier.SetDataRelation("ten_vt, so_ngay_bh", "ten_vt, so_ngay_bh", "dmvt", "ma_vt", "dmvt", "ma_vt", "Ctserial", null, null, false);
                ctserial = serialTier.ReadData();
                // Serial rows are keyed by header id, owning line (ln_item, which GetPrintSerial
                // joins to ct86.ln) and their own ln.
                ctserial.PrimaryKey = new DataColumn[] { ctserial.Columns["Stt_Rec"], ctserial.Columns["Ln_Item"], ctserial.Columns["Ln"] };

                loTier = new Table("Ctlo");
                // Lot rows use the same header subquery and limit rule as the lines.
                if (phTier.First >= 0)
                {
                    loTier.Where = " stt_rec IN ( SELECT stt_rec FROM ph86 WHERE " + this.PhWhere + " ORDER BY " + phTier.Order + " LIMIT " + phTier.First + ")";
                }
                else
                {
                    loTier.Where = "stt_rec IN ( SELECT stt_rec FROM ph86 WHERE " + this.PhWhere + " ORDER BY " + phTier.Order + ")";
                }
                ct_lo = loTier.ReadData();
                ct_lo.PrimaryKey = new DataColumn[] { ct_lo.Columns["Stt_Rec"], ct_lo.Columns["Ln_Item"], ct_lo.Columns["Ln"] };

                vitriTier = new Table("Ctvitri");
                // Location rows use the same header subquery and limit rule as the lines.
                if (phTier.First >= 0)
                {
                    vitriTier.Where = " stt_rec IN ( SELECT stt_rec FROM ph86 WHERE " + this.PhWhere + " ORDER BY " + phTier.Order + " LIMIT " + phTier.First + ")";
                }
                else
                {
                    vitriTier.Where = "stt_rec IN ( SELECT stt_rec FROM ph86 WHERE " + this.PhWhere + " ORDER BY " + phTier.Order + ")";
                }
                ct_vitri = vitriTier.ReadData();
                ct_vitri.PrimaryKey = new DataColumn[] { ct_vitri.Columns["Stt_Rec"], ct_vitri.Columns["Ln_Item"], ct_vitri.Columns["Ln"] };

                // All tables must belong to ds before the relations that span them can be added.
                ds.Tables.Add(ctTable);
                ds.Tables.Add(ctserial);
                ds.Tables.Add(ct_lo);
                ds.Tables.Add(ct_vitri);
                ds.Tables.Add(phTable);

                // These relations use the default createConstraints, so Relations.Add builds a
                // unique constraint on Ph86.stt_rec and a cascading foreign key on each child. Any
                // child row without a matching header then throws and lands in the catch. Deleting
                // a header row in the DataSet also deletes its child rows, which SaveData then
                // sends as deletions.
                DataRelation dataRelation_1 = new DataRelation("Ph_Ct", phTable.Columns["stt_rec"], ctTable.Columns["stt_rec"]);
                DataRelation dataRelation_2 = new DataRelation("Ph_Seri", phTable.Columns["stt_rec"], ctserial.Columns["stt_rec"]);
                DataRelation dataRelation_3 = new DataRelation("Ph_Lo", phTable.Columns["stt_rec"], ct_lo.Columns["stt_rec"]);
                DataRelation dataRelation_4 = new DataRelation("Ph_Vitri", phTable.Columns["stt_rec"], ct_vitri.Columns["stt_rec"]);
                ds.Relations.Add(dataRelation_1);
                ds.Relations.Add(dataRelation_2);
                ds.Relations.Add(dataRelation_3);
                ds.Relations.Add(dataRelation_4);

                // Added after loading, so every row holds DBNull in total until a caller fills it.
                ctTable.Columns.Add("total", typeof(decimal));

                // The reported count is the header tier's, not the line count.
                AffectedRecords = phTier.AffectedRecords;
                // Marks every loaded row Unchanged, so HasChanges in SaveData reflects only edits
                // made after this read.
                ds.AcceptChanges();
                return ds;

            }
            catch (Exception ex)
            {
                this.Exception = ex;
                this.AffectedRecords = 0;
                return ds;
            }
            finally
            {
                ctTier = null;
                ctTable = null;
                phTier = null;
                ctTable = null;
                ct_lo = null;
                loTier = null;
                ct_vitri = null;
                vitriTier = null;
            }
        }

        /// <summary>
        /// Changes are copied per table with GetChanges and written by a fresh Table tier each.
        /// Tier errors are then read back in the order lines, serials, lots, locations, header, and
        /// the first one found is rethrown into the catch, which stores it in Exception. On full
        /// success AffectedRecords ends as the header tier's count, because each check overwrites
        /// it.
        /// </summary>
        public override void SaveData(DataSet dsDataSet)
        {
            DataTable dataTable_ph;
            DataTier ctDataTier;
            DataTable dataTable_ct;
            DataTier serialDataTier;
            DataTable serialDataTable;
            DataTable lotDataTable;
            DataTier lotDataTier;
            DataTable vitri_DataTable;
            DataTier vitriDataTier;
            DataTier phDataTier;
            try
            {
                Exception = null;
                // A null DataSet or one without changes does nothing: Exception stays null and
                // AffectedRecords is not touched.
                if (dsDataSet != null)
                {
                    if (dsDataSet.HasChanges())
                    {
                        // GetChanges returns null for a table with no pending changes; a missing
                        // table name makes the indexer return null and the call throws, which the
                        // catch records.
                        dataTable_ph = dsDataSet.Tables["Ph86"].GetChanges();
                        dataTable_ct = dsDataSet.Tables["Ct86"].GetChanges();
                        serialDataTable = dsDataSet.Tables["Ctserial"].GetChanges();
                        lotDataTable = dsDataSet.Tables["Ctlo"].GetChanges();
                        vitri_DataTable = dsDataSet.Tables["Ctvitri"].GetChanges();

                        if (((dataTable_ct != null) || (dataTable_ph != null)) || ((serialDataTable != null) || (lotDataTable != null) || (vitri_DataTable != null)))
                        {
                            ctDataTier = new Table("Ct86");
                            serialDataTier = new Table("Ctserial");
                            lotDataTier = new Table("Ctlo");
                            vitriDataTier = new Table("Ctvitri");
                            phDataTier = new Table("Ph86");

                            // Saves run in a fixed order: header, lines, lots, locations, then
                            // serials. Posting runs only after all five have been written and
                            // checked, so postps sees the final detail rows.
                            if (dataTable_ph != null)
                            {
                                phDataTier.SaveData(dataTable_ph);
                            }

                            if (dataTable_ct != null)
                            {
                                ctDataTier.SaveData(dataTable_ct);
                            }

                            if (lotDataTable != null)
                            {
                                lotDataTier.SaveData(lotDataTable);                                
                            }

                            if (vitri_DataTable != null)
                            {
                                vitriDataTier.SaveData(vitri_DataTable);
                            }

                            if (serialDataTable != null) serialDataTier.SaveData(serialDataTable);

                            // Because all saves ran before any check, a failure found here leaves
                            // earlier-checked tables accepted while the failing table and the ones
                            // after it keep their pending changes.
                            if (ctDataTier.Exception != null)
                            {
                                AffectedRecords = 0;
                                throw ctDataTier.Exception;
                            }
                            else
                            {
                                AffectedRecords = ctDataTier.AffectedRecords;
                            }

                            // Accepting on the original table, not the change copy, marks its rows
                            // Unchanged and drops deleted rows, so a later SaveData does not send
                            // them again.
                            dsDataSet.Tables["Ct86"].AcceptChanges();

                            // Serial errors are checked second, even though serials were saved
                            // last.
                            if (serialDataTier.Exception != null)
                            {
                                AffectedRecords = 0;
                                throw serialDataTier.Exception;
                            }
                            else
                            {
                                AffectedRecords = serialDataTier.AffectedRecords;
                            }

                            dsDataSet.Tables["Ctserial"].AcceptChanges();

                            // Lot errors are checked after serial errors.
                            if (lotDataTier.Exception != null)
                            {
                                AffectedRecords = 0;
                                throw lotDataTier.Exception;
                            }
                            else
                            {
                                AffectedRecords = lotDataTier.AffectedRecords;
                            }

                            dsDataSet.Tables["Ctlo"].AcceptChanges();

                            // Location errors are checked after lot errors.
                            if (vitriDataTier.Exception != null)
                            {
                                AffectedRecords = 0;
                                throw vitriDataTier.Exception;
                            }
                            else
                            {
                                AffectedRecords = vitriDataTier.AffectedRecords;
                            }


                            dsDataSet.Tables["Ctvitri"].AcceptChanges();

                            // Header errors are checked last, after all detail tables have been
                            // accepted.
                            if (phDataTier.Exception != null)
                            {
                                AffectedRecords = 0;
                                throw phDataTier.Exception;
                            }
                            else
                            {
                                // This overwrite is what leaves AffectedRecords equal to the
                                // header count on success.
                                AffectedRecords = phDataTier.AffectedRecords;
                            }

                            // Each changed header row is posted only when every save succeeded.
                            if (dataTable_ph != null)
                                PostPS.Post(dataTable_ph);

                            // The header is accepted only after posting, so if a postps call
                            // throws, the header changes stay pending for a retry.
                            dsDataSet.Tables["Ph86"].AcceptChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Exception = ex;
            }
            finally
            {
                dataTable_ph = null;
                phDataTier = null;
                dataTable_ct = null;
                ctDataTier = null;
                serialDataTable = null;
                serialDataTier = null;
                lotDataTable = null;
                lotDataTier = null;
                vitri_DataTable = null;
                vitriDataTier = null;
            }
        }

        /// <summary>
        /// Returns one row per line of the given voucher, or one row per serial when the line has
        /// serials. For example, a line of quantity 3 with three serials of quantity 1 gives three
        /// rows of 1, and a line with no serials gives one row of 3. An unmatched join leaves
        /// so_seri_vt NULL, and NULL &lt;&gt; '' is not true, so the CASE falls back to the line
        /// quantity.
        /// </summary>
        public static DataView GetPrintSerial(string stt_rec)
        {
            string sqlPrintSerial = string.Format("select a.stt_rec,a.so_ct,a.ngay_ct,a.ma_vt,a.gia as gia,a.gia_nt as gia_nt,a.tien as tien,a.tien_nt as tien_nt, b.ten_vt,b.dvt,c.so_seri_vt as so_seri_vt,CASE When c.so_seri_vt <> '' THEN c.so_luong ELSE a.so_luong END As so_luong ");
            sqlPrintSerial += string.Format(" FROM ct86 a LEFT JOIN dmvt b ON a.ma_vt = b.ma_vt LEFT JOIN ctserial c ON a.stt_rec = c.stt_rec AND a.ma_vt = c.ma_vt AND a.ln = c.ln_item");
            sqlPrintSerial += string.Format(" where a.stt_rec = '{0}' ", SqlText.Escape(stt_rec));

            DataSet dsData = new DataSet();
            Sql.SQLRetrieve(Public.cn, sqlPrintSerial, "ctserial", ref dsData);
            DataView dvData = new DataView(dsData.Tables["ctserial"]);
            dvData.Sort = "ngay_ct, so_ct";
            return dvData;
        }

        /// <summary>
        /// Reads the ph71 header with the given id and returns its first row, or null when no row
        /// matches; the row belongs to a DataSet created in this call.
        /// </summary>
        public static DataRowView GetDataFromPNA(string pstt_rec)
        {
            string sql = "SELECT * FROM PH71";
            sql += " WHERE stt_rec = '" + SqlText.Escape(pstt_rec) + "' ";
            DataSet dsData = new DataSet();
            Sql.SQLRetrieve(Public.cn,sql, "ph71", ref dsData);
            DataTable dtNhap = dsData.Tables["ph71"];
            DataView phView = new DataView(dtNhap);
            if (phView != null)
                if(phView.Count > 0)
                    return phView[0];
            return null;
        }


    }

    /// <summary>
    /// Lists ct67 lines whose ordered quantity is not yet fully approved, together with their ph67
    /// headers, optionally narrowed by the transaction type of the voucher currently open in
    /// voucherlib.
    /// </summary>
    public class Poctrq2 : BusinessTier {
        private string _ma_kh;
        private string _so_ct_rq;
        private DateTime _ngay_rq;
        /// <summary>
        /// Inclusive ngay_ct bounds; Public.GetEmptyDate() means that side is unbounded.
        /// </summary>
        private DateTime _ngay_rq2;

        public string CustomerCode {
            get { return _ma_kh; }
            set { _ma_kh = value; }
        }

        public string RequestNumber {
            get { return _so_ct_rq; }
            set { _so_ct_rq = value; }
        }

        public DateTime Ngay_rq {
            get { return _ngay_rq; }
            set { _ngay_rq = value; }
        }

        public DateTime Ngay_rq2 {
            get { return _ngay_rq2; }
            set { _ngay_rq2 = value; }
        }

        public Poctrq2() {
            _so_ct_rq = "";
        }

        public override DataSet ReadData() {
            DataSet dsData = new DataSet("ctqtthm");
            DataTable dtCt = null, dtPh = null;
            string ngay_where = "1=1";
            string so_ct_where = "1=1";
            if (_ngay_rq != Public.GetEmptyDate())
                ngay_where += string.Format(" and ngay_ct >='{0}'", Public.Convert_to_en_US(_ngay_rq));
            if (_ngay_rq2 != Public.GetEmptyDate())
                ngay_where += string.Format(" and ngay_ct <='{0}'", Public.Convert_to_en_US(_ngay_rq2));
            // The trimmed request number is matched anywhere in so_ct, e.g. "7" also matches RQ17
            // and RQ70.
            if (string.Compare(_so_ct_rq, string.Empty) != 0)
                so_ct_where += string.Format(" and so_ct like '%{0}%'", SqlText.Escape(Strings.Trim(_so_ct_rq)));
            string so_lenh_where = "1=1";
            // The transaction type of the open voucher header selects which request type is
            // offered: 2 keeps requests with ma_gd 2, 4 keeps requests with ma_gd 1, and any other
            // value adds no filter.
            int ma_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
            if (ma_gd == 2)
            {
                so_lenh_where += " and ma_gd = 2";
            }
            if (ma_gd == 4)
            {
                so_lenh_where += " and ma_gd = 1";
            }
            string sql = " SELECT 0 as tag, a.*, c.ngay_ct, d.ten_vt, d.tk_vt, d.tk_gv FROM ( ";
            // Rows are grouped per request line; sl_con_lai and so_luong are both sum(so_luong -
            // sl_duyet), e.g. 10 ordered and 7 approved leaves 3, while a fully approved line nets
            // 0 and is removed by the outer "so_luong <> 0".
            sql += string.Format("SELECT stt_rec, ln, so_ct, ma_vt, dvt, loai_vt_xuat, max(he_so) as he_so, max(ma_kho) as ma_kho, sum(so_luong) as sl_nhap_qt, sum(sl_duyet) as sl_xuat_qt, sum(so_luong - sl_duyet) as sl_con_lai, sum(so_luong - sl_duyet) as so_luong,max(ma_ck) as ma_ck, max(pt_ck) as pt_ck,max(ma_thue) as ma_thue, max(thue_suat) as thue_suat, max(gia_nt0) as gia_nt0, max(gia0) as gia0, max(tien_nt0) as tien_nt0, max(tien0) as tien0, max(gia_nt) as gia_nt, max(gia) as gia, max(tien_nt) as tien_nt, max(tien) as tien, po_khsx, dau_tuan  ");
            sql += string.Format(" FROM ct67 ");
            sql += string.Format(" WHERE {0}", so_ct_where);
            sql += string.Format(" GROUP BY stt_rec, ln, so_ct, ma_vt, dvt, loai_vt_xuat, po_khsx, dau_tuan");
            sql += string.Format(") a LEFT JOIN ph67 c ON a.stt_rec = c.stt_rec LEFT JOIN dmvt d ON a.ma_vt = d.ma_vt");
            // The date and transaction-type filters run in the outer query, after joining ph67, so
            // they test header columns rather than raw ct67 rows.
            sql += string.Format(" WHERE so_luong <> 0 and {0} and {1} ", ngay_where, so_lenh_where);

            Sql.SQLRetrieve(Public.cn, sql, "ct67", ref dsData);

            dtCt = dsData.Tables["ct67"];

            // The header exposes ma_nvyc again under the name ma_nvbh; rows pass only where the
            // database function inlist accepts status against '4,3', and the same type filter is
            // applied again here.
            string sql1 = string.Format(" SELECT 0 as tag, ma_nvyc as ma_nvbh, stt_rec_dh, so_dh, * ");
            sql1 += string.Format(" FROM ph67 ");
            sql1 += string.Format(" WHERE inlist(status,'4,3') and {1} and stt_rec IN (SELECT distinct stt_rec FROM ({0})a)", sql, so_lenh_where);

            Sql.SQLRetrieve(Public.cn, sql1, "phxx", ref dsData);

            dtPh = dsData.Tables["phxx"];

            // The relation is created without constraints, so detail rows whose header was dropped
            // by the status filter stay as orphans without error.
            DataRelation relation = new DataRelation("rPh_Ct", dtPh.Columns["stt_rec"], dtCt.Columns["stt_rec"], false);

            dsData.Relations.Add(relation);

            return dsData;
        }

        public void ReadData2()
        {
        }
    }
}

namespace FA.Data
{
    /// <summary>
    /// In this document it is used only through the static Post; the instance constructor and the
    /// empty ConstructDataAdapter override are not called here.
    /// </summary>
    public class PostPS : DataTier
    {
        public PostPS(string tablename) : base(tablename)
        {

        }
        protected override void ConstructDataAdapter()
        {


        }
        /// <summary>
        /// Calls the database function postps once for each row in the given changes table, in row
        /// order; a deleted row is posted by its original id, which removes its ledger rows.
        /// </summary>
        public static void Post(DataTable dtPh)
        {
            string stt_rec = "";
            foreach (DataRow dr in dtPh.Rows)
            {
                // Reading the current version of a deleted row throws
                // DeletedRowInaccessibleException, so the Original version supplies its id.
                stt_rec = System.Convert.ToString(dr.RowState == DataRowState.Deleted ? dr["stt_rec", DataRowVersion.Original] : dr["stt_rec"]);
                // Each id is escaped and sent as its own statement, so rows posted before a
                // failing call stay posted.
                Sql.SQLExecute(Public.cn, string.Format("SELECT postps('{0}')", SqlText.Escape(stt_rec)));
            }
        }
    }

    /// <summary>
    /// Doubles single quotes so a value stays inside one quoted SQL literal, e.g. O'Hara becomes
    /// O''Hara; % and _ are left as they are, so in LIKE filters they still act as wildcards.
    /// </summary>
    internal static class SqlText
    {
        internal static string Escape(string value)
        {
            // Null passes through as null, which string.Format then writes as nothing.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}

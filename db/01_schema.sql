-- Schema of the issue-voucher program (voucher type PXC): business tables, system tables,
-- the view `columns` and the SQL functions inlist, postps and updatestatus.
-- Run by db/create.sh on an empty database. No foreign keys: the program deletes header rows
-- before their lines.
SET client_encoding = 'UTF8';
SET client_min_messages = warning;

-- ---------------------------------------------------------------------------------------------
-- Issue voucher: header ph86, lines ct86, serials ctserial, lots ctlo, locations ctvitri
-- ---------------------------------------------------------------------------------------------
CREATE TABLE ph86 (
    stt_rec            varchar(13) PRIMARY KEY,
    ma_ct              varchar(3),
    ma_dvcs            varchar(8),
    so_ct              varchar(12),
    ngay_ct            date,
    ngay_lct           date,
    status             varchar(1) DEFAULT '0',
    ma_gd              numeric(2,0) DEFAULT 0,
    loai_xuat          numeric(1,0) DEFAULT 0,
    ma_kh              varchar(16),
    ten_kh             varchar(128),
    dia_chi            varchar(200),
    ong_ba             varchar(100),
    ma_kh2             varchar(16),
    ten_kh2            varchar(128),
    dia_chi2           varchar(200),
    ong_ba2            varchar(100),
    ma_so_thue2        varchar(20),
    ong_ba3            varchar(100),
    dia_chi3           varchar(200),
    ma_kho             varchar(16),
    ma_nx              varchar(16),
    ma_nvbh            varchar(16),
    ma_tt              varchar(16),
    ngay_tt            date,
    ngay_tt_ck         date,
    pt_tt_ck           numeric(18,4) DEFAULT 0,
    dien_giai          varchar(256),
    ghi_chu            varchar(256),
    so_seri            varchar(20),
    mau_bc             varchar(16),
    tk_thue            varchar(16),
    thue_suat          numeric(18,4) DEFAULT 0,
    khong_hop_le_thue  smallint DEFAULT 0,
    ma_nt              varchar(3),
    ty_gia             numeric(18,4) DEFAULT 0,
    ma_bang_gia        varchar(8),
    ma_httt            varchar(16),
    ma_htvc            varchar(16),
    ngay_nh            date,
    thoi_gian_ch       date,
    ngay_de_nghi_nh    date,
    ngay_hua_nh        date,
    t_so_luong         numeric(18,3) NOT NULL DEFAULT 0,
    t_tien             numeric(18,2) NOT NULL DEFAULT 0,
    t_tien_nt          numeric(18,2) NOT NULL DEFAULT 0,
    t_ck               numeric(18,2) NOT NULL DEFAULT 0,
    t_ck_nt            numeric(18,2) NOT NULL DEFAULT 0,
    t_thue             numeric(18,2) NOT NULL DEFAULT 0,
    t_thue_nt          numeric(18,2) NOT NULL DEFAULT 0,
    t_tt               numeric(18,2) NOT NULL DEFAULT 0,
    t_tt_nt            numeric(18,2) NOT NULL DEFAULT 0,
    user_id0           integer DEFAULT 0
);
CREATE SEQUENCE stt_rec_seq;  -- stt_rec of new vouchers (voucher engine)

CREATE TABLE ct86 (
    stt_rec       varchar(13) NOT NULL,
    ln            integer NOT NULL,
    ma_ct         varchar(3),
    so_ct         varchar(12),
    ngay_ct       date,
    ma_vt         varchar(16),
    dvt           varchar(10),
    he_so         numeric(18,6) DEFAULT 0,
    loai_vt_xuat  varchar(8),
    ma_kho        varchar(16),
    ma_lo         varchar(16),
    tk_vt         varchar(16),
    so_luong      numeric(18,3) DEFAULT 0,
    so_luong0     numeric(18,3) DEFAULT 0,
    so_luong1     numeric(18,3) DEFAULT 0,
    ton13         numeric(18,3) DEFAULT 0,
    gia_nt0       numeric(18,4) DEFAULT 0,
    gia0          numeric(18,4) DEFAULT 0,
    tien_nt0      numeric(18,2) DEFAULT 0,
    tien0         numeric(18,2) DEFAULT 0,
    gia_nt        numeric(18,4) DEFAULT 0,
    gia           numeric(18,4) DEFAULT 0,
    tien_nt       numeric(18,2) DEFAULT 0,
    tien          numeric(18,2) DEFAULT 0,
    px_gia_dd     smallint DEFAULT 0,
    ma_ck         varchar(8),
    pt_ck         numeric(18,4) DEFAULT 0,
    ck_nt         numeric(18,2) DEFAULT 0,
    ck            numeric(18,2) DEFAULT 0,
    tk_ck         varchar(16),
    ma_thue       varchar(8),
    thue_suat     numeric(18,4) DEFAULT 0,
    thue_nt       numeric(18,2) DEFAULT 0,
    thue          numeric(18,2) DEFAULT 0,
    tk_thue       varchar(16),
    ma_thue_nk    varchar(8),
    thue_suat_nk  numeric(18,4) DEFAULT 0,
    nk_nt         numeric(18,2) DEFAULT 0,
    nk            numeric(18,2) DEFAULT 0,
    po_khsx       varchar(32),
    dau_tuan      varchar(32),
    stt_rec_rq2   varchar(13),
    so_ct_rq2     varchar(12),
    ln_rq2        integer DEFAULT 0,
    stt_rec_vc    varchar(13),
    so_lenh_vc    varchar(12),
    ln_vc         integer DEFAULT 0,
    stt_rec_pr1   varchar(13),
    so_ct_pr1     varchar(12),
    ln_pr1        integer DEFAULT 0,
    stt_rec_pna   varchar(13),
    so_ct_pna     varchar(12),
    ln_pna        integer DEFAULT 0,
    stt_rec_pnb   varchar(13),
    so_ct_pnb     varchar(12),
    ln_pnb        integer DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);
CREATE INDEX ct86_rq2 ON ct86 (stt_rec_rq2, ln_rq2);

CREATE TABLE ctserial (
    stt_rec     varchar(13) NOT NULL,
    ln_item     integer NOT NULL,
    ln          integer NOT NULL,
    nxt         smallint DEFAULT 0,
    ma_gd       numeric(2,0) DEFAULT 0,
    ma_dvcs     varchar(8),
    ma_kh       varchar(16),
    ma_ct       varchar(3),
    so_ct       varchar(12),
    ngay_ct     date,
    ma_vt       varchar(16),
    dvt         varchar(10),
    ma_kho      varchar(16),
    so_seri_vt  varchar(50),
    so_luong    numeric(18,3) DEFAULT 0,
    PRIMARY KEY (stt_rec, ln_item, ln)
);

CREATE TABLE ctlo (
    stt_rec    varchar(13) NOT NULL,
    ln_item    integer NOT NULL,
    ln         integer NOT NULL,
    nxt        smallint DEFAULT 0,
    ma_kho     varchar(16),
    ma_vt      varchar(16),
    ma_lo      varchar(16),
    ma_vi_tri  varchar(16),
    dvt        varchar(10),
    po_khsx    varchar(32),
    dau_tuan   varchar(32),
    he_so      numeric(18,6) DEFAULT 0,
    so_luong   numeric(18,3) DEFAULT 0,
    gia_nt     numeric(18,4) DEFAULT 0,
    gia        numeric(18,4) DEFAULT 0,
    tien_nt    numeric(18,2) DEFAULT 0,
    tien       numeric(18,2) DEFAULT 0,
    ma_kh      varchar(16),
    ngay_nhap  date,
    ngay_bdsd  date,
    ngay_hhsd  date,
    ngay_sx    date,
    ton13      numeric(18,3) DEFAULT 0,
    ton14      numeric(18,3) DEFAULT 0,
    ton_lk     numeric(18,3) DEFAULT 0,
    ok_yn      smallint DEFAULT 0,
    PRIMARY KEY (stt_rec, ln_item, ln)
);

CREATE TABLE ctvitri (
    stt_rec    varchar(13) NOT NULL,
    ln_item    integer NOT NULL,
    ln         integer NOT NULL,
    nxt        smallint DEFAULT 0,
    ma_kho     varchar(16),
    ma_vt      varchar(16),
    ma_lo      varchar(16),
    ma_vi_tri  varchar(16),
    dvt        varchar(10),
    he_so      numeric(18,6) DEFAULT 0,
    so_luong   numeric(18,3) DEFAULT 0,
    PRIMARY KEY (stt_rec, ln_item, ln)
);

-- ---------------------------------------------------------------------------------------------
-- Source vouchers the lines are taken from
-- ---------------------------------------------------------------------------------------------
-- Issue requests (RQ2). Status: 3 none taken, 4 partly, 5 fully (updatestatus).
CREATE TABLE ph67 (
    stt_rec     varchar(13) PRIMARY KEY,
    ma_ct       varchar(3),
    ma_dvcs     varchar(8),
    so_ct       varchar(12),
    ngay_ct     date,
    status      varchar(1) DEFAULT '0',
    ma_gd       numeric(2,0) DEFAULT 0,
    ma_kh       varchar(16),
    ten_kh      varchar(128),
    dia_chi     varchar(200),
    dien_giai   varchar(256),
    ma_nvyc     varchar(16),
    stt_rec_dh  varchar(13),
    so_dh       varchar(12)
);

CREATE TABLE ct67 (
    stt_rec       varchar(13) NOT NULL,
    ln            integer NOT NULL,
    so_ct         varchar(12),
    ma_vt         varchar(16),
    dvt           varchar(10),
    he_so         numeric(18,6) DEFAULT 0,
    loai_vt_xuat  varchar(8),
    ma_kho        varchar(16),
    tk_vt         varchar(16),
    so_luong      numeric(18,3) DEFAULT 0,
    sl_duyet      numeric(18,3) DEFAULT 0,
    gia_nt0       numeric(18,4) DEFAULT 0,
    gia0          numeric(18,4) DEFAULT 0,
    tien_nt0      numeric(18,2) DEFAULT 0,
    tien0         numeric(18,2) DEFAULT 0,
    gia_nt        numeric(18,4) DEFAULT 0,
    gia           numeric(18,4) DEFAULT 0,
    tien_nt       numeric(18,2) DEFAULT 0,
    tien          numeric(18,2) DEFAULT 0,
    ma_ck         varchar(8),
    pt_ck         numeric(18,4) DEFAULT 0,
    ck_nt         numeric(18,2) DEFAULT 0,
    ck            numeric(18,2) DEFAULT 0,
    ma_thue       varchar(8),
    thue_suat     numeric(18,4) DEFAULT 0,
    thue_nt       numeric(18,2) DEFAULT 0,
    thue          numeric(18,2) DEFAULT 0,
    po_khsx       varchar(32),
    dau_tuan      varchar(32),
    PRIMARY KEY (stt_rec, ln)
);

-- Transport orders (PR1). The customer name comes from dmkh (join), the item name from ct77.
CREATE TABLE ph77 (
    stt_rec    varchar(13) PRIMARY KEY,
    ma_ct      varchar(3),
    ma_dvcs    varchar(8),
    so_ct      varchar(12),
    ngay_ct    date,
    status     varchar(1) DEFAULT '0',
    ma_kh      varchar(16),
    dia_chi    varchar(200),
    dien_giai  varchar(256)
);

CREATE TABLE ct77 (
    stt_rec       varchar(13) NOT NULL,
    ln            integer NOT NULL,
    so_ct         varchar(12),
    ma_vt         varchar(16),
    ten_vt        varchar(128),
    dvt           varchar(10),
    he_so         numeric(18,6) DEFAULT 0,
    loai_vt_xuat  varchar(8),
    ma_kho        varchar(16),
    tk_vt         varchar(16),
    so_luong      numeric(18,3) DEFAULT 0,
    gia_nt        numeric(18,4) DEFAULT 0,
    gia           numeric(18,4) DEFAULT 0,
    tien_nt       numeric(18,2) DEFAULT 0,
    tien          numeric(18,2) DEFAULT 0,
    ma_ck         varchar(8),
    pt_ck         numeric(18,4) DEFAULT 0,
    ma_thue       varchar(8),
    thue_suat     numeric(18,4) DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);

-- Purchase receipts (PNA); also the purchase-price source (last price of an item).
CREATE TABLE ph71 (
    stt_rec      varchar(13) PRIMARY KEY,
    ma_ct        varchar(3),
    ma_dvcs      varchar(8),
    so_ct        varchar(12),
    ngay_ct      date,
    status       varchar(1) DEFAULT '0',
    ma_kh        varchar(16),
    ten_kh       varchar(128),
    dia_chi      varchar(200),
    dien_giai    varchar(256),
    stt_rec_pr1  varchar(13),
    so_ct_pr1    varchar(12),
    ma_nt        varchar(3),
    ty_gia       numeric(18,4) DEFAULT 0,
    ma_nvbh      varchar(16),
    ma_nx        varchar(16)
);

CREATE TABLE ct71 (
    stt_rec      varchar(13) NOT NULL,
    ln           integer NOT NULL,
    so_ct        varchar(12),
    ngay_ct      date,
    ma_vt        varchar(16),
    dvt          varchar(10),
    he_so        numeric(18,6) DEFAULT 0,
    ma_kho       varchar(16),
    tk_vt        varchar(16),
    so_luong     numeric(18,3) DEFAULT 0,
    gia_nt0      numeric(18,4) DEFAULT 0,
    gia0         numeric(18,4) DEFAULT 0,
    tien_nt0     numeric(18,2) DEFAULT 0,
    tien0        numeric(18,2) DEFAULT 0,
    gia_nt       numeric(18,4) DEFAULT 0,
    gia          numeric(18,4) DEFAULT 0,
    tien_nt      numeric(18,2) DEFAULT 0,
    tien         numeric(18,2) DEFAULT 0,
    ma_ck        varchar(8),
    pt_ck        numeric(18,4) DEFAULT 0,
    ck_nt        numeric(18,2) DEFAULT 0,
    ck           numeric(18,2) DEFAULT 0,
    ma_thue      varchar(8),
    thue_suat    numeric(18,4) DEFAULT 0,
    thue_nt      numeric(18,2) DEFAULT 0,
    thue         numeric(18,2) DEFAULT 0,
    stt_rec_pr1  varchar(13),
    so_ct_pr1    varchar(12),
    ln_pr1       integer DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);

-- Import receipts (PNB), with import duty.
CREATE TABLE ph72 (
    stt_rec    varchar(13) PRIMARY KEY,
    ma_ct      varchar(3),
    ma_dvcs    varchar(8),
    so_ct      varchar(12),
    ngay_ct    date,
    status     varchar(1) DEFAULT '0',
    ma_kh      varchar(16),
    ten_kh     varchar(128),
    dia_chi    varchar(200),
    dien_giai  varchar(256),
    ma_nt      varchar(3),
    ty_gia     numeric(18,4) DEFAULT 0,
    ma_nvbh    varchar(16),
    ma_nx      varchar(16)
);

CREATE TABLE ct72 (
    stt_rec       varchar(13) NOT NULL,
    ln            integer NOT NULL,
    so_ct         varchar(12),
    ngay_ct       date,
    ma_vt         varchar(16),
    dvt           varchar(10),
    he_so         numeric(18,6) DEFAULT 0,
    ma_kho        varchar(16),
    tk_vt         varchar(16),
    so_luong      numeric(18,3) DEFAULT 0,
    gia_nt0       numeric(18,4) DEFAULT 0,
    gia0          numeric(18,4) DEFAULT 0,
    tien_nt0      numeric(18,2) DEFAULT 0,
    tien0         numeric(18,2) DEFAULT 0,
    gia_nt        numeric(18,4) DEFAULT 0,
    gia           numeric(18,4) DEFAULT 0,
    tien_nt       numeric(18,2) DEFAULT 0,
    tien          numeric(18,2) DEFAULT 0,
    ma_thue       varchar(8),
    thue_suat     numeric(18,4) DEFAULT 0,
    thue_nt       numeric(18,2) DEFAULT 0,
    thue          numeric(18,2) DEFAULT 0,
    ma_thue_nk    varchar(8),
    thue_suat_nk  numeric(18,4) DEFAULT 0,
    tk_thue_nk    varchar(16),
    nk_nt         numeric(18,2) DEFAULT 0,
    nk            numeric(18,2) DEFAULT 0,
    stt_rec_pr1   varchar(13),
    so_ct_pr1     varchar(12),
    ln_pr1        integer DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);

-- Transport vouchers (TO2) and their received/issued quantities.
CREATE TABLE ph96 (
    stt_rec    varchar(13) PRIMARY KEY,
    ma_ct      varchar(3),
    ma_dvcs    varchar(8),
    so_ct      varchar(12),
    ngay_ct    date,
    status     varchar(1) DEFAULT '0',
    ma_kh      varchar(16),
    ten_kh     varchar(128),
    dia_chi    varchar(200),
    dien_giai  varchar(256)
);

CREATE TABLE ctqtthm23 (
    stt_rec       varchar(13) NOT NULL,
    ln            integer NOT NULL,
    stt_rec_vc    varchar(13),
    ln_vc         integer DEFAULT 0,
    so_lenh_vc    varchar(12),
    stt_rec_rq2   varchar(13),
    ln_rq2        integer DEFAULT 0,
    so_ct_rq2     varchar(12),
    ma_vt         varchar(16),
    dvt           varchar(10),
    he_so         numeric(18,6) DEFAULT 0,
    loai_vt_xuat  varchar(8),
    ma_kho        varchar(16),
    sl_nhap_qt    numeric(18,3) DEFAULT 0,
    sl_xuat_qt    numeric(18,3) DEFAULT 0,
    gia_nt        numeric(18,4) DEFAULT 0,
    ma_ck         varchar(8),
    pt_ck         numeric(18,4) DEFAULT 0,
    ma_thue       varchar(8),
    thue_suat     numeric(18,4) DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);

-- ---------------------------------------------------------------------------------------------
-- Catalogs
-- ---------------------------------------------------------------------------------------------
CREATE TABLE dmvt (
    ma_vt       varchar(16) PRIMARY KEY,
    ten_vt      varchar(128),
    dvt         varchar(10),
    tk_vt       varchar(16),
    tk_gv       varchar(16),
    gia_mua     numeric(18,4) DEFAULT 0,
    gia_ton     numeric(18,4) DEFAULT 0,
    vt_ton_kho  smallint DEFAULT 1,
    sua_tk_vt   smallint DEFAULT 0,
    lo_yn       smallint DEFAULT 0,
    seri_yn     smallint DEFAULT 0,  -- 1: serial-managed, a ctserial row per base unit issued
    weight      numeric(18,3) DEFAULT 0,
    volume      numeric(18,3) DEFAULT 0,
    so_ngay_bh  integer DEFAULT 0
);

CREATE TABLE dmqddvt (
    ma_vt  varchar(16) NOT NULL,
    dvt    varchar(10) NOT NULL,
    he_so  numeric(18,6) DEFAULT 1,
    PRIMARY KEY (ma_vt, dvt)
);

CREATE TABLE dmmack (
    ma_ck     varchar(8) PRIMARY KEY,
    ten_ck    varchar(128),
    pt_ck     numeric(18,4) DEFAULT 0,
    tk_ck_co  varchar(16)
);

CREATE TABLE dmthue (
    ma_thue     varchar(8) PRIMARY KEY,
    ten_thue    varchar(128),
    thue_suat   numeric(18,4) DEFAULT 0,
    tk_thue_no  varchar(16)
);

CREATE TABLE dmkh (
    ma_kh       varchar(16) PRIMARY KEY,
    ten_kh      varchar(128),
    dia_chi     varchar(200),
    ma_so_thue  varchar(20),
    ong_ba      varchar(100),
    cc_yn       smallint DEFAULT 1
);

-- Issue reasons; ma_nx equals the account tk.
CREATE TABLE dmnx (
    ma_nx   varchar(16) PRIMARY KEY,
    ten_nx  varchar(128),
    tk      varchar(16),
    ten_tk  varchar(128)
);

CREATE TABLE dmtt (
    ma_tt      varchar(16) PRIMARY KEY,
    ten_tt     varchar(128),
    han_tt     integer DEFAULT 0,
    pt_gg      numeric(18,4) DEFAULT 0,
    han_tt_gg  integer DEFAULT 0
);

CREATE TABLE dmnvbh (
    ma_nvbh    varchar(16) PRIMARY KEY,
    ten_nvbh   varchar(128),
    ten_nvbh2  varchar(128)
);

CREATE TABLE dmkho (
    ma_kho   varchar(16) PRIMARY KEY,
    ten_kho  varchar(128),
    ma_dvcs  varchar(8)
);

CREATE TABLE dmmauvatin (
    mau_bc   varchar(16) PRIMARY KEY,
    ten_mau  varchar(128)
);

-- Transaction types by voucher type (lookup name dmgd).
CREATE TABLE dmmagd (
    ma_ct    varchar(3) NOT NULL,
    ma_gd    numeric(2,0) NOT NULL,
    ten_gd   varchar(128),
    ten_gd2  varchar(128),
    PRIMARY KEY (ma_ct, ma_gd)
);

-- ---------------------------------------------------------------------------------------------
-- System tables (read by the FA libraries exactly as named here)
-- ---------------------------------------------------------------------------------------------
CREATE TABLE options (
    name   varchar(40) PRIMARY KEY,
    value  varchar(200)
);

CREATE TABLE messages (
    sysid   varchar(20),
    id      varchar(10),
    text_v  text,
    text_e  text,
    PRIMARY KEY (sysid, id)
);

CREATE TABLE sysmessages (
    id      varchar(10) PRIMARY KEY,
    text_v  text,
    text_e  text
);

CREATE TABLE users (
    user_id    integer PRIMARY KEY,
    user_name  varchar(30) UNIQUE NOT NULL,
    password   varchar(64) NOT NULL,
    ma_dvcs    varchar(8),
    is_admin   smallint DEFAULT 0
);

CREATE TABLE rights (
    user_id     integer,
    sysid       varchar(20),
    right_name  varchar(20),
    PRIMARY KEY (user_id, sysid, right_name)
);

CREATE TABLE dmdvcs (
    ma_dvcs   varchar(8) PRIMARY KEY,
    ten_dvcs  varchar(100)
);

CREATE TABLE dmct (
    ma_ct        varchar(3) PRIMARY KEY,
    ten_ct       varchar(100),
    tieu_de_ct   varchar(100),
    tieu_de_ct2  varchar(100),
    so_ct        varchar(12) DEFAULT '',
    m_sl_ct0     integer DEFAULT 100,
    m_ngay_ct    smallint DEFAULT 1,
    so_lien      integer DEFAULT 2
);

CREATE TABLE menus (
    sysid     varchar(20),
    ord       integer,
    text_v    varchar(80),
    text_e    varchar(80),
    shortcut  varchar(20) DEFAULT '',
    command   varchar(60),
    PRIMARY KEY (sysid, ord)
);

CREATE TABLE griddef (
    grid_id    varchar(30),
    ord        integer,
    field      varchar(30),
    caption_v  varchar(80),
    caption_e  varchar(80),
    width      integer DEFAULT 80,
    style      varchar(20) DEFAULT '',
    editable   smallint DEFAULT 0,
    visible    smallint DEFAULT 1,
    PRIMARY KEY (grid_id, ord)
);

CREATE TABLE lookupdef (
    name        varchar(20) PRIMARY KEY,
    table_name  varchar(30),
    key_field   varchar(30),
    name_field  varchar(30),
    columns     varchar(300)
);

CREATE TABLE statuses (
    ma_ct   varchar(3),
    status  varchar(1),
    text_v  varchar(60),
    text_e  varchar(60),
    PRIMARY KEY (ma_ct, status)
);

CREATE TABLE actions (
    ma_ct   varchar(3),
    action  varchar(1),
    text_v  varchar(60),
    text_e  varchar(60),
    PRIMARY KEY (ma_ct, action)
);

CREATE TABLE reports (
    sysid     varchar(20),
    rep_id    varchar(3),
    rep_file  varchar(40),
    title_v   varchar(100),
    title_e   varchar(100),
    PRIMARY KEY (sysid, rep_id)
);

CREATE TABLE vdefaults (
    ma_dvcs        varchar(8),
    ma_ct          varchar(3),
    ma_nx          varchar(16),
    ma_ck          varchar(8),
    ma_thue        varchar(8),
    ds_kho13       varchar(100),
    st_recalc      smallint DEFAULT 0,
    allow_xuat_am  smallint DEFAULT 1,
    check_seri     smallint DEFAULT 0,
    PRIMARY KEY (ma_dvcs, ma_ct)
);

CREATE TABLE dmnt (
    ma_nt    varchar(3) PRIMARY KEY,
    ten_nt   varchar(60),
    ten_nt2  varchar(60)
);

CREATE TABLE dmtgnt (
    ma_nt    varchar(3),
    ngay_ct  date,
    ty_gia   numeric(18,4),
    PRIMARY KEY (ma_nt, ngay_ct)
);

-- Stock ledger; opening balances are rows with ma_ct = 'OB'.
CREATE TABLE stledger (
    stt_rec  varchar(13),
    ln       integer,
    ma_ct    varchar(3),
    ngay_ct  date,
    ma_dvcs  varchar(8),
    ma_kho   varchar(16),
    ma_vt    varchar(16),
    sl_nhap  numeric(18,3) DEFAULT 0,
    sl_xuat  numeric(18,3) DEFAULT 0
);
CREATE INDEX stledger_stt_rec ON stledger (stt_rec);
CREATE INDEX stledger_kho_vt ON stledger (ma_kho, ma_vt);

CREATE TABLE stbalance (
    ma_kho  varchar(16),
    ma_vt   varchar(16),
    ton13   numeric(18,3) DEFAULT 0,
    PRIMARY KEY (ma_kho, ma_vt)
);

-- Goods-receipt lines and VAT-invoice lines that link to an issue voucher (CheckEdit).
CREATE TABLE ct74 (
    stt_rec     varchar(13),
    ln          integer,
    stt_rec_px  varchar(13),
    PRIMARY KEY (stt_rec, ln)
);

CREATE TABLE ct81 (
    stt_rec     varchar(13),
    ln          integer,
    stt_rec_px  varchar(13),
    PRIMARY KEY (stt_rec, ln)
);

-- Column widths of ph86 (so_ct is padded to this width on a new voucher).
CREATE VIEW columns AS
    SELECT column_name::varchar AS column_name, character_maximum_length AS length
    FROM information_schema.columns
    WHERE table_schema = current_schema() AND table_name = 'ph86';

-- ---------------------------------------------------------------------------------------------
-- Functions
-- ---------------------------------------------------------------------------------------------

-- True when trim(val) equals one of the comma-separated entries of list (each trimmed).
-- inlist(status, '1,2')
CREATE FUNCTION inlist(val text, list text) RETURNS boolean
LANGUAGE plpgsql IMMUTABLE AS $$
BEGIN
    IF val IS NULL OR list IS NULL THEN
        RETURN false;
    END IF;
    RETURN EXISTS (SELECT 1 FROM unnest(string_to_array(list, ',')) AS e(item)
                   WHERE trim(e.item) = trim(val));
END
$$;

-- Posts an issue voucher to the stock ledger: removes its rows, then, when the ph86 row exists
-- and its status is neither '0' (draft) nor '*' (deleted), writes one row per ct86 line with
-- sl_xuat = so_luong * he_so (he_so 0 counts as 1). The balance of every (ma_kho, ma_vt) touched,
-- before or after, is recomputed from the ledger. A deleted voucher (no ph86 row) only loses its
-- rows. Returns the number of ledger rows written.
CREATE FUNCTION postps(p_stt_rec text) RETURNS integer
LANGUAGE plpgsql AS $$
DECLARE
    v_keys   stbalance[];
    v_new    stbalance[];
    v_status text;
    v_count  integer := 0;
BEGIN
    -- One posting at a time, so balances are summed over a stable ledger.
    PERFORM pg_advisory_xact_lock(hashtext('postps'));

    WITH d AS (
        DELETE FROM stledger WHERE stt_rec = p_stt_rec RETURNING ma_kho, ma_vt
    )
    SELECT array_agg(ROW(d.ma_kho, d.ma_vt, 0)::stbalance) INTO v_keys FROM d;

    SELECT coalesce(status, '0') INTO v_status FROM ph86 WHERE stt_rec = p_stt_rec;
    IF FOUND AND v_status NOT IN ('0', '*') THEN
        INSERT INTO stledger (stt_rec, ln, ma_ct, ngay_ct, ma_dvcs, ma_kho, ma_vt, sl_nhap, sl_xuat)
        SELECT c.stt_rec, c.ln, h.ma_ct, h.ngay_ct, h.ma_dvcs,
               coalesce(c.ma_kho, ''), coalesce(c.ma_vt, ''), 0,
               coalesce(c.so_luong, 0) * CASE WHEN coalesce(c.he_so, 0) = 0 THEN 1 ELSE c.he_so END
        FROM ct86 c JOIN ph86 h ON h.stt_rec = c.stt_rec
        WHERE c.stt_rec = p_stt_rec;
        GET DIAGNOSTICS v_count = ROW_COUNT;

        SELECT array_agg(ROW(c.ma_kho, c.ma_vt, 0)::stbalance) INTO v_new
        FROM (SELECT DISTINCT coalesce(ma_kho, '') AS ma_kho, coalesce(ma_vt, '') AS ma_vt
              FROM ct86 WHERE stt_rec = p_stt_rec) c;
        v_keys := coalesce(v_keys, '{}') || coalesce(v_new, '{}');
    END IF;

    INSERT INTO stbalance (ma_kho, ma_vt, ton13)
    SELECT k.ma_kho, k.ma_vt,
           coalesce((SELECT sum(coalesce(l.sl_nhap, 0) - coalesce(l.sl_xuat, 0)) FROM stledger l
                     WHERE l.ma_kho = k.ma_kho AND l.ma_vt = k.ma_vt), 0)
    FROM (SELECT DISTINCT u.ma_kho, u.ma_vt FROM unnest(coalesce(v_keys, '{}')) u
          WHERE u.ma_kho IS NOT NULL AND u.ma_vt IS NOT NULL) k
    ON CONFLICT (ma_kho, ma_vt) DO UPDATE SET ton13 = EXCLUDED.ton13;

    RETURN v_count;
END
$$;

-- Sets the status of the source vouchers (src_ph/src_ct) that the lines of target voucher
-- p_stt_rec (tgt_ct) were taken from, linked by tgt_ct.<link_stt> = source stt_rec and
-- tgt_ct.<link_ln> = source ln. For each source line, taken = sum(tgt_ct.<tgt_qty>) over target
-- lines whose tgt_ph header has status <> '*' (leaving out voucher p_stt_rec when p_action is
-- 'DEL', since the call comes before the voucher is removed). A header becomes st_full when
-- something was taken and every line's taken >= <src_qty>, st_partly when something was taken,
-- else st_none. Returns the number of headers updated.
-- updatestatus('ph67','ct67','sl_duyet','ph86','ct86','so_luong','stt_rec_rq2','ln_rq2',
--              '<stt_rec>','DEL','4','5','3')
CREATE FUNCTION updatestatus(src_ph text, src_ct text, src_qty text, tgt_ph text, tgt_ct text,
                             tgt_qty text, link_stt text, link_ln text, p_stt_rec text,
                             p_action text, st_partly text, st_full text, st_none text)
RETURNS integer
LANGUAGE plpgsql AS $$
DECLARE
    v_count integer;
BEGIN
    EXECUTE format($q$
        WITH src AS (
            SELECT DISTINCT t.%1$I AS stt_rec FROM %2$I t
            WHERE t.stt_rec = %3$L AND coalesce(t.%1$I, '') <> ''
        ), lines AS (
            SELECT s.stt_rec, coalesce(s.%4$I, 0) AS qty,
                   coalesce((SELECT sum(coalesce(c.%5$I, 0))
                             FROM %2$I c JOIN %6$I h ON h.stt_rec = c.stt_rec
                             WHERE c.%1$I = s.stt_rec AND c.%7$I = s.ln
                               AND coalesce(h.status, '') <> '*'
                               AND NOT (%8$L = 'DEL' AND c.stt_rec = %3$L)), 0) AS taken
            FROM %9$I s
            WHERE s.stt_rec IN (SELECT stt_rec FROM src)
        ), agg AS (
            SELECT stt_rec, bool_and(taken >= qty) AS all_taken, bool_or(taken > 0) AS any_taken
            FROM lines GROUP BY stt_rec
        )
        UPDATE %10$I p
        SET status = CASE WHEN a.any_taken AND a.all_taken THEN %11$L
                          WHEN a.any_taken THEN %12$L
                          ELSE %13$L END
        FROM agg a
        WHERE p.stt_rec = a.stt_rec
        $q$,
        link_stt, tgt_ct, p_stt_rec, src_qty, tgt_qty, tgt_ph, link_ln,
        upper(trim(coalesce(p_action, ''))), src_ct, src_ph, st_full, st_partly, st_none);
    GET DIAGNOSTICS v_count = ROW_COUNT;
    RETURN v_count;
END
$$;

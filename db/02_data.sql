-- System data the issue-voucher screen (voucher type PXC, SysID PSTran) needs to open.
-- Texts: _v Vietnamese, _e English. Business data (customers, items, vouchers) is not shipped,
-- apart from one warehouse and one invoice template.
SET client_encoding = 'UTF8';

-- ---------------------------------------------------------------------------------------------
-- Options
-- ---------------------------------------------------------------------------------------------
INSERT INTO options (name, value) VALUES
('M_MA_NT0',        'VND'),
('M_ROUND_TIEN',    '0'),
('M_ROUND_TIEN_NT', '2'),
('M_ROUND_SL',      '3'),
('M_ROUND_GIA',     '2'),
('M_ROUND_GIA_NT',  '4'),
('FORMAT_SL',       '#,##0.###'),
('FORMAT_TIEN',     '#,##0'),
('FORMAT_TIEN_NT',  '#,##0.00'),
('FORMAT_GIA',      '#,##0.##'),
('FORMAT_GIA_NT',   '#,##0.####'),
('FORMAT_TS',       '#,##0.##'),
('m_process',       'Đang xử lý...'),
('M_SURE_DELE',     'Bạn có chắc chắn muốn xóa chứng từ này không?'),
('COMPANY_NAME',    'Công ty TNHH Thương mại Mẫu'),
('COMPANY_ADDRESS', '12 Nguyễn Huệ, Quận 1, TP. Hồ Chí Minh');

-- ---------------------------------------------------------------------------------------------
-- Messages
-- ---------------------------------------------------------------------------------------------
INSERT INTO messages (sysid, id, text_v, text_e) VALUES
('PSTran', '000',  'Phiếu xuất kho', 'Issue voucher'),
('PSTran', '122',  'Tìm kiếm phiếu xuất', 'Search vouchers'),
('PSTran', '018',  'Tiền VND', 'Amount VND'),
('PSTran', '019',  'Tiền {0}', 'Amount {0}'),
('PSTran', '024',  'Giá VND', 'Price VND'),
('PSTran', '025',  'Giá {0}', 'Price {0}'),
('PSTran', '049',  'Chiết khấu VND', 'Discount VND'),
('PSTran', '050',  'Chiết khấu {0}', 'Discount {0}'),
('PSTran', '051',  'Thuế VND', 'Tax VND'),
('PSTran', '052',  'Thuế {0}', 'Tax {0}'),
('PSTran', '985',  'Vật tư {0} không đủ tồn kho, tồn hiện tại {1}', 'Item {0} is out of stock, on hand {1}'),
('PSTran', '1775', 'Đã có phiếu nhập hàng, không được sửa xóa!', 'A goods receipt already refers to this voucher; it cannot be changed or deleted.'),
('PSTran', '1776', 'Đã có hóa đơn GTGT, không được sửa xóa!', 'A VAT invoice already refers to this voucher; it cannot be changed or deleted.'),
('PSTran', '401',  'Ngày {0} tháng {1} năm {2}', 'Date {0}/{1}/{2}'),
('PSTran', '402',  'Số: {0}', 'No: {0}'),
('PSTran', '403',  'Bằng chữ: {0}', 'In words: {0}');

INSERT INTO sysmessages (id, text_v, text_e) VALUES
('M11', 'Chi tiết số serial', 'Serial details'),
('M12', 'Chi tiết lô', 'Lot details'),
('M21', 'Chưa phân bổ đủ lô cho các dòng vật tư', 'Lot assignment is incomplete'),
('M22', 'Chưa nhập đủ số serial cho các dòng vật tư', 'Serial assignment is incomplete'),
-- checks of the voucher engine
('M31', 'Chưa nhập {0}.', 'Field {0} is empty.'),
('M32', 'Chứng từ chưa có dòng nào.', 'The voucher has no lines.'),
('M33', 'Dòng {0} chưa có mã vật tư.', 'Line {0} has no item code.'),
('M34', 'Mã vật tư {0} không có trong danh mục.', 'Item {0} is not in the item list.');

-- ---------------------------------------------------------------------------------------------
-- Units, users, rights
-- ---------------------------------------------------------------------------------------------
INSERT INTO dmdvcs (ma_dvcs, ten_dvcs) VALUES
('CTY', 'Công ty TNHH Thương mại Mẫu');

INSERT INTO users (user_id, user_name, password, ma_dvcs, is_admin) VALUES
(1, 'admin', md5('admin'), 'CTY', 1),
(2, 'clerk', md5('clerk'), 'CTY', 0);

-- The clerk may add, edit, delete and print, but has no 'read' right: he sees only his own
-- vouchers (user_id0 = 2).
INSERT INTO rights (user_id, sysid, right_name) VALUES
(2, 'PSTran', 'add'),
(2, 'PSTran', 'edit'),
(2, 'PSTran', 'delete'),
(2, 'PSTran', 'print');

-- ---------------------------------------------------------------------------------------------
-- Voucher type, defaults, currencies, reasons, transaction types, statuses, actions, reports
-- ---------------------------------------------------------------------------------------------
INSERT INTO dmct (ma_ct, ten_ct, tieu_de_ct, tieu_de_ct2, so_ct, m_sl_ct0, m_ngay_ct, so_lien) VALUES
('PXC', 'Phiếu xuất kho', 'PHIẾU XUẤT KHO', 'ISSUE VOUCHER', '', 100, 1, 2);

INSERT INTO vdefaults (ma_dvcs, ma_ct, ma_nx, ma_ck, ma_thue, ds_kho13, st_recalc, allow_xuat_am, check_seri) VALUES
('CTY', 'PXC', '632', '', '', '', 0, 1, 0);

INSERT INTO dmnt (ma_nt, ten_nt, ten_nt2) VALUES
('VND', 'Đồng Việt Nam', 'Vietnamese dong'),
('USD', 'Đô la Mỹ', 'US dollar');

INSERT INTO dmtgnt (ma_nt, ngay_ct, ty_gia) VALUES
('VND', '1900-01-01', 1),
('USD', '2020-01-01', 25000);

INSERT INTO dmnx (ma_nx, ten_nx, tk, ten_tk) VALUES
('632',  'Giá vốn hàng bán', '632', 'Giá vốn hàng bán'),
('1331', 'Thuế GTGT được khấu trừ', '1331', 'Thuế GTGT được khấu trừ');

INSERT INTO dmmagd (ma_ct, ma_gd, ten_gd, ten_gd2) VALUES
('PXC', 1, 'Xuất bán', 'Sales issue'),
('PXC', 2, 'Xuất nội bộ', 'Internal issue'),
('PXC', 4, 'Xuất hóa đơn', 'Invoice issue');

INSERT INTO statuses (ma_ct, status, text_v, text_e) VALUES
('PXC', '0', 'Lập chứng từ', 'Draft'),
('PXC', '1', 'Ghi sổ', 'Posted'),
('PXC', '3', 'Chờ xuất hóa đơn', 'Awaiting invoice');

INSERT INTO actions (ma_ct, action, text_v, text_e) VALUES
('PXC', '0', 'Lập chứng từ', 'Draft'),
('PXC', '1', 'Ghi sổ', 'Posted'),
('PXC', '3', 'Chờ xuất hóa đơn', 'Awaiting invoice');

INSERT INTO reports (sysid, rep_id, rep_file, title_v, title_e) VALUES
('PSTran', '001', 'pxc01', 'Phiếu xuất kho', 'Issue voucher'),
('PSTran', '002', 'pxc02', 'Phiếu xuất kho kèm serial', 'Issue voucher with serials');

-- ---------------------------------------------------------------------------------------------
-- Lookups (LookUpLib names)
-- ---------------------------------------------------------------------------------------------
INSERT INTO lookupdef (name, table_name, key_field, name_field, columns) VALUES
('dmvt',       'dmvt',       'ma_vt',   'ten_vt',   'ma_vt,ten_vt,dvt,tk_vt,gia_mua'),
('dmqddvt',    'dmqddvt',    'dvt',     'dvt',      'dvt,he_so,ma_vt'),
('dmmack',     'dmmack',     'ma_ck',   'ten_ck',   'ma_ck,ten_ck,pt_ck,tk_ck_co'),
('dmthue',     'dmthue',     'ma_thue', 'ten_thue', 'ma_thue,ten_thue,thue_suat,tk_thue_no'),
('dmnx',       'dmnx',       'ma_nx',   'ten_nx',   'ma_nx,ten_nx,tk,ten_tk'),
('dmkh',       'dmkh',       'ma_kh',   'ten_kh',   'ma_kh,ten_kh,dia_chi,ma_so_thue,ong_ba'),
('dmtt',       'dmtt',       'ma_tt',   'ten_tt',   'ma_tt,ten_tt,han_tt,pt_gg,han_tt_gg'),
('dmnvbh',     'dmnvbh',     'ma_nvbh', 'ten_nvbh', 'ma_nvbh,ten_nvbh,ten_nvbh2'),
('dmkho',      'dmkho',      'ma_kho',  'ten_kho',  'ma_kho,ten_kho,ma_dvcs'),
('dmmauvatin', 'dmmauvatin', 'mau_bc',  'ten_mau',  'mau_bc,ten_mau'),
('dmgd',       'dmmagd',     'ma_gd',   'ten_gd',   'ma_gd,ten_gd,ten_gd2,ma_ct'),
('dmnt',       'dmnt',       'ma_nt',   'ten_nt',   'ma_nt,ten_nt,ten_nt2');

-- ---------------------------------------------------------------------------------------------
-- Grid definitions
-- ---------------------------------------------------------------------------------------------
INSERT INTO griddef (grid_id, ord, field, caption_v, caption_e, width, style, editable, visible) VALUES
-- voucher lines
('ct86',  1, 'ma_vt',     'Mã vật tư',       'Item code',        100, '',        1, 1),
('ct86',  2, 'ten_vt',    'Tên vật tư',      'Item name',        200, '',        0, 1),
('ct86',  3, 'dvt',       'Đvt',             'Unit',              60, '',        1, 1),
('ct86',  4, 'ma_kho',    'Mã kho',          'Warehouse',         80, '',        1, 1),
('ct86',  5, 'so_luong',  'Số lượng',        'Quantity',         100, 'SL',      1, 1),
('ct86',  6, 'so_luong1', 'SL quy đổi',      'Base quantity',    100, 'SL',      1, 1),  -- so_luong is computed back from it
('ct86',  7, 'ton13',     'Tồn kho',         'On hand',          100, 'SL',      0, 1),
('ct86',  8, 'gia_nt',    'Giá',             'Price',            100, 'GIA_NT',  1, 1),
('ct86',  9, 'tien_nt',   'Tiền',            'Amount',           110, 'TIEN_NT', 1, 1),
('ct86', 10, 'gia',       'Giá VND',         'Price VND',        100, 'GIA',     1, 1),
('ct86', 11, 'tien',      'Tiền VND',        'Amount VND',       110, 'TIEN',    1, 1),
('ct86', 12, 'ma_ck',     'Mã CK',           'Discount code',     70, '',        1, 1),
('ct86', 13, 'pt_ck',     '% CK',            'Discount %',        60, 'TS',      0, 1),
('ct86', 14, 'ck_nt',     'Chiết khấu',      'Discount',         100, 'TIEN_NT', 0, 1),
('ct86', 15, 'ck',        'Chiết khấu VND',  'Discount VND',     100, 'TIEN',    0, 1),
('ct86', 16, 'ma_thue',   'Mã thuế',         'Tax code',          70, '',        1, 1),
('ct86', 17, 'thue_suat', 'Thuế suất',       'Tax rate',          60, 'TS',      0, 1),
('ct86', 18, 'thue_nt',   'Thuế',            'Tax',              100, 'TIEN_NT', 1, 1),
('ct86', 19, 'thue',      'Thuế VND',        'Tax VND',          100, 'TIEN',    0, 1),
('ct86', 20, 'tk_vt',     'Tk vật tư',       'Stock account',     80, '',        0, 1),
-- transport quantities (TO2) and approved requests (RQ2)
('ctqtthm',  1, 'tag',        'Chọn',          'Select',          40, '',        1, 1),
('ctqtthm',  2, 'stt_rec',    'Khóa',          'Key',             80, '',        0, 0),
('ctqtthm',  3, 'so_lenh_vc', 'Số lệnh VC',    'Transport no',    90, '',        0, 1),
('ctqtthm',  4, 'so_ct_rq2',  'Số yêu cầu',    'Request no',      90, '',        0, 1),
('ctqtthm',  5, 'ma_vt',      'Mã vật tư',     'Item code',      100, '',        0, 1),
('ctqtthm',  6, 'ten_vt',     'Tên vật tư',    'Item name',      200, '',        0, 1),
('ctqtthm',  7, 'dvt',        'Đvt',           'Unit',            60, '',        0, 1),
('ctqtthm',  8, 'ma_kho',     'Mã kho',        'Warehouse',       80, '',        0, 1),
('ctqtthm',  9, 'sl_nhap_qt', 'SL nhập',       'Qty in',         100, 'SL',      0, 1),
('ctqtthm', 10, 'sl_xuat_qt', 'SL xuất',       'Qty out',        100, 'SL',      0, 1),
('ctqtthm', 11, 'so_luong',   'Số lượng',      'Quantity',       100, 'SL',      1, 1),
('ctqtthm', 12, 'gia_nt',     'Giá',           'Price',          100, 'GIA_NT',  0, 1),
-- purchase and import receipts (PNA, PNB)
('ctrq2', 1, 'tag',      'Chọn',        'Select',      40, '',        1, 1),
('ctrq2', 2, 'so_ct',    'Số phiếu',    'Voucher no',  90, '',        0, 1),
('ctrq2', 3, 'ngay_ct',  'Ngày',        'Date',        80, '',        0, 1),
('ctrq2', 4, 'ma_vt',    'Mã vật tư',   'Item code',  100, '',        0, 1),
('ctrq2', 5, 'ten_vt',   'Tên vật tư',  'Item name',  200, '',        0, 1),
('ctrq2', 6, 'dvt',      'Đvt',         'Unit',        60, '',        0, 1),
('ctrq2', 7, 'ma_kho',   'Mã kho',      'Warehouse',   80, '',        0, 1),
('ctrq2', 8, 'so_luong', 'Số lượng',    'Quantity',   100, 'SL',      1, 1),
('ctrq2', 9, 'gia_nt',   'Giá',         'Price',      100, 'GIA_NT',  0, 1),
('ctrq2',10, 'tien_nt',  'Tiền',        'Amount',     110, 'TIEN_NT', 0, 1),
-- transport orders (PR1)
('PR1TranPXC', 1, 'tag',      'Chọn',       'Select',      40, '',       1, 1),
('PR1TranPXC', 2, 'so_ct',    'Số lệnh',    'Order no',    90, '',       0, 1),
('PR1TranPXC', 3, 'ma_vt',    'Mã vật tư',  'Item code',  100, '',       0, 1),
('PR1TranPXC', 4, 'ten_vt',   'Tên vật tư', 'Item name',  200, '',       0, 1),
('PR1TranPXC', 5, 'dvt',      'Đvt',        'Unit',        60, '',       0, 1),
('PR1TranPXC', 6, 'ma_kho',   'Mã kho',     'Warehouse',   80, '',       0, 1),
('PR1TranPXC', 7, 'so_luong', 'Số lượng',   'Quantity',   100, 'SL',     1, 1),
('PR1TranPXC', 8, 'gia_nt',   'Giá',        'Price',      100, 'GIA_NT', 0, 1),
-- serial pop-up
('ItemSeri', 1, 'ma_vt',    'Mã vật tư',   'Item code',  100, '',   0, 1),
('ItemSeri', 2, 'ten_vt',   'Tên vật tư',  'Item name',  200, '',   0, 1),
('ItemSeri', 3, 'dvt',      'Đvt',         'Unit',        60, '',   0, 1),
('ItemSeri', 4, 'ma_kho',   'Mã kho',      'Warehouse',   80, '',   0, 1),
('ItemSeri', 5, 'so_luong', 'Số lượng',    'Quantity',   100, 'SL', 0, 1),
('ItemSeri', 6, 't_opened', 'Chưa đủ',     'Open',        40, '',   0, 0),
('ItemSeriCt', 1, 'ma_vt',      'Mã vật tư', 'Item code',  100, '', 0, 1),
('ItemSeriCt', 2, 'so_seri_vt', 'Số serial', 'Serial no',  160, '', 1, 1),
-- lot pop-up
('ItemLo', 1, 'ma_vt',    'Mã vật tư',   'Item code',  100, '',   0, 1),
('ItemLo', 2, 'ten_vt',   'Tên vật tư',  'Item name',  200, '',   0, 1),
('ItemLo', 3, 'dvt',      'Đvt',         'Unit',        60, '',   0, 1),
('ItemLo', 4, 'ma_kho',   'Mã kho',      'Warehouse',   80, '',   0, 1),
('ItemLo', 5, 'so_luong', 'Số lượng',    'Quantity',   100, 'SL', 0, 1),
('ItemLoCt', 1, 'ma_vt',     'Mã vật tư',   'Item code',  100, '',   0, 1),
('ItemLoCt', 2, 'ma_lo',     'Mã lô',       'Lot',         90, '',   1, 1),
('ItemLoCt', 3, 'ma_vi_tri', 'Vị trí',      'Location',    90, '',   1, 1),
('ItemLoCt', 4, 'so_luong',  'Số lượng',    'Quantity',   100, 'SL', 1, 1),
('ItemLoCt', 5, 'ngay_hhsd', 'Hạn sử dụng', 'Expiry',      90, '',   0, 1),
('ItemLoCt', 6, 'ton13',     'Tồn kho',     'On hand',    100, 'SL', 0, 1);

-- ---------------------------------------------------------------------------------------------
-- Menu of the voucher window. shortcut: a System.Windows.Forms.Shortcut name or ''.
-- ---------------------------------------------------------------------------------------------
INSERT INTO menus (sysid, ord, text_v, text_e, shortcut, command) VALUES
('PSTran',  10, '&Mới',                                   '&New',                                   'CtrlN',         'New'),
('PSTran',  20, '&Sửa',                                   '&Edit',                                  'CtrlE',         'Edit'),
('PSTran',  30, '&Lưu',                                   '&Save',                                  'CtrlS',         'Save'),
('PSTran',  40, '&Hủy thay đổi',                          '&Cancel',                                '',              'Cancel'),
('PSTran',  50, '&Xóa',                                   '&Delete',                                'CtrlD',         'Delete'),
('PSTran',  60, '&In',                                    '&Print',                                 'CtrlP',         'Print'),
('PSTran',  70, '&Tìm kiếm',                              'Sea&rch',                                'CtrlF',         'Search'),
('PSTran',  80, '-',                                      '-',                                      '',              ''),
('PSTran',  90, 'Đầu tiên',                               'First',                                  'AltUpArrow',    'First'),
('PSTran', 100, 'Trước',                                  'Previous',                               'AltLeftArrow',  'Prev'),
('PSTran', 110, 'Sau',                                    'Next',                                   'AltRightArrow', 'Next'),
('PSTran', 120, 'Cuối cùng',                              'Last',                                   'AltDownArrow',  'Last'),
('PSTran', 130, '-',                                      '-',                                      '',              ''),
('PSTran', 140, 'Lấy từ phiếu yêu cầu xuất',              'Items from issue requests',              'CtrlShiftR',    'RetrieveItemsFromRQ2'),
('PSTran', 150, 'Lấy từ lệnh vận chuyển',                 'Items from transport orders',            'CtrlShiftO',    'RetrieveItemsFromPR1'),
('PSTran', 160, 'Lấy từ số lượng vận chuyển',             'Items from transport quantities',        'CtrlShiftT',    'RetrieveItemsFromTO2'),
('PSTran', 170, 'Lấy từ phiếu nhập mua',                  'Items from purchase receipts',           'CtrlShiftA',    'RetrieveItemsFromPNA'),
('PSTran', 180, 'Lấy từ phiếu nhập khẩu',                 'Items from import receipts',             'CtrlShiftB',    'RetrieveItemsFromPNB'),
('PSTran', 190, '-',                                      '-',                                      '',              ''),
('PSTran', 200, 'Tồn kho theo kỳ',                        'Item availability by period',            'F5',            'ItemAvailabilityByPeriod'),
('PSTran', 210, 'Tồn kho theo kho',                       'Item availability by warehouse',         'F6',            'ItemAvailabilityByWarehouse'),
('PSTran', 220, 'Tồn kho thực tế theo kho',               'Physical availability by warehouse',     'F7',            'ItemPhysicalAvailabilityByWarehouse'),
('PSTran', 230, '-',                                      '-',                                      '',              ''),
('PSTran', 240, '&Thoát',                                 'E&xit',                                  'AltF4',         'Quit');

-- ---------------------------------------------------------------------------------------------
-- The only business rows shipped
-- ---------------------------------------------------------------------------------------------
INSERT INTO dmkho (ma_kho, ten_kho, ma_dvcs) VALUES
('K1', 'Kho chính', 'CTY');

INSERT INTO dmmauvatin (mau_bc, ten_mau) VALUES
('3', 'Hóa đơn GTGT 3 liên');

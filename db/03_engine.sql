-- The voucher engine: ids of new vouchers and the messages of its checks.
CREATE SEQUENCE stt_rec_seq;
INSERT INTO sysmessages (id, text_v, text_e) VALUES
('M31', 'Chưa nhập {0}.', 'Field {0} is empty.'),
('M32', 'Chứng từ chưa có dòng nào.', 'The voucher has no lines.'),
('M33', 'Dòng {0} chưa có mã vật tư.', 'Line {0} has no item code.'),
('M34', 'Mã vật tư {0} không có trong danh mục.', 'Item {0} is not in the item list.');

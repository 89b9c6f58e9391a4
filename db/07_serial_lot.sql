-- Serials and lots of the voucher lines (jobs 12 and 13).
-- An item whose seri_yn is 1 is serial-managed: each base unit issued needs a serial number in
-- ctserial. Lot-managed items are those with lo_yn = 1 (01_schema.sql).
ALTER TABLE dmvt ADD COLUMN seri_yn smallint DEFAULT 0;

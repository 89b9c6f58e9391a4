-- Line editing: every column that GridCt_AfterEdit handles is editable in the ct86 grid, the base
-- quantity too (the quantity is computed back from it).
UPDATE griddef SET editable = 1 WHERE grid_id = 'ct86' AND field = 'so_luong1';

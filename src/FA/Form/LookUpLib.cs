using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FA.Global;

namespace FA.Form
{
	/// <summary>
	/// Looks a code up in the table that lookupName names in lookupdef: an exact key match (with
	/// where) is returned at once; otherwise, when showList, a list filtered by where and by the
	/// typed text as a prefix of the key or the name lets the user pick a row (Enter or
	/// double-click) or cancel (Esc). drvReturn is the row, with every column of the table, or null.
	/// </summary>
	public class LookUpLib
	{
		public DataRowView drvReturn;
		string table, key, name, where;

		public LookUpLib(string value, bool required, bool showList, string lookupName) : this(value, required, showList, "1=1", lookupName)
		{
		}

		public LookUpLib(string value, bool required, bool showList, string where, string lookupName)
		{
			DataTable def = Sql.Select(Public.cn, "SELECT * FROM lookupdef WHERE name = @p0", lookupName);
			if (def.Rows.Count == 0) throw new ArgumentException("lookupdef: " + lookupName);
			DataRow dr = def.Rows[0];
			table = Strings.Trim(Public.Get_String(dr["table_name"]));
			key = Strings.Trim(Public.Get_String(dr["key_field"]));
			name = Strings.Trim(Public.Get_String(dr["name_field"]));
			this.where = Strings.Trim(where) == "" ? "1=1" : where;
			value = Strings.Trim(value);
			if (value == "" && !required) return;
			if (value != "")
			{
				DataTable dt = Sql.Select(Public.cn, "SELECT * FROM " + table + " WHERE (" + this.where + ") AND CAST(" + key + " AS text) = @p0 LIMIT 1", value);
				if (dt.Rows.Count > 0)
				{
					drvReturn = dt.DefaultView[0];
					return;
				}
			}
			if (!showList) return;
			using (ListForm frm = new ListForm(this, value, Public.Get_String(dr["columns"])))
				if (frm.ShowDialog() == DialogResult.OK) drvReturn = frm.Picked;
		}

		/// <summary>The rows that match where and whose key or name starts with text (any case).</summary>
		DataTable Rows(string text)
		{
			string like = text.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_") + "%";
			return Sql.Select(Public.cn, "SELECT * FROM " + table + " WHERE (" + where + ") AND (CAST(" + key + " AS text) ILIKE @p0 OR CAST(" + name
				+ " AS text) ILIKE @p0) ORDER BY " + key, like);
		}

		/// <summary>The pick list: a search box over a grid of the matching rows.</summary>
		class ListForm : System.Windows.Forms.Form
		{
			readonly string[] columns;
			readonly TextBox txtSearch = new TextBox();
			readonly DataGridView grid = new DataGridView();
			/// <summary>The current row of the list.</summary>
			public DataRowView Picked { get { return grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem as DataRowView; } }

			public ListForm(LookUpLib lookup, string value, string columns)
			{
				this.columns = columns.Split(',');
				Text = lookup.table;
				StartPosition = FormStartPosition.CenterScreen;
				ClientSize = new Size(640, 400);
				MinimizeBox = MaximizeBox = ShowInTaskbar = false;
				grid.Dock = DockStyle.Fill;
				grid.ReadOnly = true;
				grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = grid.MultiSelect = grid.RowHeadersVisible = false;
				grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				grid.DataBindingComplete += (s, e) => ShowColumns();
				Shown += (s, e) => ShowColumns();
				grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) DialogResult = DialogResult.OK; };
				txtSearch.Dock = DockStyle.Top;
				txtSearch.Text = value;
				txtSearch.TextChanged += (s, e) => grid.DataSource = lookup.Rows(txtSearch.Text.Trim());
				Button ok = new Button { Text = Public.M_LAN == "V" ? "&Chọn" : "&Select", Dock = DockStyle.Right, DialogResult = DialogResult.OK };
				Button cancel = new Button { Text = Public.M_LAN == "V" ? "&Thoát" : "&Cancel", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
				Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
				buttons.Controls.AddRange(new System.Windows.Forms.Control[] { ok, cancel });
				Controls.AddRange(new System.Windows.Forms.Control[] { grid, txtSearch, buttons });
				AcceptButton = ok;
				CancelButton = cancel;
				grid.DataSource = lookup.Rows(value);
				ActiveControl = txtSearch;
				txtSearch.SelectionStart = value.Length;
			}

			void ShowColumns()
			{
				foreach (DataGridViewColumn col in grid.Columns)
					col.Visible = Array.Exists(columns, c => string.Equals(c.Trim(), col.DataPropertyName, StringComparison.OrdinalIgnoreCase));
				grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
			}

			/// <summary>Enter picks the current row, Esc cancels and Up/Down move in the list, wherever the focus is.</summary>
			protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
			{
				if (keyData == Keys.Enter)
				{
					if (Picked != null) DialogResult = DialogResult.OK;
					return true;
				}
				if (keyData == Keys.Escape) { DialogResult = DialogResult.Cancel; return true; }
				if ((keyData == Keys.Up || keyData == Keys.Down) && txtSearch.Focused && grid.CurrentCell != null)
				{
					int row = grid.CurrentCell.RowIndex + (keyData == Keys.Down ? 1 : -1);
					if (row >= 0 && row < grid.Rows.Count) grid.CurrentCell = grid.Rows[row].Cells[grid.CurrentCell.ColumnIndex];
					return true;
				}
				return base.ProcessCmdKey(ref msg, keyData);
			}
		}
	}
}

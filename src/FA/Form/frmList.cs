using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace FA.Form
{
	/// <summary>
	/// The list of source vouchers read by boObject: its header table "phxx" in grdLookUp, the tag
	/// column shown as a tick box that Space or a click on it turns on and off. The menu and the
	/// toolbar come from MenuItemsTexts, MenuItemsShortCuts (Keys numbers) and MenuItemsPics
	/// (pictures in the program folder); both raise the shared handlers, the menu with its MenuItem
	/// (Index = place in the list) and the toolbar with the button (ImageIndex = place).
	/// </summary>
	public class frmList : System.Windows.Forms.Form
	{
		public static EventHandler menuEventHandler;
		public static ToolBarButtonClickEventHandler toolbarButtonClickEventHandler;
		public static FA.Business.BusinessTier boObject;
		public static frmList FormList;
		public static DataSet ds;
		public static DataView dv;
		public static DataRowView drv;
		public string MenuItemsTexts = "", MenuItemsShortCuts = "", MenuItemsPics = "";
		public bool SetSecurity;
		public FAGrid grdLookUp = new FAGrid();
		public CurrencyManager cm;
		ToolBar toolBar = new ToolBar();

		public frmList()
		{
			StartPosition = FormStartPosition.CenterScreen;
			grdLookUp.Name = "grdLookUp";
			grdLookUp.Dock = DockStyle.Fill;
			toolBar.Appearance = ToolBarAppearance.Flat;
			toolBar.ImageList = new ImageList();
			toolBar.ButtonClick += new ToolBarButtonClickEventHandler(toolBar_ButtonClick);
			Controls.Add(grdLookUp);
			Controls.Add(toolBar);
		}

		protected override void OnLoad(EventArgs e)
		{
			AddMenu();
			ds = boObject.ReadData();
			dv = new DataView(ds.Tables["phxx"]);
			grdLookUp.SetDataBinding(dv, null);
			TickBox(grdLookUp);
			cm = (CurrencyManager)BindingContext[dv];
			cm.PositionChanged += new EventHandler(cm_PositionChanged);
			cm_PositionChanged(null, null);
			grdLookUp.CellMouseDown += new DataGridViewCellMouseEventHandler(grdLookUp_CellMouseDown);
			// The callers' Load handlers run after this, on the data read above.
			base.OnLoad(e);
			ActiveControl = grdLookUp;
		}

		void AddMenu()
		{
			string[] texts = MenuItemsTexts.Split(','), keys = MenuItemsShortCuts.Split(','), pics = MenuItemsPics.Split(',');
			MenuItem top = new MenuItem(Public.M_LAN == "V" ? "&Chức năng" : "&Functions");
			for (int i = 0; i < texts.Length; i++)
			{
				MenuItem item = new MenuItem(texts[i]);
				Shortcut key = (Shortcut)(i < keys.Length ? Public.Get_Int(keys[i]) : 0);
				if (Enum.IsDefined(typeof(Shortcut), key)) item.Shortcut = key;
				item.Click += new EventHandler(menuItem_Click);
				top.MenuItems.Add(item);
			}
			Menu = new MainMenu(new MenuItem[] { top });
			foreach (string pic in pics)
			{
				string file = Public.AppPath + pic.Trim();
				toolBar.ImageList.Images.Add(File.Exists(file) ? Image.FromFile(file) : new Bitmap(16, 16));
			}
			// One button per menu entry with the picture of the same place; "-" gives a separator.
			for (int i = 0; i < texts.Length && i < pics.Length; i++)
			{
				ToolBarButton button = new ToolBarButton();
				if (texts[i] == "-") button.Style = ToolBarButtonStyle.Separator;
				else
				{
					button.ImageIndex = i;
					button.ToolTipText = texts[i].Replace("&", "");
				}
				toolBar.Buttons.Add(button);
			}
		}

		// A command that fails shows its error and leaves the list and the voucher open.
		void menuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (menuEventHandler != null) menuEventHandler(sender, e);
			}
			catch (Exception ex)
			{
				Public.PrintError(ex);
			}
		}

		void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			try
			{
				if (toolbarButtonClickEventHandler != null) toolbarButtonClickEventHandler(sender, e);
			}
			catch (Exception ex)
			{
				Public.PrintError(ex);
			}
		}

		void cm_PositionChanged(object sender, EventArgs e)
		{
			drv = cm.Count > 0 && cm.Position >= 0 ? (DataRowView)cm.Current : null;
		}

		static void Toggle(DataRowView row)
		{
			if (row == null) return;
			row.BeginEdit();
			row["tag"] = Public.Get_Int(row["tag"]) == 1 ? 0 : 1;
			row.EndEdit();
		}

		// Space on the grid turns the tick of the current row on or off before the callers' KeyUp
		// handlers run; the grid gets neither the key nor its character, so it starts no edit.
		protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
		{
			const int WM_KEYDOWN = 0x100, WM_CHAR = 0x102;
			if ((m.Msg != WM_KEYDOWN && m.Msg != WM_CHAR) || (int)m.WParam != (int)Keys.Space || ModifierKeys != Keys.None || m.HWnd != grdLookUp.Handle)
				return base.ProcessKeyPreview(ref m);
			if (m.Msg == WM_KEYDOWN) Toggle(drv);
			return true;
		}

		// A click on a tick box turns it on or off before the callers' MouseClick handlers run.
		void grdLookUp_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0 || grdLookUp.Columns[e.ColumnIndex].Name != "tag") return;
			Toggle(grdLookUp.Rows[e.RowIndex + 1].DataSource as DataRowView);
		}

		/// <summary>Shows the grid's tag column (0 or 1) as a tick box that the grid itself does not edit.</summary>
		public static void TickBox(FAGrid grid)
		{
			DataGridViewColumn old = grid.Columns["tag"];
			if (old == null) return;
			DataGridViewColumn tick = new DataGridViewColumn(new TickCell());
			tick.Name = tick.DataPropertyName = "tag";
			tick.HeaderText = old.HeaderText != "tag" ? old.HeaderText : Public.M_LAN == "V" ? "Chọn" : "Select";
			tick.Width = 40;
			tick.Visible = old.Visible;
			tick.SortMode = DataGridViewColumnSortMode.NotSortable;
			int index = old.Index, display = old.DisplayIndex;
			grid.Columns.Remove(old);
			grid.Columns.Insert(index, tick);
			tick.DisplayIndex = display;
			tick.ReadOnly = true;
		}

		/// <summary>A cell drawn as a tick box, ticked when its value is 1.</summary>
		class TickCell : DataGridViewTextBoxCell
		{
			protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
			{
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);
				Point p = new Point(cellBounds.X + (cellBounds.Width - 13) / 2, cellBounds.Y + (cellBounds.Height - 13) / 2);
				CheckBoxRenderer.DrawCheckBox(graphics, p, Public.Get_Int(value) == 1 ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
			}
		}
	}
}

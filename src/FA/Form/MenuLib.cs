/*
 * Adds one top-level menu to a form, with one item per menus row of the given SysID in ord order;
 * clicking an item passes its command text to voucherlib.voucherlib.RunCommand.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FA.Global;

namespace FA.Form
{
	/// <summary>Builds a form's main menu from the menus table of a SysID; each entry runs its command through the voucher engine.</summary>
	public class MenuLib
	{
		readonly System.Windows.Forms.Form form;
		readonly string sysId;

		public MenuLib(System.Windows.Forms.Form form, string sysId)
		{
			this.form = form;
			this.sysId = sysId;
		}

		public void AddMenuToForm()
		{
			MenuItem top = new MenuItem(Public.M_LAN == "V" ? "&Chức năng" : "&Functions");
			foreach (DataRow dr in Sql.Select(Public.cn, "SELECT * FROM menus WHERE sysid = @p0 ORDER BY ord", sysId).Rows)
			{
				string text = Public.Get_String(dr[Public.M_LAN == "V" ? "text_v" : "text_e"]);
				string command = Public.Get_String(dr["command"]).Trim();
				string shortcut = Public.Get_String(dr["shortcut"]).Trim();
				// The lambda captures this iteration's command, so each item runs its own.
				MenuItem item = new MenuItem(text, (s, e) => voucherlib.voucherlib.RunCommand(command));
				item.Name = command;
				// Shortcut must be a Shortcut enum name such as CtrlS; any other text makes
				// Enum.Parse throw.
				if (shortcut != "") item.Shortcut = (Shortcut)Enum.Parse(typeof(Shortcut), shortcut);
				top.MenuItems.Add(item);
			}
			if (form.Menu == null) form.Menu = new MainMenu();
			form.Menu.MenuItems.Add(top);
		}
	}
}

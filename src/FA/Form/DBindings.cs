using System;
using System.Data;
using System.Windows.Forms;
using FA.Global;

namespace FA.Form
{
	/// <summary>Binds each control named prefix + column to that column of the view.</summary>
	public static class DBindings
	{
		public static void Set(string prefix, System.Windows.Forms.Control parent, DataView dv)
		{
			foreach (System.Windows.Forms.Control ctl in parent.Controls)
			{
				Set(prefix, ctl, dv);
				if (!ctl.Name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) continue;
				string column = ctl.Name.Substring(prefix.Length);
				if (!dv.Table.Columns.Contains(column)) continue;
				column = dv.Table.Columns[column].ColumnName;
				string property = ctl is C1.Win.C1Input.C1TextBox || ctl is Control.FALabel ? "Value"
					: ctl is ComboBox ? "SelectedValue" : ctl is CheckBox ? "Checked" : null;
				if (property == null) continue;
				ctl.DataBindings.Clear();
				Binding binding = new Binding(property, dv, column, true, DataSourceUpdateMode.OnValidation);
				if (ctl is CheckBox)
				{
					Type type = dv.Table.Columns[column].DataType;
					binding.Format += (s, e) => e.Value = Public.Get_Int(e.Value) == 1;
					binding.Parse += (s, e) => e.Value = Convert.ChangeType((bool)e.Value ? 1 : 0, type);
				}
				ctl.DataBindings.Add(binding);
			}
		}

		/// <summary>Empties every bound control, for a view without a current row.</summary>
		public static void Clear(System.Windows.Forms.Control parent)
		{
			foreach (System.Windows.Forms.Control ctl in parent.Controls)
			{
				Clear(ctl);
				if (ctl.DataBindings.Count == 0) continue;
				// A combo over a data source takes its first item again after the first -1.
				if (ctl is ComboBox) ((ComboBox)ctl).SelectedIndex = ((ComboBox)ctl).SelectedIndex = -1;
				else if (ctl is CheckBox) ((CheckBox)ctl).Checked = false;
				else ctl.GetType().GetProperty("Value").SetValue(ctl, null);
			}
		}
	}
}

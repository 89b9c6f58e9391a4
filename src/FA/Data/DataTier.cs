/*
 * Builds a SELECT for one table from the Where, Group, Order and First settings, adding LEFT JOINs
 * that pull columns from lookup tables, and fills a DataTable with it. It also writes a changed
 * DataTable back as INSERT, UPDATE and DELETE statements matched by primary key. Both ReadData and
 * SaveData run on the shared Public.cn connection and catch their own errors: a failure lands in
 * Exception, and AffectedRecords holds the row count of the last call. SetDataRelation must be
 * called before SelectSql, which reads the relation list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FA.Global;
using Npgsql;

namespace FA.Data
{
	/// <summary>
	/// Reads one table (with Where, Group, Order, First as LIMIT and the name columns of its
	/// relations) and writes a table of changes back by primary key.
	/// </summary>
	public abstract class DataTier
	{
		class Relation
		{
			/// <summary>
			/// Parallel arrays: Fields[j] is selected under Aliases[j], so Aliases needs at least
			/// as many entries as Fields, and MainKeys[j] is matched to LookupKeys[j].
			/// </summary>
			public string[] Fields, Aliases, LookupKeys, MainKeys;
			public string Lookup, ExtraWhere;
		}

		readonly string tableName;
		readonly List<Relation> relations = new List<Relation>();
		public string Group { get; set; }
		public string Order { get; set; }
		public string Where { get; set; }
		public int First { get; set; }
		public Exception Exception { get; protected set; }
		public int AffectedRecords { get; protected set; }

		protected DataTier(string tableName)
		{
			this.tableName = tableName;
			// -1 means no LIMIT; First = 0 adds LIMIT 0 and so returns no rows.
			First = -1;
			ConstructDataAdapter();
		}

		protected virtual void ConstructDataAdapter()
		{
		}

		static string[] List(string text)
		{
			// Splits a comma list into trimmed, non-empty names; null gives an empty array, and "
			// a, ,b" gives [a, b].
			return (text ?? "").Split(',').Select(x => x.Trim()).Where(x => x != "").ToArray();
		}

		/// <summary>
		/// Adds the lookup's fields to the rows read, under the given aliases, joined on the key
		/// columns (a multi-column key when multiKey), the lookup limited by extraWhere when set.
		/// </summary>
		public void SetDataRelation(string fields, string aliases, string lookupAlias, string lookupKeys, string lookupTable,
			string mainKeys, string mainTable, string extraWhere, object reserved, bool multiKey)
		{
			relations.Add(new Relation { Fields = List(fields), Aliases = List(aliases), Lookup = lookupTable,
				LookupKeys = List(lookupKeys), MainKeys = List(mainKeys), ExtraWhere = extraWhere });
		}

		public string SelectSql()
		{
			string sql = "SELECT * FROM " + tableName.ToLower() + " WHERE " + (string.IsNullOrEmpty(Where) ? "1=1" : Where);
			if (!string.IsNullOrEmpty(Group)) sql += " GROUP BY " + Group;
			if (!string.IsNullOrEmpty(Order)) sql += " ORDER BY " + Order;
			if (First >= 0) sql += " LIMIT " + First;
			if (relations.Count == 0) return sql;
			// With relations, the base query becomes subquery m, and relation i joins as r{i} in
			// the order the relations were added.
			string select = "SELECT m.*", joins = "";
			for (int i = 0; i < relations.Count; i++)
			{
				Relation r = relations[i];
				// Keys are renamed k0, k1, ... and fields f0, f1, ..., so the outer select and the
				// ON clause need no real lookup column names.
				string inner = string.Join(", ", r.LookupKeys.Select((k, j) => k + " AS k" + j).Concat(r.Fields.Select((f, j) => f + " AS f" + j)));
				// DISTINCT ON the key columns keeps one lookup row per key, so a join never
				// multiplies main rows; key ma_kh with field ten_kh gives SELECT DISTINCT ON
				// (ma_kh) ma_kh AS k0, ten_kh AS f0 ... r0 ON m.ma_kh = r0.k0.
				joins += string.Format(" LEFT JOIN (SELECT DISTINCT ON ({0}) {1} FROM {2} WHERE {3}) r{4} ON ", string.Join(", ", r.LookupKeys), inner, r.Lookup,
					string.IsNullOrEmpty(r.ExtraWhere) ? "1=1" : r.ExtraWhere, i);
				joins += string.Join(" AND ", r.MainKeys.Select((k, j) => "m." + k + " = r" + i + ".k" + j));
				for (int j = 0; j < r.Fields.Length; j++) select += ", r" + i + ".f" + j + " AS " + r.Aliases[j];
			}
			sql = select + " FROM (" + sql + ") m" + joins;
			// Order inside the subquery does not order the joined result, so it is repeated on the
			// outside with each term prefixed; "ngay_ct, so_ct" becomes "m.ngay_ct, m.so_ct".
			if (!string.IsNullOrEmpty(Order)) sql += " ORDER BY " + string.Join(", ", Order.Split(',').Select(x => "m." + x.Trim()));
			return sql;
		}

		public DataTable ReadData()
		{
			DataTable dt = new DataTable(tableName);
			try
			{
				Exception = null;
				using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(SelectSql(), Public.cn))
					AffectedRecords = da.Fill(dt);
			}
			catch (Exception ex)
			{
				Exception = ex;
				AffectedRecords = 0;
			}
			return dt;
		}

		/// <summary>The table's columns in the database and which of them form its primary key.</summary>
		DataTable DbColumns()
		{
			// Returns each column of the table in the current schema, with a boolean pk that is
			// true when the column belongs to the primary-key constraint.
			return Sql.Select(Public.cn, "SELECT c.column_name, EXISTS (SELECT 1 FROM information_schema.key_column_usage k JOIN information_schema.table_constraints t"
				+ " ON t.constraint_name = k.constraint_name AND t.table_name = k.table_name WHERE t.constraint_type = 'PRIMARY KEY' AND k.table_name = c.table_name"
				+ " AND k.column_name = c.column_name AND k.table_schema = c.table_schema) AS pk FROM information_schema.columns c WHERE c.table_schema = current_schema() AND c.table_name = @p0",
				tableName.ToLower());
		}

		/// <summary>Inserts the added rows, updates the modified ones and deletes the deleted ones by primary key.</summary>
		public void SaveData(DataTable changes)
		{
			Exception = null;
			AffectedRecords = 0;
			try
			{
				DataTable dbColumns = DbColumns();
				List<string> columns = new List<string>(), keys = new List<string>();
				// Only columns in both the database and changes are written, so alias columns
				// added by SelectSql are left out.
				foreach (DataRow c in dbColumns.Rows)
				{
					string name = Public.Get_String(c["column_name"]);
					if (!changes.Columns.Contains(name)) continue;
					columns.Add(name);
					if ((bool)c["pk"]) keys.Add(name);
				}
				string table = tableName.ToLower();
				// With no key column in changes, this string is empty, so every UPDATE and DELETE
				// fails and the error ends up in Exception.
				string keyWhere = string.Join(" AND ", keys.Select((k, i) => k + " = @k" + i));
				foreach (DataRow dr in changes.Rows)
				{
					NpgsqlCommand cmd = new NpgsqlCommand("", Public.cn);
					if (dr.RowState == DataRowState.Added)
					{
						// Null columns are left out of the INSERT so the database defaults apply
						// to them.
						List<string> cols = columns.Where(c => dr[c] != DBNull.Value).ToList();
						cmd.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table, string.Join(", ", cols), string.Join(", ", cols.Select((c, i) => "@v" + i)));
						for (int i = 0; i < cols.Count; i++) cmd.Parameters.AddWithValue("v" + i, dr[cols[i]]);
					}
					else if (dr.RowState == DataRowState.Modified || dr.RowState == DataRowState.Deleted)
					{
						if (dr.RowState == DataRowState.Deleted)
							cmd.CommandText = string.Format("DELETE FROM {0} WHERE {1}", table, keyWhere);
						else
						{
							cmd.CommandText = string.Format("UPDATE {0} SET {1} WHERE {2}", table, string.Join(", ", columns.Select((c, i) => c + " = @v" + i)), keyWhere);
							for (int i = 0; i < columns.Count; i++) cmd.Parameters.AddWithValue("v" + i, dr[columns[i]]);
						}
						// Keys come from the Original version, so a row whose key was edited is
						// still found, and a Deleted row can still give its key.
						for (int i = 0; i < keys.Count; i++) cmd.Parameters.AddWithValue("k" + i, dr[keys[i], DataRowVersion.Original]);
					}
					else continue;
					// An exception stops the loop at that row; rows already written stay written
					// and are counted in AffectedRecords.
					using (cmd) AffectedRecords += cmd.ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				Exception = ex;
			}
		}
	}

	public class Table : DataTier
	{
		public Table(string name) : base(name)
		{
		}
	}
}

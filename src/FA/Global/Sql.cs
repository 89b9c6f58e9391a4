/*
 * Wraps Npgsql commands on a given connection. Command binds args in order as p0, p1, ..., sending
 * null as DBNull. Scalar maps a DBNull result back to null, Execute returns the affected count,
 * and Select fills a new DataTable. The SQL-prefixed methods take finished SQL text and call the
 * same helpers with no parameters.
 */
using System;
using System.Data;
using Npgsql;

namespace FA.Global
{
	/// <summary>
	/// Database access on the application connection. The string forms run SQL as the callers
	/// build it; the forms with args bind each arg to @p0, @p1, ... as a parameter.
	/// </summary>
	public static class Sql
	{
		static NpgsqlCommand Command(NpgsqlConnection cn, string sql, object[] args)
		{
			NpgsqlCommand cmd = new NpgsqlCommand(sql, cn);
			for (int i = 0; args != null && i < args.Length; i++)
				cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
			return cmd;
		}

		public static object GetValue(NpgsqlConnection cn, string table, string field, string where)
		{
			// LIMIT 1 returns the first matching row's field; no match gives null through Scalar.
			return SQLExecuteScalar(cn, "SELECT " + field + " FROM " + table + " WHERE " + where + " LIMIT 1");
		}

		public static void SQLRetrieve(NpgsqlConnection cn, string sql, string tableName, ref DataSet ds)
		{
			if (ds == null) ds = new DataSet();
			// An existing table of that name is emptied first, so a reload replaces its rows
			// instead of appending them.
			if (ds.Tables.Contains(tableName)) ds.Tables[tableName].Clear();
			using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(sql, cn))
				da.Fill(ds, tableName);
		}

		public static object SQLExecuteScalar(NpgsqlConnection cn, string sql)
		{
			return Scalar(cn, sql);
		}

		public static void SQLExecuteNonQuery(NpgsqlConnection cn, string sql)
		{
			Execute(cn, sql);
		}

		public static void SQLExecute(NpgsqlConnection cn, string sql)
		{
			Execute(cn, sql);
		}

		public static object Scalar(NpgsqlConnection cn, string sql, params object[] args)
		{
			using (NpgsqlCommand cmd = Command(cn, sql, args))
			{
				object value = cmd.ExecuteScalar();
				return value == DBNull.Value ? null : value;
			}
		}

		public static int Execute(NpgsqlConnection cn, string sql, params object[] args)
		{
			using (NpgsqlCommand cmd = Command(cn, sql, args))
				return cmd.ExecuteNonQuery();
		}

		public static DataTable Select(NpgsqlConnection cn, string sql, params object[] args)
		{
			DataTable dt = new DataTable();
			using (NpgsqlCommand cmd = Command(cn, sql, args))
			using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd))
				da.Fill(dt);
			return dt;
		}
	}
}

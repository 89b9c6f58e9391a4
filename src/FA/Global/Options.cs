/*
 * Caches texts from the database. Options reads the whole options table on its first Str call,
 * SysMessage reads sysmessages on its first call, and Message holds one SysID's messages, replaced
 * on each InitMessage. All lookups ignore case.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace FA.Global
{
	/// <summary>Settings of the suite from the options table; keys ignore case.</summary>
	public static class Options
	{
		static Dictionary<string, string> values;

		public static string Str(string key)
		{
			// Loaded once per process, so later changes to the table are not seen.
			if (values == null)
			{
				values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				foreach (DataRow dr in Sql.Select(Public.cn, "SELECT name, value FROM options").Rows)
					values[Public.Get_String(dr["name"]).Trim()] = Public.Get_String(dr["value"]);
			}
			string value;
			// A missing key gives an empty string, which Int then reads as 0.
			return values.TryGetValue(key, out value) ? value : "";
		}

		public static int Int(string key)
		{
			return Public.Get_Int(Str(key));
		}
	}

	/// <summary>Texts of one SysID from the messages table, in the language M_LAN.</summary>
	public static class Message
	{
		static Dictionary<string, string> texts = new Dictionary<string, string>();

		internal static Dictionary<string, string> Load(string sql, params object[] args)
		{
			Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (DataRow dr in Sql.Select(Public.cn, sql, args).Rows)
				result[Public.Get_String(dr["id"]).Trim()] = Public.Get_String(dr[Public.M_LAN == "V" ? "text_v" : "text_e"]);
			return result;
		}

		public static void InitMessage(string sysId)
		{
			texts = Load("SELECT id, text_v, text_e FROM messages WHERE sysid = @p0", sysId);
		}

		public static string Str(string id)
		{
			string text;
			// An unknown id returns the id itself, so a missing text shows its key instead of
			// nothing.
			return texts.TryGetValue(id, out text) ? text : id;
		}
	}

	/// <summary>Texts shared by every screen, from the sysmessages table.</summary>
	public static class SysMessage
	{
		static Dictionary<string, string> texts;

		public static string Str(string id)
		{
			if (texts == null) texts = Message.Load("SELECT id, text_v, text_e FROM sysmessages");
			string text;
			return texts.TryGetValue(id, out text) ? text : id;
		}
	}
}

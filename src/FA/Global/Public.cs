/*
 * Holds process-wide state that the other classes read: the open connection cn, the language M_LAN
 * and the paths. CreatePublic and CreateConnetion fill it from App.config appSettings and must run
 * before any database call. The Get_ helpers turn loose values (null, DBNull, strings, numbers)
 * into typed ones without throwing, using 0, an empty string or the empty date for missing values.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Npgsql;

namespace FA.Global
{
	/// <summary>
	/// Application-wide state: the database connection from App.config, the language, the paths
	/// and the value conversions every screen uses.
	/// </summary>
	public static class Public
	{
		public static NpgsqlConnection cn;
		public static string SysID = "";
		public static string M_LAN = "V";
		public static string AppPath = "";
		public static string Rpts_Path = "";
		public static CultureInfo ci = CultureInfo.InvariantCulture;
		static readonly DateTime EmptyDate = new DateTime(1900, 1, 1);

		public static string Setting(string key, string dfValue)
		{
			string value = ConfigurationManager.AppSettings[key];
			// A key that is missing or empty in App.config falls back to dfValue.
			return string.IsNullOrEmpty(value) ? dfValue : value;
		}

		public static void CreateConnetion()
		{
			NpgsqlConnectionStringBuilder sb = new NpgsqlConnectionStringBuilder();
			sb.Host = Setting("host", "localhost");
			sb.Port = Get_Int(Setting("port", "5432"));
			sb.Database = Setting("database", "voucher");
			sb.Username = Setting("user", "voucher");
			sb.Password = Setting("password", "");
			cn = new NpgsqlConnection(sb.ConnectionString);
			// Opened once and shared; DataTier, Sql and the text caches all run on this one
			// connection.
			cn.Open();
		}

		public static void CreatePublic()
		{
			M_LAN = Setting("M_LAN", "V").ToUpper();
			AppPath = AppDomain.CurrentDomain.BaseDirectory;
			// Ensures a trailing separator so that Rpts_Path and other names can be appended
			// directly.
			if (!AppPath.EndsWith(Path.DirectorySeparatorChar.ToString())) AppPath += Path.DirectorySeparatorChar;
			Rpts_Path = AppPath + "Reports" + Path.DirectorySeparatorChar;
			CultureInfo culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
			// ci is the invariant culture with short dates shown day first as dd/MM/yyyy.
			culture.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
			ci = culture;
		}

		public static void CloseConnection()
		{
			if (cn != null) cn.Close();
		}

		public static void PrintError(Exception ex)
		{
			Console.Error.WriteLine(ex.ToString());
			Msg.Alert(ex.Message);
		}

		public static bool FileExists(string path)
		{
			return File.Exists(path);
		}

		public static string Get_String(object value)
		{
			if (value == null || value == DBNull.Value) return "";
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public static decimal Get_Decimal(object value)
		{
			if (value == null || value == DBNull.Value) return 0;
			// true counts as 1 and false as 0.
			if (value is bool) return (bool)value ? 1 : 0;
			try
			{
				// NumberStyles.Any with the invariant culture reads "1,234.5" as 1234.5; text that
				// does not parse returns 0 through the catch.
				if (value is string) return decimal.Parse(((string)value).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture);
				return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
			}
			catch
			{
				return 0;
			}
		}

		public static int Get_Int(object value)
		{
			// Truncates toward zero: 2.9 gives 2 and -2.9 gives -2.
			return (int)System.Math.Truncate(Get_Decimal(value));
		}

		public static DateTime Get_DateTime(object value)
		{
			if (value is DateTime) return (DateTime)value;
			DateTime result;
			string text = Get_String(value).Trim();
			// The exact formats are tried first, so slash text is read day first, then any
			// invariant form; empty or unparsable text gives the empty date.
			if (text != "" && (DateTime.TryParseExact(text, new string[] { "yyyy-MM-dd", "dd/MM/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out result)
				|| DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out result)))
				return result;
			return GetEmptyDate();
		}

		/// <summary>The date that stands for "no date": 1900-01-01.</summary>
		public static DateTime GetEmptyDate()
		{
			return EmptyDate;
		}

		/// <summary>A date as yyyy-MM-dd for SQL literals; an empty or missing date gives 1900-01-01.</summary>
		public static string Convert_to_en_US(object value)
		{
			DateTime date = Get_DateTime(value);
			// Earlier dates, such as DateTime.MinValue, are raised to the empty date.
			if (date < EmptyDate) date = EmptyDate;
			return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}
	}

	public static class Session
	{
		public static int CurrUserId;
		public static string DfUnit = "";
		public static bool IsAdmin;
	}
}

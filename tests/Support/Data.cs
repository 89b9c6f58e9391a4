using System.IO;

namespace tests
{
	public static class Data
	{
		/// <summary>Two customers, two items (VT01 in units of 1 and boxes of 12), 500 and 100 on hand in K1, and two vouchers (the second by user 2, in USD).</summary>
		public static string Sample
		{
			get { return File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Data).Assembly.Location), "Support", "sample.sql.txt")); }
		}
	}
}

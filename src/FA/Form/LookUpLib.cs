using System;
using System.Data;

namespace FA.Form
{
	public class LookUpLib
	{
		public DataRowView drvReturn;

		public LookUpLib(string value, bool required, bool showList, string lookupName) : this(value, required, showList, "1=1", lookupName)
		{
		}

		public LookUpLib(string value, bool required, bool showList, string where, string lookupName)
		{
			throw new NotImplementedException("LookUpLib: job 5/6, lookups");
		}
	}
}

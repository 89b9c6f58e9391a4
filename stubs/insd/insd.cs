// Stand-in for the suite's stock tools insd5.exe (item availability by period), insd6.exe (by
// warehouse) and insd7.exe (physical availability by warehouse), other programs of the suite that
// are not rebuilt. Built once and copied under the three names; each run appends its own name and
// its arguments as one line to insd.log beside it, and ends.
using System;
using System.IO;
using System.Reflection;

namespace insd
{
	static class Program
	{
		static void Main(string[] args)
		{
			string exe = Assembly.GetEntryAssembly().Location;
			string line = Path.GetFileNameWithoutExtension(exe) + " " + string.Join(" ", args) + Environment.NewLine;
			File.AppendAllText(Path.Combine(Path.GetDirectoryName(exe), "insd.log"), line);
		}
	}
}

// Stand-in for dialdll.dll, which dials a number without TAPI (the phone or modem at this PC).
// Here the phone is a log: each dialled number is appended with the time to the file DIAL_LOG
// (default ~/dialdll-anrufe.log).
using System;
using System.IO;

namespace dialdll
{
	public class Class1
	{
		static readonly object logLock = new object();

		public static void dial(string number)
		{
			if (string.IsNullOrEmpty(number))
				throw new ArgumentException("Keine Rufnummer angegeben.", "number");
			string file = Environment.GetEnvironmentVariable("DIAL_LOG");
			if (string.IsNullOrEmpty(file))
				file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "dialdll-anrufe.log");
			lock (logLock)
				File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\tgewählt\t" + number + Environment.NewLine);
		}
	}
}

using System;
using System.IO;
using Xunit;

// Mono's WinForms is not thread-safe: the UI tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelroTra.Tests
{
	static class TestEnv
	{
		/// <summary>The repository's root: the folder above the test assembly that holds PelroTra.slnx.</summary>
		public static string Root
		{
			get
			{
				string dir = Path.GetDirectoryName(typeof(TestEnv).Assembly.Location);
				while (!File.Exists(Path.Combine(dir, "PelroTra.slnx")))
					dir = Path.GetDirectoryName(dir.TrimEnd('/'));
				return dir;
			}
		}

		public static string TempFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "pelrotra-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}
	}
}

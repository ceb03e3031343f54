using System;
using System.Data.SqlClient;
using System.Diagnostics;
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

		public static int Sh(string command)
		{
			using (var p = Process.Start(new ProcessStartInfo("bash", "-c \"" + command + "\"") { UseShellExecute = false }))
			{
				p.WaitForExit();
				return p.ExitCode;
			}
		}

		/// <summary>A further SQL Server stand-in on its own address with an empty data folder of its own; Dispose stops it.</summary>
		public sealed class PrivateSqlServer : IDisposable
		{
			public readonly string Address, Data = TempFolder();

			public PrivateSqlServer(string address)
			{
				Address = address;
				Stop();
				Assert.Equal(0, Sh("SQLSTUB_ADDRESS=" + address + " SQLSTUB_DATA=" + Data + " bash " + Root + "/stubs/SqlServer/start.sh >/dev/null"));
			}

			public void Stop()
			{
				SqlConnection.ClearAllPools();
				Sh("kill $(cat /tmp/sqlstub/server-" + Address + "-1433.pid) 2>/dev/null; sleep 0.5");
			}

			public void Dispose()
			{
				Stop();
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PelroTra.Tests
{
	/// <summary>The sync database ipkonfigsync: provisioning, "Daten senden", send all, newer customers, timers, articles, two installations.</summary>
	public class SyncJobsTests
	{
		public const string SyncServer = "localhost\\SYNC,14331";
		public const string LocalDb = "Data Source=localhost;Initial Catalog=ipkonfig;Integrated Security=True";
		public const string SyncDb = "Data Source=" + SyncServer + ";Initial Catalog=ipkonfigsync;User ID=sa;Password=sa";

		/// <summary>Settings of an installation with the local stand-in and the given sync server.</summary>
		public static Dictionary<string, object> SyncSettings(string server = SyncServer, bool windows = false, string local = "localhost")
		{
			var s = PelroTraApp.LocalSqlSettings(TestEnv.TempFolder());
			s["sqlserver"] = local;
			s["sqlserversync"] = server;
			s["sqlserversyncauth"] = windows ? "Windows-Authentifizierung" : "SQL Server-Authentifizierung";
			s["sauser"] = windows ? "pelrosync" : "sa";
			s["sapass"] = windows ? "Sync#2026" : "sa";
			return s;
		}

		public static List<object[]> Query(string connection, string sql, params object[] values)
		{
			using (var con = new SqlConnection(connection))
			using (var cmd = new SqlCommand(sql, con))
			{
				con.Open();
				for (int i = 0; i < values.Length; i++)
					cmd.Parameters.AddWithValue("@p" + i, values[i]);
				var rows = new List<object[]>();
				using (var r = cmd.ExecuteReader())
					while (r.Read())
					{
						var row = new object[r.FieldCount];
						r.GetValues(row);
						rows.Add(row);
					}
				return rows;
			}
		}

		static string Unique(string name) => name + "_" + Guid.NewGuid().ToString("N").Substring(0, 6);

		static bool Idle(PelroTraApp app, params string[] workers) => workers.All(w => !app.Get<BackgroundWorker>(w).IsBusy);

		static readonly string[] SyncWorkers = { "backgroundsqlsync", "backgroundWorkerArtikelneuEinlesen", "backgroundWorkersqlsrvsynckdchange", "backgroundsqlsyncartikel", "backgroundWorkercheckdatabasesync" };

		static PelroTraApp StartApp()
		{
			var app = new PelroTraApp().Start();
			Assert.True(app.Until(() => Idle(app, SyncWorkers)), "start: " + app.Get<ToolStripStatusLabel>("status").Text);
			return app;
		}

		static Color Menu(PelroTraApp app, string item) => app.Get<ToolStripMenuItem>(item).ForeColor;

		/// <summary>A stand-in SQL server of the test's own, with its own data folder, that can go down and come back.</summary>
		sealed class OwnServer : IDisposable
		{
			public const int Port = 14332;
			public readonly string Data = TestEnv.TempFolder();
			public string Name => "localhost\\NEU," + Port;

			public OwnServer Start()
			{
				var psi = new ProcessStartInfo("bash", Path.Combine(TestEnv.Root, "stubs/SqlServer/start.sh")) { UseShellExecute = false, RedirectStandardOutput = true };
				psi.EnvironmentVariables["SQLSTUB_PORT"] = Port.ToString();
				psi.EnvironmentVariables["SQLSTUB_DATA"] = Data;
				using (var p = Process.Start(psi))
				{
					p.StandardOutput.ReadToEnd();
					p.WaitForExit();
					Assert.Equal(0, p.ExitCode);
				}
				return this;
			}

			public void Stop()
			{
				string pid = "/tmp/sqlstub/server-" + Port + ".pid";
				if (!File.Exists(pid))
					return;
				try
				{
					using (var p = Process.GetProcessById(int.Parse(File.ReadAllText(pid).Trim())))
					{
						p.Kill();
						p.WaitForExit(5000);
					}
				}
				catch (ArgumentException) { }
				File.Delete(pid);
			}

			public void Dispose() => Stop();
		}

		[Fact]
		public void CheckDatabaseSync_ProvisionsAFreshSyncServer_GreenWhileItAnswers_RedWhenDown()
		{
			using (var server = new OwnServer().Start())
			{
				PelroTraApp.ResetSettings(SyncSettings(server.Name, windows: true));
				Module1.fh = false;
				using (var app = StartApp())
				{
					string cs = "Data Source=" + server.Name + ";Integrated Security=True";
					Assert.Equal(Color.Green, Menu(app, "datenSendenToolStripMenuItem"));
					Assert.True(app.Get<ToolStripButton>("toolStripButtonsync").Available, "sync");
					Assert.Contains(Query(cs, "SELECT name FROM sys.databases"), r => (string)r[0] == "ipkonfigsync");
					var tables = Query(cs + ";Initial Catalog=ipkonfigsync", "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES").Select(r => (string)r[0]).ToList();
					Assert.Subset(new HashSet<string>(tables), new HashSet<string> { "Version", "Kunden", "Tools", "Kundenartikel", "Artikel", "Reparaturen" });
					Assert.Single(Query(cs, "SELECT name FROM master.sys.sql_logins WHERE name='pelrosync'"));
					Assert.Single(Query(cs + ";Initial Catalog=ipkonfigsync", "SELECT name FROM sys.database_principals WHERE name='pelrosync'"));
					Assert.Contains(Query(LocalDb, "EXEC sp_linkedservers"), r => (string)r[0] == server.Name);

					server.Stop();
					app.Call("änderungenToolStripMenuItem_MouseEnter", null, EventArgs.Empty);
					Assert.True(app.Until(() => Idle(app, "backgroundWorkerSyncMouseEnter")), "down: " + app.Get<ToolStripStatusLabel>("status").Text);
					Assert.Equal(Color.Red, Menu(app, "datenSendenToolStripMenuItem"));
					Assert.True(app.Get<ToolStripButton>("toolStripButtonsyncnok").Available, "syncnok");
					Assert.Equal(0, Module1.gl);

					app.Click("alleKundenZumAufSQLServerSichernToolStripMenuItem_Click");
					Assert.Contains(app.Messages, m => m.StartsWith("Zentraler Datenbankserver nicht verfügbar"));

					server.Start();
					app.Call("änderungenToolStripMenuItem_MouseEnter", null, EventArgs.Empty);
					Assert.True(app.Until(() => Idle(app, "backgroundWorkerSyncMouseEnter")), "up: " + app.Get<ToolStripStatusLabel>("status").Text);
					Assert.Equal(Color.Green, Menu(app, "datenSendenToolStripMenuItem"));
				}
			}
		}
	}
}

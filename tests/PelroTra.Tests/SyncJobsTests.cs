/*
 * Exercises synchronisation between a local ipkonfig database and the ipkonfigsync database by
 * driving the main window, then reading both databases directly with Query. Each test resets the
 * stored settings with SyncSettings and starts the app through StartApp, which waits until the
 * sync background workers are idle. Tests then trigger work through menu handlers, timer ticks or
 * workers and assert on status texts, menu colours and rows. OwnServer runs a separate SQL server
 * process at its own address, so a test can stop and restart it to see how the app treats an
 * unreachable server. Unique gives every row name a random suffix so runs never collide in the
 * shared databases.
 */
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
		/// <summary>
		/// Default sync server for SyncSettings, given as a named instance with an explicit port;
		/// SyncDb is built from the same value.
		/// </summary>
		public const string SyncServer = "localhost\\SYNC,14331";
		public const string LocalDb = "Data Source=localhost;Initial Catalog=ipkonfig;Integrated Security=True";
		/// <summary>
		/// Uses SQL authentication as sa, so tests can seed and inspect the sync database whichever
		/// login mode the app itself is set to.
		/// </summary>
		public const string SyncDb = "Data Source=" + SyncServer + ";Initial Catalog=ipkonfigsync;User ID=sa;Password=sa";

		/// <summary>Settings of an installation with the local stand-in and the given sync server.</summary>
		public static Dictionary<string, object> SyncSettings(string server = SyncServer, bool windows = false, string local = "localhost")
		{
			// Starts from the local SQL settings in a fresh temp folder, then overrides only the
			// server and login entries. With windows set, the Windows authentication label is
			// paired with the pelrosync login; otherwise SQL authentication as sa is used.
			var s = PelroTraApp.LocalSqlSettings(TestEnv.TempFolder());
			s["sqlserver"] = local;
			s["sqlserversync"] = server;
			s["sqlserversyncauth"] = windows ? "Windows-Authentifizierung" : "SQL Server-Authentifizierung";
			s["sauser"] = windows ? "pelrosync" : "sa";
			s["sapass"] = windows ? "Sync#2026" : "sa";
			return s;
		}

		/// <summary>
		/// Opens a new connection per call and returns every row as an object array. Statements
		/// without a result set, such as INSERT or UPDATE, return an empty list, so the same helper
		/// serves both seeding and checking.
		/// </summary>
		public static List<object[]> Query(string connection, string sql, params object[] values)
		{
			using (var con = new SqlConnection(connection))
			using (var cmd = new SqlCommand(sql, con))
			{
				con.Open();
				// Values are bound by position: Query(db, "... @p0 OR ... @p1", old, gone) binds
				// old to @p0 and gone to @p1, so the SQL text must use the same numbering.
				for (int i = 0; i < values.Length; i++)
					cmd.Parameters.AddWithValue("@p" + i, values[i]);
				var rows = new List<object[]>();
				using (var r = cmd.ExecuteReader())
					while (r.Read())
					{
						var row = new object[r.FieldCount];
						// GetValues fills the row in column order and gives DBNull.Value for SQL
						// NULL.
						r.GetValues(row);
						rows.Add(row);
					}
				return rows;
			}
		}

		/// <summary>
		/// For example, "Sync_Koeln" becomes "Sync_Koeln_" followed by the first six hex digits of
		/// a new GUID.
		/// </summary>
		internal static string Unique(string name) => name + "_" + Guid.NewGuid().ToString("N").Substring(0, 6);

		/// <summary>
		/// True only when none of the named workers is busy; with no names given, All returns true.
		/// </summary>
		static bool Idle(PelroTraApp app, params string[] workers) => workers.All(w => !app.Get<BackgroundWorker>(w).IsBusy);

		/// <summary>
		/// Workers that start-up and "Daten senden" can set going; their results arrive
		/// asynchronously, so tests wait on all of them before asserting.
		/// </summary>
		static readonly string[] SyncWorkers = { "backgroundsqlsync", "backgroundWorkerArtikelneuEinlesen", "backgroundWorkersqlsrvsynckdchange", "backgroundsqlsyncartikel", "backgroundWorkercheckdatabasesync" };

		internal static PelroTraApp StartApp()
		{
			var app = new PelroTraApp().Start();
			// The status bar text is added to the failure message, so a hang shows what the app
			// was doing.
			Assert.True(app.Until(() => Idle(app, SyncWorkers)), "start: " + app.Get<ToolStripStatusLabel>("status").Text);
			return app;
		}

		/// <summary>
		/// The tests read this colour as the reachability signal: Green while the sync server
		/// answers, Red when it does not.
		/// </summary>
		static Color Menu(PelroTraApp app, string item) => app.Get<ToolStripMenuItem>(item).ForeColor;

		static void CreateCustomer(PelroTraApp app, string name)
		{
			// The handler is set before the click, because the save-as dialog is modal and is
			// filled and confirmed from inside OnDialog.
			app.OnDialog = f => { ((saveasdialog)f).kunde.Text = name; f.DialogResult = DialogResult.OK; };
			app.Click("addkunde_Click");
			Assert.Equal(name, app.Get<ComboBox>("Profile").Text);
		}

		/// <summary>"Daten senden" from the Synchronisation menu; waits for the sync and the workers it starts. Returns the status texts shown.</summary>
		static List<string> Sync(PelroTraApp app)
		{
			var texts = new List<string>();
			// The thread that calls Sync is recorded, so the handler can tell whether a status
			// change came from any other thread.
			var ui = System.Threading.Thread.CurrentThread;
			bool offUiThread = false; // the worker's status texts reach the status bar through the UI thread
			// The list is locked because the handler may run on any thread. Each raise also
			// records whether it ran off the recorded thread.
			EventHandler seen = (s, e) => { lock (texts) { texts.Add(((ToolStripItem)s).Text); offUiThread |= System.Threading.Thread.CurrentThread != ui; } };
			app.Get<ToolStripStatusLabel>("status").TextChanged += seen;
			app.Click("datenSendenToolStripMenuItem_Click");
			// Allows up to 60 seconds, because a sync can start further workers after the first
			// one ends.
			Assert.True(app.Until(() => Idle(app, SyncWorkers), 60000), "sync: " + app.Get<ToolStripStatusLabel>("status").Text);
			// Unsubscribed before the asserts, so later status changes in the same app are not
			// collected into this list.
			app.Get<ToolStripStatusLabel>("status").TextChanged -= seen;
			Assert.False(offUiThread, "status set off the UI thread");
			// Returns a copy taken under the lock, so callers never share the list the handler
			// writes to.
			lock (texts) return texts.ToList();
		}

		/// <summary>A stand-in SQL server of the test's own on 127.0.0.2 or another address (a name without instance part), with its own data folder, that can go down and come back.</summary>
		internal sealed class OwnServer : IDisposable
		{
			/// <summary>
			/// Used both as the server name in the app's settings and in the tests' own connection
			/// strings.
			/// </summary>
			public const string Name = "127.0.0.2";
			/// <summary>
			/// Data is chosen once per instance, so a Start after Stop runs the script with the
			/// same folder again.
			/// </summary>
			public readonly string Address, Data = TestEnv.TempFolder();

			public OwnServer(string address = Name)
			{
				Address = address;
			}

			/// <summary>Starts it on an empty data folder (one left running by an earlier test is stopped first).</summary>
			public OwnServer Start()
			{
				// Stop runs first and finds any process left at this address through its pid file,
				// so the script never meets a running server at that address.
				Stop();
				// Standard error is folded into standard output, so the assert message shows the
				// script's whole output when it exits non-zero.
				var psi = new ProcessStartInfo("bash", "-c \"bash " + Path.Combine(TestEnv.Root, "stubs/SqlServer/start.sh") + " 2>&1\"") { UseShellExecute = false, RedirectStandardOutput = true };
				psi.EnvironmentVariables["SQLSTUB_ADDRESS"] = Address;
				psi.EnvironmentVariables["SQLSTUB_DATA"] = Data;
				using (var p = Process.Start(psi))
				{
					// All output is read before WaitForExit; waiting first could block once the
					// redirected pipe's buffer is full.
					string output = p.StandardOutput.ReadToEnd();
					p.WaitForExit();
					Assert.True(p.ExitCode == 0, output);
				}
				return this;
			}

			public void Stop()
			{
				// The pid file name is built from the address and port 1433. With no file there is
				// nothing to stop, so Stop can be called any number of times.
				string pid = "/tmp/sqlstub/server-" + Address + "-1433.pid";
				if (!File.Exists(pid))
					return;
				// Pooled connections are dropped, so connections made after a restart are opened
				// fresh rather than taken from the pool.
				SqlConnection.ClearAllPools();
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
				PelroTraApp.ResetSettings(SyncSettings(OwnServer.Name, windows: true));
				// Module1 fields are static and live on between tests in the same process, so this
				// flag is set before the app starts.
				Module1.verbindungsserver = false;
				using (var app = StartApp())
				{
					// Integrated security connection to the own server, used to inspect what the
					// app created on its first contact.
					string cs = "Data Source=" + OwnServer.Name + ";Integrated Security=True";
					Assert.Equal(Color.Green, Menu(app, "datenSendenToolStripMenuItem"));
					Assert.True(app.Get<ToolStripButton>("toolStripButtonsync").Available, "sync");
					Assert.Contains(Query(cs, "SELECT name FROM sys.databases"), r => (string)r[0] == "ipkonfigsync");
					var tables = Query(cs + ";Initial Catalog=ipkonfigsync", "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES").Select(r => (string)r[0]).ToList();
					// The listed tables must all exist; further tables in ipkonfigsync are
					// allowed.
					Assert.Subset(new HashSet<string>(tables), new HashSet<string> { "Version", "Kunden", "Tools", "Kundenartikel", "Artikel", "Reparaturen" });
					// Provisioning is expected to create the pelrosync server login and a matching
					// database user in ipkonfigsync.
					Assert.Single(Query(cs, "SELECT name FROM master.sys.sql_logins WHERE name='pelrosync'"));
					Assert.Single(Query(cs + ";Initial Catalog=ipkonfigsync", "SELECT name FROM sys.database_principals WHERE name='pelrosync'"));
					// The local database must also list the sync server as a linked server.
					Assert.Contains(Query(LocalDb, "EXEC sp_linkedservers"), r => (string)r[0] == OwnServer.Name);

					server.Stop();
					// The MouseEnter handler is called directly to run the reachability check; its
					// worker is then awaited before the colours are read.
					app.Call("änderungenToolStripMenuItem_MouseEnter", null, EventArgs.Empty);
					Assert.True(app.Until(() => Idle(app, "backgroundWorkerSyncMouseEnter")), "down: " + app.Get<ToolStripStatusLabel>("status").Text);
					Assert.Equal(Color.Red, Menu(app, "datenSendenToolStripMenuItem"));
					Assert.True(app.Get<ToolStripButton>("toolStripButtonsyncnok").Available, "syncnok");
					Assert.Equal(0, Module1.syncerreichbar);

					// With the server down, sending all customers is expected to stop with a
					// message rather than start the send.
					app.Click("alleKundenZumAufSQLServerSichernToolStripMenuItem_Click");
					Assert.Contains(app.Messages, m => m.StartsWith("Zentraler Datenbankserver nicht verfügbar"));

					// Restarts with the same data folder, and the same check is expected to turn
					// the menu back to Green.
					server.Start();
					app.Call("änderungenToolStripMenuItem_MouseEnter", null, EventArgs.Empty);
					Assert.True(app.Until(() => Idle(app, "backgroundWorkerSyncMouseEnter")), "up: " + app.Get<ToolStripStatusLabel>("status").Text);
					Assert.Equal(Color.Green, Menu(app, "datenSendenToolStripMenuItem"));
				}
			}
		}

		[Fact]
		public void CheckDatabaseSync_WithoutAnAuthenticationChoice_DoesNotReportSuccess()
		{
			var settings = SyncSettings();
			// An empty authentication choice must not count as reachable, even though the server
			// itself is up.
			settings["sqlserversyncauth"] = "";
			PelroTraApp.ResetSettings(settings);
			using (var app = StartApp())
			{
				Assert.Equal(0, Module1.syncerreichbar);
				Assert.Equal(Color.Red, Menu(app, "datenSendenToolStripMenuItem"));
				Assert.True(app.Get<ToolStripButton>("toolStripButtonsyncnok").Available);
			}
		}

		[Fact]
		public void DatenSenden_UploadsLocalChanges_DownloadsNewAndNewer_ArchivesAndPurgesDeleted()
		{
			// a is created locally, b exists only on the server, old is deleted on the server, and
			// gone is deleted locally; both deleted rows are dated 400 days back.
			string a = Unique("Sync_Koeln"), b = Unique("Sync_Neu"), old = Unique("Sync_Alt"), gone = Unique("Sync_Weg");
			PelroTraApp.ResetSettings(SyncSettings());
			using (var app = StartApp())
			{
				CreateCustomer(app, a);
				app.Get<TextBox>("ort").Text = "Köln";
				app.Get<TextBox>("fwnr").Text = "0221 4711";
				app.Click("save_Click");
				// b has a current change date on the server only, so the sync is expected to
				// create it locally and add it to the Profile list.
				Query(SyncDb, "INSERT INTO Kunden (Kundenname, ort, Gateway, geeandertdate) VALUES (@p0, 'Bonn', '', GETDATE())", b);
				// Expected result: b2 is set on the server, as asserted below.
				Query(SyncDb, "INSERT INTO Kunden (Kundenname, Gateway, geloescht, geeandertdate) VALUES (@p0, '', 1, GETDATE()-400)", old);
				// Deleted locally and not flagged as changed; the sync is expected to remove this
				// row from the local database.
				Query(LocalDb, "INSERT INTO Kunden (Kundenname, Gateway, geloescht, geeandert, geeandertdate) VALUES (@p0, '', 1, 0, GETDATE()-400)", gone);
				// "_" is a plain character: the upload of a leaves this customer alone
				string other = a.Replace("_", "x");
				Query(SyncDb, "INSERT INTO Kunden (Kundenname, ort, Gateway, geeandertdate) VALUES (@p0, 'Trier', '', GETDATE()-1)", other);

				var texts = Sync(app);
				Assert.Contains(a + " auf Sicherungsserver geändert /angelegt", texts);
				Assert.Contains(b + " empfangen und lokal angelegt", texts);
				Assert.Equal(new object[] { "Köln", "0221 4711" }, Query(SyncDb, "SELECT ort, Fernwartungsnummer FROM Kunden WHERE Kundenname=@p0", a).Single());
				// A successful upload clears the local change flag, and the change counter in the
				// status bar drops to "0".
				Assert.Equal(false, Query(LocalDb, "SELECT geeandert FROM Kunden WHERE Kundenname=@p0", a).Single()[0]);
				Assert.Equal("Bonn", Query(LocalDb, "SELECT ort FROM Kunden WHERE Kundenname=@p0", b).Single()[0]);
				Assert.Contains(b, app.Get<ComboBox>("Profile").Items.Cast<object>().Select(o => o.ToString()));
				Assert.Equal(true, Query(SyncDb, "SELECT b2 FROM Kunden WHERE Kundenname=@p0", old).Single()[0]);
				Assert.Empty(Query(LocalDb, "SELECT ID FROM Kunden WHERE Kundenname=@p0 OR Kundenname=@p1", old, gone));
				Assert.Equal("0", app.Get<ToolStripStatusLabel>("toolStripStatusLabelchanges").Text);
				Assert.Equal("Trier", Query(SyncDb, "SELECT ort FROM Kunden WHERE Kundenname=@p0", other).Single()[0]);

				// The server's change date is set one day ahead, so the server copy is newer and
				// the next sync should overwrite a in the open form.
				Query(SyncDb, "UPDATE Kunden SET ort='Bonn-Beuel', geeandertdate=GETDATE()+1 WHERE Kundenname=@p0", a);
				Assert.Contains(a + " empfangen und lokal geändert", Sync(app));
				Assert.Equal("Bonn-Beuel", app.Get<TextBox>("ort").Text);

				// a change that does not reach the server (a NULL column) stays flagged, and so does the rest
				string broken = Unique("Sync_Kaputt");
				// The NULL fax makes this row's upload fail. a is flagged again, and both flags
				// are expected to survive this sync.
				Query(LocalDb, "INSERT INTO Kunden (Kundenname, Gateway, fax, geeandert, geeandertdate) VALUES (@p0, '', NULL, 1, GETDATE())", broken);
				Query(LocalDb, "UPDATE Kunden SET geeandert=1 WHERE Kundenname=@p0", a);
				try
				{
					Assert.DoesNotContain(broken + " auf Sicherungsserver geändert /angelegt", Sync(app));
					Assert.Equal(new object[] { true, true }, Query(LocalDb, "SELECT geeandert FROM Kunden WHERE Kundenname=@p0 OR Kundenname=@p1 ORDER BY Kundenname", broken, a).Select(r => r[0]));
				}
				finally
				{
					// Removed even when an assert fails, so later syncs in other tests do not keep
					// meeting this row.
					Query(LocalDb, "DELETE FROM Kunden WHERE Kundenname=@p0", broken);
				}
			}
		}

		[Fact]
		public void AlleKundenSenden_SendsUnchangedAndDeletedCustomersToo_WithWindowsLogin()
		{
			string kept = Unique("Alle_Kunde"), deleted = Unique("Alle_Geloescht"), other = kept.Replace("_", "x");
			PelroTraApp.ResetSettings(SyncSettings(windows: true));
			using (var app = StartApp())
			{
				// Stored as unchanged (geeandert 0), yet sending all customers is expected to send
				// it anyway.
				Query(LocalDb, "INSERT INTO Kunden (Kundenname, ort, Gateway, geeandert, geeandertdate) VALUES (@p0, 'Aachen', '', 0, GETDATE())", kept);
				// Deleted and flagged; sending all should mark it deleted on the server and clear
				// the local flag.
				Query(LocalDb, "INSERT INTO Kunden (Kundenname, Gateway, geloescht, geeandert, geeandertdate) VALUES (@p0, '', 1, 1, GETDATE())", deleted);
				// "_" is a plain character: sending kept again (an UPDATE) leaves this customer alone
				Query(SyncDb, "INSERT INTO Kunden (Kundenname, ort, Gateway, geeandertdate) VALUES (@p0, 'Trier', '', GETDATE()-1)", other);
				app.Click("alleKundenZumAufSQLServerSichernToolStripMenuItem_Click");
				// Sending every customer can take long, hence the 120-second limit.
				Assert.True(app.Until(() => Idle(app, "backgroundsqlsendall"), 120000), "send all: " + app.Get<ToolStripStatusLabel>("status").Text);
				Assert.Equal("Alle Kunden gesendet", app.Get<ToolStripStatusLabel>("status").Text);
				Assert.Equal("0", app.Get<ToolStripStatusLabel>("toolStripStatusLabelchanges").Text);

				// a customer that cannot be sent (a NULL column) keeps the change flags
				string broken = Unique("Alle_Kaputt");
				Query(LocalDb, "INSERT INTO Kunden (Kundenname, Gateway, fax, geeandert, geeandertdate) VALUES (@p0, '', NULL, 1, GETDATE())", broken);
				try
				{
					app.Click("alleKundenZumAufSQLServerSichernToolStripMenuItem_Click");
					Assert.True(app.Until(() => Idle(app, "backgroundsqlsendall"), 120000), "send all: " + app.Get<ToolStripStatusLabel>("status").Text);
					// The success text must not appear when one customer failed, and the failed
					// row keeps its change flag.
					Assert.NotEqual("Alle Kunden gesendet", app.Get<ToolStripStatusLabel>("status").Text);
					Assert.Equal(true, Query(LocalDb, "SELECT geeandert FROM Kunden WHERE Kundenname=@p0", broken).Single()[0]);
				}
				finally
				{
					Query(LocalDb, "DELETE FROM Kunden WHERE Kundenname=@p0", broken);
				}
			}
			// Checked after the app is disposed, directly against both databases.
			Assert.Equal("Aachen", Query(SyncDb, "SELECT ort FROM Kunden WHERE Kundenname=@p0", kept).Single()[0]);
			Assert.Equal("Trier", Query(SyncDb, "SELECT ort FROM Kunden WHERE Kundenname=@p0", other).Single()[0]);
			Assert.Equal(true, Query(SyncDb, "SELECT geloescht FROM Kunden WHERE Kundenname=@p0", deleted).Single()[0]);
			Assert.Equal(false, Query(LocalDb, "SELECT geeandert FROM Kunden WHERE Kundenname=@p0", deleted).Single()[0]);
		}

		[Fact]
		public void ACustomerNewerOnTheServer_IsListedAtStart_AndSavingItLocallyAsksFirst()
		{
			string a = Unique("Neuer_Kunde");
			var settings = SyncSettings();
			PelroTraApp.ResetSettings(settings);
			using (var app = StartApp())
			{
				CreateCustomer(app, a);
				// The first sync puts a on the server, so the server copy can then be made newer.
				Sync(app);
			}
			// A change date one day ahead and a distinct number make the server copy newer and
			// recognisable after download.
			Query(SyncDb, "UPDATE Kunden SET Fernwartungsnummer='vom Server', geeandertdate=GETDATE()+1 WHERE Kundenname=@p0", a);
			// The Profil setting makes the app open a at start.
			settings["Profil"] = a;
			PelroTraApp.ResetSettings(settings);
			using (var app = StartApp())
			{
				// Only the first synckundenanzahl entries of srvsynckdar are in use, so the array
				// is cut to that count before searching.
				Assert.Contains(a, app.Get<string[]>("srvsynckdar").Take(Module1.synckundenanzahl));
				Assert.Equal(a, app.Get<ComboBox>("Profile").Text);
				app.Get<ToolStripComboBox>("msprofile").SelectedItem = a;
				app.Get<TextBox>("fwnr").Text = "lokal";
				// Answering No to the question about the newer server copy is expected to discard
				// the local edit: both the field and the row stay empty.
				app.MessageAnswer = t => DialogResult.No;
				app.Click("save_Click");
				Assert.Contains(app.Messages, m => m.StartsWith("Auf dem Zentralen Datenbankserver liegt eine aktuellere Version des Kunden!"));
				Assert.Equal("", app.Get<TextBox>("fwnr").Text);
				Assert.Equal("", Query(LocalDb, "SELECT Fernwartungsnummer FROM Kunden WHERE Kundenname=@p0", a).Single()[0]);

				Sync(app);
				// After the sync the server's number is shown, and a drops out of the list of
				// customers newer on the server.
				Assert.Equal("vom Server", app.Get<TextBox>("fwnr").Text);
				Assert.DoesNotContain(a, app.Get<string[]>("srvsynckdar").Take(Module1.synckundenanzahl));
			}
		}

		[Fact]
		public void AutomaticSync_ServerWithoutInstancePartDown_BlinksAndCountsDown_AndSyncsWhenItIsBack()
		{
			string a = Unique("Auto_Offline");
			using (var server = new OwnServer().Start())
			{
				PelroTraApp.ResetSettings(SyncSettings(OwnServer.Name));
				using (var app = StartApp())
				{
					var countdown = app.Get<ToolStripStatusLabel>("statuscountdown");
					var changes = app.Get<ToolStripStatusLabel>("toolStripStatusLabelchanges");
					Assert.Equal(Color.Green, countdown.ForeColor);
					// The server is stopped before a is created, so the timer's sync attempt finds
					// it unreachable.
					server.Stop();
					CreateCustomer(app, a);
					// The tick handler is called directly instead of waiting for the timer's
					// interval.
					app.Call("timer1_Tick", null, EventArgs.Empty);
					Assert.Equal(1, Module1.keinsync);
					Assert.Equal(Color.Red, countdown.ForeColor);
					Assert.Equal(Color.Red, Menu(app, "datenSendenToolStripMenuItem"));
					var blink = new HashSet<Color>();
					var count = new HashSet<string>();
					// Each pass records the change label's colour and the countdown text. It
					// succeeds once the label has shown at least two colours, the countdown at
					// least three texts, and the countdown is Green again.
					Assert.True(app.Until(() => { blink.Add(changes.ForeColor); count.Add(countdown.Text); return blink.Count > 1 && count.Count > 2 && countdown.ForeColor == Color.Green; }, 30000),
						"blinking " + string.Join(",", blink) + ", countdown " + string.Join(",", count) + " in " + countdown.ForeColor);

					server.Start();
					// After the restart the app should sync on its own: keinsync back to 0, the
					// workers idle, and syncsekunden above 3590.
					Assert.True(app.Until(() => Module1.keinsync == 0 && Idle(app, SyncWorkers) && Module1.syncsekunden > 3590, 30000), "back: " + app.Get<ToolStripStatusLabel>("status").Text);
					Assert.Equal(Color.Green, Menu(app, "datenSendenToolStripMenuItem"));
				}
				// Read after the app is disposed, with sa against the own server's ipkonfigsync,
				// to confirm the customer reached it.
				Assert.Single(Query("Data Source=" + OwnServer.Name + ";Initial Catalog=ipkonfigsync;User ID=sa;Password=sa", "SELECT ID FROM Kunden WHERE Kundenname=@p0", a));
			}
		}

		[Fact]
		public void ArticleMaster_ReachesTheLocalDatabaseThroughTheLinkedServer_AndIsCounted()
		{
			string art = Unique("Artikel_Kabel");
			PelroTraApp.ResetSettings(SyncSettings());
			Module1.verbindungsserver = false;
			using (var app = StartApp())
			{
				// The article is written straight into the sync database; the only way it reaches
				// the local database is the sync.
				Query(SyncDb, "INSERT INTO Artikel (Artikel, Artikelnummer, Kategorie) VALUES (@p0, 'AN-4711', 'Kabel')", art);
				Sync(app);
				Assert.Equal(new object[] { "AN-4711", "Kabel" }, Query(LocalDb, "SELECT Artikelnummer, Kategorie FROM Artikel WHERE Artikel=@p0", art).Single());
				// Equal counts show that the whole article table was copied, not only the new row.
				Assert.Equal(Query(SyncDb, "SELECT COUNT(*) FROM Artikel").Single()[0], Query(LocalDb, "SELECT COUNT(*) FROM Artikel").Single()[0]);
				// The re-read worker is started explicitly, then artikelanzahl must equal the
				// number of local articles with bit1 = 0.
				app.Get<BackgroundWorker>("backgroundWorkerArtikelneuEinlesen").RunWorkerAsync();
				Assert.True(app.Until(() => Idle(app, SyncWorkers)));
				Assert.Equal(Query(LocalDb, "SELECT COUNT(*) FROM Artikel WHERE bit1=0").Single()[0], Module1.artikelanzahl);
			}
		}

		[Fact]
		public void ArticleMaster_CopyFromTheSyncServerFails_LocalArticlesStay()
		{
			string art = Unique("Artikel_Lokal");
			using (var local = new OwnServer().Start())
			{
				// Here the app's local database is on the own server, while the sync server stays
				// the default.
				PelroTraApp.ResetSettings(SyncSettings(local: OwnServer.Name));
				string localDb = "Data Source=" + OwnServer.Name + ";Initial Catalog=ipkonfig;Integrated Security=True";
				using (var app = StartApp())
				{
					Query(localDb, "INSERT INTO Artikel (Artikel, Artikelnummer, Kategorie) VALUES (@p0, 'AN-0815', 'Kabel')", art);
					Sync(app); // the own server cannot reach the sync server's ipkonfigsync: the INSERT ... SELECT fails after the TRUNCATE
					// The article inserted locally before the sync must still be there after the
					// failed copy.
					Assert.Single(Query(localDb, "SELECT Artikel FROM Artikel WHERE Artikel=@p0", art));
				}
			}
		}

		[Fact]
		public void TwoInstallations_WithTheirOwnLocalDatabases_ShareACustomerThroughTheSyncServer()
		{
			string k = Unique("Zwei_Filialen");
			using (var branch = new OwnServer().Start())
			{
				PelroTraApp.ResetSettings(SyncSettings());
				// A second stored profile named Filiale, whose settings point its local database
				// at the own server; both profiles share the default sync server.
				using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(PelroTraApp.SettingsKey + "\\Filiale"))
					foreach (var v in SyncSettings(local: OwnServer.Name))
						key.SetValue(v.Key, v.Value);
				string branchDb = "Data Source=" + OwnServer.Name + ";Initial Catalog=ipkonfig;Integrated Security=True";
				// Stores the given profile as userprofil, starts the app, checks that profile is
				// active, runs the work and disposes the app before the next run.
				Action<string, Action<PelroTraApp>> run = (profile, work) =>
				{
					using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(PelroTraApp.SettingsKey))
						key.SetValue("userprofil", profile);
					using (var app = StartApp())
					{
						Assert.Equal(profile, app.Get<ToolStripComboBox>("userprofil").Text);
						work(app);
					}
				};
				run("Default", app =>
				{
					CreateCustomer(app, k);
					app.Get<TextBox>("fwnr").Text = "aus Default";
					app.Click("save_Click");
					Sync(app);
				});
				run("Filiale", app =>
				{
					// The first sync in Filiale is expected to download k from the sync server
					// into the own server's database.
					Sync(app);
					Assert.Contains(k, app.Get<ComboBox>("Profile").Items.Cast<object>().Select(o => o.ToString()));
					app.Get<ToolStripComboBox>("msprofile").SelectedItem = k;
					Assert.Equal("aus Default", app.Get<TextBox>("fwnr").Text);
					app.Get<TextBox>("fwnr").Text = "aus der Filiale";
					app.Click("save_Click");
					Sync(app);
				});
				// After Filiale syncs, only its own database holds the new number; the Default
				// database keeps the old value until Default syncs.
				Assert.Equal("aus der Filiale", Query(branchDb, "SELECT Fernwartungsnummer FROM Kunden WHERE Kundenname=@p0", k).Single()[0]);
				Assert.Equal("aus Default", Query(LocalDb, "SELECT Fernwartungsnummer FROM Kunden WHERE Kundenname=@p0", k).Single()[0]);
				run("Default", app =>
				{
					Sync(app);
					app.Get<ToolStripComboBox>("msprofile").SelectedItem = k;
					Assert.Equal("aus der Filiale", app.Get<TextBox>("fwnr").Text);
				});
				// Syncing in Default brings the value written in Filiale into the Default local
				// database.
				Assert.Equal("aus der Filiale", Query(LocalDb, "SELECT Fernwartungsnummer FROM Kunden WHERE Kundenname=@p0", k).Single()[0]);
			}
		}
	}
}

/*
 * Drives the settings jobs of the main window and checks the values stored per profile in the
 * registry key that PelroTraApp.SettingsKey names. The Settings helper answers the modal settings
 * dialog through app.OnDialog: it picks the tab, runs the test's edits and closes with OK or
 * Cancel. It rethrows any assertion that failed inside the dialog only after the dialog has
 * closed. Own reads dialog fields by name via reflection. Most tests reset the settings to the
 * local SQL ones first, then restart the app to check that values persist.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace PelroTra.Tests
{
	/// <summary>PelroTra's settings jobs from the main window: the settings dialog, profiles, the tool catalogue, the local database, vTAPI and the error log, backup and restore.</summary>
	public class SettingsJobsTests
	{
		/// <summary>
		/// Reads an instance field by name, public or not. GetField returns null for an unknown
		/// name, so a misspelled name ends in a NullReferenceException here.
		/// </summary>
		static T Own<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>Opens Datei → Einstellungen…, lets the user work in it on the given tab and closes it with OK (or the given result).</summary>
		static void Settings(PelroTraApp app, int tab, Action<EinstellungenDialog> work, DialogResult result = DialogResult.OK)
		{
			// A failure inside the dialog handler is kept here and not thrown there. This way the
			// dialog always gets its result and closes before the test fails.
			Exception error = null;
			app.OnDialog = f => {
				var d = (EinstellungenDialog)f;
				d.tabControl1.SelectedIndex = tab;
				try { work(d); } catch (Exception e) { error = e; }
				f.DialogResult = result;
			};
			// Clicking the menu item opens the dialog modally. The handler set above answers it,
			// and the pump lets the closing events run.
			app.Get<ToolStripMenuItem>("einstellungenToolStripMenuItem").PerformClick();
			app.Pump(100);
			// Later dialogs are cancelled by default, so that a stray dialog cannot block the
			// test.
			app.OnDialog = f => f.DialogResult = DialogResult.Cancel;
			if (error != null)
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
		}

		static string[] Profiles()
		{
			// Named profiles are subkeys of the settings key. The default profile is not one, so
			// an empty list means only Default is left.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PelroTraApp.SettingsKey))
				return key.GetSubKeyNames();
		}

		[Fact]
		public void SettingsDialog_ValuesOnEachTab_SavedUnderTheProfile_AndShownAfterRestart_CancelledChangesNotKept()
		{
			// Starts from a fresh settings set so the values checked after restart can only come
			// from this dialog session.
			PelroTraApp.ResetSettings(PelroTraApp.LocalSqlSettings(TestEnv.TempFolder()));
			using (var app = new PelroTraApp().Start())
				Settings(app, 0, d => {
					d.sqlserversync.Text = "localhost\\SYNC,14331";
					d.sqlserversyncauth.SelectedItem = "SQL Server-Authentifizierung";
					d.sauser.Text = "sa"; d.sapass.Text = "sa";
					d.remotekunden.Text = "/srv/kunden/";
					d.usetapi.Checked = true; d.tapiltg.Text = "Leitung 2"; d.amtprefixb.Checked = true; d.amtprefix.Text = "0";
					d.mailsrv.Text = "localhost"; d.fromadr.Text = "technik@example.test"; d.niederlassung.Text = "NL Köln"; d.nlort.Text = "50667 Köln";
					d.tvpfad.Text = "/opt/tv.exe"; d.vncpfad.Text = "/opt/vnc.exe"; d.vpnpfad.Text = "/opt/vpn.exe";
					d.dominosrv.Text = "DOMSRV01"; d.dominopass.Text = "notes123";
				});
			Assert.Equal("SQL Server-Authentifizierung", PelroTraApp.Setting("sqlserversyncauth"));
			// The checked prefix box is stored as the number 1.
			Assert.Equal(1, PelroTraApp.Setting("Amtprefixb"));
			using (var app = new PelroTraApp().Start())
			{
				var d = app.Get<EinstellungenDialog>("einstellungendialog");
				Assert.Equal(new[] { "localhost\\SYNC,14331", "SQL Server-Authentifizierung", "sa", "sa", "/srv/kunden/", "Leitung 2", "0", "localhost", "technik@example.test", "NL Köln", "50667 Köln", "/opt/tv.exe", "/opt/vnc.exe", "/opt/vpn.exe", "DOMSRV01", "notes123" },
					new Control[] { d.sqlserversync, d.sqlserversyncauth, d.sauser, d.sapass, d.remotekunden, d.tapiltg, d.amtprefix, d.mailsrv, d.fromadr, d.niederlassung, d.nlort, d.tvpfad, d.vncpfad, d.vpnpfad, d.dominosrv, d.dominopass }.Select(c => c.Text));
				// With the prefix box and SQL Server authentication chosen, the prefix field and
				// the user field must be enabled after the restart.
				Assert.True(d.usetapi.Checked && d.amtprefixb.Checked && d.amtprefix.Enabled && d.sauser.Enabled);

				// changes on two tabs, cancelled: the reused dialog shows the stored values again, also after closing
				Settings(app, 2, e => { e.mailsrv.Text = "mail.cancel.example"; e.sqlserversync.Text = "cancel\\SYNC"; }, DialogResult.Cancel);
				Assert.Equal(new[] { "localhost", "localhost\\SYNC,14331" }, new[] { d.mailsrv.Text, d.sqlserversync.Text });
			}
			Assert.Equal("localhost", PelroTraApp.Setting("Mailserver"));
			using (var app = new PelroTraApp().Start())
			{
				var d = app.Get<EinstellungenDialog>("einstellungendialog");
				Assert.Equal(new[] { "localhost", "localhost\\SYNC,14331" }, new[] { d.mailsrv.Text, d.sqlserversync.Text });
			}
		}

		[Fact]
		public void Profiles_ATypedNameIsCreated_EachKeepsItsValues_TheDeletedOneStaysGone_DefaultStays()
		{
			PelroTraApp.ResetSettings(PelroTraApp.LocalSqlSettings(TestEnv.TempFolder()));
			using (var app = new PelroTraApp().Start())
			{
				var profil = app.Get<ToolStripComboBox>("userprofil");
				Settings(app, 2, d => d.mailsrv.Text = "default.example.test");
				profil.Text = "Filiale";
				// Typing a new name and pressing Enter creates the profile and switches to it. Its
				// mail server starts empty, not copied from Default.
				app.Call("userprofil_KeyDown", profil, new KeyEventArgs(Keys.Enter));
				Assert.Contains("Filiale", profil.Items.Cast<string>());
				Assert.Equal("", app.Get<EinstellungenDialog>("einstellungendialog").mailsrv.Text);
				Settings(app, 2, d => d.mailsrv.Text = "filiale.example.test");
				// Setting with a profile name reads that profile's stored value.
				Assert.Equal("filiale.example.test", PelroTraApp.Setting("Mailserver", "Filiale"));
				profil.SelectedItem = "Default";
				app.Pump(100);
				Assert.Equal("default.example.test", app.Get<EinstellungenDialog>("einstellungendialog").mailsrv.Text);
				Assert.Equal("filiale.example.test", PelroTraApp.Setting("Mailserver", "Filiale"));
				// Deleting while Default is selected removes no profile: only "filiale" remains,
				// and Default keeps its value. The names are compared in lower case because the
				// stored spelling of the subkey may differ.
				app.Click("toolStripButtonDelUserProfil_Click");
				Assert.Equal(new[] { "filiale" }, Profiles().Select(p => p.ToLowerInvariant()));
				Assert.Equal("default.example.test", PelroTraApp.Setting("Mailserver"));
				profil.SelectedItem = "Filiale";
				app.Pump(100);
				Assert.Equal("filiale.example.test", app.Get<EinstellungenDialog>("einstellungendialog").mailsrv.Text);
				// Deleting the selected named profile falls back to Default and removes its
				// subkey.
				app.Click("toolStripButtonDelUserProfil_Click");
				Assert.Equal("Default", profil.Text);
				Assert.Equal("default.example.test", app.Get<EinstellungenDialog>("einstellungendialog").mailsrv.Text);
				Assert.Empty(Profiles());
			}
			// A restart must offer Default only.
			using (var app = new PelroTraApp().Start())
			{
				Assert.Equal("Default", app.Get<ToolStripComboBox>("userprofil").Text);
				Assert.Equal(new[] { "Default" }, app.Get<ToolStripComboBox>("userprofil").Items.Cast<string>());
				Assert.Empty(Profiles());
			}
		}

		[Fact]
		public void ToolCatalogue_AddChangeDelete_InTheSettings_TheTrayMenuListsTheTool()
		{
			// The second name equals the first with "_" replaced by "-", so both tools must be
			// accepted as different.
			string name = "Konfig_" + Guid.NewGuid().ToString("N").Substring(0, 6), other = name.Replace("_", "-");
			PelroTraApp.ResetSettings(PelroTraApp.LocalSqlSettings(TestEnv.TempFolder()));
			using (var app = new PelroTraApp().Start())
			{
				// A tool counts as listed only if it shows up both in the tray menu and in the
				// TKtool list.
				Func<bool> listed = () => app.Get<ContextMenuStrip>("contexticon").Items.Cast<ToolStripItem>().Any(i => i.Text == name) && app.Get<ComboBox>("TKtool").Items.Contains(name);
				Settings(app, 3, d => {
					// a tool whose name differs from the next one only where that one has "_"
					foreach (string n in new[] { other, name })
					{
						Own<TextBox>(d, "tool").Text = "/opt/tools/konfig.exe";
						Own<TextBox>(d, "toolnameadd").Text = n;
						Own<TextBox>(d, "toolverinst").Text = "1.2";
						Own<CheckBox>(d, "parameterdefault").Checked = true;
						Assert.True(Own<Button>(d, "tooladd").Enabled, n);
						Own<Button>(d, "tooladd").PerformClick();
						Assert.Contains(n, Own<ListBox>(d, "toolslistinst").Items.Cast<string>());
					}
					Own<TextBox>(d, "toolnameadd").Text = name;
					// Typing an existing name again must disable the add button.
					Assert.False(Own<Button>(d, "tooladd").Enabled);
				});
				Assert.True(listed());
				Settings(app, 3, d => {
					Own<ListBox>(d, "toolslistinst").SelectedItem = name;
					Assert.Equal("/opt/tools/konfig.exe", Own<TextBox>(d, "tool").Text);
					Assert.True(Own<CheckBox>(d, "parameterdefault").Checked);
					Own<TextBox>(d, "toolverinst").Text = "2.0";
					Own<Button>(d, "toolsave").PerformClick();
					// Clearing and reselecting reloads the entry, so the version shown is the
					// saved one.
					Own<ListBox>(d, "toolslistinst").SelectedIndex = -1;
					Own<ListBox>(d, "toolslistinst").SelectedItem = name;
					Assert.Equal("2.0", Own<TextBox>(d, "toolverinst").Text);
					Own<Button>(d, "tooldel").PerformClick();
					Assert.DoesNotContain(name, Own<ListBox>(d, "toolslistinst").Items.Cast<string>());
					Assert.Contains(other, Own<ListBox>(d, "toolslistinst").Items.Cast<string>());
				});
				// After deleting in the dialog, the tool is gone from both lists.
				Assert.False(listed());
				// with the database option off, selecting and deleting do not reach the (unreachable) server
				Settings(app, 3, d => {
					// With the database option off and an unreachable server name, deleting must
					// not report a database error and must leave the tool in place. Switching back
					// on and using localhost then deletes it.
					Own<CheckBox>(d, "bsqlserver").Checked = false;
					d.sqlserver.Text = "localhost\\KEINE";
					Own<ListBox>(d, "toolslistinst").SelectedItem = other;
					Own<Button>(d, "tooldel").PerformClick();
					Assert.NotEqual("Datenbankfehler", Own<Label>(d, "status").Text);
					Assert.Contains(other, Own<ListBox>(d, "toolslistinst").Items.Cast<string>());
					Own<CheckBox>(d, "bsqlserver").Checked = true;
					d.sqlserver.Text = "localhost";
					Own<Button>(d, "tooldel").PerformClick();
					Assert.DoesNotContain(other, Own<ListBox>(d, "toolslistinst").Items.Cast<string>());
				}, DialogResult.Cancel);
				Assert.Empty(app.Messages);
			}
		}

		[Fact]
		public void LocalDatabase_CreatedFromEmptyByLocalSql_UpgradedOnTheNextStart_FileModeWhenTheServerFails()
		{
			using (var sql = new SyncJobsTests.OwnServer("127.0.0.3").Start())
			{
				var settings = PelroTraApp.LocalSqlSettings(TestEnv.TempFolder());
				// The app starts without SQL Server, so it must run in file mode with no local
				// database created yet.
				settings["usesqlserver"] = 0;
				settings["sqlserver"] = sql.Address;
				PelroTraApp.ResetSettings(settings);
				using (var app = new PelroTraApp().Start())
				{
					Assert.Equal(0, Module1.sqllokal);
					Assert.False(File.Exists(Path.Combine(sql.Data, "ipkonfig.sqlite")));
					// Switching to local SQL must set the mode to 1, store usesqlserver as 1 and
					// enable the profile list.
					app.Click("toolStripButtonlocalsql_Click");
					Assert.Equal(1, Module1.sqllokal);
					Assert.Equal(1, PelroTraApp.Setting("usesqlserver"));
					Assert.True(app.Get<ComboBox>("Profile").Enabled);
				}
				// Reads the table names directly from the server to check that the app created the
				// expected tables.
				using (var c = new System.Data.SqlClient.SqlConnection("Data Source=" + sql.Address + ";Initial Catalog=ipkonfig;Integrated Security=True"))
				{
					c.Open();
					var tables = new System.Collections.Generic.List<string>();
					using (var r = new System.Data.SqlClient.SqlCommand("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES", c).ExecuteReader())
						while (r.Read())
							tables.Add(r.GetString(0));
					Assert.Subset(new System.Collections.Generic.HashSet<string>(tables), new System.Collections.Generic.HashSet<string> { "Version", "Kunden", "Tools", "Kundenartikel", "Artikel", "PingIP" });
				}
				// The next start must find the database and come up quietly in local mode.
				using (var app = new PelroTraApp().Start())
				{
					Assert.Equal(1, Module1.sqllokal);
					Assert.Empty(app.Messages);
				}
				// With the server stopped, the next start must fall back to file mode, report that
				// no server is available and disable the local SQL features.
				sql.Stop();
				using (var app = new PelroTraApp().Start())
				{
					Assert.Equal(0, Module1.sqllokal);
					Assert.Contains(app.Messages, m => m.StartsWith("Es ist kein SQL-Server verfügbar"));
					Assert.False(app.Get<ToolStripButton>("toolStripButtonlocalsql").Checked);
					Assert.False(app.Get<ComboBox>("Profile").Enabled);
				}
			}
		}

		[Fact]
		public void Vtapi_SwitchRenamesTapi32AndBack_MissingFileRevertsIt_ADatabaseErrorGoesToTheLog()
		{
			// The app writes its error log into the IPKonfig folder under the common application
			// data folder.
			string dir = TestEnv.TempFolder(), log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IPKonfig", "ipkonfig.log");
			PelroTraApp.ResetSettings(PelroTraApp.LocalSqlSettings(TestEnv.TempFolder()));
			using (var app = new PelroTraApp().Start())
			{
				Settings(app, 1, d => {
					// The current directory is changed because the switch renames Tapi32.dll.tmp
					// and Tapi32.dll there.
					Directory.SetCurrentDirectory(dir);
					File.WriteAllText("Tapi32.dll.tmp", "vtapi");
					// Setting Checked alone is not enough here: the handler is invoked by
					// reflection to act like a user click.
					Action click = () => { d.vtapi.Checked = !d.vtapi.Checked; d.GetType().GetMethod("vtapi_CheckedChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, new object[] { d.vtapi, EventArgs.Empty }); };
					click();
					Assert.True(File.Exists("Tapi32.dll") && !File.Exists("Tapi32.dll.tmp") && d.vtapi.Checked);
					click();
					Assert.True(!File.Exists("Tapi32.dll") && File.Exists("Tapi32.dll.tmp") && !d.vtapi.Checked);
					File.Delete("Tapi32.dll.tmp");
					// With neither file present, the switch must leave the box unchecked.
					click();
					Assert.False(d.vtapi.Checked);
				});
				Assert.Equal(0, PelroTraApp.Setting("vtapi"));
				// The log length is noted so only text written after this point is searched.
				long before = new FileInfo(log).Length;
				Settings(app, 3, d => {
					// Typing a tool name while the server name points nowhere triggers the
					// database check and the status "Datenbankfehler". The server is set back
					// before the dialog closes with OK.
					d.sqlserver.Text = "localhost\\KEINE";
					Own<TextBox>(d, "tool").Text = "/opt/tools/x.exe";
					Own<TextBox>(d, "toolnameadd").Text = "x";
					Assert.Equal("Datenbankfehler", Own<Label>(d, "status").Text);
					d.sqlserver.Text = "localhost";
				});
				// Opened with FileShare.ReadWrite because the app may still hold the log open.
				using (var s = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					s.Position = before;
					Assert.Contains("Datenbankfehler (Tool vorhanden?)", new StreamReader(s, System.Text.Encoding.Default).ReadToEnd());
				}
			}
		}

		[Fact]
		public void SettingsBackup_RestoreBringsBackTheSavedValues_CancelledDialogsExportAndImportNothing()
		{
			string file = Path.Combine(TestEnv.TempFolder(), "einstellungen.reg");
			// The regedit program logs each call in regedit.log under HOME. Counting lines that
			// name the backup file counts exports and imports.
			string regeditLog = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "regedit.log");
			PelroTraApp.ResetSettings(PelroTraApp.LocalSqlSettings(TestEnv.TempFolder()));
			using (var app = new PelroTraApp().Start())
			{
				var d = app.Get<EinstellungenDialog>("einstellungendialog");
				var status = app.Get<ToolStripStatusLabel>("status");
				Func<int> regeditCalls = () => File.Exists(regeditLog) ? File.ReadAllLines(regeditLog).Count(l => l.Contains(file)) : 0;
				Settings(app, 2, s => s.mailsrv.Text = "gesichert.example.test");
				app.OnDialog = f => PelroTraApp.ChooseFile(app.Get<SaveFileDialog>("filesaveasdialog"), file);
				var texts = new System.Collections.Generic.List<string>();
				// Status texts are collected because the status may change again before the wait
				// sees it.
				status.TextChanged += (s, e) => texts.Add(status.Text);
				app.Get<ToolStripMenuItem>("einstellungenSichernToolStripMenuItem").PerformClick();
				Assert.True(app.Until(() => texts.Contains(file + " gespeichert"), 10000), string.Join(" | ", texts));
				Assert.Contains("\"Mailserver\"=\"gesichert.example.test\"", File.ReadAllText(file));
				Settings(app, 2, s => s.mailsrv.Text = "neu.example.test");
				app.OnDialog = f => PelroTraApp.ChooseFile(app.Get<OpenFileDialog>("fileopenFileDialog"), file);
				app.Get<ToolStripMenuItem>("einstellungenWiederherstellenToolStripMenuItem").PerformClick();
				Assert.True(app.Until(() => d.mailsrv.Text == "gesichert.example.test", 10000), d.mailsrv.Text);
				Assert.Equal("gesichert.example.test", PelroTraApp.Setting("Mailserver"));
				// One export and one import so far.
				Assert.Equal(2, regeditCalls());
				// The mail server is changed again, so a cancelled restore would be noticed.
				Settings(app, 2, s => s.mailsrv.Text = "neu.example.test");
				app.OnDialog = f => f.DialogResult = DialogResult.Cancel;
				app.Get<ToolStripMenuItem>("einstellungenWiederherstellenToolStripMenuItem").PerformClick();
				app.Get<ToolStripMenuItem>("einstellungenSichernToolStripMenuItem").PerformClick();
				// Waits long enough for any launch that would follow a cancelled dialog. The call
				// count must stay at 2.
				app.Pump(1500);
				Assert.Equal(2, regeditCalls());
				Assert.Equal("neu.example.test", d.mailsrv.Text);
				Assert.Equal("neu.example.test", PelroTraApp.Setting("Mailserver"));
			}
		}
	}
}

/*
 * Drives the app's jobs that start outside programs and checks what they were given. The
 * constructor points one environment variable per program at a file in this test's own folder, and
 * Dispose clears them again. The programs under stubs/bin append a line per launch to those files,
 * and Log waits for and reads them. Each test starts the app with Start, which takes the local SQL
 * settings plus any extra values, then clicks menu handlers by name and compares the logged
 * command lines, folders and URLs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace PelroTra.Tests
{
	/// <summary>
	/// Jobs that start outside programs (stand-ins in stubs/bin, their logs in a folder of the test):
	/// ping, remote access, web pages, network helpers, tools, folder sync, window and tray.
	/// </summary>
	public class RemoteToolsJobsTests : IDisposable
	{
		/// <summary>
		/// Each test instance gets fresh folders, so the logs of one test never mix with another's
		/// and a missing file means nothing was started.
		/// </summary>
		private readonly string logs = TestEnv.TempFolder();
		private readonly string data = TestEnv.TempFolder();
		/// <summary>
		/// Folder with the programs the tests configure as tool paths (TeamViewer.exe,
		/// vncviewer.exe, vpnclient.exe, konfigtool.exe).
		/// </summary>
		private static readonly string Bin = Path.Combine(TestEnv.Root, "stubs", "bin");

		/// <summary>
		/// The *_LOG names become log files and the *_STATE names become state files. Both are set
		/// and cleared together in the constructor and Dispose.
		/// </summary>
		private static readonly string[] Variablen = { "MSTSC_LOG", "TEAMVIEWER_LOG", "VNCVIEWER_LOG", "VPNCLIENT_LOG", "KONFIGTOOL_LOG", "REGEDIT_LOG", "CMD_LOG", "EXPLORER_LOG",
			"FOLDERSYNC_LOG", "RASDIAL_LOG", "ROUTE_LOG", "NET_LOG", "IPCONFIG_LOG", "XDG_OPEN_LOG", "CHMSEE_LOG", "NET_STATE", "ROUTE_STATE", "RASDIAL_STATE" };

		/// <summary>The stand-ins write into this test's folder (with NAME_LOG's name in lower case).</summary>
		public RemoteToolsJobsTests()
		{
			// The file name is the variable name with "_LOG" turned into ".log", in lower case.
			// For example "MSTSC_LOG" becomes "mstsc.log". "RASDIAL_STATE" has no "_LOG" and
			// becomes "rasdial_state", which the dial-up test reads.
			foreach (string n in Variablen)
				Environment.SetEnvironmentVariable(n, Path.Combine(logs, n.Replace("_LOG", ".log").ToLower()));
		}

		public void Dispose()
		{
			// Clears the variables again so that a later test without this class does not write
			// into deleted folders.
			foreach (string n in Variablen)
				Environment.SetEnvironmentVariable(n, null);
		}

		/// <summary>
		/// Each start resets the stored settings to the local SQL ones for this test's data folder,
		/// with extra keys overriding them. This way no value from an earlier test or run leaks in.
		/// </summary>
		private PelroTraApp Start(Dictionary<string, object> extra = null)
		{
			var settings = PelroTraApp.LocalSqlSettings(data);
			foreach (var v in extra ?? new Dictionary<string, object>())
				settings[v.Key] = v.Value;
			PelroTraApp.ResetSettings(settings);
			return new PelroTraApp().Start();
		}

		/// <summary>Waits for the stand-in's log to hold the text and returns its lines.</summary>
		private string[] Log(PelroTraApp app, string name, string text)
		{
			// Only the base name is passed, so "xdg_open" reads "xdg_open.log".
			string file = Path.Combine(logs, name + ".log");
			// The programs run on their own, so this polls for up to 10 seconds until the text
			// appears.
			app.Until(() => File.Exists(file) && File.ReadAllText(file).Contains(text), 10000);
			// A missing file reads as empty here, so a launch that never happened fails as a clear
			// Contains assertion instead of a file-not-found error.
			Assert.Contains(text, File.Exists(file) ? File.ReadAllText(file) : "");
			return File.ReadAllLines(file);
		}

		/// <summary>
		/// Searches all nested child controls. Single throws unless exactly one control has that
		/// name.
		/// </summary>
		private static T Control<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true).Single();
		}

		[Fact]
		public void Ping_FromAddressMenus_RepliesAndFailures_HistoryKeptAcrossRestartAndDeleted()
		{
			// A random host under the .invalid top-level domain, which never resolves, gives the
			// failure case. The random part keeps the history entries unique.
			string unbekannt = "pelrotra-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".invalid";
			using (var app = Start())
			{
				// Empties the ping history first, so the later history check sees only this test's
				// two addresses.
				app.Click("verlaufLöschenToolStripMenuItem_Click");
				app.Get<TextBox>("gateway").Text = "127.0.0.1";
				app.Click("toolStripMenuItem5_Click");
				app.Get<TextBox>("serverip4").Text = unbekannt;
				app.Click("toolStripMenuItem54_Click");
				// One ping window per menu click, in click order, each placed right next to the
				// main window's right edge.
				PingForm[] fenster = Application.OpenForms.OfType<PingForm>().ToArray();
				Assert.Equal(new[] { "127.0.0.1", unbekannt }, fenster.Select(f => f.adr));
				Assert.All(fenster, f => Assert.Equal(app.Form.Left + app.Form.Width, f.Left));
				ListBox antworten = Control<ListBox>(fenster[0], "antworten"), fehler = Control<ListBox>(fenster[1], "antworten");
				// Waits until both windows have a first reply or error line, because the pings run
				// in the background.
				Assert.True(app.Until(() => antworten.Items.Count > 0 && fehler.Items.Count > 0));
				Assert.Contains("Antwort von 127.0.0.1", antworten.Items[0].ToString());
				Assert.Contains("konnte Host \"" + unbekannt + "\" nicht finden", fehler.Items[0].ToString());
				foreach (PingForm f in fenster)
					f.Close();
			}
			// A second start checks that the history was stored. Deleting it then empties the
			// list, and the third start proves the deletion was stored too.
			using (var app = Start())
			{
				ComboBox verlauf = app.Get<ComboBox>("pingipadr");
				Assert.Equal(new[] { "127.0.0.1", unbekannt }, verlauf.Items.Cast<string>());
				app.Click("verlaufLöschenToolStripMenuItem_Click");
				Assert.Empty(verlauf.Items);
			}
			using (var app = Start())
				Assert.Empty(app.Get<ComboBox>("pingipadr").Items);
		}

		[Fact]
		public void RemoteDesktop_TeamViewer_Vnc_StartWithTheServerFields_AndReturnToTheProgramFolder()
		{
			// The tool paths point at programs in stubs/bin, so both launches end in this test's
			// logs.
			using (var app = Start(new Dictionary<string, object> { { "tvpfad", Path.Combine(Bin, "TeamViewer.exe") }, { "VNCpfad", Path.Combine(Bin, "vncviewer.exe") } }))
			{
				app.Get<TextBox>("serverip1").Text = "localhost";
				app.Click("serverRemotedesktopToolStripMenuItem_Click");
				app.Get<TextBox>("serverip5").Text = "127.0.0.1";
				// The remote desktop entry reads the address field that belongs to the selected
				// tab. Tab 7 makes it take serverip5, while the server menu entry used serverip1.
				app.Get<TabControl>("tabControl1").SelectedIndex = 7;
				app.Click("remotedesktopToolStripMenuItem_Click");
				// The log waits for the first launch. Its last line must be the second one, with
				// the address from tab 7.
				Assert.EndsWith("/v:127.0.0.1", Log(app, "mstsc", "/v:localhost").Last());

				app.Get<TextBox>("twid1").Text = "123456789";
				app.Get<TextBox>("twpw1").Text = "geheim";
				app.Click("sessionStartenToolStripMenuItem_Click");
				app.Get<TextBox>("twid6").Text = "987654321";
				app.Click("toolStripMenuItem66_Click");
				Log(app, "teamviewer", "--id 123456789 --Password geheim");
				// The second session was started with only an ID. Its line must end right after
				// the ID, with no password part.
				Assert.Contains(Log(app, "teamviewer", "--id 987654321"), line => line.EndsWith("--id 987654321"));
				// After starting a tool, the app's own path field must again be the process's
				// current directory.
				Assert.Equal(app.Get<string>("path"), Directory.GetCurrentDirectory());

				// The tray menu's VNC entry: a left click starts the configured viewer, and is no tool.
				ToolStripMenuItem vnc = app.Get<ToolStripMenuItem>("vNCViewerToolStripMenuItem");
				// A left MouseDown followed by the menu's ItemClicked is how a real tray click
				// arrives. It must start the viewer once and not be treated as a tool entry.
				app.Call("vNCViewerToolStripMenuItem_MouseDown", vnc, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				app.Call("contexticon_ItemClicked", app.Get<ContextMenuStrip>("contexticon"), new ToolStripItemClickedEventArgs(vnc));
				app.Click("vncst_Click_1");
				// Tray entry and button give two launches, each logged with its working folder as
				// "(in …)".
				Assert.Equal(2, Log(app, "vncviewer", "(in ").Length);
				Assert.Empty(app.Messages);
			}
		}

		[Fact]
		public void WebPages_AddonDownloads_AndTheMosisPortal_OpenInTheBrowser()
		{
			using (var app = Start())
			{
				TabControl tabs = app.Get<TabControl>("tabControl1");
				// Each HTTP(S) entry reads the address field of its own tab, so the tab is set
				// before each click.
				app.Get<TextBox>("iptk").Text = "localhost";
				tabs.SelectedIndex = 2;
				app.Click("hTTPIPToolStripMenuItem_Click");
				app.Get<TextBox>("serverip1").Text = "127.0.0.1";
				tabs.SelectedIndex = 3;
				app.Click("hTTPSIPToolStripMenuItem_Click");
				app.Get<TextBox>("ipmgw").Text = "localhost:8080";
				app.Click("hTTPSIPToolStripMenuItem2_Click");
				app.Click("toolStripMenuItem43_Click");
				app.Click("toolStripMenuItem51_Click");
				// Waits for the last of the five URLs. Each log line has a 20-character prefix
				// before the argument, so Substring(20) leaves just the URL.
				string[] log = Log(app, "xdg_open", "FolderSync31.exe");
				Assert.Equal(new[] { "http://localhost", "https://127.0.0.1", "https://localhost:8080", "http://www.download.example/~ipkonfig31/LNtoIPKonfig31.exe", "http://www.jalvotra.de/~ipkonfig31/FolderSync31.exe" },
					log.Select(z => z.Substring(20)));

				// The toolbar button shows the add-on window with the browser view instead of the
				// list, next to the main window.
				app.Click("toolStripButton10_Click");
				AddonForm addon = app.Get<AddonForm>("addonform");
				Assert.True(addon.Visible && addon.webBrowser1.Visible && !addon.list.Visible);
				Assert.Equal("https://mosis-web.telcat.de/TelcatWEB/login.jsp", addon.browseradr.Text);
				Assert.Equal(app.Form.Left + app.Form.Width, addon.Left);
				// A typed address is not shown inside the window. The browse button hands it to
				// the system browser opener, so it must appear in the same log.
				addon.browseradr.Text = "http://jalvotra.de/~ipkonfig31/news.txt";
				addon.browse.PerformClick();
				Log(app, "xdg_open", addon.browseradr.Text);
				addon.Hide();
			}
		}

		[Fact]
		public void NetworkHelpers_Route_NetworkDrive_ProxyOff_RenewIp()
		{
			using (var app = Start())
			{
				app.Get<TextBox>("routeziel").Text = "10.1.2.0";
				app.Get<TextBox>("routemask").Text = "255.255.255.0";
				// An invalid gateway must stop the route command before any launch. This is why
				// the log file may not exist afterwards.
				app.Get<TextBox>("routegw").Text = "192.168.1.x";
				app.Click("routadd_Click");
				Assert.False(File.Exists(Path.Combine(logs, "route.log")));
				app.Get<TextBox>("routegw").Text = "192.168.1.1";
				app.Get<CheckBox>("routeperm").Checked = true;
				app.Click("routadd_Click");
				// With the permanent box checked, "-p" is appended. A single line proves the
				// rejected attempt logged nothing.
				Assert.Single(Log(app, "route", "add 10.1.2.0 mask 255.255.255.0 192.168.1.1 -p"));

				app.Get<TextBox>("lw").Text = "X";
				app.Get<TextBox>("ziel").Text = "localhost\\kunden";
				app.Click("netusebt_Click");
				// Drive letter "X" gets a colon and the target gets a leading double backslash.
				// The net program logs "FEHLER" on failure, which must not occur here.
				Assert.DoesNotContain("FEHLER", Log(app, "net", "use X: \\\\localhost\\kunden").Single());

				const string ie = "Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings";
				// The proxy is switched on first, so the button's switch to 0 can be seen.
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ie))
					key.SetValue("ProxyEnable", 1, RegistryValueKind.DWord);
				app.Click("toolStripButtonsetproxy_Click");
				// Mono caches a key per spelling: read it as the program wrote it.
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ie + "\\"))
				{
					Assert.Equal(0, key.GetValue("ProxyEnable"));
					Assert.Equal(RegistryValueKind.DWord, key.GetValueKind("ProxyEnable"));
				}

				app.Click("button42_Click");
				Assert.True(app.Until(() => app.Get<ToolStripStatusLabel>("status").Text.StartsWith("IP erneuert")));
				// The release must come before the renew. The status text is only awaited because
				// both run in the background.
				Assert.Equal(new[] { "/release", "/renew" }, Log(app, "ipconfig", "/renew").Select(z => z.Substring(20)));
			}
		}

		[Fact]
		public void DialUp_ConnectsTheChosenEntryWithRoute_AndDisconnectsIt_VpnClientStarts()
		{
			// The random suffix gives each run its own phonebook entry, since the phonebook file
			// is only appended to.
			string eintrag = "Kunde DFUE " + Guid.NewGuid().ToString("N").Substring(0, 6);
			string pbk = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft/Network/Connections/Pbk/rasphone.pbk");
			Directory.CreateDirectory(Path.GetDirectoryName(pbk));
			// The app lists its dial-up entries from this phonebook, so writing a section here
			// makes the entry show up in the dfuecon list.
			File.AppendAllText(pbk, "[" + eintrag + "]\r\nPhoneNumber=0221555\r\n\r\n");
			// bdfueroute 1 makes the app add the route from the my-PC fields after dialling.
			using (var app = Start(new Dictionary<string, object> { { "bdfueroute", 1 }, { "VPNpfad", Path.Combine(Bin, "vpnclient.exe") } }))
			{
				ComboBox dfuecon = app.Get<ComboBox>("dfuecon");
				Assert.Contains(eintrag, dfuecon.Items.Cast<string>());
				dfuecon.Text = eintrag;
				app.Get<TextBox>("dfueuser").Text = "technik";
				app.Get<TextBox>("dfuepass").Text = "geheim";
				app.Get<TextBox>("rasnr").Text = "0221999";
				app.Get<TextBox>("destnetmypc").Text = "10.20.0.0";
				app.Get<TextBox>("destmaskmypc").Text = "255.255.0.0";
				app.Get<TextBox>("routegwmypc").Text = "192.168.5.1";
				app.Click("btdfueoeffnen_Click");
				// The disconnect button becomes available only once dialling has finished.
				Assert.True(app.Until(() => app.Get<ToolStripButton>("btdfuetrennen").Available));
				// The expected rasdial arguments are the quoted entry name, user, password and
				// "/phone:" with the typed number, which overrides the phonebook number.
				Assert.EndsWith("\"" + eintrag + "\" technik geheim /phone:0221999", Log(app, "rasdial", eintrag).Single());
				Log(app, "route", "add 10.20.0.0 mask 255.255.0.0 192.168.5.1");

				app.Click("btdfuetrennen_Click");
				Assert.True(app.Until(() => app.Get<ToolStripButton>("btdfueoeffnen").Available));
				Assert.EndsWith("\"" + eintrag + "\" /disconnect", Log(app, "rasdial", "/disconnect").Last());
				// After disconnecting, the rasdial state file must be empty, with no connection
				// left marked.
				Assert.Equal("", File.ReadAllText(Path.Combine(logs, "rasdial_state")));

				app.Click("btnvpnclient_Click");
				Log(app, "vpnclient", "(in ");
			}
		}

		[Fact]
		public void Vcapi_SwitchesTheSystemCapiToTheServerVersion_AndBackToTheSavedOriginal()
		{
			// capi2032.dll is written into the system folder. The app keeps its copies under the
			// common application data folder in IPKonfig.
			string capi = Environment.SystemDirectory + "\\capi2032.dll", ipk = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IPKonfig");
			try
			{
				// Removing the saved copy forces the app's start to make it again from the file
				// written next.
				File.Delete(Path.Combine(ipk, "capi2032.orginal"));
				File.WriteAllText(capi, "ORIGINAL");
				using (var app = Start())
				{
					Assert.Equal("ORIGINAL", File.ReadAllText(Path.Combine(ipk, "capi2032.orginal")));
					// This copy is written after the start, so it is the one the first switch
					// copies over the system DLL.
					File.WriteAllText(Path.Combine(ipk, "syscapi2032.server"), "VCAPI");
					app.Get<EinstellungenDialog>("einstellungendialog").vcapiadr.Text = "localhost";
					app.Click("vcapi_Click");
					Assert.Equal("VCAPI", File.ReadAllText(capi));
					Assert.True(app.Get<ToolStripMenuItem>("vcapitool").Checked);
					app.Click("vcapi_Click");
					Assert.Equal("ORIGINAL", File.ReadAllText(capi));
					// The second click restores the saved copy and resets the flag to 0.
					Assert.Equal(0, Module1.vcapi);
					Assert.Empty(app.Messages);
				}
			}
			finally
			{
				// Removes all three files even when an assertion fails, so the system folder is
				// not left with the test's DLL.
				foreach (string f in new[] { capi, Path.Combine(ipk, "capi2032.orginal"), Path.Combine(ipk, "syscapi2032.server") })
					File.Delete(f);
			}
		}

		[Fact]
		public void Tools_TrayToolWithCustomerArguments_Regedit_Cmd_Explorer_Help()
		{
			string tool = "Konfig-" + Guid.NewGuid().ToString("N").Substring(0, 8);
			using (var app = Start())
			{
				// The row is inserted straight into the local database, not through the settings
				// dialog. Parameters IP, BN and PW map to the prefixes /ip:, /user: and /pw:, and
				// t1 holds the version.
				using (var sql = new SqlConnection("Data Source=localhost;Initial Catalog=ipkonfig;Integrated Security=True"))
				{
					sql.Open();
					SqlCommand cmd = sql.CreateCommand();
					cmd.CommandText = "INSERT INTO Tools (Toolname, Tool, Pfad, Parameter1, Parameter2, Parameter3, INI1, INI2, INI3, b1, t1) VALUES (@n, @t, @p, 'IP', 'BN', 'PW', '/ip:', '/user:', '/pw:', 1, '4.2')";
					cmd.Parameters.AddWithValue("@n", tool);
					cmd.Parameters.AddWithValue("@t", Path.Combine(Bin, "konfigtool.exe"));
					cmd.Parameters.AddWithValue("@p", data);
					cmd.ExecuteNonQuery();
				}
				// Reloads the tools from the database so the new row shows up in the tray menu.
				app.Call("ToolsEinlesen");
				ContextMenuStrip menu = app.Get<ContextMenuStrip>("contexticon");
				ToolStripItem eintrag = menu.Items.Cast<ToolStripItem>().Single(i => i.Text == tool);
				app.Get<TextBox>("iptk").Text = "10.0.0.5";
				app.Get<TextBox>("tkuser").Text = "admin";
				app.Get<TextBox>("tkpasswort").Text = "geheim";
				app.Call("contexticon_ItemClicked", menu, new ToolStripItemClickedEventArgs(eintrag));
				// Each prefix is followed by the matching field's text (iptk, tkuser, tkpasswort),
				// and the tool runs in the row's Pfad folder.
				Assert.EndsWith("/ip:10.0.0.5 /user:admin /pw:geheim (in " + data + ")", Log(app, "konfigtool", "/ip:").Single());
				Assert.Equal(app.Get<string>("path"), Directory.GetCurrentDirectory());
				// Returns the stored t1 value for the tool name.
				Assert.Equal("4.2", app.Call("GetToolVer", tool));

				app.Click("toolStripregedit_Click");
				app.Click("toolStripcmd_Click");
				app.Get<TextBox>("userdir").Text = data;
				app.Click("toolStripuserdir_Click");
				app.Click("openkundenverzeichnisToolStripMenuItem_Click");
				app.Click("hilfeToolStripMenuItem1_Click");
				Log(app, "regedit", "");
				Log(app, "cmd", "(in " + app.Get<string>("path") + ")");
				// Two of the clicks open the data folder: the user folder button (userdir set to
				// data) and the customer folder entry.
				Assert.Equal(2, Log(app, "explorer", data + "/").Length);
				Log(app, "chmsee", "ipkonfig3.chm (in " + app.Get<string>("path") + ")");
				Assert.Empty(app.Messages);

				// without the local database the tool is reported as not found
				Module1.sqllokal = 0;
				try { app.Call("contexticon_ItemClicked", menu, new ToolStripItemClickedEventArgs(eintrag)); }
				finally { Module1.sqllokal = 1; }
				Assert.Equal(new[] { "Programm nicht gefunden!" }, app.Messages);
				// Still one launch line, so the failed lookup started nothing.
				Assert.Single(Log(app, "konfigtool", "/ip:"));
				// Deletes the row by its unique name so the tray menu of later tests does not list
				// it.
				using (var sql = new SqlConnection("Data Source=localhost;Initial Catalog=ipkonfig;Integrated Security=True"))
				{
					sql.Open();
					SqlCommand cmd = new SqlCommand("DELETE FROM Tools WHERE Toolname = @n", sql);
					cmd.Parameters.AddWithValue("@n", tool);
					cmd.ExecuteNonQuery();
				}
			}
		}

		[Fact]
		public void Explorer_GetsTheFoldersWithBackslashes_LocalFolders_CustomerFolder_OnDelete_WhenMoved()
		{
			// a new installation's default folders (<home>\IPKonfig\…\) and a customer data path typed with a backslash
			string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal), kunden = data + "\\", alt = TestEnv.TempFolder();
			// The expected folders in click order for the six menus below. Each one ends with a
			// backslash, including the customer path typed with one.
			var erwartet = new List<string> { kunden, home + "\\IPKonfig\\Dokumentation\\", home + "\\IPKonfig\\Firmware\\", home + "\\IPKonfig\\Konfigurations-Tools\\", home + "\\IPKonfig\\Sonstige-Tools\\", home + "\\" };
			using (var app = Start(new Dictionary<string, object> { { "kundendatenpfad", kunden } }))
			{
				foreach (string menu in new[] { "openkundenverzeichnis", "dokumentationen", "firmware", "konfigurationstools", "sonstigeProgramme", "eigenes" })
					app.Click(menu + "ToolStripMenuItem_Click");
				// The message in the assertion reports profile, messages and status in case
				// creating the customer fails.
				string k = CustomerJobsTests.Anlegen(app, CustomerJobsTests.Neu("Ordner"));
				Assert.True(k != null && k.StartsWith("Ordner_"), "created: " + k + " Profile=" + app.Get<ComboBox>("Profile").Text + " msgs=" + string.Join("|", app.Messages) + " status=" + app.Get<ToolStripStatusLabel>("status").Text);
				app.Click("toolStripuserdir_Click");
				// A file inside the customer folder makes the folder non-empty when the customer
				// is removed, which should open it once more. This is why kunden + k is expected
				// twice below.
				File.WriteAllText(Path.Combine(data, k, "notiz.txt"), "x");
				app.Click("remkunde_Click");
				// a customer whose folder lies outside the data path: it and the new one are opened
				string m = CustomerJobsTests.Anlegen(app, CustomerJobsTests.Neu("Umzug"));
				Directory.CreateDirectory(Path.Combine(alt, m));
				using (var sql = new SqlConnection("Data Source=localhost;Initial Catalog=ipkonfig;Integrated Security=True"))
				{
					sql.Open();
					// Moves the second customer's folder outside the data path directly in the
					// database. Loading the customer then opens that folder and the customer's
					// folder under the data path.
					SqlCommand cmd = new SqlCommand("UPDATE Kunden SET userdir = @d WHERE Kundenname = @n", sql);
					cmd.Parameters.AddWithValue("@d", alt + "\\" + m);
					cmd.Parameters.AddWithValue("@n", m);
					cmd.ExecuteNonQuery();
				}
				app.Call("loaddata", m, true);
				erwartet.AddRange(new[] { kunden + k, kunden + k, alt + "\\" + m, kunden + m });
				// Waits for the last folder expected, the new customer's own folder under the data
				// path.
				string[] zeilen = Log(app, "explorer", kunden + m);
				// each opened without error, as often as asked (the explorers run side by side, so in any
				// order; the customer loaded after the delete may open its own folders in between)
				foreach (string ordner in erwartet.Distinct())
					Assert.True(zeilen.Count(z => z.Substring(20) == ordner) >= erwartet.Count(e => e == ordner), ordner + "\n" + string.Join("\n", zeilen));
			}
		}

		[Fact]
		public void FolderSync_SixPaths_AllPaths_AndTheCustomerFolder_ReportWhenDone()
		{
			var settings = new Dictionary<string, object>();
			string srv = TestEnv.TempFolder();
			// Six server folders. Every name but "kunden" also gets a local folder, and the local
			// key for "self" is spelled "lokalself" while the others use "local".
			foreach (string n in new[] { "doku", "firmware", "tools", "sonsttools", "self", "kunden" })
			{
				Directory.CreateDirectory(Path.Combine(srv, "srv-" + n));
				settings["remote" + n] = Path.Combine(srv, "srv-" + n) + "/";
				if (n != "kunden")
				{
					Directory.CreateDirectory(Path.Combine(data, n));
					settings[(n == "self" ? "lokal" : "local") + n] = Path.Combine(data, n) + "/";
				}
			}
			// A file on the server side of the manuals path shows that the single-path sync really
			// copied.
			File.WriteAllText(Path.Combine(srv, "srv-doku", "handbuch.txt"), "Handbuch");
			string kunde = "Sync_" + Guid.NewGuid().ToString("N").Substring(0, 6);
			using (var app = Start(settings))
			{
				ToolStripStatusLabel status = app.Get<ToolStripStatusLabel>("status");
				app.Click("dokupfadSynchronisierenToolStripMenuItem_Click");
				Assert.True(app.Until(() => status.Text == "Handbücherdatenpfad synchronisiert"));
				Assert.Equal("Handbuch", File.ReadAllText(Path.Combine(data, "doku", "handbuch.txt")));
				app.Click("allePfadeSynchronisierenToolStripMenuItem_Click");
				// Seven lines: the earlier manuals sync plus one per path for "all paths".
				Assert.True(app.Until(() => File.ReadAllLines(Path.Combine(logs, "foldersync.log")).Length == 7));
				Assert.Contains(data + "/self " + srv + "/srv-self", File.ReadAllText(Path.Combine(logs, "foldersync.log")));

				// The save-as dialog is answered with the customer name, so adding a customer
				// needs no user input.
				app.OnDialog = f => { ((saveasdialog)f).kunde.Text = kunde; f.DialogResult = DialogResult.OK; };
				app.Click("addkunde_Click");
				// The customer's server folder appears only after the customer exists. The sync
				// button must still show up and copy it into the customer's folder under the data
				// path.
				Directory.CreateDirectory(Path.Combine(srv, "srv-kunden", kunde));
				File.WriteAllText(Path.Combine(srv, "srv-kunden", kunde, "angebot.txt"), "Angebot");
				Assert.True(app.Until(() => app.Get<Button>("foldersyncbt").Visible));
				app.Get<Button>("foldersyncbt").PerformClick();
				Assert.True(app.Until(() => status.Text == kunde + " Pfad synchronisiert"));
				Assert.Equal("Angebot", File.ReadAllText(Path.Combine(data, kunde, "angebot.txt")));
			}
		}

		[Fact]
		public void WindowAndTray_SoundAndPositionKeptAcrossRestart_ShownFromTheTray()
		{
			using (var app = Start())
			{
				// Sound is on by default, shown by the loud button.
				Assert.True(Module1.ton && app.Get<ToolStripButton>("toolStripButtonloud").Available);
				app.Click("toolStripButtonloud_Click");
				Assert.False(Module1.ton);
				app.Form.Location = new System.Drawing.Point(137, 111);
				// Pumping messages lets the move event store the position before the app is
				// closed.
				app.Pump(200);
			}
			// Started without ResetSettings, so the sound and position stored by the first run are
			// read back.
			using (var app = new PelroTraApp().Start())
			{
				Assert.True(!Module1.ton && app.Get<ToolStripButton>("toolStripButtonmute").Available);
				Assert.Equal(new System.Drawing.Point(137, 111), app.Form.Location);
				app.Form.WindowState = FormWindowState.Minimized;
				// Showing from the tray restores the window and centres it on the screen. The
				// expected point is computed from the screen size the app read.
				app.Click("iPKonfigAnzeigenToolStripMenuItem_Click");
				Assert.Equal(FormWindowState.Normal, app.Form.WindowState);
				Assert.Equal(new System.Drawing.Point(Module1.bildschirmbreite / 2 - 253, Module1.bildschirmhoehe / 2 - 296), app.Form.Location);
				// A left click on the picture opens the tray menu, which is closed again so that
				// no open popup is left behind.
				app.Call("pictureBox1_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
				Assert.True(app.Get<ContextMenuStrip>("contexticon").Visible);
				app.Get<ContextMenuStrip>("contexticon").Close();
			}
		}

		[Fact]
		public void TeamViewerInvitation_TheButtonMenuOffersTheAddressDroppedOnIt()
		{
			using (var app = Start())
			{
				var adressen = new List<string>();
				// The mail dialog is cancelled, but the address it was given is recorded.
				app.OnDialog = f => { adressen.Add(((emailform)f).emailadr.Text); f.DialogResult = DialogResult.Cancel; };
				// Dropping text on the invitation button stores the address. Opening the button's
				// menu then shows it as the tooltip, and one mail dialog was shown with it.
				app.Call("sendmailtvbt_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.Text, "kunde@example.de"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
				app.Call("contexticon2_Opening", null, new System.ComponentModel.CancelEventArgs());
				Assert.Equal("Einladungsmail an: kunde@example.de", app.Get<ToolStripMenuItem>("teamviewerEinladungToolStripMenuItem").ToolTipText);
				Assert.Equal(new[] { "kunde@example.de" }, adressen);
			}
		}
	}
}

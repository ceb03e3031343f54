/*
 * Drives the application's main window end to end for mail sending, contact lookup on a Domino
 * server, dialling through a TAPI line or the dial library, finding and applying updates, and
 * loading support information. Each test resets the stored settings through Settings and sets
 * environment variables that point the outside services at temp folders and log files. It then
 * starts PelroTraApp, clicks controls or calls handlers by name, and checks what those services
 * wrote. Mails are read back from the shared mail folder by envelope recipient. Random ids from Id
 * keep each run's recipients apart from mails left by earlier runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace PelroTra.Tests
{
	/// <summary>
	/// PelroTra's mail, Lotus Notes contacts, telephony, updates and support information, run from
	/// the main window against the stand-ins (SMTP, web and FTP of stubs/start-hosts.sh, Domino and
	/// the Notes client, TAPI and dialdll, the update source).
	/// </summary>
	public class CommunicationJobsTests
	{
		/// <summary>
		/// Root folder of the local host services, overridden by STUBS_HOSTS. Static initializers
		/// run in textual order, so Hosts is already set when MailDir and FtpRoot fall back to it.
		/// </summary>
		static readonly string Hosts = Environment.GetEnvironmentVariable("STUBS_HOSTS")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "stubs-hosts");
		static readonly string MailDir = Environment.GetEnvironmentVariable("SMTP_MAILDIR") ?? Path.Combine(Hosts, "mails");
		static readonly string FtpRoot = Environment.GetEnvironmentVariable("FTP_ROOT") ?? Path.Combine(Hosts, "ftp");

		/// <summary>
		/// The "N" format gives 32 hex digits without hyphens, and the first eight are kept. Each
		/// test uses them for unique addresses and profile names, so mails from earlier runs in the
		/// same folder never match its checks.
		/// </summary>
		static string Id()
		{
			return Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		/// <summary>
		/// Starts from the local SQL defaults for a fresh temp folder and then applies more as
		/// name/value pairs. For example, Settings("a", 1, "b", 2) sets a=1 and b=2, overwriting
		/// any default of the same name. An odd-length array throws on its last key, and a key that
		/// is not a string throws InvalidCastException.
		/// </summary>
		static Dictionary<string, object> Settings(params object[] more)
		{
			var s = PelroTraApp.LocalSqlSettings(TestEnv.TempFolder());
			for (int i = 0; i < more.Length; i += 2)
				s[(string)more[i]] = more[i + 1];
			return s;
		}

		/// <summary>The mails received for this address (the stand-in heads each with X-Envelope-To), base64 bodies decoded.</summary>
		static string[] Mails(string to)
		{
			// No mail folder yet means nothing was received, so the method returns an empty result
			// instead of throwing.
			if (!Directory.Exists(MailDir))
				return new string[0];
			// The CRLF must follow the address, so a.test does not match a mail for a.test.org.
			return Directory.GetFiles(MailDir, "*.eml").Select(File.ReadAllText).Where(m => m.Contains("X-Envelope-To: " + to + "\r\n")).Select(m =>
			{
				// The headers end at the first blank line. A message without one gives -1 here,
				// and the Substring below throws.
				int body = m.IndexOf("\r\n\r\n");
				// Convert.FromBase64String skips the whitespace after the header end, so the whole
				// rest decodes as one body. The result is the headers, a newline and the decoded
				// text.
				return m.Contains("Content-Transfer-Encoding: base64") ? m.Substring(0, body) + "\n" + Encoding.UTF8.GetString(Convert.FromBase64String(m.Substring(body))) : m;
			}).ToArray();
		}

		/// <summary>
		/// Returns an empty string for a file not yet written, so the polls in Until can call
		/// Contains before the service creates its log.
		/// </summary>
		static string Read(string file)
		{
			return File.Exists(file) ? File.ReadAllText(file) : "";
		}

		/// <summary>An update source holding one package newer than anything applied before, with one file.</summary>
		static string UpdateSource(out string version)
		{
			// The last part counts seconds since a fixed point, so each call gives a higher
			// version than packages applied in earlier runs, provided they are at least a second
			// apart.
			version = "9.0.0." + (long)(DateTime.UtcNow - new DateTime(2020, 1, 1)).TotalSeconds;
			string source = TestEnv.TempFolder();
			Directory.CreateDirectory(Path.Combine(source, version));
			File.WriteAllText(Path.Combine(source, version, "update-" + version + ".txt"), "Paket " + version);
			// The index names the version and a change text that the tests later expect in a
			// message box, a tooltip and the info dialog.
			File.WriteAllText(Path.Combine(source, "updates.xml"), "<updates><package version=\"" + version
				+ "\"><changes>Neu: Wählen über TAPI-Leitung</changes></package></updates>");
			// Set for the whole process, so the app started later in the same test reads this
			// folder. The variable stays set for the tests that follow.
			Environment.SetEnvironmentVariable("UPDATE_SOURCE", source);
			return source;
		}

		[Fact]
		public void Mail_DataSheet_TeamViewerInvitation_AndMailButton_ReachTheMailServer()
		{
			string id = Id(), from = "support-" + id + "@pelrotra.test";
			PelroTraApp.ResetSettings(Settings("Mailserver", "localhost", "EMailAdresse", from, "MailserverUser", "support", "MailserverPasswort", "geheim",
				"tvlink", "http://tools.example/tv.exe", "EMailSignatur", "<p>Ihr Support</p>", "BestellAdresse", "lager-" + id + "@example.test"));
			using (var app = new PelroTraApp().Start())
			{
				app.Get<ComboBox>("Profile").Text = "Mail_" + id;
				app.Get<TextBox>("email").Text = "kunde-" + id + "@example.test";
				app.Get<ToolStripTextBox>("toolStripmailzusatz").Text = "Wie besprochen";
				// Fills in the data-sheet recipient only in KundendatenDrucken and confirms every
				// dialog, so no send stops waiting for input.
				app.OnDialog = f =>
				{
					if (f is KundendatenDrucken)
						((KundendatenDrucken)f).mailadr.Text = "blatt-" + id + "@example.test";
					f.DialogResult = DialogResult.OK;
				};
				app.Get<ToolStripMenuItem>("kundendatenToolStripMenuItem").PerformClick();
				app.Get<Button>("sendmailtvbt").PerformClick();
				app.Get<Button>("senmailbt").PerformClick();
				// an address dropped on the invitation button, sent again from its menu
				app.Call("sendmailtvbt_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.Text, "drop-" + id + "@example.test"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
				app.OnDialog = f => f.DialogResult = DialogResult.OK;
				// Together with the drop, this leaves two mails at the dropped address, as checked
				// below.
				app.Click("teamviewerEinladungToolStripMenuItem_Click");
				// the article order from the article list
				app.OnDialog = f =>
				{
					// The order grid and its button are private fields of ArtikelForm, so renaming
					// either makes GetField return null and the test fail here.
					var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
					((DataGridView)typeof(ArtikelForm).GetField("bestellung", flags).GetValue(f)).Rows.Add("2", "Systemtelefon", "ST-40");
					((Button)typeof(ArtikelForm).GetField("bestellen", flags).GetValue(f)).PerformClick();
					// Cancel closes the list once the order button has sent its mail.
					f.DialogResult = DialogResult.Cancel;
				};
				app.Get<ToolStripMenuItem>("artikellisteToolStripMenuItem1").PerformClick();
				// No step may have raised a message box.
				Assert.Empty(app.Messages);
			}
			string sheet = Mails("blatt-" + id + "@example.test").Single();
			Assert.Contains("Subject: Kundendaten Mail_" + id, sheet);
			Assert.Contains("X-Envelope-From: " + from, sheet);
			Assert.Contains("Wie besprochen\n<html>", sheet);
			string[] customer = Mails("kunde-" + id + "@example.test");
			// The customer address gets only the invitation and the plain mail, not the sends
			// aimed at the dropped address.
			Assert.Equal(2, customer.Length);
			Assert.Contains(customer, m => m.Contains("Subject: Teamviewer Einladung") && m.Contains("tools.example/tv.exe") && m.Contains("Ihr Support"));
			Assert.Contains(customer, m => m.Contains("Subject: Mail_" + id) && m.Contains("Wie besprochen"));
			Assert.Equal(2, Mails("drop-" + id + "@example.test").Length);
			Assert.Contains("<td>2</td><td>Systemtelefon</td><td>ST-40</td>", Mails("lager-" + id + "@example.test").Single());
		}

		[Fact]
		public void NotesContacts_Search_ListAll_PickAfterSearch_OpenInNotes_AndDial()
		{
			string temp = TestEnv.TempFolder(), notesLog = Path.Combine(temp, "notes.log"), dialLog = Path.Combine(temp, "dial.log");
			// These variables point the Domino data at the example folder and send the Notes
			// client's and the dialler's output into this test's temp logs.
			Environment.SetEnvironmentVariable("DOMINO_DATA", Path.Combine(TestEnv.Root, "LotusNotesIntegrator", "example", "domino"));
			Environment.SetEnvironmentVariable("NOTES_CLIENT_LOG", notesLog);
			Environment.SetEnvironmentVariable("DIAL_LOG", dialLog);
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Lotus\\Notes"))
				key.SetValue("path", Path.Combine(TestEnv.Root, "stubs", "NotesClient") + "/");
			// usetapi 0 routes dialling to the dial library, whose log is checked below.
			PelroTraApp.ResetSettings(Settings("dominosrv", "DOMSRV01", "dominopass", "notes123", "usetapi", 0));
			using (var app = new PelroTraApp().Start())
			{
				ComboBox names = app.Get<ComboBox>("tnachname"), mails = app.Get<ComboBox>("mailadr");
				app.Get<TabControl>("tabControl1").SelectedTab = app.Get<TabPage>("tabPage7");
				app.Get<TextBox>("searchname").Text = "Mei";
				app.Get<Button>("searchnamebt").PerformClick();
				// The search fills the controls asynchronously, so Until polls until hits arrive.
				Assert.True(app.Until(() => names.Items.Count > 0));
				Assert.Equal("Meier, Hans", names.Text);
				Assert.Equal("0221 123456", app.Get<TextBox>("telefon").Text);
				Assert.Equal("0170 1234567", app.Get<TextBox>("mobil").Text);

				app.Get<ToolStripMenuItem>("datenSendenToolStripMenuItem").PerformClick();
				// Listing all contacts fills the mail combo with three entries.
				Assert.True(app.Until(() => mails.Items.Count == 3));
				// picked after the search: Peter Meyer's data, not the search hit's
				mails.SelectedIndex = 2;
				Assert.Equal("Meyer, Peter", names.Text);
				Assert.Equal("0241 555000", app.Get<TextBox>("telefon").Text);
				Assert.Equal("5E3B9C2D7A1F4E60C1257F0000ABCDEF", app.Get<TextBox>("contactid").Text);
				app.Get<Button>("opencontakbt").PerformClick();
				// The URL is expected to name the server from dominosrv followed by the picked
				// contact id.
				Assert.True(app.Until(() => Read(notesLog).Contains("Notes://DOMSRV01/names.nsf/0/5E3B9C2D7A1F4E60C1257F0000ABCDEF")));

				// a contact of the local address book opens with the local address
				mails.SelectedIndex = 0;
				app.Click("notesKontaktÖffnenToolStripMenuItem_Click");
				// A local contact gives a URL with an empty server part.
				Assert.True(app.Until(() => Read(notesLog).Contains("Notes:///names.nsf/0/8A1C2F0E4B7D9A30C1257F0000123456")));

				mails.SelectedIndex = 1;
				app.Click("toolStripMenuItem68_Click");
				// The dial log line has a tab before the number, and the spaces are gone from the
				// number.
				Assert.True(app.Until(() => Read(dialLog).Contains("\t0228987654")));

				// a wrong password: the search's error is shown, the hits stay
				app.Get<EinstellungenDialog>("einstellungendialog").dominopass.Text = "falsch";
				app.Get<Button>("searchnamebt").PerformClick();
				// The second argument shows the actual status text if the poll runs out.
				Assert.True(app.Until(() => app.Get<ToolStripStatusLabel>("status").Text == "Config error"), app.Get<ToolStripStatusLabel>("status").Text);
				// The failed search must leave the three earlier hits in place.
				Assert.Equal(3, mails.Items.Count);
			}
		}

		[Fact]
		public void Dialling_TheExtension_ReachesTheTapiLineOfTheSettings_HangsUp_AndWithoutTapiDialdll()
		{
			string temp = TestEnv.TempFolder(), tapiLog = Path.Combine(temp, "tapi.log"), dialLog = Path.Combine(temp, "dial.log"), ring = Path.Combine(temp, "ring.txt");
			Environment.SetEnvironmentVariable("TAPI_LOG", tapiLog);
			Environment.SetEnvironmentVariable("TAPI_INCOMING", ring);
			Environment.SetEnvironmentVariable("DIAL_LOG", dialLog);
			Environment.SetEnvironmentVariable("TAPI_CALL_SECONDS", "0");
			// TAPI is on with Leitung 2 as its line, and the outside-line prefix 0 is switched on.
			PelroTraApp.ResetSettings(Settings("usetapi", 1, "TapiLeitung", "Leitung 2", "Amtprefix", "0", "Amtprefixb", 1));
			using (var app = new PelroTraApp().Start())
			{
				EinstellungenDialog settings = app.Get<EinstellungenDialog>("einstellungendialog");
				Assert.Equal(new[] { "Leitung 1", "Leitung 2" }, settings.tapiltg.Items.Cast<object>().Select(o => o.ToString()));
				// a call coming in on the open line, and none on the other
				File.AppendAllText(ring, "Leitung 1;0228 1\nLeitung 2;0241 555000\n");
				Assert.True(app.Until(() => app.Get<ToolStripStatusLabel>("status").Text == "0241 555000 (Leitung 2)"));
				Assert.DoesNotContain("0228 1", Read(tapiLog));
				app.Get<TextBox>("durchwahl").Text = "+49 (221) 12-34";
				app.Get<Button>("dialer").PerformClick();
				// The expected digits are the prefix 0 followed by 0221 and 1234; the country code
				// and the punctuation are dropped.
				Assert.True(app.Until(() => Read(tapiLog).Contains("Leitung 2\t002211234\tCS_CONNECTED")));
				Assert.NotNull(app.Get<JulMar.Tapi3.TCall>("currCall"));
				app.Get<Button>("dailcancelbt").PerformClick();
				// currCall is set while the call is connected, and hanging up clears it after a
				// normal disconnect.
				Assert.True(app.Until(() => app.Get<JulMar.Tapi3.TCall>("currCall") == null));
				Assert.Contains("Leitung 2\t002211234\tCS_DISCONNECTED (DC_NORMAL)", Read(tapiLog));

				// TAPI switched off in the settings: the same button dials through dialdll
				app.OnDialog = f => { settings.usetapi.Checked = false; f.DialogResult = DialogResult.OK; };
				app.Get<ToolStripMenuItem>("einstellungenToolStripMenuItem").PerformClick();
				app.Get<Button>("dialer").PerformClick();
				Assert.True(app.Until(() => Read(dialLog).Contains("\tgewählt\t002211234")));
				// Nothing at any point used the unconfigured line.
				Assert.DoesNotContain("Leitung 1", Read(tapiLog));
			}
		}

		[Fact]
		public void UpdateSuchen_ShowsTheSourcesUpdateWithItsChangeLog_AndBinUpdateAppliesIt()
		{
			string version;
			// Must run before Start so that the app sees UPDATE_SOURCE.
			UpdateSource(out version);
			PelroTraApp.ResetSettings(Settings());
			using (var app = new PelroTraApp().Start())
			{
				app.Get<ToolStripMenuItem>("updateSuchenToolStripMenuItem").PerformClick();
				Assert.Contains(app.Messages, m => m.Contains("Neue Version verfügbar: " + version) && m.Contains("Neu: Wählen über TAPI-Leitung"));
				ToolStripMenuItem bin = app.Get<ToolStripMenuItem>("bINUpdateToolStripMenuItem1");
				Assert.Equal(version, bin.Text);
				Assert.Contains("Neu: Wählen über TAPI-Leitung", bin.ToolTipText);
				// The update menu becomes available once a newer package has been found.
				Assert.True(app.Until(() => app.Get<ToolStripMenuItem>("updateToolStripMenuItem").Available));
				bin.PerformClick();
				// Applying the package closes or hides the main window.
				Assert.True(app.Until(() => app.Form.IsDisposed || !app.Form.Visible));
			}
			// The package file lands next to the test binaries and is deleted so later runs start
			// without it.
			string applied = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update-" + version + ".txt");
			Assert.Equal("Paket " + version, File.ReadAllText(applied));
			File.Delete(applied);
		}

		[Fact]
		public void SupportInformation_AtTheStartWithAutoupdate_FillsMenusToolsAndInfo_AndUploadsTheSupporterFile()
		{
			string version;
			UpdateSource(out version);
			// The supporter file is uploaded under user@machine in the FTP tree. It is deleted
			// first so that the check below sees a fresh upload.
			string user = Path.Combine(FtpRoot, "public_html", "supervisors", Environment.UserName + "@" + Environment.MachineName + ".user");
			if (File.Exists(user))
				File.Delete(user);
			PelroTraApp.ResetSettings(Settings("autoupdate", 1, "lizenz", "LIZ-" + Id()));
			using (var app = new PelroTraApp().Start())
			{
				ToolStripMenuItem favourites = app.Get<ToolStripMenuItem>("favoritenToolStripMenuItem");
				// links.txt ends with a newline: two links, no crash
				Assert.True(app.Until(() => favourites.DropDownItems.Count > 0));
				Assert.Equal(new[] { "Support-Portal", "Ping-Test" }, favourites.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
				// each favourite opens its own address (the line after its name in links.txt)
				string opened = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "xdg-open.log"), before = Read(opened);
				foreach (ToolStripItem item in favourites.DropDownItems)
					item.PerformClick();
				foreach (string adresse in new[] { "http://jalvotra.de/~ipkonfig31/", "http://127.0.0.1/" })
					Assert.True(app.Until(() => Read(opened).Substring(before.Length).Contains(" " + adresse + "\n")), adresse);
				// With autoupdate on, the startup check alone fills the update item.
				Assert.True(app.Until(() => app.Get<ToolStripMenuItem>("bINUpdateToolStripMenuItem1").Text == version));
				Assert.True(app.Until(() => File.Exists(user)));
				Assert.Contains("LIC: " + PelroTraApp.Setting("lizenz"), File.ReadAllText(user));

				string[] tools = null, info = null;
				// Captures the tool list and the info fields while each dialog is open, then
				// closes it.
				app.OnDialog = f =>
				{
					if (f is ToolDialog)
						tools = ((ToolDialog)f).servertools.Items.Cast<object>().Select(o => o.ToString()).ToArray();
					var d = f as InfoDialog;
					if (d != null)
						info = new[] { d.versionsinfo.Text, d.srvver.Text, d.lizenzkey.Text, d.lockids.Text, d.news.Text, d.changelog.Text };
					f.DialogResult = DialogResult.OK;
				};
				app.Get<ToolStripButton>("toolStriptools").PerformClick();
				app.Get<ToolStripMenuItem>("infoToolStripMenuItem").PerformClick();
				// Processes pending messages so that both dialogs open and close before the
				// checks.
				app.Pump(200);
				Assert.Equal(new[] { "konfigtool" }, tools);
				Assert.StartsWith("IPKonfig V3.1", info[0]);
				Assert.Equal(version, info[1]);
				Assert.Equal(PelroTraApp.Setting("lizenz"), info[2]);
				Assert.StartsWith(Environment.MachineName.ToUpperInvariant(), info[3]);
				Assert.Contains("Neuigkeiten vom Support-Server", info[4]);
				Assert.Contains("3.1.6: Telefonie", info[5]);

				// a links file of fewer than three fields gives no favourite, and no crash
				string links = app.Get<EinstellungenDialog>("einstellungendialog").APPdataIPKonfig.Text + "links.txt", saved = File.ReadAllText(links);
				try
				{
					File.WriteAllText(links, "Nur ein Name\n");
					// Calls the completion handler directly so the rewritten links file is read at
					// once.
					app.Call("backgroundWorkerupdownsupporter_RunWorkerCompleted", null, new System.ComponentModel.RunWorkerCompletedEventArgs(null, null, false));
					Assert.Equal(0, favourites.DropDownItems.Count);
				}
				finally
				{
					// Restores the links file even when the check fails, so later tests find the
					// two favourites again.
					File.WriteAllText(links, saved);
				}
			}
		}
	}
}

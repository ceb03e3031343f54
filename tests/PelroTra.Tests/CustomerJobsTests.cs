/*
 * Drives the main window through the PelroTraApp harness to check customer records end to end.
 * Each test writes fresh settings, starts the app, creates customers with the Anlegen helper, then
 * types into fields and calls handlers by name. Results are read back from controls, from the
 * ipkonfig database, from the customer folder and from log files left by external commands. The
 * helpers reach Form1 fields by reflection, so a renamed control fails only when the test runs.
 * Dialogs and message boxes are answered by callbacks set on app.OnDialog and app.MessageAnswer
 * before the click that opens them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PelroTra.Tests
{
	/// <summary>Customer records from the main window: create, load, save/undo/delete, search, export, helpers, workbooks.</summary>
	public class CustomerJobsTests
	{
		/// <summary>Text fields of all tabs that savedata stores and loaddata shows.</summary>
		static readonly string[] Felder = new[] { "Bemerkungen", "anlnr", "anspartner", "destnetmypc", "dfuepass", "dfueuser", "durchwahl", "email", "fax", "fwnr", "fz", "ipmgw", "iptk", "kdnr", "km", "netprovider", "nrplan", "pincode", "plz", "pmpnr", "ppnr", "proxyadr", "rasnr", "routegwmypc", "s2mnr", "sonstnr", "strasse", "tkpasswort", "tkuser", "tkversion", "vertrag", "vertragtext", "TKtool", "s2manz", "S0int", "mobilint" }
			.Concat(Enumerable.Range(1, 6).SelectMany(i => new[] { "server" + i + "bez", "serverbem" + i, "serverbn" + i, "serverip" + i, "serverpw" + i, "serververtrag" + i, "serververtragtext" + i, "twid" + i, "twpw" + i, "vncpass" + i })).ToArray();

		/// <summary>
		/// Appends "_" and the first six hex digits of a new GUID so that repeated runs against the
		/// same database never reuse a customer name; Neu("Kunde") gives something like
		/// "Kunde_3fa9c1".
		/// </summary>
		internal static string Neu(string prefix) { return prefix + "_" + Guid.NewGuid().ToString("N").Substring(0, 6); }

		/// <summary>
		/// With sql false, both the server flag and the server name are cleared, so the app starts
		/// without a database. The settings are written before the app is constructed so that
		/// start-up sees them.
		/// </summary>
		static PelroTraApp Start(string folder, bool sql = true)
		{
			var settings = PelroTraApp.LocalSqlSettings(folder);
			if (!sql) { settings["usesqlserver"] = 0; settings["sqlserver"] = ""; }
			PelroTraApp.ResetSettings(settings);
			return new PelroTraApp().Start();
		}

		/// <summary>Types the name into the customer box and creates it through "Anlegen", taking the name the dialog proposes.</summary>
		internal static string Anlegen(PelroTraApp app, string name)
		{
			// Returns what the saveasdialog proposes, not what was typed. The proposal can differ
			// from the input, as the first test shows, so callers must use this return value as
			// the customer name.
			string vorschlag = null;
			app.Get<ComboBox>("Profile").Text = name;
			app.OnDialog = f => { vorschlag = ((saveasdialog)f).kunde.Text; f.DialogResult = DialogResult.OK; };
			app.Click("addkunde_Click");
			return vorschlag;
		}

		/// <summary>The Text of a control or tool strip item.</summary>
		static string T(PelroTraApp app, string feld)
		{
			// Looks the field up on Form1 whether public or not, then reads Text through
			// reflection, because Control and ToolStripItem have no common base with that
			// property. An unknown field name makes GetField return null and the call throw.
			object o = typeof(Form1).GetField(feld, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(app.Form);
			return (string)o.GetType().GetProperty("Text").GetValue(o);
		}

		static void Tippen(PelroTraApp app, string feld, string text) { app.Get<Control>(feld).Text = text; }

		static List<string> Liste(PelroTraApp app, string feld)
		{
			// Only non-public fields are found here, and only ComboBox and ToolStripComboBox are
			// handled; any other type fails the cast.
			object o = typeof(Form1).GetField(feld, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app.Form);
			var items = o is ComboBox ? ((ComboBox)o).Items : ((ToolStripComboBox)o).Items;
			return items.Cast<object>().Select(x => x.ToString()).ToList();
		}

		static List<string> Baum(PelroTraApp app)
		{
			// Flattens the two-level tree into "place/customer" strings. A place node with no
			// children adds nothing, and deeper levels are ignored.
			return app.Get<TreeView>("treeView1").Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Select(k => n.Text + "/" + k.Text)).ToList();
		}

		static void Taste(PelroTraApp app, string handler, Keys key)
		{
			// The key handler is called directly with a null sender, then Pump lets the form
			// process queued messages before the test reads the result.
			app.Call(handler, null, new KeyEventArgs(key));
			app.Pump(100);
		}

		static object Db(string sql, string name, string server = "localhost")
		{
			// Uses Windows integrated security on the ipkonfig catalog and binds the name as @n.
			// ExecuteScalar gives the first column of the first row, or null when no row matches;
			// the no-SQL test relies on that null.
			using (var c = new SqlConnection("Data Source=" + server + ";Initial Catalog=ipkonfig;Integrated Security=True"))
			{
				c.Open();
				var cmd = new SqlCommand(sql, c);
				cmd.Parameters.AddWithValue("@n", name);
				return cmd.ExecuteScalar();
			}
		}

		/// <summary>Fills every field with a value of its own, with umlauts, and saves through "Speichern".</summary>
		static void AllesAusfuellenUndSpeichern(PelroTraApp app, string ort)
		{
			// "s2manz" and the names ending in "int" get "3", because a count field holding text
			// makes the save fail (see the "drei" case below). Every other field gets "Wert <name>
			// äöü" so that umlauts must survive the round trip.
			foreach (string f in Felder)
				Tippen(app, f, f.StartsWith("s2manz") || f.EndsWith("int") ? "3" : "Wert " + f + " äöü");
			// The place is set outside Felder so that the tree files the customer under it.
			Tippen(app, "ort", ort);
			app.Click("save_Click");
		}

		[Fact]
		public void Anlegen_ZeigtKundeInListeBaumUndTrayMenue_LeererNameWirdAbgelehnt()
		{
			string folder = TestEnv.TempFolder();
			using (var app = Start(folder))
			{
				// The typed "Müller & Söhne_ab12cd" is proposed as "Müller_-und-_Söhne_ab12cd", so
				// only the prefix is checked before the random suffix.
				string name = Anlegen(app, Neu("Müller & Söhne"));
				Assert.StartsWith("Müller_-und-_Söhne_", name);
				Assert.Equal(name, T(app, "Profile"));
				Assert.Contains(name, Liste(app, "Profile"));
				Assert.Contains(name, Liste(app, "msprofile"));
				Assert.Contains("! Keine Ortsangabe/" + name, Baum(app));
				// The geloescht column comes back as a bool. Comparing it with false, not null,
				// also proves that the row exists.
				Assert.Equal(false, Db("SELECT geloescht FROM Kunden WHERE Kundenname=@n", name));
				Assert.True(Directory.Exists(Path.Combine(folder, name)));

				bool okAn = true;
				int vorher = Liste(app, "Profile").Count;
				app.Get<ComboBox>("Profile").Text = "";
				// A name made of blanks must leave OK disabled. The dialog is then cancelled, so
				// the list count must not change.
				app.OnDialog = f => { var d = (saveasdialog)f; d.kunde.Text = "  "; okAn = d.Controls.Find("buttonok", true)[0].Enabled; f.DialogResult = DialogResult.Cancel; };
				app.Click("addkunde_Click");
				Assert.False(okAn);
				Assert.Equal(vorher, Liste(app, "Profile").Count);
			}
		}

		[Fact]
		public void Anlegen_OhneSqlServer_NurInDenListenDerSitzung()
		{
			string folder = TestEnv.TempFolder();
			using (var app = Start(folder, sql: false))
			{
				Assert.Contains(app.Messages, m => m.StartsWith("Es ist kein SQL-Server verfügbar"));
				// the customer box is locked without a database; the name is typed into the dialog
				Assert.False(app.Get<ComboBox>("Profile").Enabled);
				string name = Neu("Bäcker_Köln");
				app.OnDialog = f => { ((saveasdialog)f).kunde.Text = name; f.DialogResult = DialogResult.OK; };
				app.Click("addkunde_Click");
				Assert.Contains(name, Liste(app, "Profile"));
				Assert.Contains(name, Liste(app, "msprofile"));
				Assert.Equal("Kunde " + name + " wurde neu angelegt und gespeichert", T(app, "status"));
				// Db returns null here, proving that no row was written to the database.
				Assert.Null(Db("SELECT ID FROM Kunden WHERE Kundenname=@n", name));
			}
		}

		[Fact]
		public void Laden_AusBaumTrayBrowserUndStandardprofil_ZeigtAlleGespeichertenFelder()
		{
			string folder = TestEnv.TempFolder();
			using (var app = Start(folder))
			{
				string a = Anlegen(app, Neu("Özdemir"));
				AllesAusfuellenUndSpeichern(app, "Köln");
				// The IP settings are typed after the first save and saved separately, so a second
				// save of an already stored record is covered too.
				Tippen(app, "pcip", "192.0.2.10"); Tippen(app, "netmask", "255.255.255.0"); Tippen(app, "gateway", "192.0.2.1"); Tippen(app, "dns", "192.0.2.2");
				app.Get<ComboBox>("schnittstelle").Text = "LAN-Verbindung";
				foreach (string box in new[] { "proxychk", "callback", "isdn" })
					app.Get<CheckBox>(box).Checked = true;
				app.Click("save_Click");
				string b = Anlegen(app, Neu("Zweiter"));
				// Creating the second customer empties the fields, so any text seen later must
				// come from a load.
				Assert.Equal("", T(app, "strasse"));

				// tree: select the customer under its place and double-click
				var tree = app.Get<TreeView>("treeView1");
				// First throws when the place or customer node is missing, which fails the test at
				// this point.
				tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "Köln").Nodes.Cast<TreeNode>().First(n => n.Text == a);
				app.Click("treeView1_DoubleClick");
				Assert.Equal(a, T(app, "Profile"));
				foreach (string f in Felder)
					Assert.Equal(f + "=" + (f.StartsWith("s2manz") || f.EndsWith("int") ? "3" : "Wert " + f + " äöü"), f + "=" + T(app, f));
				Assert.Equal("192.0.2.10", T(app, "pcip"));
				// the proxy flag too, although the proxy setting is off
				Assert.True(new[] { "proxychk", "callback", "isdn" }.All(box => app.Get<CheckBox>(box).Checked));
				Assert.False(app.Get<CheckBox>("analog").Checked);
				// The caption of tabPage5 follows server2bez, just as tabPage4 follows server1bez
				// in the next test.
				Assert.Equal("Wert server2bez äöü", app.Get<TabPage>("tabPage5").Text);

				// tray menu; the edit of the customer left is saved first
				Tippen(app, "fwnr", "vom Tray");
				app.Get<ToolStripComboBox>("msprofile").Text = b;
				app.Pump(100);
				Assert.Equal(b, T(app, "Profile"));
				// The fwnr column is stored as Fernwartungsnummer. Finding the tray edit under
				// customer a proves it was saved before b was loaded.
				Assert.Equal("vom Tray", Db("SELECT Fernwartungsnummer FROM Kunden WHERE Kundenname=@n", a));
				Assert.Equal("", T(app, "strasse"));

				// customer box: choose from its list
				var profile = app.Get<ComboBox>("Profile");
				profile.SelectedItem = a;
				// Setting SelectedItem in code does not raise SelectionChangeCommitted in
				// WinForms, so the handler is called directly.
				app.Call("Profile_SelectionChangeCommitted", null, EventArgs.Empty);
				app.Pump(100);
				Assert.Equal("Wert strasse äöü", T(app, "strasse"));
				// Switching back to b leaves the tree selection on a, so the following Enter has
				// something to change.
				app.Get<ToolStripComboBox>("msprofile").Text = b;
				app.Pump(100);

				// Enter in the tree
				Taste(app, "treeView1_KeyDown", Keys.Return);
				Assert.Equal(a, T(app, "Profile"));

				// customer browser ("Auswahl…")
				app.OnDialog = f => { f.Controls.Find("suchtext", true)[0].Text = b; f.GetType().GetMethod("ok_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty }); };
				app.Click("button5_Click");
				Assert.Equal(b, T(app, "Profile"));

				// default profile: loads it and applies its IP settings through netsh
				string log = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "netsh.log");
				long start = File.Exists(log) ? new FileInfo(log).Length : 0;
				app.Get<EinstellungenDialog>("einstellungendialog").stdProfil.Text = a;
				app.Click("toolStripButton11_Click");
				Assert.Equal(a, T(app, "Profile"));
				Assert.Equal("Wert strasse äöü", T(app, "strasse"));
				string neu = File.ReadAllText(log).Substring((int)start);
				Assert.Contains("interface ip set address name=\"LAN-Verbindung\" static 192.0.2.10 255.255.255.0 192.0.2.1 1", neu);
				Assert.Equal("IP-Einstellungen für LAN-Verbindung gesetzt", T(app, "status"));
			}
		}
			[Fact]
		public void Speichern_Verwerfen_Loeschen_MitAenderungsanzeigeUndServerwarnung()
		{
			string folder = TestEnv.TempFolder();
			using (var app = Start(folder))
			{
				string c = Anlegen(app, Neu("Größe"));
				// This toolbar item is visible while the record has unsaved changes.
				var blau = app.Get<ToolStripItem>("toolStripchangebl");
				Tippen(app, "server1bez", "Anlage Süd");
				Assert.Equal("Anlage Süd", app.Get<TabPage>("tabPage4").Text);
				Assert.True(blau.Visible);
				Assert.True(app.Get<Button>("undo").Enabled);
				app.Click("undo_Click");
				Assert.Equal("", T(app, "server1bez"));
				// When server1bez is empty, the tab caption falls back to "System 1".
				Assert.Equal("System 1", app.Get<TabPage>("tabPage4").Text);
				Assert.False(blau.Visible);

				// address fields mark the record as changed too, and are saved
				Tippen(app, "strasse", "Hauptstraße 1");
				Assert.True(blau.Visible);
				app.Click("save_Click");
				Assert.False(blau.Visible);
				Assert.Equal(c + " gespeichert", T(app, "status"));
				Assert.Equal("Hauptstraße 1", Db("SELECT strasse FROM Kunden WHERE Kundenname=@n", c));

				// a failed save (text in a count box) stays marked as unsaved
				Tippen(app, "s2manz", "drei");
				app.Click("save_Click");
				// Text in s2manz makes the save fail with "Datenbankfehler", and the change mark
				// stays visible.
				Assert.Equal("Datenbankfehler", T(app, "status"));
				Assert.True(blau.Visible);
				Tippen(app, "s2manz", "3");
				app.Click("save_Click");
				Assert.False(blau.Visible);
				Assert.Equal(3, Convert.ToInt32(Db("SELECT s2manz FROM Kunden WHERE Kundenname=@n", c)));

				// "_" in a name is a plain character: saving and loading touch only its own row
				string hex = Guid.NewGuid().ToString("N").Substring(0, 6);
				// In SQL LIKE, "_" matches any single character, so "Unter_ab12cd" would also
				// match "UnterXab12cd". Distinct streets in the two rows show that each save and
				// load hit only its own row.
				string w = Anlegen(app, "UnterX" + hex);
				Tippen(app, "strasse", "Weg 1");
				app.Click("save_Click");
				string u = Anlegen(app, "Unter_" + hex);
				Tippen(app, "strasse", "Weg 2");
				app.Click("save_Click");
				Assert.Equal("Weg 1", Db("SELECT strasse FROM Kunden WHERE Kundenname=@n", w));
				Assert.Equal("Weg 2", Db("SELECT strasse FROM Kunden WHERE Kundenname=@n", u));
				app.Get<ToolStripComboBox>("msprofile").Text = w;
				app.Pump(100);
				Assert.Equal("Weg 1", T(app, "strasse"));
				app.Get<ToolStripComboBox>("msprofile").Text = c;
				app.Pump(100);

				// a newer copy on the sync server: No reloads, Yes saves anyway
				app.Get<string[]>("srvsynckdar")[0] = c;
				// Listing c in srvsynckdar with a count of 1 makes the save find a newer copy on
				// the sync server. Module1 is static, so the finally block restores 0 for later
				// tests.
				Module1.synckundenanzahl = 1;
				try
				{
					Tippen(app, "strasse", "Nebenweg 2");
					// No is given only to the sync warning; null leaves every other message to the
					// harness default.
					app.MessageAnswer = m => m.StartsWith("Auf dem Zentralen Datenbankserver") ? DialogResult.No : (DialogResult?)null;
					app.Click("save_Click");
					// After No, the record is reloaded from the database, so the unsaved "Nebenweg
					// 2" is gone.
					Assert.Equal("Hauptstraße 1", T(app, "strasse"));
					Tippen(app, "strasse", "Nebenweg 2");
					app.MessageAnswer = m => null;
					app.Click("save_Click");
					Assert.Equal("Nebenweg 2", Db("SELECT strasse FROM Kunden WHERE Kundenname=@n", c));
					// The warning appears on both saves: it is shown again even after it was
					// refused once.
					Assert.Equal(2, app.Messages.Count(m => m.StartsWith("Auf dem Zentralen Datenbankserver")));
				}
				finally
				{
					Module1.synckundenanzahl = 0;
				}

				// delete: marked in the database, gone from the lists, the empty folder removed
				app.Click("remkunde_Click");
				Assert.Contains("Kunde " + c + " wirklich löschen?", app.Messages);
				Assert.Equal(true, Db("SELECT geloescht FROM Kunden WHERE Kundenname=@n", c));
				Assert.DoesNotContain(c, Liste(app, "Profile"));
				Assert.DoesNotContain(c, Liste(app, "msprofile"));
				Assert.False(Directory.Exists(Path.Combine(folder, c)));

				// a folder with files stays and is shown in the file manager
				string d = Anlegen(app, Neu("Voll"));
				File.WriteAllText(Path.Combine(folder, d, "notiz.txt"), "x");
				app.Click("remkunde_Click");
				Assert.Contains("Kundenverzeichnis " + d + " nicht leer!\n\nVerzeichnis wird nicht gelöscht\nBitte manuell prüfen!", app.Messages);
				Assert.True(File.Exists(Path.Combine(folder, d, "notiz.txt")));
				// The file manager call is recorded in explorer.log under HOME, which must hold
				// the path of the kept folder.
				Assert.Contains(Path.Combine(folder, d), File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("HOME"), "explorer.log")));
			}
		}

		[Fact]
		public void Loeschen_ZehnNeueKundenHintereinander_BleibenGeloescht_AndereUnveraendert()
		{
			string folder = TestEnv.TempFolder();
			using (var sql = new SyncJobsTests.OwnServer("127.0.0.4").Start())
			{
				var settings = PelroTraApp.LocalSqlSettings(folder);
				settings["sqlserver"] = sql.Address;
				PelroTraApp.ResetSettings(settings);
				using (var app = new PelroTraApp().Start())
				{
					// Two customers in other places serve as rows that no delete may touch.
					foreach (string ort in new[] { "Aachen", "Bonn" })
					{
						Anlegen(app, Neu("Kunde"));
						Tippen(app, "ort", ort);
						app.Click("save_Click");
					}
					// every column of the customers left, the one loaded after each delete among them
					Func<string> andere = () =>
					{
						var t = new System.Data.DataTable();
						// Reads every column of every row that is not deleted. Values are joined
						// with "|" and rows with newlines, so any change shows up as a string
						// difference.
						new SqlDataAdapter("SELECT * FROM Kunden WHERE geloescht=0", "Data Source=" + sql.Address + ";Initial Catalog=ipkonfig;Integrated Security=True").Fill(t);
						return string.Join("\n", t.Rows.Cast<System.Data.DataRow>().Select(r => string.Join("|", r.ItemArray)));
					};
					string vorher = andere();
					for (int i = 0; i < 10; i++)
					{
						string c = Anlegen(app, Neu("Neu"));
						Tippen(app, "ort", "Köln " + i);
						app.Click("save_Click");
						app.Click("remkunde_Click");
						Assert.Equal(true, Db("SELECT geloescht FROM Kunden WHERE Kundenname=@n", c, sql.Address));
						// Compared after every cycle, so a delete that altered another row fails
						// in the round where it happened.
						Assert.Equal(vorher, andere());
					}
					// None of the ten cycles may show this message.
					Assert.DoesNotContain(app.Messages, m => m.StartsWith("Kundenverzeichnis wurde geändert"));
				}
			}
		}

		[Fact]
		public void Suchen_NachNameTeilUndTyp_LeereSucheLaedtAlle()
		{
			// Eight hex digits make the two names unique, so a search for tok must find exactly
			// these two.
			string tok = Guid.NewGuid().ToString("N").Substring(0, 8);
			using (var app = Start(TestEnv.TempFolder()))
			{
				string e1 = Anlegen(app, "Schäfer_" + tok + "_eins");
				Tippen(app, "TKtool", "Typ" + tok);
				app.Click("save_Click");
				string e2 = Anlegen(app, "Schäfer_" + tok + "_zwei");
				int alle = Liste(app, "Profile").Count;

				// toolbar search: part of the name, Enter; cancel brings back all and the customer
				app.Click("toolStripButton4_Click");
				Assert.True(app.Get<ToolStripItem>("toolStripsuchen").Visible);
				app.Get<ToolStripItem>("toolStripsuchen").Text = tok;
				Taste(app, "toolStripsuchen_KeyDown", Keys.Enter);
				// Enter filters the customer box, the tray list and the tree to the names
				// containing tok.
				Assert.Equal(new[] { e1, e2 }, Liste(app, "Profile").OrderBy(x => x));
				Assert.Equal(new[] { e1, e2 }, Liste(app, "msprofile").OrderBy(x => x));
				Assert.Equal(new[] { "! Keine Ortsangabe/" + e1, "! Keine Ortsangabe/" + e2 }, Baum(app).OrderBy(x => x));
				app.Click("toolStripButton5_Click");
				Assert.Equal(alle, Liste(app, "Profile").Count);
				// Cancelling reloads the full list and the customer that was shown before, e2.
				Assert.Equal(e2, T(app, "Profile"));

				// search box: Enter, drag and drop, empty Enter reloads
				Tippen(app, "suchtext", tok + "_eins");
				Taste(app, "suchtext_KeyDown", Keys.Enter);
				Assert.Equal(new[] { e1 }, Liste(app, "Profile"));
				// button2 turns red while a filter is active.
				Assert.Equal(System.Drawing.Color.Red, app.Get<Button>("button2").ForeColor);
				// Dropped text runs a search of its own, replacing the earlier filter.
				app.Call("suchtext_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.Text, tok + "_zwei"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
				Assert.Equal(new[] { e2 }, Liste(app, "Profile"));
				Tippen(app, "suchtext", "");
				Taste(app, "suchtext_KeyDown", Keys.Enter);
				Assert.Equal(alle, Liste(app, "Profile").Count);

				// by type, exact
				Tippen(app, "TKtool", "Typ" + tok);
				// The type search matches TKtool exactly; e2 was never saved with a type, so only
				// e1 is found.
				app.Click("typSuchenToolStripMenuItem_Click");
				Assert.Equal(new[] { e1 }, Liste(app, "Profile"));
				app.Click("profilereload_Click");

				// "Suchen" in the customer box's menu: what is typed there, then the box is empty
				Tippen(app, "Profile", "äfer_" + tok);
				app.Click("suchenToolStripMenuItem1_Click");
				Assert.Equal(new[] { e1, e2 }, Liste(app, "Profile").OrderBy(x => x));
				Assert.Equal("", T(app, "Profile"));
				Assert.False(app.Get<Button>("button2").Enabled);
			}
		}
		internal static string PdfText(string pdf)
		{
			// Runs pdftotext with -layout, sending the text to standard output ("-"). The output
			// is read to the end before WaitForExit, so a full pipe buffer cannot block the child
			// process. Start throws when pdftotext is not on PATH.
			var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8 });
			string text = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			// the font draws "ff" (as in a hex suffix) as one ligature character
			return text.Replace("\uFB00", "ff");
		}

		[Fact]
		public void Export_XmlUndKundendatenblatt_AngezeigtGespeichertGedruckt()
		{
			string folder = TestEnv.TempFolder();
			// cups-pdf writes into the printing user's home as the passwd file names it
			string pdfs = Path.Combine(File.ReadAllLines("/etc/passwd").Select(z => z.Split(':')).First(z => z[0] == Environment.UserName)[5], "PDF");
			using (var app = Start(folder))
			{
				string g = Anlegen(app, Neu("Jürgens"));
				Tippen(app, "strasse", "Lindenallee 5");
				Tippen(app, "tkpasswort", "geheim42");
				app.Click("save_Click");

				// Confirms the XML save dialog through its AcceptButton.
				app.OnDialog = f => ((Button)f.AcceptButton).PerformClick();
				app.Click("alsXMLSpeichernToolStripMenuItem_Click");
				string xml = File.ReadAllText(Path.Combine(folder, g, g + ".xml"));
				Assert.Contains("<Kundenname>" + g + "</Kundenname>", xml);
				Assert.Contains("<strasse>Lindenallee 5</strasse>", xml);
				// The export carries an inline xs:schema next to the record elements.
				Assert.Contains("xs:schema", xml);

				string blatt = null;
				// One second is taken off the start time so that a PDF written within the same
				// second as the click still counts.
				DateTime start = DateTime.Now.AddSeconds(-1);
				app.OnDialog = f =>
				{
					if (f is KundendatenDrucken)
						f.BeginInvoke((Action)(() =>
						{
							blatt = f.Controls.Find("textanzeige", true)[0].Text;
							foreach (string h in new[] { "speichern_Click", "drucken_Click" })
								f.GetType().GetMethod(h, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
							f.DialogResult = DialogResult.Cancel;
						}));
					else
						f.DialogResult = DialogResult.OK;
				};
				app.Click("kundendatenToolStripMenuItem_Click");
				Assert.Contains(g, blatt);
				Assert.Contains("geheim42", blatt);
				string html = File.ReadAllText(Path.Combine(folder, g, g + ".html"));
				Assert.Contains("<h1 style=\"color:red\">" + g + "</h1>", html);
				// the printed sheet: a new PDF of the CUPS printer whose text holds the customer and the password
				Assert.True(app.Until(() => Directory.Exists(pdfs) && Directory.GetFiles(pdfs, "*.pdf").Where(d => File.GetLastWriteTime(d) >= start).Any(d => PdfText(d).Contains(g) && PdfText(d).Contains("geheim42")), 30000), "kein Ausdruck in " + pdfs);
			}
		}

		[Fact]
		public void Zwischenablage_Passwoerter_Pfade()
		{
			string folder = TestEnv.TempFolder();
			using (var app = Start(folder))
			{
				string h = Anlegen(app, Neu("Weiß"));
				Tippen(app, "fz", "45"); Tippen(app, "km", "38"); Tippen(app, "Bemerkungen", "Schlüssel beim Pförtner");
				Tippen(app, "tkpasswort", "alt");
				app.Click("lotusdatencopy_Click");
				string alles = Clipboard.GetText();
				// The copied block joins the travel time and distance on one line: fz 45 and km 38
				// give "45 und 38 KILOMETER".
				Assert.Contains("FAHRZEIT:\t\t\t\t45 und 38 KILOMETER", alles);
				Assert.Contains("BEMERKUNGEN:\nSchlüssel beim Pförtner", alles);

				// single fields: copying an empty mask does not fail, a mask is pasted as gateway
				Tippen(app, "netmask", "");
				// Copying the empty mask must not throw; the second copy then puts the mask on the
				// clipboard.
				app.Click("toolStripMenuItem1_Click");
				Tippen(app, "netmask", "255.255.0.0");
				app.Click("toolStripMenuItem1_Click");
				Assert.Equal("255.255.0.0", Clipboard.GetText());
				// This item pastes the clipboard into the gateway field.
				app.Click("toolStripMenuItem4_Click");
				Assert.Equal("255.255.0.0", T(app, "gateway"));

				// TK password: No keeps it, Yes takes the set length (a new installation's 8)
				app.MessageAnswer = m => DialogResult.No;
				app.Click("btpw_Click");
				Assert.Equal("alt", T(app, "tkpasswort"));
				app.MessageAnswer = m => null;
				// With the default answer, the new password has the length from fresh settings, 8
				// digits.
				app.Click("passwortGenerierenToolStripMenuItem_Click");
				Assert.Matches("^[0-9]{8}$", T(app, "tkpasswort"));
				// a length past the 40 digits, or no number, keeps all 40
				foreach (string laenge in new[] { "45", "acht" })
				{
					// Both an out-of-range length and text fall back to 40 digits.
					app.Get<EinstellungenDialog>("einstellungendialog").tkpwmanz.Text = laenge;
					app.Click("btpw_Click");
					Assert.Matches("^[0-9]{40}$", T(app, "tkpasswort"));
				}

				// show passwords, kept in the settings for the next start
				char vorher = app.Get<TextBox>("tkpasswort").PasswordChar;
				app.Click("passwortAnzeigen_Click");
				char nachher = app.Get<TextBox>("tkpasswort").PasswordChar;
				Assert.NotEqual(vorher, nachher);
				// viewkey is stored as 1 while passwords are shown in clear ('\0') and 0 while
				// they are masked.
				Assert.Equal(nachher == '\0' ? 1 : 0, PelroTraApp.Setting("viewkey"));

				// path items of the customer box's menu
				app.Click("toolStripMenuItem48_Click");
				// The expected strings join a backslash and the customer name onto the test's
				// folder path.
				Assert.Equal(folder + "/" + h + "\\" + h, Clipboard.GetText());
				app.Click("toolStripMenuItem49_Click");
				Assert.Equal(folder + "/" + h + "\\", Clipboard.GetText());
			}
			// This second start writes no new settings, so the password mask must follow the
			// stored viewkey.
			using (var app = new PelroTraApp().Start())
				Assert.Equal(PelroTraApp.Setting("viewkey").Equals(1) ? '\0' : '*', app.Get<TextBox>("tkpasswort").PasswordChar);
		}

		[Fact]
		public void Mappen_AusVorlageAnlegenOeffnen_Serverkopie()
		{
			string folder = TestEnv.TempFolder(), server = TestEnv.TempFolder();
			string log = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "xdg-open.log");
			ArticleRepairJobsTests.Templates();
			using (var app = Start(folder))
			{
				string k = Anlegen(app, Neu("Köhler"));
				var excel = app.Get<ToolStripMenuItem>("excelMappeToolStripMenuItem");
				// Before any workbook exists, opening the drop-down colours the Excel item red and
				// offers to create and open it.
				app.Click("toolStripDropDownButton1_DropDownOpening");
				Assert.Equal(System.Drawing.Color.Red, excel.ForeColor);
				Assert.Equal("Excel Mappe lokal anlegen und öffnen", excel.Text);
				app.Click("excelMappeToolStripMenuItem_Click");
				app.Click("visioMappeToolStripMenuItem_Click");
				Assert.StartsWith("Platzhalter für die leere Excel", File.ReadAllText(Path.Combine(folder, k, k + ".xlsm")));
				Assert.True(File.Exists(Path.Combine(folder, k, k + ".vsdm")));
				// The opener writes to xdg-open.log; Until waits for the Visio file to show up,
				// and the Excel path must already be there.
				Assert.True(app.Until(() => File.Exists(log) && File.ReadAllText(log).Contains(k + ".vsdm")));
				Assert.Contains(k + "\\" + k + ".xlsm", File.ReadAllText(log));
				app.Click("toolStripDropDownButton1_DropDownOpening");
				// Once the workbook exists, the item turns green and offers only to open.
				Assert.Equal(System.Drawing.Color.Green, excel.ForeColor);
				Assert.Equal("Visio Mappe lokal öffnen", app.Get<ToolStripMenuItem>("visioMappeToolStripMenuItem").Text);

				// the copy in the customer's server folder, found by the folder check
				Directory.CreateDirectory(Path.Combine(server, k));
				File.WriteAllText(Path.Combine(server, k, k + ".xlsm"), "Server");
				// Setting remotekunden starts the folder check, which must make the server-folder
				// item available and set Module1.excelmappe.
				app.Get<EinstellungenDialog>("einstellungendialog").remotekunden.Text = server + "/";
				Assert.True(app.Until(() => app.Get<ToolStripMenuItem>("serververzeichnisÖffnenToolStripMenuItem").Available && Module1.excelmappe));
				app.Click("toolStripDropDownButton1_DropDownOpening");
				// Only the first of the two open-on-server items is available, because only an
				// Excel copy was put into the server folder.
				Assert.True(app.Get<ToolStripMenuItem>("aufServerÖffnenToolStripMenuItem").Available);
				Assert.False(app.Get<ToolStripMenuItem>("aufServerÖffnenToolStripMenuItem1").Available);
				app.Click("aufServerÖffnenToolStripMenuItem_Click");
				app.Click("serververzeichnisÖffnenToolStripMenuItem_Click");
				Assert.True(app.Until(() => File.ReadAllText(log).Contains(server + "/" + k + "\\" + k + ".xlsm")));
				// The server folder must appear in the log followed by a newline or a space, not
				// as part of a longer path.
				Assert.True(app.Until(() => File.ReadAllText(log).Contains(server + "/" + k + "\n") || File.ReadAllText(log).Contains(server + "/" + k + " ")));
			}		}
	}
}

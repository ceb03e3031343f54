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

		static string Neu(string prefix) { return prefix + "_" + Guid.NewGuid().ToString("N").Substring(0, 6); }

		static PelroTraApp Start(string folder, bool sql = true)
		{
			var settings = PelroTraApp.LocalSqlSettings(folder);
			if (!sql) { settings["usesqlserver"] = 0; settings["sqlserver"] = ""; }
			PelroTraApp.ResetSettings(settings);
			return new PelroTraApp().Start();
		}

		/// <summary>Types the name into the customer box and creates it through "Anlegen", taking the name the dialog proposes.</summary>
		static string Anlegen(PelroTraApp app, string name)
		{
			string vorschlag = null;
			app.Get<ComboBox>("Profile").Text = name;
			app.OnDialog = f => { vorschlag = ((saveasdialog)f).kunde.Text; f.DialogResult = DialogResult.OK; };
			app.Click("addkunde_Click");
			return vorschlag;
		}

		/// <summary>The Text of a control or tool strip item.</summary>
		static string T(PelroTraApp app, string feld)
		{
			object o = typeof(Form1).GetField(feld, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(app.Form);
			return (string)o.GetType().GetProperty("Text").GetValue(o);
		}

		static void Tippen(PelroTraApp app, string feld, string text) { app.Get<Control>(feld).Text = text; }

		static List<string> Liste(PelroTraApp app, string feld)
		{
			object o = typeof(Form1).GetField(feld, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app.Form);
			var items = o is ComboBox ? ((ComboBox)o).Items : ((ToolStripComboBox)o).Items;
			return items.Cast<object>().Select(x => x.ToString()).ToList();
		}

		static List<string> Baum(PelroTraApp app)
		{
			return app.Get<TreeView>("treeView1").Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Select(k => n.Text + "/" + k.Text)).ToList();
		}

		static void Taste(PelroTraApp app, string handler, Keys key)
		{
			app.Call(handler, null, new KeyEventArgs(key));
			app.Pump(100);
		}

		static object Db(string sql, string name)
		{
			using (var c = new SqlConnection("Data Source=localhost;Initial Catalog=ipkonfig;Integrated Security=True"))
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
			foreach (string f in Felder)
				Tippen(app, f, f.StartsWith("s2manz") || f.EndsWith("int") ? "3" : "Wert " + f + " äöü");
			Tippen(app, "ort", ort);
			app.Click("save_Click");
		}

		[Fact]
		public void Anlegen_ZeigtKundeInListeBaumUndTrayMenue_LeererNameWirdAbgelehnt()
		{
			string folder = TestEnv.TempFolder();
			using (var app = Start(folder))
			{
				string name = Anlegen(app, Neu("Müller & Söhne"));
				Assert.StartsWith("Müller_-und-_Söhne_", name);
				Assert.Equal(name, T(app, "Profile"));
				Assert.Contains(name, Liste(app, "Profile"));
				Assert.Contains(name, Liste(app, "msprofile"));
				Assert.Contains("! Keine Ortsangabe/" + name, Baum(app));
				Assert.Equal(false, Db("SELECT geloescht FROM Kunden WHERE Kundenname=@n", name));
				Assert.True(Directory.Exists(Path.Combine(folder, name)));

				bool okAn = true;
				int vorher = Liste(app, "Profile").Count;
				app.Get<ComboBox>("Profile").Text = "";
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
				string name = Anlegen(app, Neu("Bäcker Köln"));
				Assert.Contains(name, Liste(app, "Profile"));
				Assert.Contains(name, Liste(app, "msprofile"));
				Assert.Equal("Kunde " + name + " wurde neu angelegt und gespeichert", T(app, "status"));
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
				Tippen(app, "pcip", "192.0.2.10"); Tippen(app, "netmask", "255.255.255.0"); Tippen(app, "gateway", "192.0.2.1"); Tippen(app, "dns", "192.0.2.2");
				app.Get<ComboBox>("schnittstelle").Text = "LAN-Verbindung";
				app.Click("save_Click");
				string b = Anlegen(app, Neu("Zweiter"));
				Assert.Equal("", T(app, "strasse"));

				// tree: select the customer under its place and double-click
				var tree = app.Get<TreeView>("treeView1");
				tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "Köln").Nodes.Cast<TreeNode>().First(n => n.Text == a);
				app.Click("treeView1_DoubleClick");
				Assert.Equal(a, T(app, "Profile"));
				foreach (string f in Felder)
					Assert.Equal(f + "=" + (f.StartsWith("s2manz") || f.EndsWith("int") ? "3" : "Wert " + f + " äöü"), f + "=" + T(app, f));
				Assert.Equal("192.0.2.10", T(app, "pcip"));
				Assert.Equal("Wert server2bez äöü", app.Get<TabPage>("tabPage5").Text);

				// tray menu
				app.Get<ToolStripComboBox>("msprofile").Text = b;
				app.Pump(100);
				Assert.Equal(b, T(app, "Profile"));
				Assert.Equal("", T(app, "strasse"));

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
	}
}

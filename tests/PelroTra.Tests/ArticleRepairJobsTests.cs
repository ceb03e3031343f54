using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PelroTra.Tests
{
	/// <summary>Customer articles, the catalogue, repair orders, the acceptance protocol and the prints, with both databases on the SQL stand-in.</summary>
	public class ArticleRepairJobsTests
	{
		const string Sync = "Data Source=localhost\\SYNC,14331;Initial Catalog=ipkonfigsync;Integrated Security=True";
		static readonly string MailDir = Environment.GetEnvironmentVariable("SMTP_MAILDIR") ?? Path.Combine(Environment.GetEnvironmentVariable("STUBS_HOSTS")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "stubs-hosts"), "mails");

		static string Id()
		{
			return Guid.NewGuid().ToString("N").Substring(0, 6);
		}

		/// <summary>Both servers, the branch address, the order address and the mail server.</summary>
		static PelroTraApp Start()
		{
			var s = PelroTraApp.LocalSqlSettings(TestEnv.TempFolder());
			s["sqlserversync"] = "localhost\\SYNC,14331";
			s["sqlserversyncauth"] = "Windows-Authentifizierung";
			s["Niederlassung"] = "Köln";
			s["Niederlassung_Strasse"] = "Ringstraße 5";
			s["Niederlassung_Ort"] = "50667 Köln";
			s["Niederlassung_Telefon"] = "0221 100";
			s["Niederlassung_Fax"] = "0221 101";
			s["BestellAdresse"] = "bestellung@example.test";
			s["EMailAdresse"] = "technik@example.test";
			s["Mailserver"] = "localhost";
			PelroTraApp.ResetSettings(s);
			var app = new PelroTraApp().Start();
			app.Call("checkdatabasesync", false, true);
			return app;
		}

		static DataTable Query(string sql, params object[] values)
		{
			using (var con = new SqlConnection(Sync))
			using (var cmd = new SqlCommand(sql, con))
			{
				for (int i = 0; i < values.Length; i++)
					cmd.Parameters.AddWithValue("@p" + i, values[i]);
				var t = new DataTable();
				new SqlDataAdapter(cmd).Fill(t);
				return t;
			}
		}

		static T Field<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
		}

		static void Invoke(object form, string method, params object[] args)
		{
			form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, args);
		}

		/// <summary>A new customer in the main window with address, contact and phone.</summary>
		static string NewCustomer(PelroTraApp app, string prefix)
		{
			string name = prefix + "_" + Id();
			app.OnDialog = f => { ((saveasdialog)f).kunde.Text = name; f.DialogResult = DialogResult.OK; };
			app.Click("addkunde_Click");
			app.Get<TextBox>("strasse").Text = "Domplatz 1";
			app.Get<TextBox>("plz").Text = "50667";
			app.Get<TextBox>("ort").Text = "Köln";
			app.Get<TextBox>("anspartner").Text = "Hans Meier";
			app.Get<TextBox>("durchwahl").Text = "0221 555";
			return name;
		}

		/// <summary>Three catalogue articles of one category in ipkonfigsync.</summary>
		static string[] Catalogue(string tag)
		{
			var names = new[] { "Router " + tag, "Switch " + tag, "Telefon " + tag };
			foreach (string a in names)
				Query("INSERT INTO Artikel (Artikel,Artikelnummer,Kategorie) VALUES (@p0,@p1,@p2)", a, "Nr-" + a, "Kat " + tag);
			return names;
		}

		/// <summary>Opens a dialog from the main window's menu, runs the steps in it, closes it and hands back what the steps threw.</summary>
		static void Menu(PelroTraApp app, string item, Action<Form> steps)
		{
			Exception error = null;
			app.OnDialog = f =>
			{
				try { app.Pump(300); steps(f); }
				catch (Exception ex) { error = ex; }
				f.DialogResult = DialogResult.Cancel;
			};
			app.Get<ToolStripMenuItem>(item).PerformClick();
			app.Pump(200);
			if (error != null)
				throw new Exception(item, error);
		}

		/// <summary>Runs a print through the print dialog (answered with OK) and returns the text of the PDF the printer "PDF" writes.</summary>
		static string Print(PelroTraApp app, Action print)
		{
			string home = File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')).First(u => u[0] == Environment.UserName)[5];
			string dir = Path.Combine(home, "PDF");
			var before = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf") : new string[0];
			Action<Form> outer = app.OnDialog;
			app.OnDialog = f => { if (f.GetType().FullName.Contains("CommonDialog")) f.DialogResult = DialogResult.OK; else outer(f); };
			print();
			app.OnDialog = outer;
			string pdf = null;
			Assert.True(app.Until(() => Directory.Exists(dir) && (pdf = Directory.GetFiles(dir, "*.pdf").Except(before).FirstOrDefault()) != null, 30000), "no PDF in " + dir);
			app.Pump(1000); // cups-pdf finishes the file
			var p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
			string text = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return text;
		}

		/// <summary>The logo and the repair template as the installation places them where the program reads them.</summary>
		static void Templates()
		{
			string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IPKonfig");
			Directory.CreateDirectory(dir);
			foreach (string f in new[] { "lieferscheinkunde.jpg", "repauftrag.jpg" })
				if (!File.Exists(Path.Combine(dir, f)))
					File.Copy(Path.Combine(TestEnv.Root, "001_PelroTra", "vorlagen", f), Path.Combine(dir, f));
		}

		static TreeNode Leaf(TreeView tree, string text)
		{
			return tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == text);
		}

		[Fact]
		public void CustomerArticles_AddedFromTheCatalogue_SavedWithInstallationDate_BackOnReopen_SearchAndAllCustomers()
		{
			string tag = Id();
			using (var app = Start())
			{
				string other = NewCustomer(app, "Andere");
				string kunde = NewCustomer(app, "Artikel");
				string[] cat = Catalogue(tag);
				Query("INSERT INTO Kundenartikel (Kundenname,Artikel,Artikelnummer,Seriennummer,Anzahl) VALUES (@p0,@p1,@p2,@p3,1)", other, cat[2], "Nr-" + cat[2], "SN-X-" + tag);
				Menu(app, "artikelListeToolStripMenuItem", f =>
				{
					var tree = Field<TreeView>(f, "treeView1");
					var grid = Field<DataGridView>(f, "dataGridView1");
					Assert.Equal("Artikelliste " + kunde, f.Text);
					Assert.Equal(3, tree.Nodes.Cast<TreeNode>().First(n => n.Text == "Kat " + tag).Nodes.Count);
					tree.SelectedNode = Leaf(tree, cat[0]);
					Invoke(f, "treeView1_DoubleClick", tree, EventArgs.Empty);
					// what the tree's ItemDrag hands to DoDragDrop
					var dropped = new DataObject(DataFormats.Text, Leaf(tree, cat[1]).ToString().Replace("TreeNode: ", ""));
					Invoke(f, "dataGridView1_DragDrop", grid, new DragEventArgs(dropped, 0, 10, 10, DragDropEffects.Copy, DragDropEffects.Copy));
					Assert.Equal(new[] { cat[0], cat[1] }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[2].Value));
					Assert.All(grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow), r => Assert.Equal(kunde, r.Cells[0].Value));
					grid.Rows[0].Cells[4].Value = "SN-" + tag;
					app.OnDialog = d => { ((DatePickForm)d).monthCalendareinbaudatum.SetDate(new DateTime(2025, 3, 17)); d.DialogResult = DialogResult.OK; };
					grid.CurrentCell = grid.Rows[0].Cells[5];
					Invoke(f, "dataGridView1_MouseClick", grid, new MouseEventArgs(MouseButtons.Right, 1, 40, 40, 0));
					Field<ToolStripButton>(f, "toolStripSave").PerformClick();
					Assert.Equal("2 Artikel", Field<StatusStrip>(f, "statusStrip1").Items[0].Text);
				});
				var db = Query("SELECT Artikel,Artikelnummer,Seriennummer,Einbaudatum,geaendert FROM Kundenartikel WHERE Kundenname=@p0 ORDER BY Artikel", kunde);
				Assert.Equal(2, db.Rows.Count);
				Assert.Equal(new object[] { cat[0], "Nr-" + cat[0], "SN-" + tag, new DateTime(2025, 3, 17), true }, db.Rows[0].ItemArray);
				Assert.Equal("Nr-" + cat[1], db.Rows[1][1]);
				Menu(app, "artikelListeToolStripMenuItem", f =>
				{
					var grid = Field<DataGridView>(f, "dataGridView1");
					Assert.Equal(3, grid.Rows.Count);
					Assert.Equal(new DateTime(2025, 3, 17), grid.Rows[0].Cells[5].Value);
					Field<ToolStripTextBox>(f, "srcsn").Text = tag;
					Field<ToolStripButton>(f, "srcsnbt").PerformClick();
					Assert.Equal(new object[] { cat[0] }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[2].Value));
					Field<ToolStripMenuItem>(f, "alleAnzeigenToolStripMenuItem").PerformClick();
					Assert.Equal("Artikelliste alle Kunden", f.Text);
					var both = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value + "/" + r.Cells[2].Value).ToList();
					Assert.Contains(other + "/" + cat[2], both);
					Assert.Contains(kunde + "/" + cat[0], both);
				});
			}
		}
	}
}

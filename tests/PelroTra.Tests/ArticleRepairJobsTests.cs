using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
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
		/// <summary>
		/// Sync names the instance SYNC on port 14331 and Local the default instance; both log in
		/// with integrated security.
		/// </summary>
		const string Sync = "Data Source=localhost\\SYNC,14331;Initial Catalog=ipkonfigsync;Integrated Security=True";
		const string Local = "Data Source=localhost;Initial Catalog=ipkonfig;Integrated Security=True";
		/// <summary>
		/// SMTP_MAILDIR wins; otherwise the mails folder under STUBS_HOSTS, or under stubs-hosts in
		/// the user's profile. The order mail test reads the .eml files from here.
		/// </summary>
		static readonly string MailDir = Environment.GetEnvironmentVariable("SMTP_MAILDIR") ?? Path.Combine(Environment.GetEnvironmentVariable("STUBS_HOSTS")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "stubs-hosts"), "mails");

		static string Id()
		{
			// Six hex characters of a new GUID, used as a suffix in customer names and article
			// names, so tests and runs sharing one database keep their rows apart.
			return Guid.NewGuid().ToString("N").Substring(0, 6);
		}

		/// <summary>Both servers, the branch address, the order address and the mail server.</summary>
		static PelroTraApp Start(string syncServer = "localhost\\SYNC,14331")
		{
			// LocalSqlSettings builds the settings for a temp folder; the keys set after it point
			// the sync server at syncServer with Windows authentication and give the branch
			// address, the order address and the mail server that the print and mail tests check
			// against.
			var s = PelroTraApp.LocalSqlSettings(TestEnv.TempFolder());
			s["sqlserversync"] = syncServer;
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
			// The sync check runs before the app is handed back; on a new server it continues in
			// the background, so the outage test waits for Module1.checkdatabasesynclaeuft to
			// clear.
			app.Call("checkdatabasesync", false, true);
			return app;
		}

		static DataTable Query(string sql, params object[] values)
		{
			// Always the ipkonfigsync database; QueryAt takes any connection string.
			return QueryAt(Sync, sql, values);
		}

		static DataTable QueryAt(string server, string sql, params object[] values)
		{
			using (var con = new SqlConnection(server))
			using (var cmd = new SqlCommand(sql, con))
			{
				// Values bind in order to @p0, @p1 and so on; AddWithValue takes the SQL type from
				// the value, so a DateTime binds as a date and time.
				for (int i = 0; i < values.Length; i++)
					cmd.Parameters.AddWithValue("@p" + i, values[i]);
				var t = new DataTable();
				new SqlDataAdapter(cmd).Fill(t);
				return t;
			}
		}

		static T Field<T>(object form, string name)
		{
			// Looks the field up on the form's own type, public or not; private fields of a base
			// class are not found this way, and a missing name ends in a NullReferenceException.
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
		}

		static void Invoke(object form, string method, params object[] args)
		{
			// Calls a handler by name with the given arguments; an exception inside it arrives
			// wrapped in a TargetInvocationException.
			form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, args);
		}

		/// <summary>A new customer created in the main window with the address, contact and phone typed before.</summary>
		static string NewCustomer(PelroTraApp app, string prefix)
		{
			string name = prefix + "_" + Id();
			// The address fields are filled before the click, so addkunde_Click takes them into
			// the new customer; the repair form and the prints later expect exactly these values.
			app.Get<TextBox>("strasse").Text = "Domplatz 1";
			app.Get<TextBox>("plz").Text = "50667";
			app.Get<TextBox>("ort").Text = "Köln";
			app.Get<TextBox>("anspartner").Text = "Hans Meier";
			app.Get<TextBox>("durchwahl").Text = "0221 555";
			// The question starting with Alle Masken is answered No, every other message gets no
			// preset answer, and the save-as dialog gets the name and OK.
			app.MessageAnswer = text => text.StartsWith("Alle Masken") ? DialogResult.No : (DialogResult?)null;
			app.OnDialog = f => { ((saveasdialog)f).kunde.Text = name; f.DialogResult = DialogResult.OK; };
			app.Click("addkunde_Click");
			// Resets the preset answer so later messages in the test are no longer answered No.
			app.MessageAnswer = text => null;
			return name;
		}

		/// <summary>Three catalogue articles of one category in ipkonfigsync.</summary>
		static string[] Catalogue(string tag)
		{
			// Each article gets the number Nr- plus its name and the category Kat plus the tag;
			// tag 3f9a2c gives Router 3f9a2c, Nr-Router 3f9a2c and Kat 3f9a2c.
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
				// Pump(300) lets the dialog load before the steps run; the dialog is cancelled
				// even when a step failed, so it closes in every case.
				try { app.Pump(300); steps(f); }
				catch (Exception ex) { error = ex; }
				f.DialogResult = DialogResult.Cancel;
			};
			app.Get<ToolStripMenuItem>(item).PerformClick();
			app.Pump(200);
			// The failure comes back on the test's side with the menu item's name as message and
			// the original as inner exception.
			if (error != null)
				throw new Exception(item, error);
		}

		/// <summary>Where the printer "PDF" writes: PDF/ in the user's home from /etc/passwd.</summary>
		static readonly string PdfFolder = Path.Combine(File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')).First(u => u[0] == Environment.UserName)[5], "PDF");

		static string[] Pdfs()
		{
			// An absent folder counts as no PDFs, so a count taken before the first print is 0.
			return Directory.Exists(PdfFolder) ? Directory.GetFiles(PdfFolder, "*.pdf") : new string[0];
		}

		/// <summary>Opens a print preview and returns the number of pages it shows once drawn (0 where it failed).</summary>
		static int Preview(PelroTraApp app, object form, string handler)
		{
			// Stays -1 when no PrintPreviewDialog shows up while the handler runs.
			int pages = -1;
			Action<Form> outer = app.OnDialog;
			app.OnDialog = f =>
			{
				var d = f as PrintPreviewDialog;
				// Any other dialog goes to the handler that was in place, so Preview works inside
				// a Menu callback.
				if (d == null) { outer(f); return; }
				// page_infos is a private field of PrintPreviewControl that stays null until the
				// preview has laid out its pages; Until polls it for up to 15 s.
				FieldInfo infos = typeof(PrintPreviewControl).GetField("page_infos", BindingFlags.NonPublic | BindingFlags.Instance);
				app.Until(() => infos.GetValue(d.PrintPreviewControl) != null, 15000);
				// Still null after the wait gives a page count of 0.
				pages = ((Array)infos.GetValue(d.PrintPreviewControl) ?? new object[0]).Length;
				d.DialogResult = DialogResult.Cancel;
			};
			Invoke(form, handler, null, EventArgs.Empty);
			app.OnDialog = outer;
			return pages;
		}

		/// <summary>Runs a print through the print dialog (its OK button pressed) and returns the text of the PDF the printer "PDF" writes.</summary>
		static string Print(PelroTraApp app, Action print)
		{
			string dir = PdfFolder;
			// The files present before the print are left out below, so the first PDF not among
			// them is the one this print wrote.
			var before = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf") : new string[0];
			Action<Form> outer = app.OnDialog;
			// The print dialog, found by CommonDialog in its type name, is accepted through its
			// AcceptButton; every other dialog goes to the outer handler.
			app.OnDialog = f => { if (f.GetType().FullName.Contains("CommonDialog")) ((Button)f.AcceptButton).PerformClick(); else outer(f); };
			print();
			app.OnDialog = outer;
			string pdf = null;
			// pdf is assigned inside the condition, so once Until succeeds within 30 s it holds
			// the new file.
			Assert.True(app.Until(() => Directory.Exists(dir) && (pdf = Directory.GetFiles(dir, "*.pdf").Except(before).FirstOrDefault()) != null, 30000), "no PDF in " + dir);
			app.Pump(1000); // cups-pdf finishes the file
			return CustomerJobsTests.PdfText(pdf);
		}

		/// <summary>The templates (logo, repair form, empty workbooks) as the installation places them where the program reads them.</summary>
		internal static void Templates()
		{
			// Every file of PelroTra/vorlagen is copied into IPKonfig under CommonApplicationData
			// unless a file of that name is there already; existing files are kept as they are.
			string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IPKonfig");
			Directory.CreateDirectory(dir);
			foreach (string f in Directory.GetFiles(Path.Combine(TestEnv.Root, "PelroTra", "vorlagen")))
				if (!File.Exists(Path.Combine(dir, Path.GetFileName(f))))
					File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
		}

		static TreeNode Leaf(TreeView tree, string text)
		{
			// Searches only the second level, the children of the top nodes, which are the
			// articles under their categories; First throws when no article has that text.
			return tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == text);
		}

		[Fact]
		public void CustomerArticles_AddedFromTheCatalogue_SavedWithInstallationDate_BackOnReopen_SearchAndAllCustomers()
		{
			string tag = Id();
			using (var app = Start())
			{
				// This second customer's Kundenartikel row shows at the end that the list for all
				// customers includes other customers' articles.
				string other = NewCustomer(app, "Andere");
				string kunde = NewCustomer(app, "Artikel");
				string[] cat = Catalogue(tag);
				Query("INSERT INTO Kundenartikel (Kundenname,Artikel,Artikelnummer,Seriennummer,Anzahl) VALUES (@p0,@p1,@p2,@p3,1)", other, cat[2], "Nr-" + cat[2], "SN-X-" + tag);
				Menu(app, "artikelListeToolStripMenuItem", f =>
				{
					var tree = Field<TreeView>(f, "treeView1");
					var grid = Field<DataGridView>(f, "dataGridView1");
					// The list opens for the customer created last, as its title shows.
					Assert.Equal("Artikelliste " + kunde, f.Text);
					// The category node holds the three Catalogue articles, so the tree reads the
					// catalogue from ipkonfigsync.
					Assert.Equal(3, tree.Nodes.Cast<TreeNode>().First(n => n.Text == "Kat " + tag).Nodes.Count);
					tree.SelectedNode = Leaf(tree, cat[0]);
					// A double click on the selected leaf adds that article as a grid row; the
					// drop below adds the second, so the grid holds cat[0] then cat[1].
					Invoke(f, "treeView1_DoubleClick", tree, EventArgs.Empty);
					// what the tree's ItemDrag hands to DoDragDrop
					var dropped = new DataObject(DataFormats.Text, Leaf(tree, cat[1]).ToString().Replace("TreeNode: ", ""));
					// TreeNode.ToString gives TreeNode: followed by the text, so the Replace
					// leaves the bare article name as the dropped text.
					Invoke(f, "dataGridView1_DragDrop", grid, new DragEventArgs(dropped, 0, 10, 10, DragDropEffects.Copy, DragDropEffects.Copy));
					// Column 0 holds the customer, 2 the article, 4 the serial number and 5 the
					// installation date, as the database check after the dialog confirms.
					Assert.Equal(new[] { cat[0], cat[1] }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[2].Value));
					Assert.All(grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow), r => Assert.Equal(kunde, r.Cells[0].Value));
					grid.Rows[0].Cells[4].Value = "SN-" + tag;
					grid.Rows[1].Cells[4].Value = "SN2-" + tag;
					// The right click on the date cell opens DatePickForm; the hook picks 17 March
					// 2025 and confirms it.
					app.OnDialog = d => { ((DatePickForm)d).monthCalendareinbaudatum.SetDate(new DateTime(2025, 3, 17)); d.DialogResult = DialogResult.OK; };
					grid.CurrentCell = grid.Rows[0].Cells[5];
					Invoke(f, "dataGridView1_MouseClick", grid, new MouseEventArgs(MouseButtons.Right, 1, 40, 40, 0));
					Field<ToolStripButton>(f, "toolStripSave").PerformClick();
					Assert.Equal("2 Artikel", Field<StatusStrip>(f, "statusStrip1").Items[0].Text);
				});
				var db = Query("SELECT Artikel,Artikelnummer,Seriennummer,Einbaudatum,geaendert FROM Kundenartikel WHERE Kundenname=@p0 ORDER BY Artikel", kunde);
				Assert.Equal(2, db.Rows.Count);
				// Ordered by Artikel, Router comes before Switch; geaendert reads back as true
				// after the save.
				Assert.Equal(new object[] { cat[0], "Nr-" + cat[0], "SN-" + tag, new DateTime(2025, 3, 17), true }, db.Rows[0].ItemArray);
				Assert.Equal(new object[] { "Nr-" + cat[1], "SN2-" + tag }, new[] { db.Rows[1][1], db.Rows[1][2] });
				Menu(app, "artikelListeToolStripMenuItem", f =>
				{
					var grid = Field<DataGridView>(f, "dataGridView1");
					// Three rows: the two saved articles and the grid's new-row line.
					Assert.Equal(3, grid.Rows.Count);
					Assert.Equal(new DateTime(2025, 3, 17), grid.Rows[0].Cells[5].Value);
					grid.CurrentCell = grid.Rows[1].Cells[2]; // the article box
					// The current cell moves back to the first row, so the delete below removes
					// the Router row; the visit to the second row left both values unchanged.
					grid.CurrentCell = grid.Rows[0].Cells[2];
					Assert.Equal(new object[] { cat[0], cat[1] }, new[] { grid.Rows[0].Cells[2].Value, grid.Rows[1].Cells[2].Value });
					var delete = Field<ToolStripButton>(f, "bindingNavigatorDeleteItem");
					// The delete button gets a mouse down before its click, as a real click would
					// deliver it.
					typeof(ToolStripItem).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(delete, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
					delete.PerformClick();
					Field<ToolStripButton>(f, "toolStripSave").PerformClick();
					Assert.Equal("1 Artikel", Field<StatusStrip>(f, "statusStrip1").Items[0].Text);
					// The tag occurs in SN2-<tag> of this customer and in SN-X-<tag> of the other,
					// yet the search shows only this customer's remaining row.
					Field<ToolStripTextBox>(f, "srcsn").Text = tag;
					Field<ToolStripButton>(f, "srcsnbt").PerformClick();
					Assert.Equal(new object[] { cat[1] }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[2].Value));
					Field<ToolStripMenuItem>(f, "alleAnzeigenToolStripMenuItem").PerformClick();
					Assert.Equal("Artikelliste alle Kunden", f.Text);
					var both = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value + "/" + r.Cells[2].Value).ToList();
					Assert.Contains(other + "/" + cat[2], both);
					Assert.Contains(kunde + "/" + cat[1], both);
				});
				// After the delete and save only the Switch row with its serial number remains in
				// the database.
				Assert.Equal(new object[] { cat[1], "SN2-" + tag }, Query("SELECT Artikel,Seriennummer FROM Kundenartikel WHERE Kundenname=@p0", kunde).Rows.Cast<DataRow>().Single().ItemArray);
			}
		}

		[Fact]
		public void RepairOrders_NewAndChanged_ForOneAndAllCustomers_NumbersAbove32767_StartedFromAnArticle()
		{
			string tag = Id();
			using (var app = Start())
			{
				string kunde = NewCustomer(app, "Reparatur");
				// another customer's order 7 of today, its key differing only where this customer's name has "_"
				string other = kunde.Replace("_", "-");
				// The idname joins customer name, today's short date in the current culture and
				// the order number with underscores; the check after the dialog that this row
				// still reads Drucker and Papierstau shows that saving order 7 for kunde left it
				// alone.
				Query("INSERT INTO Reparaturen (idname,kundenname,reperaturnummer,artikel,fehler,datum,abgeschlossen) VALUES (@p0,@p1,7,'Drucker','Papierstau',@p2,0)", other + "_" + DateTime.Now.ToString("d") + "_7", other, DateTime.Today);
				foreach (string a in new[] { "Router " + tag, "Switch " + tag })
					QueryAt(Local, "INSERT INTO Artikel (Artikel,Artikelnummer,Kategorie) VALUES (@p0,'A-1',@p1)", a, "Netz " + tag);
				Menu(app, "reparaturauftragToolStripMenuItem", f =>
				{
					var r = (RepAuftragForm)f;
					Field<ToolStripTextBox>(r, "artikelsrc").Text = "Netz " + tag; // a category
					Invoke(r, "Artikelsrcbt_Click", null, EventArgs.Empty);
					// A search by category gives one category node holding both articles.
					Assert.Equal(new[] { "Router " + tag, "Switch " + tag }, Field<TreeView>(r, "treeView1").Nodes.Cast<TreeNode>().Single().Nodes.Cast<TreeNode>().Select(n => n.Text));
					// The form opens with the customer from NewCustomer; the city line joins PLZ
					// and Ort as 50667 Köln.
					Assert.Equal(new[] { kunde, "Domplatz 1", "50667 Köln", "Hans Meier", "0221 555" }, new[] { r.kunde.Text, r.strasse.Text, r.ort.Text, r.ansprechpartner.Text, r.telefon.Text });
					// 40001 lies above 32767, the largest Int16, and is checked to save and read
					// back unchanged.
					r.repnummer.Text = "40001";
					r.artikelname.Text = "Router " + tag;
					r.fehler.Text = "startet nicht";
					r.bearbeiter.Text = "Technik";
					Invoke(r, "toolStripButton1_Click", null, EventArgs.Empty);
					Assert.Equal("Auftrag gespeichert", Field<ToolStripStatusLabel>(r, "status").Text);
					Invoke(r, "toolStripButton3_Click", null, EventArgs.Empty); // Neu
					// Neu keeps the customer and clears the order fields, as checked further down.
					Assert.Equal(kunde, r.kunde.Text);
					r.repnummer.Text = "7";
					r.artikelname.Text = "Switch " + tag;
					r.fehler.Text = "Port defekt";
					Invoke(r, "toolStripButton1_Click", null, EventArgs.Empty);
					Assert.Equal("Auftrag gespeichert", Field<ToolStripStatusLabel>(r, "status").Text);
					// 70 typed digit by digit: the order 7 is not loaded on the way; leaving the box with 7 loads it
					Invoke(r, "toolStripButton3_Click", null, EventArgs.Empty);
					Assert.Equal(new[] { "", "", "" }, new[] { r.artikelname.Text, r.fehler.Text, r.repnummer.Text });
					r.artikelname.Text = "Telefon " + tag;
					r.fehler.Text = "Display dunkel";
					r.repnummer.Text = "7";
					r.repnummer.Text = "70";
					Assert.Equal(new[] { "Telefon " + tag, "Display dunkel" }, new[] { r.artikelname.Text, r.fehler.Text });
					Assert.True(r.autragsdatum.Enabled);
					r.repnummer.Text = "7";
					// The protected OnLeave is raised through reflection; leaving the box with 7
					// loads order 7 over the typed text.
					typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(r.repnummer, new object[] { EventArgs.Empty });
					Assert.Equal(new[] { "Switch " + tag, "Port defekt" }, new[] { r.artikelname.Text, r.fehler.Text });
				});
				var db = Query("SELECT idname,reperaturnummer,artikel,fehler,abgeschlossen FROM Reparaturen WHERE kundenname=@p0 ORDER BY reperaturnummer", kunde);
				// The expected key is the customer name, today's short date and the number joined
				// with underscores, the same form as the other customer's key above.
				string key = kunde + "_" + DateTime.Now.ToString("d") + "_";
				// Ordered by number, 7 comes before 40001; abgeschlossen reads back as false for
				// both.
				Assert.Equal(new object[] { key + "7", 7, "Switch " + tag, "Port defekt", false }, db.Rows[0].ItemArray);
				Assert.Equal(new object[] { key + "40001", 40001, "Router " + tag, "startet nicht", false }, db.Rows[1].ItemArray);
				Assert.Equal(new object[] { "Drucker", "Papierstau" }, Query("SELECT artikel,fehler FROM Reparaturen WHERE kundenname=@p0", other).Rows[0].ItemArray);
				Menu(app, "toolStripMenuItem50", f =>
				{
					var r = (RepAuftragForm)f;
					var tree = Field<TreeView>(r, "treeViewrep");
					// The tree has customers at the top, a level below them, and order numbers as
					// leaves; only the leaves are searched for 40001.
					TreeNode customer = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == kunde);
					TreeNode order = customer.Nodes.Cast<TreeNode>().SelectMany(d => d.Nodes.Cast<TreeNode>()).Single(n => n.Text == "40001");
					// Selecting the order node loads it into the fields, street included.
					tree.SelectedNode = order;
					Assert.Equal(new[] { "40001", "Router " + tag, "startet nicht", "Technik", "Domplatz 1" }, new[] { r.repnummer.Text, r.artikelname.Text, r.fehler.Text, r.bearbeiter.Text, r.strasse.Text });
					r.fehler.Text = "Netzteil getauscht";
					r.abgeschlossen.Checked = true;
					Invoke(r, "toolStripButton1_Click", null, EventArgs.Empty);
					Assert.Equal("Auftrag gespeichert", Field<ToolStripStatusLabel>(r, "status").Text);
				});
				db = Query("SELECT fehler,abgeschlossen FROM Reparaturen WHERE kundenname=@p0 AND reperaturnummer=40001", kunde);
				Assert.Equal(new object[] { "Netzteil getauscht", true }, db.Rows.Cast<DataRow>().Single().ItemArray);

				// Installation date 6 May 2024, which the repair form must show as 06.05.2024 when
				// started from this article.
				Query("INSERT INTO Kundenartikel (Kundenname,Artikel,Artikelnummer,Seriennummer,Einbaudatum,Anzahl) VALUES (@p0,@p1,'A-1',@p2,@p3,1)", kunde, "Telefon " + tag, "SN-" + tag, new DateTime(2024, 5, 6));
				Menu(app, "artikelListeToolStripMenuItem", f =>
				{
					var grid = Field<DataGridView>(f, "dataGridView1");
					// The selected first row is the article the repair order is started from.
					grid.Rows[0].Selected = true;
					app.OnDialog = d =>
					{
						var r = (RepAuftragForm)d;
						Assert.Equal(new[] { kunde, "Telefon " + tag, "SN-" + tag, "06.05.2024" }, new[] { r.kunde.Text, r.artikelname.Text, r.seriennummer.Text, r.eindatum.Text });
						r.repnummer.Text = "40002";
						Invoke(r, "toolStripButton1_Click", null, EventArgs.Empty);
						d.DialogResult = DialogResult.Cancel;
					};
					// The article list's own repair order item opens RepAuftragForm filled from
					// the selected row: customer, article, serial number and installation date.
					Field<ToolStripMenuItem>(f, "reparaturauftragToolStripMenuItem").PerformClick();
				});
				// The article's serial number is saved into seriennr of the new order.
				Assert.Equal("SN-" + tag, Query("SELECT seriennr FROM Reparaturen WHERE kundenname=@p0 AND reperaturnummer=40002", kunde).Rows[0][0]);
			}
		}

		[Fact]
		public void CustomerArticles_ASaveThatFailsKeepsTheEdits_SavedWhenTheServerIsBack()
		{
			using (var sql = new SyncJobsTests.OwnServer("127.0.0.6").Start())
			using (var app = Start(sql.Address))
			{
				string own = "Data Source=" + sql.Address + ";Initial Catalog=ipkonfigsync;Integrated Security=True";
				// the start's sync check sets the new server up in the background
				Assert.True(app.Until(() => !Module1.checkdatabasesynclaeuft && QueryAt(own, "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES").Rows.Cast<DataRow>().Any(r => (string)r[0] == "Kundenartikel"), 30000));
				string kunde = NewCustomer(app, "Ausfall");
				// Inserted straight into the own server, which the article list reads.
				QueryAt(own, "INSERT INTO Kundenartikel (Kundenname,Artikel,Artikelnummer,Seriennummer,Anzahl) VALUES (@p0,'Router','R-1','SN-alt',1)", kunde);
				Menu(app, "artikelListeToolStripMenuItem", f =>
				{
					var grid = Field<DataGridView>(f, "dataGridView1");
					var save = Field<ToolStripButton>(f, "toolStripSave");
					grid.Rows[0].Cells[4].Value = "SN-neu";
					// The server goes down between the edit and the save.
					sql.Stop();
					save.PerformClick();
					// After the failed save the edited serial number is still in the grid and Save
					// stays enabled for another try.
					Assert.Equal("SN-neu", grid.Rows[0].Cells[4].Value);
					Assert.True(save.Enabled);
					sql.Start();
					app.Pump(6000); // SqlClient fails new connections for 5 s after a failed one
					save.PerformClick();
					Assert.Equal("1 Artikel", Field<StatusStrip>(f, "statusStrip1").Items[0].Text);
				});
				// The second save wrote the edit to the own server.
				Assert.Equal("SN-neu", QueryAt(own, "SELECT Seriennummer FROM Kundenartikel WHERE Kundenname=@p0", kunde).Rows[0][0]);
			}
		}

		[Fact]
		public void Catalogue_AddChangeDelete_OrderByMail_DatabaseForm()
		{
			string tag = Id();
			using (var app = Start())
			{
				string kunde = NewCustomer(app, "Katalog");
				// The online catalogue editor writes to Artikel in ipkonfigsync, as the query
				// after the dialog shows.
				Menu(app, "artikelListeBearbeitenonlineToolStripMenuItem", f =>
				{
					foreach (string a in new[] { "Kabel " + tag, "Dose " + tag })
					{
						Field<TextBox>(f, "artikel").Text = a;
						Field<TextBox>(f, "artikelnummer").Text = "K-1";
						Field<ComboBox>(f, "kategorie").Text = "Zubehör " + tag;
						Invoke(f, "hinzufuegen_Click", null, EventArgs.Empty);
					}
					var list = Field<ListView>(f, "listView1");
					list.Items.Cast<ListViewItem>().Single(it => it.Text == "Kabel " + tag).Selected = true;
					Field<TextBox>(f, "artikelnummer").Text = "K-2";
					// Changing acts on the selected item, so Kabel gets the number K-2.
					Invoke(f, "aendern_Click", null, EventArgs.Empty);
					list.Items.Cast<ListViewItem>().Single(it => it.Text == "Dose " + tag).Selected = true;
					// Deleting asks first; the question is found in app.Messages after the dialog
					// has closed.
					Invoke(f, "loeschen_Click", null, EventArgs.Empty);
					Assert.Equal("Artikel gelöscht", Field<Label>(f, "status").Text);
				});
				Assert.Contains("Artikel \"Dose " + tag + "\" löschen?", app.Messages);
				var db = Query("SELECT Artikel,Artikelnummer,Kategorie FROM Artikel WHERE Kategorie=@p0", "Zubehör " + tag);
				// Only Kabel remains, now with K-2.
				Assert.Equal(new object[] { "Kabel " + tag, "K-2", "Zubehör " + tag }, db.Rows.Cast<DataRow>().Single().ItemArray);

				Menu(app, "artikellisteToolStripMenuItem1", f =>
				{
					var tree = Field<TreeView>(f, "treeView1");
					// The string indexer finds a node by its Name, so the category node is named
					// after its category; Nodes[0] is its one article, Kabel.
					tree.SelectedNode = tree.Nodes["Zubehör " + tag].Nodes[0];
					Invoke(f, "hinzufuegen_Click", null, EventArgs.Empty);
					// Added twice, which the order mail shows as quantity 2.
					Invoke(f, "hinzufuegen_Click", null, EventArgs.Empty);
					Invoke(f, "bestellen_Click", null, EventArgs.Empty);
					Assert.Equal("Bestellung an bestellung@example.test verschickt", Field<Label>(f, "status").Text);
				});
				// Single fails when more than one mail in the folder mentions this Kabel, so the
				// tag keeps mails of other runs apart.
				string mail = Directory.GetFiles(MailDir, "*.eml").Select(File.ReadAllText).Select(Decoded).Single(m => m.Contains("Kabel " + tag));
				Assert.Contains("X-Envelope-To: bestellung@example.test", mail);
				// The order mail lists each line as HTML table cells: quantity, article, article
				// number.
				Assert.Contains("<td>2</td><td>Kabel " + tag + "</td><td>K-2</td>", mail);

				string neu = "Neukunde_" + tag;
				Menu(app, "datenbankFormularToolStripMenuItem", f =>
				{
					((DBForm)f).addkunde.Text = neu;
					// The new customer then appears in the main window's Profile combo box, as
					// checked after the dialog.
					Invoke(f, "anlegen_Click", null, EventArgs.Empty);
					Assert.Equal("Kunde " + neu + " angelegt", Field<Label>(f, "status").Text);
				});
				Assert.Contains(neu, app.Get<ComboBox>("Profile").Items.Cast<object>().Select(o => o.ToString()));

				// the catalogue opened from the customer's article list: the tree shows the new article under its category
				Menu(app, "artikelListeToolStripMenuItem", f =>
				{
					// Answers the catalogue dialog that toolStripButton3 opens from the article
					// list, adding Stecker under the same category before cancelling.
					app.OnDialog = c =>
					{
						Field<TextBox>(c, "artikel").Text = "Stecker " + tag;
						Field<ComboBox>(c, "kategorie").Text = "Zubehör " + tag;
						Invoke(c, "hinzufuegen_Click", null, EventArgs.Empty);
						c.DialogResult = DialogResult.Cancel;
					};
					Field<ToolStripButton>(f, "toolStripButton3").PerformClick();
					// Artikelsrcbt refills the tree, which then lists Kabel and Stecker under the
					// category.
					Field<ToolStripButton>(f, "Artikelsrcbt").PerformClick();
					var tree = Field<TreeView>(f, "treeView1");
					Assert.Equal(new[] { "Kabel " + tag, "Stecker " + tag }, tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Zubehör " + tag).Nodes.Cast<TreeNode>().Select(n => n.Text));
				});
			}
		}

		/// <summary>The mail with its base64 body decoded.</summary>
		static string Decoded(string mail)
		{
			// The headers end at the first empty line; a mail whose headers lack a base64 transfer
			// encoding is returned as it is.
			int body = mail.IndexOf("\r\n\r\n");
			if (!mail.Substring(0, body).Contains("Content-Transfer-Encoding: base64"))
				return mail;
			// Only the body is decoded; the headers stay raw, so the X-Envelope-To line can be
			// matched in the result.
			return mail.Substring(0, body) + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(body + 4).Trim()));
		}

		[Fact]
		public void Prints_ArticleList_DeliveryNote_RepairOrder_AcceptanceProtocol_OnThePdfPrinter_EachBetweenTwoPreviews()
		{
			string tag = Id();
			// The templates are copied before the app starts, as the prints read the logo and
			// forms from there.
			Templates();
			using (var app = Start())
			{
				string kunde = NewCustomer(app, "Druck");
				// Count before the prints, compared at the end: four prints must add four files.
				int pdfs = Pdfs().Length;
				// a print between two previews of the same page: both previews show it, the print makes one job
				Func<Form, string, Action, string> previewed = (f, preview, print) =>
				{
					// One page in the preview before and after the print, with the app's messages
					// as failure text; the print's PDF text is handed back.
					Assert.True(1 == Preview(app, f, preview), string.Join("|", app.Messages));
					string text = Print(app, print);
					Assert.Equal(1, Preview(app, f, preview));
					return text;
				};
				foreach (string a in new[] { "Router " + tag, "Switch " + tag })
					Query("INSERT INTO Kundenartikel (Kundenname,Artikel,Artikelnummer,Seriennummer,Einbaudatum,Anzahl) VALUES (@p0,@p1,@p2,@p3,@p4,1)", kunde, a, "Nr-" + a, "SN-" + a, new DateTime(2025, 3, 17));
				string liste = null, lieferschein = null, auftrag = null, protokoll = null;
				Menu(app, "artikelListeToolStripMenuItem", f =>
				{
					liste = previewed(f, "artikellisteDruckenToolStripMenuItem_Click", () => Field<ToolStripMenuItem>(f, "artikellisteToolStripMenuItem").PerformClick());
					lieferschein = previewed(f, "lieferscheinDruckenToolStripMenuItem_Click", () => Field<ToolStripMenuItem>(f, "lieferscheinToolStripMenuItem").PerformClick());
				});
				Assert.Contains("Artikelliste " + kunde, liste);
				foreach (string a in new[] { "Router " + tag, "Switch " + tag })
				{
					// The article list prints name, number, serial and date in this order; the
					// delivery note prints name, quantity 1, serial, then number.
					Assert.Matches(a + @"\s+Nr-" + a + @"\s+SN-" + a + @"\s+17\.03\.2025", liste);
					Assert.Matches(a + @"\s+1\s+SN-" + a + @"\s+Nr-" + a, lieferschein);
				}
				// The delivery note's head comes from the branch settings made in Start, the phone
				// printed after Fon:.
				foreach (string t in new[] { "Niederlassung Köln", "Ringstraße 5", "Fon: 0221 100", kunde, "Domplatz 1", "50667 Köln" })
					Assert.Contains(t, lieferschein);
				Menu(app, "reparaturauftragToolStripMenuItem", f =>
				{
					var r = (RepAuftragForm)f;
					r.repnummer.Text = "40003";
					r.artikelname.Text = "Router " + tag;
					r.fehler.Text = "Lüfter laut";
					// The order is printed from the typed fields without a save, and the print
					// carries today's short date.
					auftrag = previewed(r, "druckvorschaubt_Click", () => Invoke(r, "ReparaturauftragToolStripMenuItem_Click", null, EventArgs.Empty));
				});
				foreach (string t in new[] { "40003", kunde, "Hans Meier", "Domplatz 1", "50667 Köln", "Router " + tag, "Lüfter laut", DateTime.Now.ToString("d") })
					Assert.Contains(t, auftrag);
				Menu(app, "abnahmeprotokollToolStripMenuItem", f =>
				{
					// The protocol's fields come from the current customer, the branch Köln and
					// the logged-in user as bearbeiter.
					Assert.Equal(new[] { kunde, "Domplatz 1", "50667 Köln", "Hans Meier", "0221 555", "Köln", Environment.UserName },
						new[] { "kunde", "strassetext", "orttext", "ansprechpartnertext", "telefontext", "niederlassungtext", "bearbeitertext" }.Select(n => Field<TextBox>(f, n).Text));
					Field<TextBox>(f, "anlage").Text = "TK-Anlage " + tag;
					protokoll = previewed(f, "druckvorschau_Click", () => Invoke(f, "drucken_Click", null, EventArgs.Empty));
				});
				Assert.Matches("Kunde:\\s+" + kunde, protokoll);
				Assert.Matches("Anlage:\\s+TK-Anlage " + tag, protokoll);
				// Gives the last PDF time to appear before the count.
				app.Pump(3000);
				Assert.Equal(pdfs + 4, Pdfs().Length);
			}
		}

		[Fact]
		public void RepairOrder_SavedOnlyWithCustomerAndNumericNumber_OfflineWithoutSyncServer()
		{
			using (var app = Start())
			{
				string kunde = NewCustomer(app, "Pflicht");
				Menu(app, "reparaturauftragToolStripMenuItem", f =>
				{
					var r = (RepAuftragForm)f;
					// An empty form is refused with a message asking for the fields marked red.
					Invoke(r, "toolStripButton1_Click", null, EventArgs.Empty);
					Assert.Contains("Bitte rot markierte Felder ausfüllen!", app.Messages);
					// A number that is not numeric passes the required-field check but fails at
					// the database, and the status shows Datenbankfehler.
					r.repnummer.Text = "12a";
					Invoke(r, "toolStripButton1_Click", null, EventArgs.Empty);
					Assert.Equal("Datenbankfehler", Field<ToolStripStatusLabel>(r, "status").Text);
				});
				// Neither try saved an order.
				Assert.Equal(0, Query("SELECT idname FROM Reparaturen WHERE kundenname=@p0", kunde).Rows.Count);
			}
			using (var app = Start("127.0.0.1,1"))
			{
				bool opened = false;
				Menu(app, "artikelListeToolStripMenuItem", f => opened = true);
				Assert.False(opened);
				Menu(app, "reparaturauftragToolStripMenuItem", f =>
				{
					var r = (RepAuftragForm)f;
					Assert.Equal("Daten werden nicht gespeichert!", Field<ToolStripStatusLabel>(r, "status").Text);
					// The save button becomes a close button in this mode.
					Assert.Equal("Schließen (F10)", Field<ToolStripButton>(r, "toolStripButton1").Text);
				});
			}
		}
	}
}

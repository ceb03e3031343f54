// IPKonfig3.cs
//
// defines the Form1 class, and other stuff associated


using System;

using System.IO;



using System.Windows.Forms;


using System.Data.OleDb;

using System.Data;

using System.Data.SqlClient;

using System.Drawing;



using Microsoft.Win32;

using System.ServiceProcess;

using System.Xml.XPath;




using System.Text;

using System.Net.Sockets;
using System.Threading;

using System.DirectoryServices;


namespace PelroTra
{
	public partial class Form1  : System.Windows.Forms.Form
	{

		/// <summary>
		/// Runs only when Module1.sqllokal is 1. Otherwise the click does nothing and shows no
		/// message. It also needs a sync server name in the settings dialog before anything is
		/// contacted.
		/// </summary>
		private void alleKundenZumAufSQLServerSichernToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (Module1.sqllokal == 1)
			{
				if (einstellungendialog.sqlserversync.Text.Length > 0)
				{
					// The progress maximum is Module1.kundenanzahl, which KundenEinlesen sets to
					// the number of customers it read. It is therefore only meaningful after
					// customers have been loaded at least once.
					ProgressBarsql.Value = 0;
					ProgressBarsql.Maximum = Module1.kundenanzahl;
					checkdatabasesync(false, false);
					// The background send starts only when Module1.syncerreichbar is 1 after the sync check.
					if (Module1.syncerreichbar == 1)
					{
						backgroundsqlsendall.RunWorkerAsync();
					}
				}
				else
				{
					// This message appears only when local SQL is active but the sync server field
					// is empty.
					System.Windows.Forms.MessageBox.Show("Kein SQL Server für Synchronisation angegeben!", "Bitte Synchronisations SQL-Server prüfen!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
			}
		}
		

		/// <summary>
		/// Returns the t1 column of the Tools row whose Toolname equals tool, read from the
		/// ipkonfig database with Windows authentication. It returns "" when bsqlserver is null,
		/// when no row matches, or when the query fails.
		/// </summary>
		private string GetToolVer(string tool)
		{

			System.Data.SqlClient.SqlDataReader sqlDataReader;
			System.Data.SqlClient.SqlConnection sqlConnection;
			System.Data.SqlClient.SqlCommand sqlCommand;
			string toolver = null;

			string tmp;
			string constring = null;

			sqlConnection = null;
			sqlDataReader = null;

			// This tests whether the bsqlserver control reference exists, not whether it is
			// checked. Module1.sqllokal is not consulted here.
			if (einstellungendialog.bsqlserver != null)
			{
				toolver = "";
				constring = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";

				try
				{
					sqlConnection = new System.Data.SqlClient.SqlConnection(constring);
					sqlConnection.Open();

					sqlCommand = sqlConnection.CreateCommand();
					sqlCommand.CommandText = "SELECT t1 FROM Tools where (Toolname = @tool)";
					// A null tool is sent as DBNull. The equality test in the WHERE clause then
					// matches no row, so the result is "".
					sqlCommand.Parameters.AddWithValue("@tool", (object)tool ?? DBNull.Value);
					sqlDataReader = sqlCommand.ExecuteReader();

					// If several rows share the tool name, each read overwrites toolver, so the
					// last row returned wins.
					while (sqlDataReader.Read())
					{
						toolver = sqlDataReader.GetString(0);
					}
				}
				catch (System.Data.SqlClient.SqlException sqlEx)
				{
					status.Text = "Datenbankfehler";
					Module1.log("Datenbankfehler (Tools Version einlesen) " + sqlEx.Message);
					// A SQL error unchecks both SQL options in the UI but leaves Module1.sqllokal
					// unchanged, unlike the loaders further down.
					einstellungendialog.bsqlserver.Checked = false;
					toolStripButtonlocalsql.Checked = false;
				}
				catch (System.Exception ex)
				{
					status.Text = "Datenbankfehler";
					Module1.log("Datenbankfehler (Tools Version einlesen) " + ex.Message);
				}
				finally
				{
					if (! (sqlDataReader == null))
					{
						sqlDataReader.Close();
					}
					if (! (sqlConnection == null))
					{
						sqlConnection.Close();
					}
				}

				// toolver was set to "" before the try and is only replaced by a read value. So it
				// is never null here, and tmp simply mirrors it.
				if (toolver.Length > 0)
				{
					tmp = toolver;
				}
				else
				{
					tmp = "";
				}

			}
			else
			{
				tmp = "";
			}

			return tmp;

		}


		/// <summary>
		/// Renames a customer in the Kundenartikel table of the ipkonfigsync database on the sync
		/// server. The connection uses a 5 second timeout. Failures are only logged, and nothing is
		/// returned to the caller.
		/// </summary>
		private void KundeUmbenennenSyncKundenartikel(string kundealt, string kundeneu)
		{
			System.Data.SqlClient.SqlConnection sqlConnection;
			System.Data.SqlClient.SqlCommand sqlCommand;
			System.Data.SqlClient.SqlDataReader sqlDataReader;
			
			string constring = null;

			sqlConnection = null;
			sqlDataReader = null;




			// The authentication text must match one of the two literals exactly. If it matches
			// neither, constring stays null, Open then throws, and the general catch logs the
			// message.
			if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
			{
				constring = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=5";
			}
			else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
			{
				// With SQL Server authentication, the user and password come straight from the
				// settings dialog fields.
				constring = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" + einstellungendialog.sauser.Text + ";Password=" + einstellungendialog.sapass.Text + ";Connect Timeout=5";
			}


			try
			{
				sqlConnection = new System.Data.SqlClient.SqlConnection(constring);
				sqlConnection.Open();

				sqlCommand = sqlConnection.CreateCommand();
				// Rows are selected by the exact old name. REPLACE then swaps every occurrence
				// of the old text inside Kundenname. For example, "Meier" becomes "Meyer".
				sqlCommand.CommandText = "UPDATE Kundenartikel SET Kundenname = REPLACE(Kundenname, @kundealt, @kundeneu) WHERE (Kundenname = @kundealt)";
				// Null names are sent as empty strings, so a null kundealt only matches rows whose
				// Kundenname is empty.
				sqlCommand.Parameters.AddWithValue("@kundealt", kundealt ?? "");
				sqlCommand.Parameters.AddWithValue("@kundeneu", kundeneu ?? "");
				sqlCommand.ExecuteNonQuery();

			}
			catch (System.Data.SqlClient.SqlException sqlEx)
			{
				Module1.log(sqlEx.Message);
			}
			catch (System.Exception ex)
			{
				Module1.log(ex.Message);
			}
			finally
			{
				if (!(sqlDataReader == null))
				{
					sqlDataReader.Close();
				}
				if (!(sqlConnection == null))
				{
					sqlConnection.Close();
				}

				// Set in finally, so Module1.verbindungsserver becomes true whether the update worked or failed.
				Module1.verbindungsserver = true;

			}
		}




		/// <summary>
		/// Renames a customer in the Reparaturen table of the sync database. It uses the same
		/// connection choice, timeout and logging as the Kundenartikel variant, but rewrites two
		/// columns.
		/// </summary>
		private void KundeUmbenennenSyncReparaturen(string kundealt, string kundeneu)
		{
			System.Data.SqlClient.SqlConnection sqlConnection;
			System.Data.SqlClient.SqlCommand sqlCommand;
			System.Data.SqlClient.SqlDataReader sqlDataReader;
			
			string constring = null;

			sqlConnection = null;
			sqlDataReader = null;




			if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
			{
				constring = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=5";
			}
			else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
			{
				constring = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" + einstellungendialog.sauser.Text + ";Password=" + einstellungendialog.sapass.Text + ";Connect Timeout=5";
			}


			try
			{
				sqlConnection = new System.Data.SqlClient.SqlConnection(constring);
				sqlConnection.Open();

				sqlCommand = sqlConnection.CreateCommand();
				// LIKE is given kundealt without added wildcards, so it matches the plain name.
				// Any % or _ inside the name still act as patterns. REPLACE also rewrites every
				// occurrence of the old name inside idname; for example, "Meier-17" becomes
				// "Meyer-17".
				sqlCommand.CommandText = "UPDATE Reparaturen SET kundenname = REPLACE(kundenname, @kundealt, @kundeneu),idname = REPLACE(idname, @kundealt, @kundeneu) WHERE (kundenname like @kundealt)";
				sqlCommand.Parameters.AddWithValue("@kundealt", kundealt ?? "");
				sqlCommand.Parameters.AddWithValue("@kundeneu", kundeneu ?? "");
				sqlCommand.ExecuteNonQuery();

			}
			catch (System.Data.SqlClient.SqlException sqlEx)
			{
				Module1.log(sqlEx.Message);
			}
			catch (System.Exception ex)
			{
				Module1.log(ex.Message);
			}
			finally
			{
				if (!(sqlDataReader == null))
				{
					sqlDataReader.Close();
				}
				if (!(sqlConnection == null))
				{
					sqlConnection.Close();
				}

				// Set in finally, so Module1.verbindungsserver becomes true whether the update worked or failed.
				Module1.verbindungsserver = true;

			}
		}
		
		

		

		/// <summary>
		/// Fills the tool lists and appends tool entries to the tray context menu from the Tools
		/// table, sorted by name. When local SQL is off, it only disables the Profile control.
		/// </summary>
		private void ToolsEinlesen()
		{

			System.Data.SqlClient.SqlDataReader sqlDataReader;
			System.Data.SqlClient.SqlConnection sqlConnection;
			string tname;
			System.Data.SqlClient.SqlCommand sqlCommand;

			int x;
			string constring = null;

			sqlConnection = null;
			sqlDataReader = null;
                        
                        

			if (Module1.sqllokal == 1)
			{
			

				constring = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";


				try
				{
					// The loop keeps the first nine context menu entries and removes everything
					// after them. For example, with count 12, x runs 10, 11, 12, so index 9 is
					// removed three times and 9 items remain. With 9 or fewer items, nothing is
					// removed.
					int count = contexticon.Items.Count;
					for (x = 10; x <= count; x++)
					{
						contexticon.Items.RemoveAt(9);
					}

					sqlConnection = new System.Data.SqlClient.SqlConnection(constring);
					sqlConnection.Open();

					sqlCommand = sqlConnection.CreateCommand();
					sqlCommand.CommandText = "SELECT Toolname FROM Tools ORDER BY Toolname";
					sqlDataReader = sqlCommand.ExecuteReader();

					// These three lists are cleared only after the connection and query have
					// succeeded. A failed open therefore leaves their old contents in place, while
					// the context menu has already been trimmed.
					TKtool.Items.Clear();
					sttoolbez.Items.Clear();
					einstellungendialog.toolslistinst.Items.Clear();

					while (sqlDataReader.Read())
					{
						tname = sqlDataReader.GetString(0);
						TKtool.Items.Add(tname);
						sttoolbez.Items.Add(tname);
						einstellungendialog.toolslistinst.Items.Add(tname);
						// Tool names are appended after the kept fixed menu entries, so the menu
						// order is the fixed items followed by the tools in alphabetical order.
						contexticon.Items.Add(tname);
					}
				}
				catch (System.Data.SqlClient.SqlException sqlEx)
				{
					status.Text = "Datenbankfehler";
					Module1.log("Datenbankfehler (Alle Tools einlesen) " + sqlEx.Message);
					// A SQL error sets Module1.sqllokal to 0, and the other loaders then skip the
					// database. Other exceptions leave it unchanged.
					Module1.sqllokal = 0;
					einstellungendialog.bsqlserver.Checked = false;
					toolStripButtonlocalsql.Checked = false;
					Profile.Enabled = false;
				}
				catch (System.Exception ex)
				{
					status.Text = "Datenbankfehler";
					Module1.log("Datenbankfehler (Alle Tools einlesen) " + ex.Message);
				}
				finally
				{
					if (!(sqlDataReader == null))
					{
						sqlDataReader.Close();
					}
					if (!(sqlConnection == null))
					{
						sqlConnection.Close();
					}
				}
			}
			else
			{
				// With local SQL off, no tools are loaded and the Profile control is disabled.
				Profile.Enabled = false;
			}


		}
		
		/// <summary>
		/// Records the address, then opens a non-modal PingForm for it. The window is placed just
		/// to the right of this form at a random height.
		/// </summary>
		private void PingerForm(string adr)
		{

			// The address is saved before the window is shown, so it appears in pingipadr and the
			// PingIP table even if the ping window is closed at once.
			PingIPSpeichern(adr);
			
			PingForm pf = new PingForm();

			pf.adr = adr;

			// The ping window follows this form's always-on-top setting.
			if (allwaysOnTop.Checked)
			{
				pf.TopMost = true;
			}
			else
			{
				pf.TopMost = false;
			}


			// Module1.ton is handed to the ping window as its beep setting.
			pf.progbeep = Module1.ton;

			pf.Show();

			int y;
			System.Drawing.Point mypos = default(System.Drawing.Point);
			System.Drawing.Point oldpos = Location;

			// X is this form's left edge plus its width, which is its right edge.
			mypos.X = oldpos.X + this.Width;

			Random generator = new Random();

			// Next(0, 294) yields 0 through 293. For example, with the form at Y=100, the window
			// lands between Y=100 and Y=393.
			y = generator.Next(0, 294);

			oldpos = Location;
			mypos.Y = oldpos.Y + y;

			pf.Location = mypos;
		}	

		/// <summary>
		/// Adds an address to the pingipadr list and stores it in the PingIP table. Duplicates are
		/// avoided in both places.
		/// </summary>
		private void PingIPSpeichern(string str)
		{
			
			System.Data.SqlClient.SqlConnection sqlConnection;
			System.Data.SqlClient.SqlCommand sqlCommand;
			string constring = null;

			sqlConnection = null;
			

			// Nothing is stored without a server name, without Module1.sqllokal being 1, or for an empty
			// address. str must not be null.
			if (einstellungendialog.sqlserver.Text.Length > 0 && Module1.sqllokal == 1 && str.Length > 0)
			{
				constring = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";


				// The list entry is added before the database write, so it stays in the list even
				// if the insert fails.
				if (! (this.pingipadr.Items.Contains(str)))
				{
					this.pingipadr.Items.Add(str);
				}

				try
				{
					sqlConnection = new System.Data.SqlClient.SqlConnection(constring);
					sqlConnection.Open();

					sqlCommand = sqlConnection.CreateCommand();
					sqlCommand.Parameters.AddWithValue("@adresse", str);

					sqlCommand.CommandText = "if(select count(Adresse) from PingIP WHERE (Adresse = @adresse))=0 INSERT INTO PingIP (adresse) VALUES (@adresse)";
					sqlCommand.ExecuteNonQuery();


				}
				catch (System.Data.SqlClient.SqlException sqlEx)
				{
					status.Text = "Datenbankfehler";
					Module1.log("Datenbankfehler (neu) " + sqlEx.Message);
				}
				catch (System.Exception ex)
				{
					status.Text = "Datenbankfehler";
					Module1.log("Datenbankfehler (neu) " + ex.Message);
				}
				finally
				{
					if (! (sqlConnection == null))
					{
						sqlConnection.Close();
					}
				}
			}
		}
		
		/// <summary>
		/// Loads all stored ping addresses into pingipadr when local SQL is active.
		/// </summary>
		private void PingIPEinlesen()
		{
			System.Data.SqlClient.SqlDataReader sqlDataReader;
			System.Data.SqlClient.SqlConnection sqlConnection;
			System.Data.SqlClient.SqlCommand sqlCommand;
			string constring = null;

			sqlConnection = null;
			sqlDataReader = null;
			

			if (Module1.sqllokal == 1)
			{
			

				constring = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";


				try
				{
					sqlConnection = new System.Data.SqlClient.SqlConnection(constring);
					sqlConnection.Open();

					sqlCommand = sqlConnection.CreateCommand();
					sqlCommand.CommandText = "SELECT     Adresse FROM PingIP";
					sqlDataReader = sqlCommand.ExecuteReader();

					while (sqlDataReader.Read())
					{
						// Addresses are appended without clearing pingipadr first, and no order is
						// requested from the query.
						pingipadr.Items.Add(sqlDataReader.GetString(0));
					}
				}
				catch (System.Data.SqlClient.SqlException sqlEx)
				{
					status.Text = "Datenbankfehler";
					Module1.log("Datenbankfehler (Alle Adressen einlesen) " + sqlEx.Message);
					// A SQL error sets Module1.sqllokal to 0, and the other loaders then skip the
					// database.
					Module1.sqllokal = 0;
					einstellungendialog.bsqlserver.Checked = false;
					toolStripButtonlocalsql.Checked = false;
				}
				catch (System.Exception ex)
				{
					status.Text = "Datenbankfehler";
					Module1.log("Datenbankfehler (Alle Adressen einlesen) " + ex.Message);
				}
				finally
				{
					if (!(sqlDataReader == null))
					{
						sqlDataReader.Close();
					}
					if (!(sqlConnection == null))
					{
						sqlConnection.Close();
					}
				}
			}
		}
		
		

		

		/// <summary>
		/// Counts the articles whose bit1 is 0 into Module1.artikelanzahl. Nothing is added to any
		/// list.
		/// </summary>
		private void ArtikelEinlesen()
		{

			System.Data.SqlClient.SqlDataReader sqlDataReader;
			System.Data.SqlClient.SqlConnection sqlConnection;
			System.Data.SqlClient.SqlCommand sqlCommand;
			string constring = null, artikel = null;

			sqlConnection = null;
			sqlDataReader = null;

			if (Module1.sqllokal == 1)
			{

				constring = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";


				try
				{
					sqlConnection = new System.Data.SqlClient.SqlConnection(constring);
					sqlConnection.Open();

					sqlCommand = sqlConnection.CreateCommand();
					// Only rows with bit1=0 are counted. For example, 5 rows of which 2 have
					// bit1=1 give artikelanzahl 3.
					sqlCommand.CommandText = "SELECT     Artikel.Artikel FROM Artikel WHERE (bit1=0)";
					sqlDataReader = sqlCommand.ExecuteReader();

					// Module1.artikelanzahl counts the rows with bit1=0. artikel keeps only the last name
					// read.
					Module1.artikelanzahl = 0;

					while (sqlDataReader.Read())
					{

						Module1.artikelanzahl = Module1.artikelanzahl + 1;
						artikel = sqlDataReader.GetString(0);
					}


				}
				catch (System.Data.SqlClient.SqlException sqlEx)
				{
					status.Text = "Datenbankfehler";
					Module1.log("Datenbankfehler (Alle Artikel einlesen) " + sqlEx.Message);
					Module1.sqllokal = 0;
					einstellungendialog.bsqlserver.Checked = false;
					toolStripButtonlocalsql.Checked = false;
					// A SQL error here turns off local SQL for the session and disables Profile,
					// like in ToolsEinlesen.
					Profile.Enabled = false;
				}
				catch (System.Exception ex)
				{
					status.Text = "Datenbankfehler";
					Module1.log("Datenbankfehler (Alle Artikel einlesen) " + ex.Message);
				}
				finally
				{
					if (!(sqlDataReader == null))
					{
						sqlDataReader.Close();
					}
					if (!(sqlConnection == null))
					{
						sqlConnection.Close();
					}
				}
			}
			else
			{
				Profile.Enabled = false;
			}
		}


		/// <summary>
		/// Loads non-deleted customers, optionally filtered by a name fragment. The names go into
		/// four combo lists, a folder is created per customer under the customer data path,
		/// dataSet2 and dbAdapter are filled, and treeView1 is rebuilt from dataSet2. kundenname
		/// must not be null.
		/// </summary>
		private void KundenEinlesen(string kundenname)
		{


			System.Windows.Forms.TreeNode currentnode;
			int x;
			string ort, ortneu;
			System.Windows.Forms.TreeNode newnode;


			System.Data.SqlClient.SqlDataReader sqlDataReader;
			System.Data.SqlClient.SqlConnection sqlConnection;
			System.Data.SqlClient.SqlCommand sqlCommand;
			string artikel;
			string constring = null;
			int count;


			sqlConnection = null;
			sqlDataReader = null;


			if (Module1.sqllokal == 1)
			{

				constring = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";


				// The four lists are cleared before the query, so a failed query leaves them
				// empty.
				Profile.Items.Clear();
				msprofile.Items.Clear();
				svasdialog.kunde.Items.Clear();
				einstellungendialog.stdProfil.Items.Clear();

				try
				{
					sqlConnection = new System.Data.SqlClient.SqlConnection(constring);
					sqlConnection.Open();

					sqlCommand = sqlConnection.CreateCommand();
					// An empty filter loads every customer with geloescht=0. Otherwise a substring
					// match is used.
					if (kundenname.Length == 0)
					{
						sqlCommand.CommandText = "SELECT     Kunden.Kundenname FROM Kunden WHERE (geloescht=0)";
					}
					else
					{
						sqlCommand.CommandText = "SELECT     Kunden.Kundenname FROM Kunden WHERE (geloescht=0) AND (Kundenname LIKE @kundenname)";
						// The fragment is wrapped in %, so "eier" matches "Meier" and
						// "Geiersberg".
						sqlCommand.Parameters.AddWithValue("@kundenname", "%" + kundenname + "%");
					}
					sqlDataReader = sqlCommand.ExecuteReader();

					// Module1.kundenanzahl is reset and then counts the customers read. The menu handler
					// uses it as the progress maximum.
					Module1.kundenanzahl = 0;

					while (sqlDataReader.Read())
					{
						Module1.kundenanzahl = Module1.kundenanzahl + 1;
						artikel = sqlDataReader.GetString(0);
						Profile.Items.Add(artikel);
						msprofile.Items.Add(artikel);
						svasdialog.kunde.Items.Add(artikel);
						einstellungendialog.stdProfil.Items.Add(artikel);

						// The path and the name are joined without a separator. For example,
						// "D:\Kunden\" plus "Meier" gives "D:\Kunden\Meier".
						if (einstellungendialog.kundendatenpfad.Text.Length > 0)
						{
							// This try is per customer, so a folder that cannot be created is
							// logged and the loop goes on with the next name.
							try
							{
								if (!System.IO.Directory.Exists(einstellungendialog.kundendatenpfad.Text + artikel))
								{
									System.IO.Directory.CreateDirectory(einstellungendialog.kundendatenpfad.Text + artikel);
								}
							}
							catch (System.Exception ex)
							{
								status.Text = "Kundendatenpfad konnte nicht erstellt werden!";
								Module1.log("Kundendatenpfad konnte nicht erstellt werden! " + ex.Message + "\n\n" + einstellungendialog.kundendatenpfad.Text + artikel);
							}
						}
					}
				}
				catch (System.Data.SqlClient.SqlException sqlEx)
				{
					status.Text = "Datenbankfehler";
					Module1.log("Datenbankfehler (Alle einlesen) " + sqlEx.Message);
					Module1.sqllokal = 0;
					einstellungendialog.bsqlserver.Checked = false;
					toolStripButtonlocalsql.Checked = false;
					Profile.Enabled = false;
				}
				catch (System.Exception ex)
				{
					status.Text = "Datenbankfehler";
					Module1.log("Datenbankfehler (Alle einlesen) " + ex.Message);
				}
				finally
				{
					if (!(sqlDataReader == null))
					{
						sqlDataReader.Close();
					}
					if (!(sqlConnection == null))
					{
						sqlConnection.Close();
					}
				}



				// A second query loads full customer rows into dataSet2 through the dbAdapter
				// field. The same filter is used, so the tree matches the combo lists.
				try
				{


					if (kundenname.Length == 0)
					{
						artikel = "SELECT ID,Kundenname,ort,geloescht,geeandert,plz,strasse,Ansprechpartner,Durchwahl,kdnr FROM Kunden WHERE (geloescht=0) ";
					}
					else
					{
						artikel = "SELECT ID,Kundenname,ort,geloescht,geeandert,plz,strasse,Ansprechpartner,Durchwahl,kdnr FROM Kunden WHERE (geloescht=0) AND (Kundenname LIKE @kundenname) ";
					}

					// sqlConnection2 is never opened here. Fill opens and closes it itself.
					SqlConnection sqlConnection2 = new System.Data.SqlClient.SqlConnection(constring);

					dbAdapter = new System.Data.SqlClient.SqlDataAdapter(artikel, sqlConnection2);
					if (kundenname.Length > 0)
					{
						dbAdapter.SelectCommand.Parameters.AddWithValue("@kundenname", "%" + kundenname + "%");
					}
					// dataSet2 is cleared before Fill, so rows from an earlier call do not remain.
					dataSet2.Clear();
					dbAdapter.Fill(dataSet2, "Kunden");
					// The command builder attaches to dbAdapter and generates its insert, update
					// and delete commands from the select.
					System.Data.SqlClient.SqlCommandBuilder cb = new System.Data.SqlClient.SqlCommandBuilder(dbAdapter);
				}
				catch (System.Data.SqlClient.SqlException exa)
				{
					// Only SqlException is caught in this block. Any other exception leaves the
					// method.
					Module1.log(exa.Message);
				}


				// In this SELECT, column 0 is ID and column 1 is Kundenname. Each row becomes a
				// child node with column 0 as its text, grouped under a node named by column 1.
				count = dataSet2.Tables[0].Rows.Count;
				treeView1.Nodes.Clear();
				treeView1.Sorted = true;
				for (x = 0; x < count; x++)
				{
					// An empty column 1 is grouped under "! Keine Ortsangabe".
					if (dataSet2.Tables[0].Rows[x][1].ToString() == "")
					{
						ortneu = "! Keine Ortsangabe";
					}
					else
					{
						ortneu = dataSet2.Tables[0].Rows[x][1].ToString();
					}


					// When Module1.knoten returns a node, the child goes under it. Otherwise a new top
					// node is created with the child.
					currentnode = Module1.knoten(ortneu, treeView1);
					if (currentnode != null)
					{
						// Children added to an existing group get no image index set here.
						newnode = new System.Windows.Forms.TreeNode(dataSet2.Tables[0].Rows[x][0].ToString());
						currentnode.Nodes.Add(newnode);
					}
					else
					{
						if (dataSet2.Tables[0].Rows[x][1].ToString() == "")
						{
							ort = "! Keine Ortsangabe";
						}
						else
						{
							ort = dataSet2.Tables[0].Rows[x][1].ToString();
						}
						currentnode = new System.Windows.Forms.TreeNode(ort);
						// New group nodes use image 1, the "! Keine Ortsangabe" group uses image
						// 2, and their first child uses image 0.
						if (ort != "! Keine Ortsangabe")
						{
							currentnode.ImageIndex = 1;
							currentnode.SelectedImageIndex = 1;
						}
						else
						{
							currentnode.ImageIndex = 2;
							currentnode.SelectedImageIndex = 2;
						}
						newnode = new System.Windows.Forms.TreeNode(dataSet2.Tables[0].Rows[x][0].ToString());
						newnode.ImageIndex = 0;
						newnode.SelectedImageIndex = 0;
						currentnode.Nodes.Add(newnode);
						treeView1.Nodes.Add(currentnode);
					}
				}
			}
			else
			{
				Profile.Enabled = false;
			}

			// These two lines run in every case, so the status reads "Alle Kunden eingelesen" even
			// when SQL is off or the query failed.
			button2.ForeColor = System.Drawing.Color.Black;
			status.Text = "Alle Kunden eingelesen";
		}



		/// <summary>
		/// Returns true when a Kunden row has exactly this name, whether or not it is marked
		/// deleted. Module1.sqllokal is not checked.
		/// </summary>
		private bool KundeVorhanden(string KundenName)
		{

			System.Data.SqlClient.SqlDataReader sqlDataReader;
			System.Data.SqlClient.SqlConnection sqlConnection;
			System.Data.SqlClient.SqlCommand sqlCommand;
			bool kvro;
			string tmp;
			string constring = null;

			sqlConnection = null;
			sqlDataReader = null;
			kvro = false;

			constring = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";


			try
			{
				sqlConnection = new System.Data.SqlClient.SqlConnection(constring);
				sqlConnection.Open();

				sqlCommand = sqlConnection.CreateCommand();
				sqlCommand.CommandText = "SELECT Kundenname FROM Kunden WHERE (Kundenname = @kundenname)";
				// A null name is searched as "".
				sqlCommand.Parameters.AddWithValue("@kundenname", KundenName ?? "");
				sqlDataReader = sqlCommand.ExecuteReader();

				// With several matching rows, the last row decides. A row with an empty name
				// yields false, and so does no row or any error.
				while (sqlDataReader.Read())
				{
					tmp = sqlDataReader.GetString(0);

					if (tmp.Length > 0)
					{
						kvro = true;
					}
					else
					{
						kvro = false;
					}
				}
			}
			catch (System.Data.SqlClient.SqlException sqlEx)
			{
				status.Text = "Datenbankfehler";
				Module1.log("Datenbankfehler (Kunden vorhanden?) " + sqlEx.Message);
			}
			catch (System.Exception ex)
			{
				status.Text = "Datenbankfehler";
				Module1.log("Datenbankfehler (Kunden vorhanden?) " + ex.Message);
			}
			finally
			{
				if (!(sqlDataReader == null))
				{
					sqlDataReader.Close();
				}
				if (!(sqlConnection == null))
				{
					sqlConnection.Close();
				}
			}

			return kvro;
		}






		/// <summary>
		/// Returns the geloescht flag of the Kunden row with this name. It returns false when no
		/// row matches or an error occurs.
		/// </summary>
		private bool KundeGeloescht(string KundenName)
		{

			System.Data.SqlClient.SqlDataReader sqlDataReader;
			System.Data.SqlClient.SqlConnection sqlConnection;
			System.Data.SqlClient.SqlCommand sqlCommand;
			bool kgro = false;
			string constring = null;

			sqlConnection = null;
			sqlDataReader = null;

			constring = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";


			try
			{
				sqlConnection = new System.Data.SqlClient.SqlConnection(constring);
				sqlConnection.Open();

				sqlCommand = sqlConnection.CreateCommand();
				sqlCommand.CommandText = "SELECT Kundenname,geloescht FROM Kunden WHERE (Kundenname = @kundenname)";
				sqlCommand.Parameters.AddWithValue("@kundenname", KundenName ?? "");
				sqlDataReader = sqlCommand.ExecuteReader();

				while (sqlDataReader.Read())
				{

					// Column 1 is read with GetBoolean, so geloescht must be a bit column. With
					// several matching rows, the last row's flag is returned.
					if (sqlDataReader.GetBoolean(1))
					{
						kgro = true;
					}
					else
					{
						kgro = false;
					}
				}
			}
			catch (System.Data.SqlClient.SqlException sqlEx)
			{
				status.Text = "Datenbankfehler";
				Module1.log("Datenbankfehler (Kunden vorhanden?) " + sqlEx.Message);
			}
			catch (System.Exception ex)
			{
				status.Text = "Datenbankfehler";
				Module1.log("Datenbankfehler (Kunden vorhanden?) " + ex.Message);
			}
			finally
			{
				if (!(sqlDataReader == null))
				{
					sqlDataReader.Close();
				}
				if (!(sqlConnection == null))
				{
					sqlConnection.Close();
				}
			}

			return kgro;
		}




	}
}

/*
 * Handles the main form's launch and tray events, its profile switching, and a periodic sync
 * timer. External programs are started through Process.Start: a hidden "net use", tools described
 * by rows of the local ipkonfig database, a VNC viewer, a configured remote-control program and
 * the Remote Desktop client. Several handlers change the process's current directory before or
 * after a launch and then reset it to the form's path field, so later relative file access depends
 * on that reset. Edits and profile changes share three indicator items, toolStripchangegn,
 * toolStripchangebl and toolStripchangenew. Making toolStripchangebl visible enables save and undo
 * through its VisibleChanged handler. The timer tick may start a VPN connection, saves and syncs
 * the current profile when checkdatabasesync asks for it, and starts two background workers;
 * getsqlsynckunden lists customers that are newer or missing on the local server.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Data.SqlClient;
using System.DirectoryServices;
using LotusNotesIntegrator;



namespace PelroTra
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Maps a drive letter to a share by running the net command in a hidden window. net is
		/// started with path as the process's current directory.
		/// </summary>
		private void netusebt_Click(object sender, System.EventArgs e)
		{
			Directory.SetCurrentDirectory(path);

			System.Diagnostics.ProcessStartInfo shellinfo = new System.Diagnostics.ProcessStartInfo("net");
			shellinfo.WindowStyle = ProcessWindowStyle.Hidden;
			// An entry like "X" in lw and "server\share" in ziel gives "use X: "\\server\share"" (quoted,
			// so Mono keeps the backslashes). A letter typed with its colon ends up as "X::".
			shellinfo.Arguments = "use " + lw.Text + ": \"\\\\" + ziel.Text + "\"";
			// The status text and log entry are written before net runs and do not depend on its
			// result.
			status.Text = "Laufwerk " + lw.Text + " mit \\\\" + ziel.Text + " verbunden";
			Module1.log("Laufwerk " + lw.Text + " mit \\\\" + ziel.Text + " verbunden");
			// Process.Start returns as soon as net is launched; nothing waits for it to exit.
			System.Diagnostics.Process.Start(shellinfo);
		}

		private void iPKonfigAnzeigenToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Drawing.Point starten = new System.Drawing.Point();
			// Centres the window from the values in Module1.bildschirmbreite and Module1.bildschirmhoehe. With bildschirmbreite = 1920 and
			// bildschirmhoehe = 1080, the location is (960-253, 540-296) = (707, 244).
			starten.X = Module1.bildschirmbreite/2-253;
			starten.Y = Module1.bildschirmhoehe/2-296;
			this.Location = starten;

			this.WindowState = System.Windows.Forms.FormWindowState.Normal;
		}


		/// <summary>
		/// Toggles the window from the tray. Any state other than Minimized, including Maximized,
		/// goes to Minimized.
		/// </summary>
		private void notifyIcon1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
			{
				this.WindowState = System.Windows.Forms.FormWindowState.Normal;
			}
			else
			{
				this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			}
		}
		
		/// <summary>
		/// Starts the tool whose Tools row has the clicked caption as Toolname. It builds up to
		/// three argument parts from that row and the form's login, password, IP and number fields.
		/// </summary>
		private void contexticon_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
		System.Text.StringBuilder argumente=null;	
		SqlDataReader rdr = null;
		String Programmname=null,Pfad=null,Para1=null,Wert1=null,Para2=null,Para1sp=null,Wert1sp=null,Para2sp=null;
		SqlConnection dbConnec = null;
		SqlCommand catcmd=null;
		String connectionString=null;
		// ca counts the matching rows. checki, read from the row, decides whether the built
		// arguments are passed to the tool.
		int ca;
		Boolean checki;

			// These three captions and the VNC entry (its MouseDown starts the viewer) are the menu's
			// own entries, not tool names; the captions must match exactly.
			if(e.ClickedItem.Text != "IPKonfig anzeigen" &&e.ClickedItem.Text != "IPKonfig beenden" &&e.ClickedItem.Text != "Programme" &&e.ClickedItem != vNCViewerToolStripMenuItem)
			{
				 argumente= new System.Text.StringBuilder();
				checki=false;

				// The tool definition is read from the local database only when Module1.sqllokal is 1;
				// without it the tool is reported as not found.
				if(Module1.sqllokal == 1)
				{
					ca =0;
					// Integrated Windows security against the ipkonfig database on the server
					// named in the settings dialog.
					connectionString ="Data Source="+einstellungendialog.sqlserver.Text+";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";

					try
					{
						dbConnec = new SqlConnection(connectionString);
						dbConnec.Open();

						catcmd = dbConnec.CreateCommand();
						catcmd.CommandText = "SELECT * FROM Tools WHERE Toolname = @toolname";
						// The caption is passed as a parameter, so its text is never spliced into
						// the SQL.
						catcmd.Parameters.AddWithValue("@toolname", e.ClickedItem.Text);
						rdr = catcmd.ExecuteReader();

						// Columns are read by position, so the Tools table's column order is part
						// of this contract. If several rows match, the last row's values win,
						// while ca counts them all.
						while (rdr.Read() == true)
						{
							ca = ca +1;
							Programmname = rdr.GetString(1);
							Pfad  = rdr.GetString(2);
							Para1  = rdr.GetString(3);
							Wert1  = rdr.GetString(4);
							Para2  = rdr.GetString(5);
							Para1sp  = rdr.GetString(9);
							Wert1sp  = rdr.GetString(10);
							Para2sp  = rdr.GetString(11);
							checki  = rdr.GetBoolean(21);
						}
					}
					catch (SqlException DBHFehler)
                    {
                        status.Text = "Datenbankfehler";
                        Module1.log("Datenbankfehler (Tool starten) " + DBHFehler.Message);
                        // A SqlException switches the local-database mode off for the rest of the
                        // session, both in the settings dialog and in the toolbar, and sets
                        // Module1.sqllokal to 0.
                        einstellungendialog.bsqlserver.Checked = false;
                        toolStripButtonlocalsql.Checked = false;
                        Module1.sqllokal = 0;
                        ca = 0;
                    }
					catch (Exception gehtnicht)
					{
						ca = 0;
						status.Text = "Datenbankfehler";
						Module1.log("Datenbankfehler (Tool starten) " + gehtnicht.Message);
					}
					finally
					{
						// Runs after success and failure alike; the reader is closed before its
						// connection.
						if (rdr != null)
						{
							rdr.Close();
						}
						if (dbConnec != null)
						{
							dbConnec.Close();
						}
					}

					// ca is 0 both when no row matched and after either catch. Programmname is
					// then still null and argumente still empty, so the message shows neither a
					// name nor arguments.
					if(ca<1)
					{
                        System.Windows.Forms.MessageBox.Show("Programm nicht gefunden:\n" + Programmname + " "+ argumente.ToString()+ "\n\nBitte Rechtsklick auf das Tool und hinzufügen/ bearbeiten!\n\nOder anderes Tool wählen!", "Achtung!", MessageBoxButtons.OK);
                        return;
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Programm nicht gefunden!", "Achtung!", MessageBoxButtons.OK);
					return;
				}

				// Each of the three slots pairs a literal prefix column (…sp) with a code column.
				// A prefix starting with "kein" switches the slot off. A code starting with BN,
				// PW, IP or FWNR appends the user, password, IP or number field after the prefix;
				// any other code appends the prefix alone. Example: Para1sp "/u:" with Para1 "BN"
				// and tkuser "admin" gives "/u:admin ".
				if(Para1sp.IndexOf("kein")!=0)
				{
					if(Para1.IndexOf("BN")==0)
					{
						argumente.Append(Para1sp+tkuser.Text+ " ");
					}
					else if(Para1.IndexOf("PW")==0)
					{
						argumente.Append(Para1sp+tkpasswort.Text+ " ");
					}
					else if(Para1.IndexOf("IP")==0)
					{
						argumente.Append(Para1sp+iptk.Text+ " ");
					}
					else if(Para1.IndexOf("FWNR")==0)
					{
						argumente.Append(Para1sp+fwnr.Text+ " ");
					}
					else
					{
						argumente.Append(Para1sp+ " ");
					}
				}

				// The second slot follows the same rule with Wert1sp as the prefix and Wert1 as
				// the code. Each part ends with a space, so the parts stay separated.
				if(Wert1sp.IndexOf("kein")!=0)
				{
					if(Wert1.IndexOf("BN")==0)
					{
						argumente.Append(Wert1sp+tkuser.Text+ " " );
					}
					else if(Wert1.IndexOf("PW")==0)
					{
						argumente.Append(Wert1sp+tkpasswort.Text+ " ");
					}
					else if(Wert1.IndexOf("IP")==0)
					{
						argumente.Append(Wert1sp+iptk.Text+ " ");
					}
					else if(Wert1.IndexOf("FWNR")==0)
					{
						argumente.Append(Wert1sp+fwnr.Text+ " ");
					}
					else
					{
						argumente.Append(Wert1sp+ " ");
					}
				}

				if(Para2sp.IndexOf("kein")!=0)
				{
					if(Para2.IndexOf("BN")==0)
					{
						argumente.Append(Para2sp+tkuser.Text);
					}
					else if(Para2.IndexOf("PW")==0)
					{
						argumente.Append(Para2sp+tkpasswort.Text);
					}
					else if(Para2.IndexOf("IP")==0)
					{
						argumente.Append(Para2sp+iptk.Text);
					}
					else if(Para2.IndexOf("FWNR")==0)
					{
						argumente.Append(Para2sp+fwnr.Text);
					}
					else
					{
						argumente.Append(Para2sp+ " ");
					}
				}


				// Programmname is checked as given, so a relative name resolves against the
				// current directory before it changes to Pfad.
				if(File.Exists(Programmname)==true)
				{
					Directory.SetCurrentDirectory(Pfad);
					// Arguments are passed only when the row enables them and at least one slot
					// produced text.
					if(checki && argumente.Length> 0)
					{
						System.Diagnostics.Process.Start(Programmname,argumente.ToString());
						status.Text =e.ClickedItem.Text + " "+ argumente.ToString() + " wurde gestartet";
						Module1.log(e.ClickedItem.Text + " "+ argumente.ToString() + " wurde gestartet");
					}
					else
					{
						System.Diagnostics.Process.Start(Programmname);
						status.Text = e.ClickedItem.Text+ " wurde gestartet";
						Module1.log(e.ClickedItem.Text + " wurde gestartet");
					}
					Directory.SetCurrentDirectory(path);
				}
				else
				{
	
					System.Windows.Forms.MessageBox.Show("Programm nicht gefunden!", "Achtung!", MessageBoxButtons.OK);
				}
			}
		}

		/// <summary>
		/// A left click opens the context menu at the click point, converted to screen coordinates
		/// by adding the form's location and the picture box offset. Example: form at (100,200),
		/// picture box at (10,20) and click at (5,6) give (115,226).
		/// </summary>
		private void pictureBox1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Left) //links
			{
				System.Drawing.Point pos = this.Location;
				System.Drawing.Point op = new System.Drawing.Point();
				op.X = pos.X+pictureBox1.Location.X+e.X;
				op.Y = pos.Y+pictureBox1.Location.Y+e.Y;
			
				contexticon.Show(op);
			}
			else if(e.Button == System.Windows.Forms.MouseButtons.Right && toolStripButton10.Checked == false && toolStripButton10.Enabled)
			{
				this.ControlBox = false;			
				this.Size = new System.Drawing.Size(113,144);
				splitContainer1.Visible  = false;
				menuStrip1.Visible = false;
				toolStrip1.Visible = false;
				toolStrip2.Visible = false;
				pictureBox2.Visible = true;
			}
		}

		private void vNCViewerToolStripMenuItem_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A right click lets the user pick the VNC viewer executable. A normal click starts it,
			// or UltraVNC's usual path while none is configured.
			if(e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				openFileDialogvnc.Filter = "Anwendungen(*.exe)|*.exe";
				openFileDialogvnc.FileName = einstellungendialog.vncpfad.Text;
				if(openFileDialogvnc.ShowDialog() == DialogResult.OK)
				{
					einstellungendialog.vncpfad.Text = openFileDialogvnc.FileName;
				}
				// A file dialog can change the process's current directory, so it is reset to path
				// whether the user confirmed or cancelled.
				Directory.SetCurrentDirectory(path);
			}
			else
			{
				// An empty vncpfad field selects the fixed fallback path; the field's text is
				// otherwise used as given.
				System.Diagnostics.Process.Start(einstellungendialog.vncpfad.Text.Length > 0 ? einstellungendialog.vncpfad.Text : "c:\\programme\\ultravnc\\vncviewer.exe");
			}
		}

		private void msprofile_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The save check runs only while toolStripchangegn is hidden. While it is shown, the
			// previous customer is not saved and del keeps its value.
			if(toolStripchangegn.Visible == false)
			{
				// Before switching profiles, the previous customer (letzterkunde) is saved. This
				// is skipped when the switch follows a delete (del) or when Module1.profilwechselohnespeichern is set.
				// Both flags are reset afterwards.
				if(del == false && letzterkunde.Length > 0 && Module1.profilwechselohnespeichern==0)
				{
					savedata(letzterkunde,false,true,true);	
				}
				else
				{
					del = false;
				}
			}
			// An empty selection loads nothing. Setting Profile.Text afterwards raises
			// Profile_TextChanged if the text differs, which switches the indicators to
			// toolStripchangenew.
			if(msprofile.Text.Length > 0)
			{
				loaddata(msprofile.Text,true);
				Profile.Text = msprofile.Text;
			}
			contexticon.Close();
			this.Focus();
			// The flag is cleared only after Profile.Text was set, so a Profile_TextChanged raised
			// during this switch still sees it and does not save.
			Module1.profilwechselohnespeichern=0;
		}
	
		private void msprofile_TextChanged(object sender, System.EventArgs e)
		{
			// Mirrors the text into Profile, whose own TextChanged handler then runs.
			Profile.Text = msprofile.Text;

		}

		private void Profile_TextChanged(object sender, System.EventArgs e)
		{
			// Mono raises TextChanged before the selection events whose handlers save the previous
			// customer, so a choice of another listed customer saves the edits here, while the
			// marker still shows them.
			if(toolStripchangebl.Visible && Module1.profilwechselohnespeichern == 0 && del == false && letzterkunde.Length > 0 && Profile.Text != letzterkunde && Profile.Items.Contains(Profile.Text))
			{
				// Saves only when unsaved edits are marked, no skip flag or delete is pending, a
				// previous customer exists, and the new text names a different customer already in
				// the list. A newly typed name that is not listed does not trigger a save.
				savedata(letzterkunde,false,true,true);
			}
			// After any text change only toolStripchangenew stays shown. Hiding toolStripchangebl
			// also disables save and undo through toolStripchangebl_VisibleChanged.
			toolStripchangenew.Visible = true;
			toolStripchangegn.Visible = false;
			toolStripchangebl.Visible = false;

		}

		private void updatesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Hands a fixed download address to Module1.oeffnen.
			Module1.oeffnen("http://www.updates.example/~ipkonfig31/setup.exe");
		}

		private void bINUpdateToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// applyUpdate runs with path as the current directory.
			Directory.SetCurrentDirectory(path);
			updateController1.applyUpdate();
		}
		
		private void timer1_Tick(object sender, System.EventArgs e)
		{
		string trmsrv;
		int ab;
						
			
			// sqlserversync is "host\instance" or just "host"; only the host part is pinged.
			ab = einstellungendialog.sqlserversync.Text.IndexOf("\\");
			trmsrv=ab >= 0 ? einstellungendialog.sqlserversync.Text.Remove(ab) : einstellungendialog.sqlserversync.Text;
			// Connects the VPN when auto-connect is on, a fixed public host answers, and the sync
			// host does not. Example: for "sqlsrv\SQLEXPRESS", IndexOf gives 6 and Remove(6)
			// leaves "sqlsrv" to be pinged.
			if(einstellungendialog.vpnautoconn.Checked == true && Module1.erreichbar("google.de")==true && Module1.erreichbar(trmsrv)==false)
			{
				// The click handler is called directly with a null sender and null event args.
				btnvpnclient_Click(null, null);
				
			}	
		
			// The current profile is saved before DatenSync so that local edits are included in
			// the sync. When no sync is needed, Module1.keinsync is set to 1.
			if(checkdatabasesync(false,true) == true)
			{
				savedata(Profile.Text,false,true,true);
				status.Text = "Führe Daten Synchronisation durch";
				Module1.log("Führe Daten Synchronisation durch");
				// Starts DatenSync with true as its flag.
				DatenSync(true);
			}
			else
			{
			Module1.keinsync =1;
			}
			
			// RunWorkerAsync throws while a worker is still busy. The IsBusy checks skip a tick's
			// start instead, so runs never overlap or queue up.
			if(backgroundWorkersqlsrvsynckdchange.IsBusy != true)
			{
				backgroundWorkersqlsrvsynckdchange.RunWorkerAsync();
			}
			if(backgroundWorkerupdownsupporter.IsBusy != true)
			{
				backgroundWorkerupdownsupporter.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Collects into srvsynckdar the names of customers on the sync server that are newer than
		/// the local copy (compared by the date in column 95) or missing locally. Module1.synckundenanzahl counts
		/// them.
		/// </summary>
		private void getsqlsynckunden()
		{
		int zh;
		String connectionString;

		SqlDataReader rd=null;
			SqlConnection dbc = null;
			SqlCommand cm=null;
			int anz;
		String se=null;
			String connstring=null;
			SqlDataReader rder=null;
			SqlConnection con=null;
		SqlCommand conn = null;
		String trmsrv;
			 DateTime datumgleich;
			 int abr;
		// The local connection always uses Windows security. The sync connection's login mode
		// depends on the exact caption chosen in sqlserversyncauth.
		connectionString ="Data Source="+einstellungendialog.sqlserver.Text+";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";

			if(einstellungendialog.sqlserversyncauth.Text=="Windows-Authentifizierung")
			{
					// Windows login against the ipkonfigsync database on the sync server.
					connstring = "Data Source="+einstellungendialog.sqlserversync.Text+";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=30";
			}
			else if(einstellungendialog.sqlserversyncauth.Text=="SQL Server-Authentifizierung")
			{
				// SQL Server login using the sauser and sapass fields from the settings dialog.
				connstring = "Data Source="+einstellungendialog.sqlserversync.Text+";Initial Catalog=ipkonfigsync;User ID="+einstellungendialog.sauser.Text+";Password="+einstellungendialog.sapass.Text+";Connect Timeout=30";
			}
		
				// zh is the next free index in srvsynckdar. Both it and the count restart at 0 on
				// each call, so entries from an earlier call are overwritten from index 0.
				zh = 0;
				Module1.synckundenanzahl = 0;

		abr = einstellungendialog.sqlserversync.Text.IndexOf("\\");
				trmsrv=abr >= 0 ? einstellungendialog.sqlserversync.Text.Remove(abr) : einstellungendialog.sqlserversync.Text;

				// Nothing is queried unless the sync host answers Module1.erreichbar. In that case
				// srvsynckdar is left untouched and synckundenanzahl stays 0.
				if(Module1.erreichbar(trmsrv)==true)
				{
              // If neither login caption matched, connstring is still null and Open throws. That
              // exception is only logged by the outer catch.
              try
					{
						dbc = new SqlConnection(connstring);
						dbc.Open();
						cm = dbc.CreateCommand();
						cm.CommandText = "SELECT     Kunden.* FROM Kunden";
						rd = cm.ExecuteReader();

						// The server reader stays open while a separate local connection is opened
						// and closed for every server row.
						while (rd.Read() == true)
						{

							try
							{
								con = new SqlConnection(connectionString);
								con.Open();
								conn = con.CreateCommand();

								// Column 1 holds the customer name that the local lookup uses.
								se = rd.GetString(1);
								conn.CommandText = "SELECT     Kunden.* FROM Kunden WHERE(Kundenname = @kundenname)";
								conn.Parameters.AddWithValue("@kundenname", se);
								rder = conn.ExecuteReader();

								anz = 0;
								while (rder.Read() == true)
								{

								// Only a strictly later server date in column 95 marks the
								// customer; an equal or older date adds nothing. Each matching
								// local row is compared on its own, so duplicate local rows can
								// add the same name more than once.
								datumgleich = rder.GetDateTime(95);

									if(rd.GetDateTime(95)>datumgleich)
									{

										srvsynckdar[zh] = rd.GetString(1);
										Module1.synckundenanzahl = Module1.synckundenanzahl + 1;
										zh = zh +1;
									}
									anz = anz+1;
								}
								// No local row with that name, so the customer is added as
								// missing.
								if(anz==0)
								{
									srvsynckdar[zh] = se;
									zh = zh +1;
									Module1.synckundenanzahl = Module1.synckundenanzahl + 1;
								}
							}
							catch (SqlException DBHFehler)
							{
								Module1.log("Datenbankfehler (List lokalen Server geändert) " + DBHFehler.Message);
							}
							catch (Exception gehtnicht)
							{
								Module1.log("Datenbankfehler (List lokalen Server geändert) " + gehtnicht.Message);
							}
							finally
							{
								if (rder != null)
								{
									rder.Close();
								}
								if (con != null)
								{
									con.Close();
								}
							}
					}
				}
					catch (SqlException DBHFehler)
					{
						Module1.log("Datenbankfehler (List Server geändert) " + DBHFehler.Message);
					}
					catch (Exception gehtnicht)
					{
						Module1.log("Datenbankfehler (List Server geändert) " + gehtnicht.Message);
					}
                    finally
                    {
                        if (rd != null)
                        {
                            rd.Close();
                        }
                        if (dbc != null)
                        {
                            dbc.Close();
                        }
                    }
				}
				
		}

		void checksqlsynip()
		{
		}

		private void toolStripButton10_Click(object sender, System.EventArgs e)
		{
			
			// Switches addonform from its list to browser mode.
			addonform.list.Visible = false;
			addonform.webBrowser1.Visible = true;
			addonform.label43.Visible = true;
			addonform.browse.Visible = true;
            addonform.browseradr.Visible = true;
			addonform.Text = "Telcat Mosis";
            
			// The add-on window follows the main form's always-on-top setting.
			if (allwaysOnTop.Checked == true)
			{
				addonform.TopMost = true;
			}
			else
			{
				addonform.TopMost = false;
			}
			// Loads a fixed login page and shows the same address in the address box.
			addonform.webBrowser1.Navigate("https://mosis-web.telcat.de/TelcatWEB/login.jsp");
			addonform.browseradr.Text = "https://mosis-web.telcat.de/TelcatWEB/login.jsp";
			addonform.Show();
			System.Drawing.Point pos = new System.Drawing.Point();
			// Places the add-on window against the main form's right edge, level with its top.
			// Example: main form at (100,50) and 600 wide gives (700,50).
			pos.X = (Location.X + this.Width);
			pos.Y = Location.Y;
			addonform.Location = pos;
			
		}

		private void browse_Click(object sender, System.EventArgs e)
		{
		}

		private void alleKundenZumWebserverSendenToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		}

		private void undo_Click(object sender, System.EventArgs e)
		{
			// Reloads the current profile through loaddata, replacing the unsaved edits shown on
			// the form.
			loaddata(Profile.Text,true);
		}

		/// <summary>
		/// The save and undo controls are enabled exactly while the "changed" indicator
		/// toolStripchangebl is visible: Available is the value set, while Mono's Visible reads false
		/// until the tool strip has laid the item out, which it has not yet on the first edit after the start.
		/// </summary>
		private void toolStripchangebl_VisibleChanged(object sender, System.EventArgs e)
		{
			// Save and undo are enabled only while toolStripchangebl is shown.
			if(toolStripchangebl.Available)
			{
				undo.Enabled = true;
				toolStripSpeichern.Enabled = true;
				speichernF3ToolStripMenuItem.Enabled = true;
			}
			else
			{
				undo.Enabled = false;
				toolStripSpeichern.Enabled = false;
				speichernF3ToolStripMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// Mail an den Kunden (Betreff: Kundenname): der Mailtext aus der Symbolleiste geht nach
		/// Bestätigung des Empfängers als Text über den Mailserver mit dessen Anmeldung.
		/// </summary>
		private void senmailbt_Click(object sender, System.EventArgs e)
		{
			this.emailsendform.emailadr.Text = this.email.Text;
			this.emailsendform.htmlcode = toolStripmailzusatz.Text;
			this.emailsendform.ontop = this.allwaysOnTop.Checked;
			// Sends only after OK and when an "@" appears after the first character. Example:
			// "a@b" has it at index 1 and passes; "@b" (index 0) and addresses without "@" are
			// skipped silently.
			if (this.emailsendform.ShowDialog() == DialogResult.OK && this.emailsendform.emailadr.Text.IndexOf("@") > 0)
			{
				try
				{
					Sendmail(this.emailsendform.emailadr.Text, einstellungendialog.fromadr.Text, Profile.Text, toolStripmailzusatz.Text,
						einstellungendialog.mailsrv.Text, einstellungendialog.smtpuser.Text, einstellungendialog.smtppass.Text, "");
					status.Text = "Mail an " + this.emailsendform.emailadr.Text + " versendet";
					Module1.log(status.Text);
				}
				catch (System.Exception ex)
				{
					status.Text = ex.Message;
					Module1.log("Mailversand: " + ex.Message);
				}
			}
		}

		private void sessionStartenToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Starts the configured remote-control program with system 1's ID. The password option
			// is added only when a password is entered; a missing program or empty ID shows a
			// message instead.
			if(System.IO.File.Exists(einstellungendialog.tvpfad.Text) == true && twid1.Text.Length > 0)
			{
				if(twpw1.Text.Length > 0)
				{
					Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid1.Text+" --Password "+twpw1.Text);
				}
				else
				{
					Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid1.Text);
				}
				// Reset only after a successful start; the message branch leaves the directory as
				// it is.
				Directory.SetCurrentDirectory(path);
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("Teamviewer nicht gefunden. Bitte unter Einstellungen konfigurieren", "Achtung!", MessageBoxButtons.OK);
			}
		}

		private void toolStripMenuItem32_Click(object sender, System.EventArgs e)
		{
			// Same as for system 1, but using the ID and password of system 2.
			if(System.IO.File.Exists(einstellungendialog.tvpfad.Text) == true && twid2.Text.Length > 0)
			{
				if(twpw2.Text.Length > 0)
				{
					Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid2.Text+" --Password "+twpw2.Text);
				}
				else
				{
					Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid2.Text);
				}
				Directory.SetCurrentDirectory(path);
			}
			else
			{
                System.Windows.Forms.MessageBox.Show("Teamviewer nicht gefunden. Bitte unter Einstellungen konfigurieren", "Achtung!", MessageBoxButtons.OK);
			}
		}

		private void toolStripMenuItem33_Click(object sender, System.EventArgs e)
		{
			// Same as for system 1, but using the ID and password of system 3.
			if(System.IO.File.Exists(einstellungendialog.tvpfad.Text) == true && twid3.Text.Length > 0)
			{
				if(twpw3.Text.Length > 0)
				{
					Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid3.Text+" --Password "+twpw3.Text);
				}
				else
				{
					Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid3.Text);
				}
				Directory.SetCurrentDirectory(path);	
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("Teamviewer nicht gefunden. Bitte unter Einstellungen konfigurieren", "Achtung!", MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Marks the profile as changed by swapping toolStripchangegn for toolStripchangebl. When
		/// toolStripchangegn is hidden, for example after a profile name change, nothing is
		/// switched.
		/// </summary>
		private void twpw1_TextChanged(object sender, System.EventArgs e)
		{
			status.Text = "System 1 Teamviewer PW geändert";
			if(toolStripchangegn.Visible)
			{
				toolStripchangegn.Visible = false;
				toolStripchangebl.Visible = true;
			}
		}

		private void twpw2_TextChanged(object sender, System.EventArgs e)
		{
			// Same change marking, for system 2's password.
			status.Text = "System 2 Teamviewer PW geändert";
			if(toolStripchangegn.Visible)
			{
				toolStripchangegn.Visible = false;
				toolStripchangebl.Visible = true;
			}
		}

		private void twpw3_TextChanged(object sender, System.EventArgs e)
		{
			// Same change marking, for system 3's password.
			status.Text = "System 3 Teamviewer PW geändert";
			if(toolStripchangegn.Visible)
			{
				toolStripchangegn.Visible = false;
				toolStripchangebl.Visible = true;
			}
		}

		private void teamviewerToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(System.IO.File.Exists(einstellungendialog.tvpfad.Text) == true)
			{
				// Tabs 3 to 8 correspond to systems 1 to 6, each with its own ID and password
				// fields. A server tab with an empty ID starts nothing and shows no message.
				if(tabControl1.SelectedIndex == 3 && twid1.Text.Length > 0)
				{
					if(twpw1.Text.Length > 0)
					{
						Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid1.Text+" --Password "+twpw1.Text);
					}
					else
					{
						Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid1.Text);
					}
				}
				if(tabControl1.SelectedIndex == 4 && twid2.Text.Length > 0)
				{
					if(twpw2.Text.Length > 0)
					{
						Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid2.Text+" --Password "+twpw2.Text);
					}
					else
					{
						Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid2.Text);
					}
				}
				if(tabControl1.SelectedIndex == 5 && twid3.Text.Length > 0)
				{
					if(twpw3.Text.Length > 0)
					{
						Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid3.Text+" --Password "+twpw3.Text);
					}
					else
					{
						Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid3.Text);
					}
				}
				if(tabControl1.SelectedIndex == 6 && twid4.Text.Length > 0)
				{
					if(twpw4.Text.Length > 0)
					{
						Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid4.Text+" --Password "+twpw4.Text);
					}
					else
					{
						Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid4.Text);
					}
				}
				if(tabControl1.SelectedIndex == 7 && twid5.Text.Length > 0)
				{
					if(twpw5.Text.Length > 0)
					{
						Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid5.Text+" --Password "+twpw5.Text);
					}
					else
					{
						Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid5.Text);
					}
				}
				if(tabControl1.SelectedIndex == 8 && twid6.Text.Length > 0)
				{
					if(twpw6.Text.Length > 0)
					{
						Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid6.Text+" --Password "+twpw6.Text);
					}
					else
					{
						Process.Start(einstellungendialog.tvpfad.Text,"--id "+twid6.Text);
					}
				}
				// The "choose a server" message appears only on tabs outside 3 to 8.
				if(tabControl1.SelectedIndex != 3 && tabControl1.SelectedIndex != 4 && tabControl1.SelectedIndex != 5 && tabControl1.SelectedIndex != 6 && tabControl1.SelectedIndex != 7 && tabControl1.SelectedIndex != 8)
				{
                    System.Windows.Forms.MessageBox.Show("Bitte vorher Server auswählen", "Achtung!", MessageBoxButtons.OK);
				}
			}
			else
			{
                System.Windows.Forms.MessageBox.Show("Teamviewer nicht gefunden. Bitte unter Einstellungen konfigurieren", "Achtung!", MessageBoxButtons.OK);
			}
			// Runs on every path, including when the program file was not found.
			Directory.SetCurrentDirectory(path);
		}

		private void remotedesktopToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Opens the Remote Desktop client for the IP of the selected server tab, tabs 3 to 8.
			// Unlike the remote-control handler, an empty IP on a server tab also leads to the
			// "choose a server" message.
			if(tabControl1.SelectedIndex == 3 && serverip1.Text.Length > 0)
			{
				Process.Start("MSTSC", "/v:"+serverip1.Text);
			}
			else if(tabControl1.SelectedIndex == 4 && serverip2.Text.Length > 0)
			{
				Process.Start("MSTSC", "/v:"+serverip2.Text);
			}
			else if(tabControl1.SelectedIndex == 5 && serverip3.Text.Length > 0)
			{
				Process.Start("MSTSC", "/v:"+serverip3.Text);
			}
			else if(tabControl1.SelectedIndex == 6 && serverip4.Text.Length > 0)
			{
				Process.Start("MSTSC", "/v:"+serverip4.Text);
			}
			else if(tabControl1.SelectedIndex == 7 && serverip5.Text.Length > 0)
			{
				Process.Start("MSTSC", "/v:"+serverip5.Text);
			}
			else if(tabControl1.SelectedIndex == 8 && serverip6.Text.Length > 0)
			{
				Process.Start("MSTSC", "/v:"+serverip6.Text);
			}
			else
			{
                System.Windows.Forms.MessageBox.Show("Bitte vorher Server auswählen", "Achtung!", MessageBoxButtons.OK);
			}
		}

		private void anlnr_TextChanged(object sender, System.EventArgs e)
		{
			// Same change marking as the password fields, for the system number field.
			status.Text = "TK Anlagennummer geändert";
			if(toolStripchangegn.Visible)
			{
				toolStripchangegn.Visible = false;
				toolStripchangebl.Visible = true;
			}
		}
	}
}

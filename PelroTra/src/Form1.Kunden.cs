/*
 * Handles customer profiles on the main form: creating, deleting and saving them, marking unsaved
 * edits, masking passwords, clipboard and ping helpers for address fields, starting data
 * synchronisation, swapping the system CAPI DLL, and a search mode for the customer list.
 * Profile.Text holds the current customer name, and letterkunde holds the last created, loaded or
 * searched-from customer. save_Click only writes when these two match. The two toolbar indicators
 * act as a pair: toolStripchangegn is shown when the data is saved, and toolStripchangebl when
 * there are edits. The create, delete and save handlers set the working directory to path before
 * they call savedata.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Drawing.Printing;
using Microsoft.Win32;
using System.Xml.XPath;
using System.Xml.Xsl;
using LotusNotesIntegrator;

namespace PelroTra
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Creates a customer from the name entered in svasdialog. It optionally clears all masks,
        /// saves under that name and selects it, adding it to both combo boxes only when the name
        /// is new.
        /// </summary>
        private void addkunde_Click(object sender, System.EventArgs e)
        {
            // Set again in both branches below after the dialog returns. It decides whether the
            // name must be added to the combo boxes.
            var first = true;
            System.IO.Directory.SetCurrentDirectory(path);
            // Prefills the dialog with a cleaned-up copy of the current profile name. For example,
            // "A & B, C/D" becomes "A_-und-_B-und-_C_D": spaces are replaced first, so the
            // inserted "-und-" gets no underscores around the comma.
            var formatName = new System.Text.StringBuilder(this.Profile.Text);
            formatName.Replace(" ", "_");
            formatName.Replace("ß", "ss");
            formatName.Replace("&", "-und-");
            formatName.Replace(",", "-und-");
            formatName.Replace("/", "_");
            // Only this prefilled text is cleaned; whatever the user types in the dialog is used
            // exactly as entered for the folder name and the save.
            this.svasdialog.kunde.Text = formatName.ToString();
            this.svasdialog.Text = "Anlegen";
            if (svasdialog.ShowDialog() == DialogResult.OK)
            {
                // A name counts as new when KundeVorhanden does not find it or KundeGeloescht
                // reports it deleted. An existing, undeleted name is saved over without adding a
                // second combo box entry.
                if (!KundeVorhanden(svasdialog.kunde.Text) || KundeGeloescht(svasdialog.kunde.Text))
                {
                    first = true;
                }
                else
                {
                    first = false;
                }
                this.toolStripchangebl.Visible = true;
                // Answering No keeps everything currently shown in the masks, so the new customer
                // is saved as a copy of the displayed one.
                if (MessageBox.Show("Alle Masken vor dem Speichern löschen?", "Achtung!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Clearing a field whose text changes fires its TextChanged handler, which
                    // rewrites status and may swap the indicators. The status line set after
                    // saving overrides these messages.
                    Bemerkungen.Text = "";
                    anspartner.Text = "";
                    durchwahl.Text = "";
                    pcip.Text = "";
                    netmask.Text = "";
                    dns.Text = "";
                    wins.Text = "";
                    gateway.Text = "";
                    proxyadr.Text = "";
                    iptk.Text = "";
                    fwnr.Text = "";
                    fz.Text = "";
                    km.Text = "";
                    tkversion.Text = "";
                    tkuser.Text = "";
                    tkpasswort.Text = "";
                    pincode.Text = "";
                    server1bez.Text = "";
                    this.tabPage4.Text = "System 1";
                    server2bez.Text = "";
                    this.tabPage5.Text = "System 2";
                    server3bez.Text = "";
                    this.tabPage6.Text = "System 3";
                    server4bez.Text = "";
                    this.tabPage17.Text = "System 4";
                    server5bez.Text = "";
                    this.tabPage18.Text = "System 5";
                    server6bez.Text = "";
                    this.tabPage19.Text = "System 6";
                    ipmgw.Text = "";
                    anlnr.Text = "";
                    vertrag.Text = "";
                    TKtool.Text = "";
                    serverip1.Text = "";
                    serverbn1.Text = "";
                    serverpw1.Text = "";
                    serverip2.Text = "";
                    serverbn2.Text = "";
                    serverpw2.Text = "";
                    serverip3.Text = "";
                    serverbn3.Text = "";
                    serverpw3.Text = "";
                    serverip4.Text = "";
                    serverbn4.Text = "";
                    serverpw4.Text = "";
                    serverip5.Text = "";
                    serverbn5.Text = "";
                    serverpw5.Text = "";
                    serverip6.Text = "";
                    serverbn6.Text = "";
                    serverpw6.Text = "";
                    serverbem1.Text = "";
                    serverbem2.Text = "";
                    serverbem3.Text = "";
                    serverbem4.Text = "";
                    serverbem5.Text = "";
                    serverbem6.Text = "";
                    serververtrag1.Text = "";
                    serververtrag2.Text = "";
                    serververtrag3.Text = "";
                    serververtrag4.Text = "";
                    serververtrag5.Text = "";
                    serververtrag6.Text = "";
                    twid1.Text = "";
                    twid2.Text = "";
                    twid3.Text = "";
                    twid4.Text = "";
                    twid5.Text = "";
                    twid6.Text = "";
                    twpw1.Text = "";
                    twpw2.Text = "";
                    twpw3.Text = "";
                    twpw4.Text = "";
                    twpw5.Text = "";
                    twpw6.Text = "";
                    anlnr.Text = "";
                    vncpass1.Text = "";
                    vncpass2.Text = "";
                    vncpass3.Text = "";
                    vncpass4.Text = "";
                    vncpass5.Text = "";
                    vncpass6.Text = "";
                    strasse.Text = ""; kdnr.Text = "";
                    plz.Text = "";
                    ort.Text = "";
                    fax.Text = "";
                    email.Text = "";
                    callback.Checked = false;
                    isdn.Checked = false;
                    analog.Checked = false;
                    s2manz.Text = "0";
                    ppanz.Text = "0";
                    pmpanz.Text = "0";
                    sonstanz.Text = "0";
                    s2mnr.Text = "";
                    ppnr.Text = "";
                    pmpnr.Text = "";
                    sonstnr.Text = "";
                    netprovider.Text = "";
                    nrplan.Text = "";
                    S0int.Text = "0";
                    digint.Text = "0";
                    anaint.Text = "0";
                    IPint.Text = "0";
                    mobilint.Text = "0";
                    eindatum.Text = "";
                    destnetmypc.Text = "";
                    // Unlike the other fields, the route mask resets to a default mask and the
                    // counters to "0" rather than to empty.
                    destmaskmypc.Text = "255.255.255.0";
                    routegwmypc.Text = "";
                    routepermmypc.Checked = false;
                    dfuecon.Text = "";
                    dfueuser.Text = "";
                    dfuepass.Text = "";
                    dfuernr.Checked = false;
                    dbidbox.Text = "";
                    this.rasnr.Text = "";
                };
                // Plain concatenation with no separator added, so kundendatenpfad must already end
                // with one: "C:\Kunden\" plus "Muster" gives "C:\Kunden\Muster".
                userdir.Text = einstellungendialog.kundendatenpfad.Text + svasdialog.kunde.Text;
                savedata(svasdialog.kunde.Text, false, true, true);
                Profile.Text = svasdialog.kunde.Text;
                msprofile.Text = Profile.Text;
                // Setting letzterkunde to the new name lets later save_Click calls write this
                // profile.
                letzterkunde = Profile.Text;
                if (first == true)
                {
                    // The name goes into both Profile and msprofile. KundenEinlesen is then called
                    // with an empty filter, as after deleting a customer and when leaving search
                    // mode.
                    Profile.Items.Add(svasdialog.kunde.Text);
                    msprofile.Items.Add(svasdialog.kunde.Text);
                    KundenEinlesen("");
                };
                // After saving, only the green saved indicator stays visible; the changed and new
                // indicators are hidden.
                this.toolStripchangebl.Visible = false;
                this.toolStripchangegn.Visible = true;
                this.toolStripchangenew.Visible = false;
                this.status.Text = "Kunde " + svasdialog.kunde.Text + " wurde neu angelegt und gespeichert";
                Module1.log("Kunde " + svasdialog.kunde.Text + " wurde neu angelegt und gespeichert");
            };
        }

        /// <summary>
        /// Every TextChanged handler in this file follows the same pattern. It reports the edited
        /// field in the status bar and swaps the green indicator for the changed one only if green
        /// is still showing, so repeated edits leave the changed state as it is.
        /// </summary>
        private void fz_TextChanged(object sender, EventArgs e)
        {
            status.Text = "Fahrzeit hat sich geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            };
        }

        private void km_TextChanged(object sender, EventArgs e)
        {
            status.Text = "Entfernung wurde geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            };
        }

        private void TKtool_TextChanged(object sender, EventArgs e)
        {
            status.Text = "TK Konfigurations Software geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            };
        }

        private void fwnr_TextChanged(object sender, EventArgs e)
        {
            status.Text = "TK Fernwartungsnummer geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            };
        }

        private void iptk_TextChanged(object sender, EventArgs e)
        {
            status.Text = "TK IP Adresse geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            };
        }

        private void ipmgw_TextChanged(object sender, EventArgs e)
        {
            status.Text = "TK MGW geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            };
        }

        private void tkversion_TextChanged(object sender, EventArgs e)
        {
            status.Text = "TK Version wurde geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            };
        }

        private void tkuser_TextChanged(object sender, EventArgs e)
        {
            status.Text = "TK Benutzer geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            };
        }

        private void tkpasswort_TextChanged(object sender, EventArgs e)
        {
            status.Text = "TK Paßwort geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            };
        }

        private void pincode_TextChanged(object sender, EventArgs e)
        {
            status.Text = "TK Pincode geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            };
        }

        /// <summary>
        /// Returns true only when the folder has neither subfolders nor files. Any exception, such
        /// as a missing folder or denied access, yields false, the same answer as a non-empty
        /// folder.
        /// </summary>
        public Boolean IsFolderEmpty(string dir)
        {
            var res = default(Boolean);
            try
            {
                if (Directory.GetDirectories(dir).Length == 0 && Directory.GetFiles(dir).Length == 0)
                {
                    res = true;
                };
            }
            catch (Exception)
            {
                return false;
            };
            return res;
        }

        /// <summary>
        /// Deletes the current customer after confirmation. It saves the profile with savedata's
        /// second argument set to true, removes the customer folder only if it is empty, and then
        /// selects and loads the first remaining customer.
        /// </summary>
        private void remkunde_Click(object sender, System.EventArgs e)
        {
            System.IO.Directory.SetCurrentDirectory(path);
            if (MessageBox.Show("Kunde " + Profile.Text + " wirklich löschen?", "Achtung!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.toolStripchangebl.Visible = true;
                // This runs before the folder checks and uses userdir.Text as it stands at that
                // moment.
                savedata(Profile.Text, true, true, true);
                // The Exists check comes first because IsFolderEmpty also returns false for a
                // missing folder; without it, a missing folder would be reported as not empty.
                if (!System.IO.Directory.Exists(userdir.Text))
                {
                    // No folder: nothing to delete or to check.
                }
                else if (IsFolderEmpty(userdir.Text) == true)
                {
                    try
                    {
                        // Directory.Delete without the recursive flag only removes an empty
                        // folder, which matches the IsFolderEmpty check above.
                        System.IO.Directory.Delete(userdir.Text);
                        this.status.Text = "Kundenverzeichnis " + Profile.Text + " gelöscht";
                        Module1.log("Kundenverzeichnis " + Profile.Text + " gelöscht");
                    }
                    catch (Exception)
                    {
                        this.status.Text = "Kundenverzeichnis " + Profile.Text + " konnte nicht lelöscht werden";
                        Module1.log("Kundenverzeichnis " + Profile.Text + " konnte nicht lelöscht werden");
                    };
                }
                else
                {
                    status.Text = "Kundenverzeichnis " + Profile.Text + " nicht leer!";
                    Module1.log("Kundenverzeichnis " + Profile.Text + " nicht leer!");
                    MessageBox.Show("Kundenverzeichnis " + Profile.Text + " nicht leer!\n\nVerzeichnis wird nicht gelöscht\nBitte manuell prüfen!", "Achtung!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // A non-empty folder is kept and opened in Explorer so its contents can be
                    // checked by hand.
                    System.Diagnostics.Process.Start("explorer", Module1.ordnerarg(userdir.Text));
                };
                // Profile is cleared before the list is reread. If no entries remain, or the first
                // entry is empty text, the combo box stays empty and nothing is loaded.
                Profile.Text = "";
                KundenEinlesen("");
                if (Profile.Items.Count > 0 && Profile.Items[0].ToString().Length > 0)
                {
                    Profile.Text = Profile.Items[0].ToString();
                    loaddata(Profile.Text, true);
                };
            };
        }

        private void Bemerkungen_TextChanged(object sender, EventArgs e)
        {
            status.Text = "Bemerkungen geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            };
        }

        /// <summary>
        /// The handler reads Checked and sets the opposite state itself. A PasswordChar of '\0'
        /// turns masking off, and '*' turns it on for every password field, including sapass in the
        /// settings dialog.
        /// </summary>
        private void passwortAnzeigen_Click(object sender, EventArgs e)
        {
            if (passwortAnzeigen.Checked)
            {
                // Module1.viewkey mirrors the toggle: 0 while masked, 1 while shown.
                Module1.viewkey = 0;
                passwortAnzeigen.Checked = false;
                tkpasswort.PasswordChar = '*';
                serverpw1.PasswordChar = '*';
                serverpw2.PasswordChar = '*';
                serverpw3.PasswordChar = '*';
                serverpw4.PasswordChar = '*';
                serverpw5.PasswordChar = '*';
                serverpw6.PasswordChar = '*';
                twpw1.PasswordChar = '*';
                twpw2.PasswordChar = '*';
                twpw3.PasswordChar = '*';
                twpw4.PasswordChar = '*';
                twpw5.PasswordChar = '*';
                twpw6.PasswordChar = '*';
                vncpass1.PasswordChar = '*';
                vncpass2.PasswordChar = '*';
                vncpass3.PasswordChar = '*';
                vncpass4.PasswordChar = '*';
                vncpass5.PasswordChar = '*';
                vncpass6.PasswordChar = '*';
                dfuepass.PasswordChar = '*';
                einstellungendialog.sapass.PasswordChar = '*';
            }
            else
            {
                passwortAnzeigen.Checked = true;
                Module1.viewkey = 1;
                tkpasswort.PasswordChar = '\0';
                serverpw1.PasswordChar = '\0'; ;
                serverpw2.PasswordChar = '\0';
                serverpw3.PasswordChar = '\0';
                serverpw4.PasswordChar = '\0';
                serverpw5.PasswordChar = '\0';
                serverpw6.PasswordChar = '\0';
                twpw1.PasswordChar = '\0'; ;
                twpw2.PasswordChar = '\0';
                twpw3.PasswordChar = '\0';
                twpw4.PasswordChar = '\0';
                twpw5.PasswordChar = '\0';
                twpw6.PasswordChar = '\0';
                vncpass1.PasswordChar = '\0'; ;
                vncpass2.PasswordChar = '\0';
                vncpass3.PasswordChar = '\0';
                vncpass4.PasswordChar = '\0';
                vncpass5.PasswordChar = '\0';
                vncpass6.PasswordChar = '\0';
                dfuepass.PasswordChar = '\0';
                einstellungendialog.sapass.PasswordChar = '\0';
            };
            // Called after either branch, so saveregsettings runs with the new viewkey value for
            // both show and hide.
            saveregsettings("", false);
        }



        /// <summary>
        /// Saves the current customer only when it exists, is the customer last loaded or created,
        /// and the user has not declined a pending server update.
        /// </summary>
        private void save_Click(object sender, System.EventArgs e)
        {
            System.IO.Directory.SetCurrentDirectory(path);
            // Every matching entry in srvsynckdar asks the question again, and the answer to the
            // last match decides the value of first.
            var first = true;
            // srvsynckdar holds Module1.synckundenanzahl entries that are checked against the current name;
            // declining reloads the local data and blocks the save.
            for (int s = 0; s < Module1.synckundenanzahl; s++)
            {
                if (Profile.Text == srvsynckdar[s])
                {
                    if (MessageBox.Show("Auf dem Zentralen Datenbankserver liegt eine aktuellere Version des Kunden!\n\n Bevor Sie Änderungen durchführen bitte synchronisieren!\n\nTrotzdem speichern (wird nicht empfohlen)?", "Achtung!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        first = true;
                    }
                    else
                    {
                        loaddata(Profile.Text, true);
                        first = false;
                    }
                };
            };
            // A name typed into the combo box that differs from letzterkunde is not saved, and no
            // message is shown. For example, with letzterkunde "A" and "B" in the box, nothing
            // happens. New names go through addkunde_Click.
            if (KundeVorhanden(Profile.Text) && Profile.Text == letzterkunde && first)
            {
                savedata(Profile.Text, false, true, true);
            };
        }

        #region Kontextmenü
        /// <summary>
        /// Clipboard helpers for address fields. Copy selects the whole field first so the entire
        /// value is copied.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            netmask.SelectAll();
            netmask.Copy();
        }

        /// <summary>
        /// The netmask paste replaces the field text with the clipboard text directly. The other
        /// paste items select all and call Paste, which gives the same result through the text box.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, System.EventArgs e)
        {
            netmask.Text = Clipboard.GetText();
        }
        #endregion

        private void toolStripMenuItem3_Click(object sender, System.EventArgs e)
        {
            gateway.SelectAll();
            gateway.Copy();
        }

        private void toolStripMenuItem4_Click(object sender, System.EventArgs e)
        {
            gateway.SelectAll();
            gateway.Paste();
        }

        /// <summary>
        /// The ping items pass the field's current text unchecked, including an empty one, to
        /// PingerForm.
        /// </summary>
        private void toolStripMenuItem5_Click(object sender, System.EventArgs e)
        {
            PingerForm(gateway.Text);
        }

        private void toolStripMenuItem6_Click(object sender, System.EventArgs e)
        {
            dns.SelectAll();
            dns.Copy();
        }

        private void toolStripMenuItem7_Click(object sender, System.EventArgs e)
        {
            dns.SelectAll();
            dns.Paste();
        }

        private void toolStripMenuItem8_Click(object sender, System.EventArgs e)
        {
            PingerForm(dns.Text);
        }

        private void toolStripMenuItem9_Click(object sender, System.EventArgs e)
        {
            wins.SelectAll();
            wins.Copy();
        }

        private void toolStripMenuItem10_Click(object sender, System.EventArgs e)
        {
            wins.SelectAll();
            wins.Paste();
        }

        private void toolStripMenuItem11_Click(object sender, System.EventArgs e)
        {
            PingerForm(wins.Text);
        }

        private void proxyAdresseKopierenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            proxyadr.SelectAll();
            proxyadr.Copy();
        }

        private void proxyAdresseEinfügenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            proxyadr.SelectAll();
            proxyadr.Paste();
        }

        private void proxyAdressePingenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            PingerForm(proxyadr.Text);
        }

        private void bermerkungenKopierenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Bemerkungen.SelectAll();
            Bemerkungen.Copy();
        }

        /// <summary>
        /// Without a SelectAll, the remark paste inserts at the caret instead of replacing the
        /// text.
        /// </summary>
        private void bemerkungenEinfügenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Bemerkungen.Paste();
        }
        /// <summary>
        /// Starts background synchronisation. silent is compared only against null: null means
        /// interactive, with message boxes and checkdatabasesync(false, false), while any boxed
        /// value, even false, counts as silent.
        /// </summary>
        private void DatenSync(ValueType silent)
        {
            // The Telcat search worker starts on its own, independently of the SQL branch,
            // whenever a Domino server and password are set and it is not already running.
            if (einstellungendialog.dominosrv.Text.Length > 0 && einstellungendialog.dominopass.Text.Length > 0 && backgroundWorkertelcatsearchalle.IsBusy != true)
            {
                backgroundWorkertelcatsearchalle.RunWorkerAsync();
            }
            // The SQL sync runs only when Module1.sqllokal is 1. An already running worker or a
            // missing sync server only produces an error message in interactive mode.
            if (Module1.sqllokal == 1)
            {

                if (backgroundsqlsync.IsBusy != true)
                {
                    if (einstellungendialog.sqlserversync.Text.Length > 0)
                    {
                        ProgressBarsql.Value = 0;
                        // The progress bar range comes from Module1.kundenanzahl, presumably set by an
                        // earlier database check.
                        ProgressBarsql.Maximum = Module1.kundenanzahl;
                        if (silent == null)
                        {
                            checkdatabasesync(false, false);
                        }
                        else
                        {
                            checkdatabasesync(false, true);
                        }
                        // The worker starts only when the sync check sets Module1.syncerreichbar to 1; the
                        // label turning red marks a running sync.
                        if (Module1.syncerreichbar == 1)
                        {
                            backgroundsqlsync.RunWorkerAsync();
                            Module1.keinsync = 0;
                            toolStripStatusLabelchanges.ForeColor = Color.Red;
                        };
                    }
                    else
                    {
                        if (silent == null)
                        {
                            MessageBox.Show("Kein SQL Server für Synchronisation angegeben!", "Bitte Synchronisations SQL-Server prüfen!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        };
                    };
                }
                else
                {
                    if (silent == null)
                    {
                        MessageBox.Show("Es läuft schon eine Synchronisation!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    };
                };
            };

        }

        /// <summary>
        /// Because DatenSync receives a boxed false rather than null, this menu path always runs
        /// silently, without message boxes.
        /// </summary>
        private void datenSendenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (toolStripButtonsyncnok.Visible == true)
            {
                // The host name is the sync server text up to its first backslash. "sqlhost\INST"
                // gives "sqlhost", and text without a backslash is used whole.
                int ipp = einstellungendialog.sqlserversync.Text.IndexOf("\\");
                string srvname = ipp >= 0 ? einstellungendialog.sqlserversync.Text.Remove(ipp) : einstellungendialog.sqlserversync.Text;
                // The VPN client is started only when auto-connect is enabled, the internet
                // answers and the SQL host does not. This distinguishes a missing VPN from a
                // missing network.
                if (einstellungendialog.vpnautoconn.Checked && Module1.erreichbar("google.de") && Module1.erreichbar(srvname) == false)
                {
                    btnvpnclient_Click(null, null);
                }
                // Repeats the sync check silently, after any VPN attempt, so DatenSync works with
                // a fresh Module1.syncerreichbar.
                checkdatabasesync(false, true);
            };
            DatenSync(false);
        }

        private void datenEmpfangenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

        }


        /// <summary>
        /// Switches the system capi2032.dll between the remote CAPI version and the configured
        /// local driver (or the original that loadregsettings saved); the checkbox and Module1.vcapi
        /// record which one is active.
        /// </summary>
        private void vcapi_Click(object sender, System.EventArgs e)
        {
            // Nothing is copied until a VCAPI server address is configured.
            if (einstellungendialog.vcapiadr.Text.Length == 0)
            {
                MessageBox.Show("Bitte konfigurieren Sie erst den VCAPI Server in den Einstellungen", "Achtung!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (vcapitool.Checked == false)
                {
                    try
                    {
                        // The copy overwrites the existing DLL. On any exception the checkbox and
                        // Module1.vcapi are reset to the state matching the file still in place.
                        System.IO.File.Copy(einstellungendialog.APPdataIPKonfig.Text + "syscapi2032.server", System.Environment.SystemDirectory + "\\capi2032.dll", true);
                        Module1.vcapi = 1;
                        vcapitool.Checked = true;
                    }
                    catch (Exception excp)
                    {
                        MessageBox.Show(excp.Message, "CAPI in Benutzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Module1.log(excp.Message);
                        vcapitool.Checked = false;
                        Module1.vcapi = 0;
                    };
                }
                else
                {
                    try
                    {
                        // If capitreiber is empty, the fallback path is built by concatenation,
                        // for example APPdataIPKonfig "C:\Daten\" plus "capi2032.orginal". The
                        // settings path must therefore end with a separator.
                        System.IO.File.Copy(einstellungendialog.capitreiber.Text.Length > 0 ? einstellungendialog.capitreiber.Text : einstellungendialog.APPdataIPKonfig.Text + "capi2032.orginal", System.Environment.SystemDirectory + "\\capi2032.dll", true);
                        Module1.vcapi = 0;
                        vcapitool.Checked = false;
                    }
                    catch (Exception exn)
                    {
                        MessageBox.Show(exn.Message, "CAPI in Benutzung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Module1.log(exn.Message);
                        // A failed restore leaves the remote CAPI file in place, so the checkbox
                        // and flag go back to 1.
                        vcapitool.Checked = true;
                        Module1.vcapi = 1;
                    };
                };
            };
        }

        private void alleKundenZumServerSendenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

        }




        private void Profile_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enters search mode. It remembers the current customer in letzterkunde and shows the
        /// search box with its run and cancel buttons in place of this button.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {

            if (toolStripsuchen.Visible == false)
            {
                letzterkunde = Profile.Text;
                this.toolStripsuchen.Visible = true;
                this.toolStripButton6.Visible = true;
                this.toolStripButton5.Visible = true;
                this.toolStripButton4.Visible = false;
            };
        }

        /// <summary>
        /// Leaves search mode. It rereads the unfiltered list, then restores and reloads the
        /// customer remembered on entry, so edits made while searching are not kept on screen.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            KundenEinlesen("");
            Profile.Text = letzterkunde;
            loaddata(letzterkunde, true);
            this.toolStripsuchen.Visible = false;
            this.toolStripButton6.Visible = false;
            this.toolStripButton5.Visible = false; ;
            this.toolStripButton4.Visible = true;

        }

        /// <summary>
        /// Empty search text does nothing. Otherwise the filtered list is loaded and the combo box
        /// is opened to show the matches.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            if (toolStripsuchen.Text.Length > 0)
            {
                KundenEinlesen(toolStripsuchen.Text);
                Profile.DroppedDown = true;
            };
        }

        private void hilfeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The help file is given by a relative name, not combined with path or any configured
            // folder.
            Help.ShowHelp(this, "ipkonfig3.chm");
        }

        private void userpfadbutton_Click(object sender, EventArgs e)
        {

        }

        private void toolStriptools_Click(object sender, EventArgs e)
        {
            // The tool versions on the server (toolver.txt), listed by backgroundWorkerupdownsupporter.
            tooldialog.ShowDialog();
        }

        private void toolStripuserdir_Click(object sender, EventArgs e)
        {
            // Opens the current customer's folder in Explorer, with the argument built by
            // Module1.ordnerarg as in remkunde_Click.
            Process.Start("explorer", Module1.ordnerarg(userdir.Text));
        }
    }
}

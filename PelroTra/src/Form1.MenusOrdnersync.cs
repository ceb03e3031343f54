/*
 * Event handlers of the main form for the customer, article and repair-order dialogs, password
 * tools, clipboard copies and folder synchronisation. Most dialog handlers copy text from the
 * settings dialog (einstellungendialog) into public fields of another form. They then build SQL
 * Server connection strings, one for the local ipkonfig database and, depending on the chosen
 * authentication text, one for the ipkonfigsync database, and open that form modally.
 * Module1.sqllokal gates most database actions, and checkdatabasesync is called before
 * Module1.syncerreichbar is read. A timer drives the status bar: interface IP display,
 * change-indicator blinking, the sync countdown and a background sync-folder check. Folder sync
 * starts an external foldersync.exe for each local/remote path pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Mime;
using System.Net.Mail;
using System.Text;
using System.IO.Ports;
using System.Media;
using System.Net.Sockets; 

using Microsoft.Win32;
using System.Diagnostics;
using System.ServiceProcess;
using System.DirectoryServices;
using System.Threading;
using System.Data.SqlClient;
using System.Security;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Security.Cryptography;
using PelroTra;

namespace PelroTra
{
    public partial class Form1
    {
        /// <summary>
        /// Runs after the article sync worker ends, whether it finished, failed or was cancelled,
        /// and resets the SQL progress bar to empty.
        /// </summary>
        private void backgroundsqlsyncartikel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ProgressBarsql.Value = 0;
        }


        /// <summary>
        /// Copies branch, sender address, mail server, signature and the current customer from the
        /// settings dialog into the article form. It mirrors the always-on-top choice and opens the
        /// form modally only in local SQL mode.
        /// </summary>
        private void artikellisteToolStripMenuItem1_Click(object sender, EventArgs e)
        {

            artikelform.TopMost = false;
            artikelform.niederlassung = einstellungendialog.niederlassung.Text;
            artikelform.bestellabsender = einstellungendialog.fromadr.Text;
            artikelform.mailserver = einstellungendialog.mailsrv.Text;
            artikelform.signatur = einstellungendialog.Signatur.Text;
            artikelform.kunde = Profile.Text;


            // TopMost affects the window itself, while ontop hands the same choice to the article
            // form's own field.
            if (allwaysOnTop.Checked == true)
            {
                artikelform.TopMost = true;
                artikelform.ontop = true;
            }
            else
            {
                artikelform.TopMost = false;
                artikelform.ontop = false;
            }

            // The article dialog only opens when Module1.sqllokal is 1; otherwise the values set above
            // are stored but nothing is shown.
            if (Module1.sqllokal == 1)
            {
                artikelform.bestelladresse = einstellungendialog.bestelladresse.Text;

                // The sync connection string depends on the exact text of the authentication
                // combo. If the text matches neither option, verbindungsstrsync keeps whatever
                // value it held from an earlier call. Both variants target the ipkonfigsync
                // catalog with a 5-second connect timeout.
                if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
                {
                    artikelform.verbindungsstrsync = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=5;Persist Security Info=True";
                }
                else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
                {
                    // With SQL Server authentication the login comes from the sauser and sapass
                    // boxes instead of the Windows account.
                    artikelform.verbindungsstrsync = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" +
        einstellungendialog.sauser.Text + ";Password=" +
        einstellungendialog.sapass.Text + ";Connect Timeout=5";
                }

                // The local ipkonfig database is always reached with Windows authentication,
                // whatever the sync authentication setting says.
                artikelform.verbindungsstr = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=5";

                artikelform.ShowDialog();
            }
        }


        /// <summary>
        /// Opens the online article editor on the sync database (ipkonfigsync, 30-second connect
        /// timeout); unlike the offline article list, this handler does not check local SQL mode.
        /// </summary>
        private void artikelListeBearbeitenonlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // checkdatabasesync runs first because it sets Module1.syncerreichbar, which decides below whether
            // the online editor is shown.
            checkdatabasesync(false, true);
            // If the authentication text matches neither option, artikelchangeform keeps the
            // connection string it was given last time.
            if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
            {
                artikelchangeform.verbindungsstr = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";
                
            }
            else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
            {
                artikelchangeform.verbindungsstr = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" +
    einstellungendialog.sauser.Text + ";Password=" +
    einstellungendialog.sapass.Text + ";Connect Timeout=30";
            }
            if (Module1.syncerreichbar == 1)
            {
                artikelchangeform.ShowDialog();
            }
        }

        /// <summary>
        /// Lets the user pick a customer from the local database. After a choice, the previous
        /// customer is saved unless it was just deleted, and then the new one is loaded into the
        /// form.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (Module1.sqllokal == 1)
            {
                kundenbrowserform.verbindungsstr = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";
                kundenbrowserform.ShowDialog();
                // An empty kunde after the dialog closes means nothing was chosen, so the current
                // customer is left untouched.
                if (kundenbrowserform.kunde.Length > 0)
                {
                    // del marks the previous customer as deleted, so nothing is saved for it and
                    // the flag is consumed here by resetting it. If there is no previous customer
                    // (letzterkunde empty), nothing is saved either.
                    if (del == false && letzterkunde.Length > 0)
                    {
                        savedata(letzterkunde, false, true, true);
                    }
                    else
                    {
                        del = false;
                    }
                    // Profile and msprofile both show the chosen name before loaddata fills the
                    // rest of the form for it.
                    Profile.Text = kundenbrowserform.kunde;
                    msprofile.Text = kundenbrowserform.kunde;
                    if (Profile.Text.Length > 0)
                    {
                        loaddata(kundenbrowserform.kunde, true);
                    }

                }
            }
        }

        /// <summary>
        /// Enter in the toolbar search box runs the same handler as the search button, but only
        /// when the box has text; that handler receives null as its EventArgs.
        /// </summary>
        private void toolStripsuchen_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EventArgs f = null;

            if (e.KeyCode == System.Windows.Forms.Keys.Enter && toolStripsuchen.Text.Length > 0)
            {
                toolStripButton6_Click(sender, f);
            }
        }

        /// <summary>
        /// Filters the customer list by the current profile name through finddatasql, then clears
        /// the name and disables button2. Nothing happens while button2's text colour is red or the
        /// name is empty.
        /// </summary>
        private void suchenToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (button2.ForeColor != Color.Red && Profile.Text.Length > 0)
            {

                finddatasql(Profile.Text, false);
                button2.Enabled = false;
                Profile.Text = "";
            }
        }



        /// <summary>
        /// Prepares the repair-order form for a new order for the current customer. Branch details
        /// come from the settings, every order field is cleared or set to today, and the address
        /// and contact fields are copied from the main form.
        /// </summary>
        private void reparaturauftragToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (allwaysOnTop.Checked == true)
            {
                repauftragform.topmost = true;
            }
            else
            {
                repauftragform.topmost = false;
            }

            repauftragform.niederlassung = einstellungendialog.niederlassung.Text;
            repauftragform.nlfax = einstellungendialog.nlfax.Text;
            repauftragform.nlort = einstellungendialog.nlort.Text;
            repauftragform.nlstrasse = einstellungendialog.nlstrasse.Text;
            repauftragform.nltelefon = einstellungendialog.nltelefon.Text;

            // The window itself is always placed on top here; the topmost field set above only
            // passes the checkbox choice into the form.
            repauftragform.TopMost = true;
            // allekunden is false for this single-customer entry point, while
            // toolStripMenuItem50_Click sets it to true before opening the same form.
            repauftragform.allekunden = false;

            // Some fields in the block below are assigned more than once. The final state is empty
            // texts, unchecked boxes and the current date and time in every date picker set here.
            repauftragform.hersteller.Text = "";
            repauftragform.artikelname.Text = "";
            repauftragform.snummer.Text = "";
            repauftragform.version.Text = "";
            repauftragform.seriennummer.Text = "";
            repauftragform.eindatum.Text = "";

            repauftragform.garantieb.Checked = false;
            repauftragform.austauschb.Checked = false;
            repauftragform.leihgeraetb.Checked = false;
            repauftragform.repnlb.Checked = false;
            repauftragform.repszb.Checked = false;
            repauftragform.repherstellerb.Checked = false;
            repauftragform.abgeschlossen.Checked = false;

            repauftragform.artikelname.Text = "";
            repauftragform.austauschb.Checked = false;
            repauftragform.autragsdatum.Value = System.DateTime.Now;
            repauftragform.bearbeiter.Text = "";
            repauftragform.bemerkungen.Text = "";
            repauftragform.eindatum.Value = System.DateTime.Now;
            repauftragform.fehler.Text = "";
            repauftragform.garantieb.Checked = false;
            repauftragform.geraetankunde.Checked = false;
            repauftragform.geraetankundedatum.Value = System.DateTime.Now;
            repauftragform.geraetinslager.Checked = false;
            repauftragform.hersteller.Text = "";
            repauftragform.kosten.Text = "";
            repauftragform.kundennachricht.Checked = false;
            repauftragform.kundennachrichtdatum.Value = System.DateTime.Now;
            repauftragform.leigeraettyp.Text = "";
            repauftragform.leihgeraetb.Checked = false;
            repauftragform.leihgeraetzurueck.Checked = false;
            repauftragform.rephersteller.Text = "";
            repauftragform.repherstellerb.Checked = false;
            repauftragform.repnlb.Checked = false;
            repauftragform.repnummer.Text = "";
            repauftragform.repszb.Checked = false;
            repauftragform.seriennummer.Text = "";
            repauftragform.snummer.Text = "";
            repauftragform.versandam.Value = System.DateTime.Now;
            repauftragform.versandpost.Checked = false;
            repauftragform.versandups.Checked = false;
            repauftragform.verschrottet.Checked = false;
            repauftragform.version.Text = "";

            // The order date stays editable for a new order.
            repauftragform.autragsdatum.Enabled = true;
            repauftragform.fehler.Text = "";
            repauftragform.repnummer.Text = "";

            repauftragform.leigeraettyp.Text = "";
            repauftragform.rephersteller.Text = "";

            repauftragform.kunde.Text = Profile.Text;
            repauftragform.strasse.Text = strasse.Text;

            // Postal code and town are joined with one space, e.g. plz "12345" and ort "Stadt"
            // give "12345 Stadt"; without a postal code only the town is used.
            if (plz.Text.Length > 0)
            {
                repauftragform.ort.Text = plz.Text + " " + ort.Text;
            }
            else
            {
                repauftragform.ort.Text = ort.Text;
            }

            repauftragform.ansprechpartner.Text = anspartner.Text;
            // The contact's phone number is taken from the durchwahl box.
            repauftragform.telefon.Text = durchwahl.Text;



            // The form only opens in local SQL mode; otherwise the fields above are filled but
            // nothing is shown.
            if (Module1.sqllokal == 1)
            {
                // Refreshes Module1.syncerreichbar so the dialog knows whether the sync server can be used
                // right now.
                checkdatabasesync(false, true);

                if (Module1.syncerreichbar == 1)
                {
                    repauftragform.usesqlserversync = true;
                }
                else
                {
                    repauftragform.usesqlserversync = false;
                }

                if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
                {
                    repauftragform.verbindungsstrsync = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";
                }
                else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
                {
                    repauftragform.verbindungsstrsync = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" +
        einstellungendialog.sauser.Text + ";Password=" +
        einstellungendialog.sapass.Text + ";Connect Timeout=30";
                }

                // The local connection uses a 5-second connect timeout, while the sync connection
                // above allows 30 seconds.
                repauftragform.verbindungsstr = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=5";
                repauftragform.ShowDialog();
            }
        }


        private void pingipadr_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }


        private void toolStripMenuItem43_Click(object sender, EventArgs e)
        {
            // Opens a fixed download address through Module1.oeffnen.
            Module1.oeffnen("http://www.download.example/~ipkonfig31/LNtoIPKonfig31.exe");
        }

        /// <summary>
        /// Enter in the search box runs the search when there is text and reloads the full profile
        /// list when the box is empty; both handlers get null EventArgs.
        /// </summary>
        private void suchtext_KeyDown(object sender, KeyEventArgs e)
        {
            EventArgs f = null;
            if (e.KeyCode == Keys.Enter)
            {
                if (suchtext.Text.Length > 0)
                {
                    button2_Click(sender, f);
                }
                else
                {
                    profilereload_Click(sender, f);
                }

            }
        }

        /// <summary>
        /// Runs when the hang-up process ends. It clears the stored connection name and hides the
        /// disconnect button. The connect button comes back, with a tooltip naming the current
        /// customer, only if a dial-up entry is set in dfuecon.
        /// </summary>
        private void processdfuetrennen_Exited(object sender, EventArgs e)
        {
            status.Text = "DFÜ-Verbindung getrennt";
            dfueverbindung = "";
            
            btdfuetrennen.Visible = false;
            if (dfuecon.Text.Length > 0)
            {
                btdfueoeffnen.ToolTipText = "DFÜ zu " + Profile.Text + " herstellen";
                btdfueoeffnen.Visible = true;
            }
        }

        /// <summary>
        /// Runs when the dial process ends. It optionally adds the route to this PC, then swaps the
        /// buttons so that only disconnect is offered. No exit code is read, so the swap happens on
        /// any exit.
        /// </summary>
        private void processdfuestart_Exited(object sender, EventArgs e)
        {
            if (routeBeiDFÜVerbindungToolStripMenuItem.Checked)
            {
                addroutemypc_Click(sender, e);
            }
            btdfuetrennen.Visible = true;
            btdfueoeffnen.Visible = false;
        }

        /// <summary>
        /// Starts the sync-change worker when the pointer enters the menu item. The IsBusy check is
        /// needed because RunWorkerAsync throws InvalidOperationException while the worker is still
        /// running, so repeated hovering is ignored until the worker finishes.
        /// </summary>
        private void änderungenToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            if (backgroundWorkerSyncMouseEnter.IsBusy == false)
            {
                backgroundWorkerSyncMouseEnter.RunWorkerAsync();
            }
        }


        /// <summary>
        /// Timer handler doing three jobs per tick: every fifth tick it refreshes the IP shown in
        /// the status bar for one network interface, while Module1.keinsync is 1 it blinks the change
        /// indicator and triggers sync or a server check, and it always counts down Module1.syncsekunden and
        /// starts the sync-folder check worker.
        /// </summary>
        private void timersyncblink_Tick(object sender, EventArgs e)
        {
            int i;
            // a counts interfaces in enumeration order and moves in step with i; it is compared
            // with Module1.schnittstellenindex to pick one adapter.
            int a = 0;

            // Module1.ipanzeigeticks counts ticks; the IP refresh runs once it reaches 5 and is reset to 0
            // inside the try; after an exception before that reset the next tick tries again.
            if (Module1.ipanzeigeticks >= 5)
            {
                try
                {
                    toolTip1.SetToolTip(schnittstelle, "Aktuelle IP-Adresse: " + Module1.schnittstellenip(schnittstelle.Text));
                    Module1.ipanzeigeticks = 0;

                    NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();

                    for (i = 0; i < nics.Length; i++)
                    {
                        NetworkInterface ni = nics[i];

                        // Only the interface at index Module1.schnittstellenindex is examined per refresh, so the
                        // status label cycles through adapters over successive refreshes instead
                        // of listing them all.
                        if (a == Module1.schnittstellenindex)
                        {
                            // Only Wi-Fi and Ethernet adapters are shown. When the adapter at the
                            // index is of another type, the label keeps its previous text for this
                            // refresh.
                            if (ni.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                            {
                                statusip.ToolTipText = ni.Name;

                                IEnumerator<UnicastIPAddressInformation> addr1 = ni.GetIPProperties().UnicastAddresses.GetEnumerator();

                                while (addr1.MoveNext() == true)
                                {
                                    UnicastIPAddressInformation addr = addr1.Current;

                                    // Only the first IPv4 address is shown. The break leaves the
                                    // address loop, and the outer loop carries on without another
                                    // match because a no longer equals the index.
                                    if (addr.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                                    {
                                        // Green marks the adapter that is selected in the
                                        // schnittstelle box; any other adapter uses the normal
                                        // text colour.
                                        if (ni.Name == schnittstelle.Text)
                                        {
                                            statusip.ForeColor = Color.Green;
                                        }
                                        else
                                        {
                                            statusip.ForeColor = SystemColors.ControlText;
                                        }

                                        statusip.Text = "IP: " + addr.Address.ToString();
                                        break;
                                    }
                                }
                            }
                        }

                        a++;

                    }
                }

                catch (Exception)
                {

                }
            }

            // Both counters advance on every tick, so consecutive refreshes look at indices five
            // apart. With 3 adapters the index wraps after 3, giving a cycle of 4 values (0 to 3).
            // A refresh at index 1 is therefore followed by one at index (1+5) mod 4 = 2.
            Module1.schnittstellenindex++;
            Module1.ipanzeigeticks++;


            // schnittstellenindex may reach the adapter count itself (the check is >, not >=), so one cycle per
            // round matches no adapter and leaves the label as it was. The count is read again
            // here, so adapters added or removed between reads shift the cycle.
            if (Module1.schnittstellenindex > NetworkInterface.GetAllNetworkInterfaces().Length)
            {
                Module1.schnittstellenindex = 0;
            }



            // While keinsync is 1, the changes label switches between red and black on each tick,
            // which makes it blink at the timer rate.
            if (Module1.keinsync == 1)
            {
                if (toolStripStatusLabelchanges.ForeColor == Color.Red)
                {
                    toolStripStatusLabelchanges.ForeColor = Color.Black;
                }
                else
                {
                    toolStripStatusLabelchanges.ForeColor = Color.Red;
                }

                // The colour of statuscountdown doubles as state. Green runs DatenSync on this
                // tick, and red starts the server-online check unless that worker is already
                // running.
                if (statuscountdown.ForeColor == Color.Green)
                {
                    DatenSync(true);
                }

                if (statuscountdown.ForeColor == Color.Red)
                {
                    if (backgroundWorkerchkserveronline.IsBusy == false)
                    {
                        backgroundWorkerchkserveronline.RunWorkerAsync();
                    }
                }
            }
            // The countdown drops by one on every tick, whatever keinsync holds, and the new value
            // is shown in statuscountdown.
            Module1.syncsekunden--;
            statuscountdown.Text = Module1.syncsekunden.ToString();

            // A new argument object is built on every tick but is only handed over when the worker
            // is idle. folder joins the remote customer root and the profile name with no
            // separator added, e.g. "R:\Kunden\" and "Kunde1" give "R:\Kunden\Kunde1".
            argumente parameter = new argumente();
            parameter.folder = einstellungendialog.remotekunden.Text + Profile.Text;
            parameter.Profile = Profile.Text;
            if (backgroundWorkerchecksyncpfad.IsBusy == false)
            {
                backgroundWorkerchecksyncpfad.RunWorkerAsync(parameter);
            }
        }



        /// <summary>
        /// Runs getsqlsynckunden on the background worker's thread instead of the UI thread;
        /// nothing is passed back through e.Result.
        /// </summary>
        private void backgroundWorkersqlsrvsynckdchange_DoWork(object sender, DoWorkEventArgs e)
        {
            getsqlsynckunden();
        }

        /// <summary>
        /// Turns off the proxy for the current Windows user by writing ProxyEnable = 0 as a DWORD
        /// under the per-user Internet Settings key. CreateSubKey opens the key and creates it if
        /// it is absent. The button then hides itself.
        /// </summary>
        private void toolStripButtonsetproxy_Click(object sender, EventArgs e)
        {
            RegistryKey rk1 = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\");
            rk1.SetValue("ProxyEnable", 0, RegistryValueKind.DWord);
            toolStripButtonsetproxy.Visible = false;
            rk1.Close();
        }

        /// <summary>
        /// Builds a 40-digit random numeric password from a cryptographic generator and asks for
        /// confirmation. On Yes it puts the password into tkpasswort, cut to the configured length.
        /// </summary>
        private void btpw_Click(object sender, EventArgs e)
        {
            byte[] zufall = new byte[1];
            RNGCryptoServiceProvider random1 = new RNGCryptoServiceProvider();
            StringBuilder hartgenpw = new StringBuilder();

            // Exactly 40 digits are collected because each append adds one character; a rejected
            // byte only costs another draw.
            while (hartgenpw.Length < 40)
            {
                random1.GetBytes(zufall);
                // Bytes 250 to 255 are discarded so that every digit is equally likely. The 250
                // kept values give exactly 25 per digit under % 10, whereas keeping all 256 would
                // give the digits 0 to 5 one extra value each.
                if (zufall[0] >= 250)
                {
                    continue;
                }
                int next = zufall[0] % 10;
                hartgenpw.Append(next);
            }
            // The password is generated before the question is asked, so answering No discards it
            // and leaves tkpasswort unchanged.
            random1.Dispose();
            
            if (MessageBox.Show("Passwort wirklich neu generieren?", "Achtung!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                tkpasswort.Text = hartgenpw.ToString();
                // Truncates to the length set in tkpwmanz, e.g. 12 keeps the first 12 of the 40
                // digits. A length of 40 or more, a negative one or non-numeric text keeps all 40.
                int laenge;
                if (int.TryParse(einstellungendialog.tkpwmanz.Text, out laenge) && laenge >= 0 && laenge < 40)
                    tkpasswort.Text = tkpasswort.Text.Remove(laenge);
            }
        }

        /// <summary>
        /// Reverts any enabling of the save item while Module1.speicherngesperrt is true. Setting
        /// Enabled to false from true raises this event once more, but that call finds the item
        /// already disabled, so the cycle stops there.
        /// </summary>
        private void speichernF3ToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            if (Module1.speicherngesperrt == true)
            {
                speichernF3ToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Copies the password to the clipboard. Any failure, such as an empty password, which
        /// Clipboard.SetText rejects, or a clipboard locked by another program, is shown in the
        /// status bar and written to the log.
        /// </summary>
        private void toolStripMenuItem44_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Clipboard.SetText(tkpasswort.Text);
            }
            catch (Exception er)
            {
                status.Text = er.Message;
                Module1.log(er.Message);
            }
        }

        /// <summary>
        /// SelectAll before Paste makes the clipboard text replace the whole password instead of
        /// being inserted at the caret.
        /// </summary>
        private void toolStripMenuItem45_Click(object sender, EventArgs e)
        {
            tkpasswort.SelectAll();
            tkpasswort.Paste();
        }

        /// <summary>
        /// A menu entry for the same generate-and-confirm flow as the password button.
        /// </summary>
        private void passwortGenerierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btpw_Click(sender, e);
        }

        /// <summary>
        /// The same clipboard copy of the password as toolStripMenuItem44_Click, reached from
        /// another menu entry.
        /// </summary>
        private void toolStripMenuItem46_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Clipboard.SetText(tkpasswort.Text);
            }
            catch (Exception er)
            {
                status.Text = er.Message;
                Module1.log(er.Message);
            }
        }

        /// <summary>
        /// Copies the current customer name to the clipboard, with the same error reporting as the
        /// password copies.
        /// </summary>
        private void toolStripMenuItem47_Click(object sender, EventArgs e)
        {
            try
            {

                System.Windows.Forms.Clipboard.SetText(Profile.Text);
            }
            catch (Exception er)
            {
                status.Text = er.Message;
                Module1.log(er.Message);
            }

            
        }

        /// <summary>
        /// Clears the ping-address history. The drop-down list is always emptied; in local SQL mode
        /// with a server name set, every row of the PingIP table is deleted as well.
        /// </summary>
        private void verlaufLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SqlConnection verbindung;
            SqlDataReader reader = null;
            SqlCommand command;
            string sqlstmt;

            pingipadr.Items.Clear();

            if (einstellungendialog.sqlserver.Text.Length > 0)
            {
                if (Module1.sqllokal == 1)
                {

                    string verbindungsstring = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";

                    verbindung = null;

                    try
                    {
                        verbindung = new SqlConnection(verbindungsstring);
                        verbindung.Open();

                        command = verbindung.CreateCommand();
                        sqlstmt = "DELETE FROM PingIP";
                        command.CommandText = sqlstmt;

                        // ExecuteReader runs the DELETE; the reader it returns holds no rows and
                        // is closed in finally.
                        reader = command.ExecuteReader();

                    }
                    catch (SqlException err)
                    {
                        // A SqlException turns local SQL mode off in every place it is mirrored
                        // (settings checkbox, toolbar button, Module1.sqllokal) and disables the
                        // Profile box. Later handlers that check sqllokal then skip their database
                        // work until the mode is switched on again.
                        status.Text = "Datenbankfehler";
                        Module1.log("Datenbankfehler (PingIP löschen) " + err.Message);
                        einstellungendialog.bsqlserver.Checked = false;
                        toolStripButtonlocalsql.Checked = false;
                        Module1.sqllokal = 0;
                        Profile.Enabled = false;
                        

                        MessageBox.Show("Es ist kein SQL-Server verfügbar" + "\n" + "Datenbankanbindung wurde deaktiviert!" + "\n" + "Bitte MS-SQL 2005/2008 oder 2012 installieren oder manuell" + "\n" + "in den Einstellungen angeben" + "\n" + "Z.B: LOCALHOST\\SQLEXPRESS", "Fehler!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    }
                    catch (Exception err)
                    {
                        // Any other exception is only reported, and local SQL mode stays on.
                        status.Text = "Datenbankfehler";
                        Module1.log("Datenbankfehler (PingIP löschen) " + err.Message);
                    }
                    finally
                    {
                        // The null checks are needed because opening the connection or running the
                        // command can fail before reader or verbindung is assigned.
                        if (reader != null) reader.Close();
                        if (verbindung != null) verbindung.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Copies the customer folder path with the profile name appended once more to the
        /// clipboard. It first points userdir at that folder and saves the customer when userdir
        /// differs. Example: kundendatenpfad "K:\Kunden\" and profile "Kunde1" copy
        /// "K:\Kunden\Kunde1\Kunde1".
        /// </summary>
        private void toolStripMenuItem48_Click(object sender, EventArgs e)
        {
            // The settings path is joined directly to the profile name, so its own trailing
            // separator decides the path that is checked; nothing happens unless that folder
            // exists.
            if (einstellungendialog.kundendatenpfad.Text.Length > 0 && Directory.Exists(einstellungendialog.kundendatenpfad.Text + Profile.Text))
            {
                if (einstellungendialog.kundendatenpfad.Text + Profile.Text != userdir.Text)
                {
                    userdir.Text = einstellungendialog.kundendatenpfad.Text + Profile.Text;
                    status.Text = "Kundenpfad wurde automatisch erstellt";

                    // When the gn indicator is visible, it is swapped for the bl indicator before
                    // saving.
                    if (toolStripchangegn.Visible)
                    {
                        toolStripchangegn.Visible = false;
                        toolStripchangebl.Visible = true;
                    }

                    // savedata is called with the current profile name after userdir has changed,
                    // before anything is copied.
                    savedata(Profile.Text, false, false, true);
                }

                try
                {
                    string ordner = einstellungendialog.kundendatenpfad.Text + Profile.Text + "\\";
                    System.Windows.Forms.Clipboard.SetText(ordner + Profile.Text);
                }
                catch (Exception er)
                {
                    status.Text = er.Message;
                    Module1.log(er.Message);
                }
            }
        }

        /// <summary>
        /// Works like toolStripMenuItem48_Click but copies only the customer folder with a trailing
        /// backslash, e.g. "K:\Kunden\Kunde1\".
        /// </summary>
        private void toolStripMenuItem49_Click(object sender, EventArgs e)
        {
            if (einstellungendialog.kundendatenpfad.Text.Length > 0 && Directory.Exists(einstellungendialog.kundendatenpfad.Text + Profile.Text))
            {
                if (einstellungendialog.kundendatenpfad.Text + Profile.Text != userdir.Text)
                {
                    userdir.Text = einstellungendialog.kundendatenpfad.Text + Profile.Text;
                    status.Text = "Kundenpfad wurde automatisch erstellt";

                    if (toolStripchangegn.Visible)
                    {
                        toolStripchangegn.Visible = false;
                        toolStripchangebl.Visible = true;
                    }

                    savedata(Profile.Text, false, false, true);
                }
                try
                {
                    string ordner = einstellungendialog.kundendatenpfad.Text + Profile.Text + "\\";
                    System.Windows.Forms.Clipboard.SetText(ordner);
                }
                catch (Exception er)
                {
                    status.Text = er.Message;
                    Module1.log(er.Message);
                }
            }
        }


        /// <summary>
        /// Opens the repair-order form with allekunden set to true. Branch details are copied, and
        /// in local SQL mode both connection strings are built as in the single-customer handler.
        /// The order fields and the customer address are not reset here, so the form keeps whatever
        /// its controls last held.
        /// </summary>
        private void toolStripMenuItem50_Click(object sender, EventArgs e)
        {
            repauftragform.allekunden = true;

            repauftragform.niederlassung = einstellungendialog.niederlassung.Text;
            repauftragform.nlfax = einstellungendialog.nlfax.Text;
            repauftragform.nlort = einstellungendialog.nlort.Text;
            repauftragform.nlstrasse = einstellungendialog.nlstrasse.Text;
            repauftragform.nltelefon = einstellungendialog.nltelefon.Text;

            // The reachability check runs here whatever the local SQL mode, and once more inside
            // the branch before syncerreichbar is read.
            checkdatabasesync(false, true);

            if (Module1.sqllokal == 1)
            {
                checkdatabasesync(false, true);
                if (Module1.syncerreichbar == 1)
                {
                    repauftragform.usesqlserversync = true;
                }
                else
                {
                    repauftragform.usesqlserversync = false;
                }

                if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
                {
                    repauftragform.verbindungsstrsync = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";
                }
                else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
                {
                    repauftragform.verbindungsstrsync = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" +
        einstellungendialog.sauser.Text + ";Password=" +
        einstellungendialog.sapass.Text + ";Connect Timeout=30";
                }

                repauftragform.verbindungsstr = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=5";
                repauftragform.ShowDialog();
            }
        }

        /// <summary>
        /// Mirrors the customer folders with foldersync.exe once both paths are set. Process.Start
        /// returns at once, so this handler does not wait for the sync to finish.
        /// </summary>
        private void fileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (einstellungendialog.localkunden.Text.Length > 0 && einstellungendialog.remotekunden.Text.Length > 0)
                {
                    // Remove drops the last character of each path, e.g. "D:\Kunden\" becomes
                    // "D:\Kunden". The Length > 0 checks above keep Remove from being called with
                    // a start index of -1, which would throw.
                    string target = einstellungendialog.localkunden.Text.Remove(einstellungendialog.localkunden.Text.Length - 1, 1);
                    string source = einstellungendialog.remotekunden.Text.Remove(einstellungendialog.remotekunden.Text.Length - 1, 1);

                    // The local path comes first and the remote path second, each in double
                    // quotes, so a path with spaces stays a single argument.
                    processfoldersynckunden.StartInfo.Arguments = "\"" + target + "\" \"" + source + "\"";
                    processfoldersynckunden.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                    // foldersync.exe is given without a directory, so the usual lookup for a bare
                    // program name decides which file starts.
                    processfoldersynckunden.StartInfo.FileName = "foldersync.exe";


                    processfoldersynckunden.Start();
                }
            
            }
            catch (Exception er)
            {
                status.Text = er.Message;
                Module1.log(er.Message);
            }
        }

        /// <summary>
        /// Reports a finished customer-folder sync in the status bar and the log; the beep sounds
        /// only while the loud-mode button is visible.
        /// </summary>
        private void processfoldersync_Exited(object sender, EventArgs e)
        {
            status.Text = "Kundendatenpfad synchronisiert";
            Module1.log("Kundendatenpfad synchronisiert");
            if (toolStripButtonloud.Visible == true)
            {
                Console.Beep();
            }

        }

        /// <summary>
        /// Same pattern as the customer-folder sync, for the local and remote manual (Doku) paths,
        /// using its own Process object.
        /// </summary>
        private void dokupfadSynchronisierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (einstellungendialog.localdoku.Text.Length > 0 && einstellungendialog.remotedoku.Text.Length > 0)
                {
                    string target = einstellungendialog.localdoku.Text.Remove(einstellungendialog.localdoku.Text.Length - 1, 1);
                    string source = einstellungendialog.remotedoku.Text.Remove(einstellungendialog.remotedoku.Text.Length - 1, 1);

                    processsyncfolderdoku.StartInfo.Arguments = "\"" + target + "\" \"" + source + "\"";
                    processsyncfolderdoku.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                    processsyncfolderdoku.StartInfo.FileName = "foldersync.exe";
                    processsyncfolderdoku.Start();
                }
            }
            catch (Exception er)
            {
                status.Text = er.Message;
                Module1.log(er.Message);
            }
        }

        /// <summary>
        /// Same pattern again for the firmware paths, with a separate Process object so it can run
        /// alongside the other syncs.
        /// </summary>
        private void firmwarepfadSynchronisierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (einstellungendialog.localfirmware.Text.Length > 0 && einstellungendialog.remotefirmware.Text.Length > 0)
                {
                    string target = einstellungendialog.localfirmware.Text.Remove(einstellungendialog.localfirmware.Text.Length - 1, 1);
                    string source = einstellungendialog.remotefirmware.Text.Remove(einstellungendialog.remotefirmware.Text.Length - 1, 1);

                    processsyncfolderfirmware.StartInfo.Arguments = "\"" + target + "\" \"" + source + "\"";
                    processsyncfolderfirmware.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                    processsyncfolderfirmware.StartInfo.FileName = "foldersync.exe";
                    processsyncfolderfirmware.Start();
                }
            }
            catch (Exception er)
            {
                status.Text = er.Message;
                Module1.log(er.Message);
            }
        }


        /// <summary>
        /// Completion message for the manual-folder sync; like the other sync handlers, it beeps
        /// only while toolStripButtonloud is visible.
        /// </summary>
        private void processsyncfolderdoku_Exited(object sender, EventArgs e)
        {
            status.Text = "Handbücherdatenpfad synchronisiert";
            Module1.log("Handbücherpfad synchronisiert");
            if (toolStripButtonloud.Visible == true)
            {
                Console.Beep();
            }
        }

        /// <summary>
        /// Completion message for the firmware-folder sync, with the same optional beep.
        /// </summary>
        private void processsyncfolderfirmware_Exited(object sender, EventArgs e)
        {
            status.Text = "Firmwaredatenpfad synchronisiert";
            Module1.log("Firmwaredatenpfad synchronisiert");
            if (toolStripButtonloud.Visible == true)
            {
                Console.Beep();
            }
        }

        /// <summary>
        /// Enables the menu item on hover only when both manual paths are configured, so the user
        /// can see before clicking whether the item would do anything; the click handler checks the
        /// same condition itself.
        /// </summary>
        private void dokupfadSynchronisierenToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            if (einstellungendialog.localdoku.Text.Length == 0 || einstellungendialog.remotedoku.Text.Length == 0)
            {
                dokupfadSynchronisierenToolStripMenuItem.Enabled = false;
            }
            else
            {
                dokupfadSynchronisierenToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Same hover check for the customer-folder paths.
        /// </summary>
        private void fileToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            if (einstellungendialog.localkunden.Text.Length == 0 || einstellungendialog.remotekunden.Text.Length == 0)
            {
                fileToolStripMenuItem.Enabled = false;
            }
            else
            {
                fileToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Same hover check for the firmware paths.
        /// </summary>
        private void firmwarepfadSynchronisierenToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            if (einstellungendialog.localfirmware.Text.Length == 0 || einstellungendialog.remotefirmware.Text.Length == 0)
            {
                firmwarepfadSynchronisierenToolStripMenuItem.Enabled = false;
            }
            else
            {
                firmwarepfadSynchronisierenToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Starts every folder sync in turn. Process.Start does not wait, so the external syncs run
        /// side by side. The customer, manual and firmware handlers catch their own exceptions, so
        /// a failure in one of them does not stop the later calls.
        /// </summary>
        private void allePfadeSynchronisierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileToolStripMenuItem_Click(sender, e);
            dokupfadSynchronisierenToolStripMenuItem_Click(sender, e);
            firmwarepfadSynchronisierenToolStripMenuItem_Click(sender, e);
            konfigurationstoolspfadSynchronisierenToolStripMenuItem_Click(sender, e);
            sonstProgrammepfadSynchronisierenToolStripMenuItem_Click(sender, e);
            eigenenPfadSynchronisierenToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Refreshes the context menu's captions and tooltips from the current profile name and
        /// userdir each time the menu opens, so they name the customer currently shown.
        /// </summary>
        private void contextProfil_Opening(object sender, CancelEventArgs e)
        {
            toolStripMenuItem48.ToolTipText = userdir.Text + "\\" + Profile.Text;
            toolStripMenuItem49.ToolTipText = userdir.Text + "\\";
            toolStripMenuItem47.ToolTipText = Profile.Text;

            suchenToolStripMenuItem1.Text = "\"" + Profile.Text + "\" suchen (filtern)";
            suchenToolStripMenuItem1.ToolTipText = "Kundennamen mit Inhalt: \"" + Profile.Text + "\" suchen und anzeigen\n\nSuche in:\nBemerkungen\nKundenname\nTelefonnummer\nTK-Anlagentyp\nServername";
            umbenennenToolStripMenuItem.Text = Profile.Text + " umbenennen";
            umbenennenToolStripMenuItem.ToolTipText = "Kunde " + Profile.Text + " umbenennen";
        }

        /// <summary>
        /// Same hover check for the configuration-tools paths.
        /// </summary>
        private void konfigurationstoolspfadSynchronisierenToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            if (einstellungendialog.localtools.Text.Length == 0 || einstellungendialog.remotetools.Text.Length == 0)
            {
                konfigurationstoolspfadSynchronisierenToolStripMenuItem.Enabled = false;
            }
            else
            {
                konfigurationstoolspfadSynchronisierenToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Same hover check for the other-programs paths.
        /// </summary>
        private void sonstProgrammepfadSynchronisierenToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            if (einstellungendialog.localsonsttools.Text.Length == 0 || einstellungendialog.remotesonsttools.Text.Length == 0)
            {
                sonstProgrammepfadSynchronisierenToolStripMenuItem.Enabled = false;
            }
            else
            {
                sonstProgrammepfadSynchronisierenToolStripMenuItem.Enabled = true;
            }
        }

    }
}

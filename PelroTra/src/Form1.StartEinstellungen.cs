namespace PelroTra
{
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Start sequence. The program and user values come first, because loadregsettings already
        /// uses APPdataIPKonfig and the current directory. loadregsettings loads the profile and,
        /// through loaddata, the last customer. Then the lists are read as the reload in
        /// toolStripButtonlocalsql_Click does, and TAPI and the sync timers are started.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // The program folder, which every SetCurrentDirectory(path) returns to.
            path = Application.StartupPath;
            Directory.SetCurrentDirectory(path);
            einstellungendialog.progpfad.Text = path;
            // Mono's text boxes show their own menu unless ContextMenu is set, even to null: then the
            // fields' menus (copy, paste, ping, ...) open on a right click.
            foreach (TextBoxBase feld in new TextBoxBase[] { netmask, gateway, dns, wins, proxyadr, iptk, ipmgw, fwnr, tkpasswort, Bemerkungen, serverip1, serverip2, serverip3, serverip4, serverip5, serverip6 })
            {
                feld.ContextMenu = null;
            }
            // Both folders end with a separator, since the code appends file names directly.
            einstellungendialog.APPdata.Text = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar;
            // The shared IPKonfig folder, the one the log and repauftrag.jpg are read from.
            einstellungendialog.APPdataIPKonfig.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IPKonfig") + Path.DirectorySeparatorChar;
            try
            {
                Directory.CreateDirectory(einstellungendialog.APPdataIPKonfig.Text);
            }
            catch (Exception ex)
            {
                Module1.log("AppDataIPKonfig nicht anlegbar: " + ex.Message);
            }
            // The empty workbook templates shipped beside the program, which the Mappen menu copies.
            foreach (string vorlage in new string[] { "kunde-leer.xlsm", "kunde-leer.vsdm" })
            {
                if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, vorlage)) && !File.Exists(einstellungendialog.APPdataIPKonfig.Text + vorlage))
                {
                    try
                    {
                        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, vorlage), einstellungendialog.APPdataIPKonfig.Text + vorlage);
                    }
                    catch (Exception ex)
                    {
                        Module1.log(vorlage + " nicht kopierbar: " + ex.Message);
                    }
                }
            }
            einstellungendialog.username.Text = Environment.UserName;
            einstellungendialog.pcname.Text = Environment.MachineName;
            einstellungendialog.osversion.Text = Environment.OSVersion.ToString();
            einstellungendialog.netversion.Text = Environment.Version.ToString();
            // The adapters setip_Click can set, the same kinds timersyncblink shows.
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet || ni.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                {
                    schnittstelle.Items.Add(ni.Name);
                }
            }

            loadregsettings("", true);
            ToolsEinlesen();
            KundenEinlesen("");
            PingIPEinlesen();
            RASEinlesen();
            if (einstellungendialog.usetapi.Checked)
            {
                tapiini();
            }

            timer1.Start();
            timersyncblink.Start();
            if (!backgroundWorkercheckdatabasesync.IsBusy)
            {
                backgroundWorkercheckdatabasesync.RunWorkerAsync();
            }
            // With autoupdate on, the update check, news, links and tool versions come at the
            // start, not only at timer1's first tick an hour later.
            if (autoupdateToolStripMenuItem.Checked)
            {
                backgroundWorkerupdownsupporter.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Writes what loadregsettings reads, under the same key: the Settings key itself for
        /// "Default", otherwise its subkey named after the profile. An empty profil means the profile
        /// shown in userprofil. Values that loadregsettings casts to int are DWORDs, all others
        /// strings. CAPIsaved is left to loadregsettings. Every caller passes false as the second
        /// argument, which changes nothing here.
        /// </summary>
        private void saveregsettings(string profil, bool kundeladen)
        {
            RegistryKey Regkey1 = null;
            if (profil.Length == 0)
            {
                profil = userprofil.Text;
            }
            if (profil.Length == 0 || profil == "Default")
            {
                Regkey1 = Registry.CurrentUser.CreateSubKey("Software\\tallevio\\ipkonfig31\\CurrentVersion\\Settings");
            }
            else
            {
                Regkey1 = Registry.CurrentUser.CreateSubKey("Software\\tallevio\\ipkonfig31\\CurrentVersion\\Settings\\" + profil);
            }
            try
            {
                Regkey1.SetValue("kundendatenpfad", einstellungendialog.kundendatenpfad.Text, RegistryValueKind.String);
                Regkey1.SetValue("sqlserver", einstellungendialog.sqlserver.Text, RegistryValueKind.String);
                Regkey1.SetValue("sqlserversync", einstellungendialog.sqlserversync.Text, RegistryValueKind.String);
                Regkey1.SetValue("vpnautoconn", einstellungendialog.vpnautoconn.Checked ? 1 : 0, RegistryValueKind.DWord);
                Regkey1.SetValue("set_proxy", einstellungendialog.set_proxy.Checked ? 1 : 0, RegistryValueKind.DWord);
                Regkey1.SetValue("sound", Module1.ton ? 1 : 0, RegistryValueKind.DWord);
                Regkey1.SetValue("bdfueroute", routeBeiDFÜVerbindungToolStripMenuItem.Checked ? 1 : 0, RegistryValueKind.DWord);
                Regkey1.SetValue("usesqlserver", einstellungendialog.bsqlserver.Checked ? 1 : 0, RegistryValueKind.DWord);
                // loadregsettings unchecks pwcheck only for this value; an empty one leaves it on.
                Regkey1.SetValue("pwcheck", einstellungendialog.pwcheck.Checked ? "" : Module1.mx("<SECRET_SALT>" + "<PWCHECK_SECRET>"), RegistryValueKind.String);
                Regkey1.SetValue("sqlserversyncauth", einstellungendialog.sqlserversyncauth.Text, RegistryValueKind.String);
                Regkey1.SetValue("remotekunden", einstellungendialog.remotekunden.Text, RegistryValueKind.String);
                Regkey1.SetValue("localdoku", einstellungendialog.localdoku.Text, RegistryValueKind.String);
                Regkey1.SetValue("remotedoku", einstellungendialog.remotedoku.Text, RegistryValueKind.String);
                Regkey1.SetValue("localfirmware", einstellungendialog.localfirmware.Text, RegistryValueKind.String);
                Regkey1.SetValue("remotefirmware", einstellungendialog.remotefirmware.Text, RegistryValueKind.String);
                Regkey1.SetValue("localtools", einstellungendialog.localtools.Text, RegistryValueKind.String);
                Regkey1.SetValue("remotetools", einstellungendialog.remotetools.Text, RegistryValueKind.String);
                Regkey1.SetValue("localsonsttools", einstellungendialog.localsonsttools.Text, RegistryValueKind.String);
                Regkey1.SetValue("remotesonsttools", einstellungendialog.remotesonsttools.Text, RegistryValueKind.String);
                Regkey1.SetValue("selfpfad", einstellungendialog.selfpfad.Text, RegistryValueKind.String);
                Regkey1.SetValue("lokalself", einstellungendialog.lokalself.Text, RegistryValueKind.String);
                Regkey1.SetValue("remoteself", einstellungendialog.remoteself.Text, RegistryValueKind.String);
                Regkey1.SetValue("dominosrv", einstellungendialog.dominosrv.Text, RegistryValueKind.String);
                Regkey1.SetValue("dominopass", einstellungendialog.dominopass.Text, RegistryValueKind.String);
                Regkey1.SetValue("vpnconnection", einstellungendialog.vpnconnection.Text, RegistryValueKind.String);
                Regkey1.SetValue("vpnuser", einstellungendialog.vpnuser.Text, RegistryValueKind.String);
                Regkey1.SetValue("vpnpass", einstellungendialog.vpnpass.Text, RegistryValueKind.String);
                Regkey1.SetValue("tvlink", einstellungendialog.tvlink.Text, RegistryValueKind.String);
                Regkey1.SetValue("capitreiber", einstellungendialog.capitreiber.Text, RegistryValueKind.String);
                // The licence key is written back as loadregsettings put it into the info dialog.
                Regkey1.SetValue("lizenz", infodialog.lizenzkey.Text, RegistryValueKind.String);
                Regkey1.SetValue("BestellAdresse", einstellungendialog.bestelladresse.Text, RegistryValueKind.String);
                Regkey1.SetValue("Standardprofil", einstellungendialog.stdProfil.Text, RegistryValueKind.String);
                Regkey1.SetValue("TapiLeitung", einstellungendialog.tapiltg.Text, RegistryValueKind.String);
                Regkey1.SetValue("Passwortlaenge-TKAnlage", einstellungendialog.tkpwmanz.Text, RegistryValueKind.String);
                Regkey1.SetValue("Masterpasswort", masterpw, RegistryValueKind.String);
                Regkey1.SetValue("sauser", einstellungendialog.sauser.Text, RegistryValueKind.String);
                Regkey1.SetValue("sapass", einstellungendialog.sapass.Text, RegistryValueKind.String);
                // The running version; loadregsettings opens the help when it differs next time.
                Regkey1.SetValue("Version", infodialog.versionsinfo.Text, RegistryValueKind.String);
                Regkey1.SetValue("VNCpfad", einstellungendialog.vncpfad.Text, RegistryValueKind.String);
                Regkey1.SetValue("VPNpfad", einstellungendialog.vpnpfad.Text, RegistryValueKind.String);
                Regkey1.SetValue("Amtprefix", einstellungendialog.amtprefix.Text, RegistryValueKind.String);
                Regkey1.SetValue("Mailserver", einstellungendialog.mailsrv.Text, RegistryValueKind.String);
                Regkey1.SetValue("MailserverUser", einstellungendialog.smtpuser.Text, RegistryValueKind.String);
                Regkey1.SetValue("MailserverPasswort", einstellungendialog.smtppass.Text, RegistryValueKind.String);
                Regkey1.SetValue("EMailAdresse", einstellungendialog.fromadr.Text, RegistryValueKind.String);
                Regkey1.SetValue("Niederlassung", einstellungendialog.niederlassung.Text, RegistryValueKind.String);
                Regkey1.SetValue("Niederlassung_Strasse", einstellungendialog.nlstrasse.Text, RegistryValueKind.String);
                Regkey1.SetValue("Niederlassung_Ort", einstellungendialog.nlort.Text, RegistryValueKind.String);
                Regkey1.SetValue("Niederlassung_Telefon", einstellungendialog.nltelefon.Text, RegistryValueKind.String);
                Regkey1.SetValue("Niederlassung_Fax", einstellungendialog.nlfax.Text, RegistryValueKind.String);
                Regkey1.SetValue("Kunden-Changes", toolStripStatusLabelchanges.Text, RegistryValueKind.String);
                Regkey1.SetValue("EMailSignatur", einstellungendialog.Signatur.Text, RegistryValueKind.String);
                Regkey1.SetValue("tvpfad", einstellungendialog.tvpfad.Text, RegistryValueKind.String);
                // The current customer, loaded again at the next start.
                Regkey1.SetValue("Profil", Profile.Text, RegistryValueKind.String);
                Regkey1.SetValue("AmtprefixCAPI", einstellungendialog.amtprefixcapi.Text, RegistryValueKind.String);
                Regkey1.SetValue("autoupdate", autoupdateToolStripMenuItem.Checked ? 1 : 0, RegistryValueKind.DWord);
                Regkey1.SetValue("vtapi", einstellungendialog.vtapi.Checked ? 1 : 0, RegistryValueKind.DWord);
                Regkey1.SetValue("Amtprefixb", einstellungendialog.amtprefixb.Checked ? 1 : 0, RegistryValueKind.DWord);
                Regkey1.SetValue("amtprefixcapib", einstellungendialog.amtprefixcapib.Checked ? 1 : 0, RegistryValueKind.DWord);
                Regkey1.SetValue("lnaddipkonfigopen", einstellungendialog.lnaddipkonfigopen.Checked ? 1 : 0, RegistryValueKind.DWord);
                Regkey1.SetValue("KontextTAB", kontextBeiTABWechselToolStripMenuItem.Checked ? 1 : 0, RegistryValueKind.DWord);
                Regkey1.SetValue("usetapi", einstellungendialog.usetapi.Checked ? 1 : 0, RegistryValueKind.DWord);
                Regkey1.SetValue("VCAPI", Module1.vcapi, RegistryValueKind.DWord);
                Regkey1.SetValue("ontop", allwaysOnTop.Checked ? 1 : 0, RegistryValueKind.DWord);
                Regkey1.SetValue("viewkey", Module1.viewkey, RegistryValueKind.DWord);
                Regkey1.SetValue("x", Location.X, RegistryValueKind.DWord);
                Regkey1.SetValue("y", Location.Y, RegistryValueKind.DWord);
            }
            finally
            {
                Regkey1.Close();
            }
        }

        /// <summary>
        /// Applies the customer's network settings to the adapter chosen in schnittstelle with the
        /// system's own tool netsh: DHCP, or the fixed address, mask, gateway and DNS server, and the
        /// WINS server. Each netsh call is waited for; the first one that fails stops the rest.
        /// </summary>
        private void setip_Click(object sender, EventArgs e)
        {
            IPAddress geprueft;
            List<string> befehle = new List<string>();
            string name = "name=\"" + schnittstelle.Text.Replace("\"", "") + "\"";
            if (schnittstelle.Text.Length == 0)
            {
                status.Text = "Keine Schnittstelle ausgewählt";
                return;
            }
            if (dhcp.Checked)
            {
                befehle.Add("interface ip set address " + name + " source=dhcp");
                befehle.Add("interface ip set dns " + name + " source=dhcp");
            }
            else
            {
                if (!IPAddress.TryParse(pcip.Text, out geprueft) || !IPAddress.TryParse(netmask.Text, out geprueft)
                    || (gateway.Text.Length > 0 && !IPAddress.TryParse(gateway.Text, out geprueft))
                    || (dns.Text.Length > 0 && !IPAddress.TryParse(dns.Text, out geprueft)))
                {
                    status.Text = "Ungültige IP-Angaben";
                    return;
                }
                befehle.Add("interface ip set address " + name + " static " + pcip.Text + " " + netmask.Text + (gateway.Text.Length > 0 ? " " + gateway.Text + " 1" : ""));
                befehle.Add("interface ip set dns " + name + " static " + (dns.Text.Length > 0 ? dns.Text : "none"));
            }
            // WINS stays editable in DHCP mode (see loaddata), so a WINS entry is set in both modes.
            if (wins.Text.Length > 0)
            {
                if (!IPAddress.TryParse(wins.Text, out geprueft))
                {
                    status.Text = "Ungültige WINS-Adresse";
                    return;
                }
                befehle.Add("interface ip set wins " + name + " static " + wins.Text);
            }
            else
            {
                befehle.Add("interface ip set wins " + name + (dhcp.Checked ? " source=dhcp" : " static none"));
            }
            try
            {
                foreach (string befehl in befehle)
                {
                    ProcessStartInfo netshinfo = new ProcessStartInfo("netsh", befehl);
                    netshinfo.UseShellExecute = false;
                    netshinfo.CreateNoWindow = true;
                    using (Process netsh = Process.Start(netshinfo))
                    {
                        netsh.WaitForExit();
                        if (netsh.ExitCode != 0)
                        {
                            throw new Exception("netsh " + befehl + " endete mit " + netsh.ExitCode);
                        }
                    }
                }
                status.Text = "IP-Einstellungen für " + schnittstelle.Text + " gesetzt";
                Module1.log(status.Text);
            }
            catch (Exception ex)
            {
                status.Text = "IP-Einstellungen setzen nicht möglich";
                Module1.log("IP-Einstellungen setzen nicht möglich: " + ex.Message);
            }
        }

        /// <summary>
        /// Searches the customers for the text in suchtext (button2 turns red while a search
        /// result is listed; KundenEinlesen turns it black again).
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (suchtext.Text.Length > 0)
            {
                finddatasql(suchtext.Text, false);
            }
        }

        /// <summary>
        /// Ends a search: lists all customers again and enables button2, which the search menu
        /// disables.
        /// </summary>
        private void profilereload_Click(object sender, EventArgs e)
        {
            KundenEinlesen("");
            button2.Enabled = true;
        }

        /// <summary>
        /// Adds the route to the customer network stored for this PC (net, mask, gateway; "-p"
        /// keeps it after a reboot), as routadd_Click does for the route fields.
        /// </summary>
        private void addroutemypc_Click(object sender, EventArgs e)
        {
            IPAddress geprueft;
            if (!IPAddress.TryParse(destnetmypc.Text, out geprueft) || !IPAddress.TryParse(destmaskmypc.Text, out geprueft) || !IPAddress.TryParse(routegwmypc.Text, out geprueft))
            {
                status.Text = "Ungültige Routenangaben";
                return;
            }
            try
            {
                Process.Start("route", "add " + destnetmypc.Text + " mask " + destmaskmypc.Text + " " + routegwmypc.Text + (routepermmypc.Checked ? " -p" : ""));
                status.Text = "Route zu " + destnetmypc.Text + " über " + routegwmypc.Text + " gesetzt";
                Module1.log(status.Text);
            }
            catch (Exception ex)
            {
                status.Text = "Route setzen nicht möglich";
                Module1.log("Route setzen nicht möglich: " + ex.Message);
            }
        }

        /// <summary>
        /// Dials the customer's dial-up entry (dfuecon, one of the rasphone.pbk entries RASEinlesen
        /// lists) with its user and password, and with the number in rasnr unless the entry's own
        /// number is to be used. dfueverbindung keeps the entry for btdfuetrennen_Click;
        /// processdfuestart_Exited then shows that button and adds the route if wanted.
        /// </summary>
        private void btdfueoeffnen_Click(object sender, EventArgs e)
        {
            if (dfuecon.Text.Length > 0)
            {
                dfueverbindung = dfuecon.Text;
                processdfuestart.StartInfo.Arguments = "\"" + dfueverbindung.Replace("\"", "") + "\" " + dfueuser.Text + " " + dfuepass.Text
                    + (!dfuernr.Checked && rasnr.Text.Length > 0 ? " /phone:" + rasnr.Text : "");
                processdfuestart.Start();
                status.Text = "DFÜ-Verbindung " + dfueverbindung + " wird hergestellt";
                Module1.log(status.Text);
            }
        }

        /// <summary>
        /// Synchronises the customer's folder with its folder on the server, which
        /// backgroundWorkerchecksyncpfad found (foldersyncbt is shown only then);
        /// processfoldersynckd_Exited reports the end.
        /// </summary>
        private void foldersyncbt_Click(object sender, EventArgs e)
        {
            processfoldersynckd.StartInfo.Arguments = "\"" + userdir.Text + "\" \"" + einstellungendialog.remotekunden.Text + Profile.Text + "\"";
            processfoldersynckd.Start();
        }

        /// <summary>
        /// Keeps the settings, the window position and the current customer for the next start.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            saveregsettings("", false);
        }

        /// <summary>
        /// Opens the VPN the sync server is reached through. A configured VPN client program is
        /// started; otherwise the VPN connection is dialled with the system's rasdial, user and
        /// password, and waited for (at most a minute), so that the callers' sync check that
        /// follows finds it up. Callers also run on worker threads, so the status line is only
        /// written from the UI thread.
        /// </summary>
        private void btnvpnclient_Click(object sender, EventArgs e)
        {
            string meldung;
            try
            {
                if (einstellungendialog.vpnpfad.Text.Length > 0 && File.Exists(einstellungendialog.vpnpfad.Text))
                {
                    Process.Start(einstellungendialog.vpnpfad.Text);
                    meldung = "VPN-Client gestartet";
                }
                else if (einstellungendialog.vpnconnection.Text.Length > 0)
                {
                    ProcessStartInfo vpninfo = new ProcessStartInfo("rasdial", "\"" + einstellungendialog.vpnconnection.Text.Replace("\"", "") + "\" "
                        + einstellungendialog.vpnuser.Text + " " + einstellungendialog.vpnpass.Text);
                    vpninfo.UseShellExecute = false;
                    vpninfo.CreateNoWindow = true;
                    using (Process rasdial = Process.Start(vpninfo))
                    {
                        if (rasdial.WaitForExit(60000) && rasdial.ExitCode == 0)
                        {
                            meldung = "VPN-Verbindung " + einstellungendialog.vpnconnection.Text + " hergestellt";
                        }
                        else
                        {
                            meldung = "VPN-Verbindung " + einstellungendialog.vpnconnection.Text + " nicht hergestellt";
                        }
                    }
                }
                else
                {
                    meldung = "Kein VPN eingestellt";
                }
            }
            catch (Exception ex)
            {
                meldung = "VPN-Verbindung nicht möglich: " + ex.Message;
            }
            Module1.log(meldung);
            if (!InvokeRequired)
            {
                status.Text = meldung;
            }
        }

        /// <summary>
        /// A profile name typed into userprofil is taken with Enter: a new name is listed, and
        /// selecting it saves the current profile and loads (and so creates) the typed one.
        /// </summary>
        private void userprofil_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && userprofil.Text.Length > 0)
            {
                int i = userprofil.FindStringExact(userprofil.Text);
                userprofil.SelectedIndex = i >= 0 ? i : userprofil.Items.Add(userprofil.Text);
            }
        }

        /// <summary>
        /// Choosing a customer in the list hands it to the tray menu's box, whose
        /// SelectedIndexChanged saves the previous customer and loads this one.
        /// </summary>
        private void Profile_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (Profile.SelectedItem != null)
            {
                msprofile.Text = Profile.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// The unsaved-change marker for the customer fields that have no handler of their own, as
        /// the other fields' handlers set it (address, contact, network, dial-up, route, counts).
        /// </summary>
        private void kundenfeld_Changed(object sender, EventArgs e)
        {
            status.Text = "Kundendaten geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        /// <summary>
        /// Opens the settings dialog; OK stores its values in the current profile. The tools the
        /// dialog added or deleted are already in the database, so the lists are read again.
        /// </summary>
        private void einstellungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is reused: a cancel gives its fields back what they held when it was opened.
            Dictionary<Control, object> vorher = new Dictionary<Control, object>();
            einstellungsfelder(einstellungendialog, vorher);
            if (einstellungendialog.ShowDialog() == DialogResult.OK)
            {
                saveregsettings("", false);
                // A line chosen (or TAPI switched on) in the settings is opened at once, as at the start.
                if (einstellungendialog.usetapi.Checked)
                {
                    tapiini();
                }
            }
            else
            {
                foreach (KeyValuePair<Control, object> feld in vorher)
                {
                    if (feld.Key is CheckBox && ((CheckBox)feld.Key).Checked != (bool)feld.Value)
                        ((CheckBox)feld.Key).Checked = (bool)feld.Value;
                    else if (!(feld.Key is CheckBox) && feld.Key.Text != (string)feld.Value)
                        feld.Key.Text = (string)feld.Value;
                }
            }
            ToolsEinlesen();
        }

        /// <summary>
        /// Collects the text of each text and combo box below the control, and the state of each
        /// check box.
        /// </summary>
        private static void einstellungsfelder(Control control, Dictionary<Control, object> werte)
        {
            foreach (Control feld in control.Controls)
            {
                if (feld is CheckBox)
                    werte[feld] = ((CheckBox)feld).Checked;
                else if (feld is TextBoxBase || feld is ComboBox)
                    werte[feld] = feld.Text;
                einstellungsfelder(feld, werte);
            }
        }

        /// <summary>
        /// Hilfe → Info: versions, licence key and locking id, change log and news.
        /// </summary>
        private void infoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            infodialog.ShowDialog();
        }
    }
}

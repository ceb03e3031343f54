using System;

namespace PelroTra
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        void loadregsettings(string profil, bool kundeladen)
        {
            Microsoft.Win32.RegistryKey Key1 = null;
            string @string;
            Microsoft.Win32.RegistryKey REGKEY = null;
            Microsoft.Win32.RegistryKey Regkey1;
            string[] sKeyNames = null;
            Key1 = null;
            Regkey1 = null;
            Exception err = null;
            @string = null;
            System.Data.DataTable dt = null;
            System.Collections.IEnumerator enumerator = null;
            System.Data.DataRow dr = null;
            string instanz = null;
            EventArgs e = null;
            object sender = null;

            REGKEY = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\tallevio\\ipkonfig31\\CurrentVersion\\Settings");

            // Profilnamen ggf. laden
            if (profil.Length == 0)
            {
                userprofil.Text = REGKEY.GetValue("userprofil", "Default").ToString();

                sKeyNames = REGKEY.GetSubKeyNames();
                userprofil.Items.Clear();
                userprofil.Items.Add("Default");
                for (int i = 0; i < sKeyNames.Length; i++)
                {
                    userprofil.Items.Add(sKeyNames[i]);
                }

            }
            else
            {
                userprofil.Text = profil;
            }

            REGKEY.Close();

            if (userprofil.Text.Length < 1)
            {
                userprofil.Text = "Default";
            }

            if (userprofil.Text == "Default")
            {
                Regkey1 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\tallevio\\ipkonfig31\\CurrentVersion\\Settings");
            }
            else
            {
                Regkey1 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(("Software\\tallevio\\ipkonfig31\\CurrentVersion\\Settings\\" + userprofil.Text));
            }
            letztesuserprofil = userprofil.Text;

            ////VCAPI-Server-Adresse
            try
            {
                Key1 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Shamrock\CapiServ");
                einstellungendialog.vcapiadr.Text = Key1.GetValue("server", "").ToString();
                Key1.Close();
            }
            catch (Exception ee)
            {
                err = ee;
                status.Text = "Kein Zugriff auf SOFTWARE\\Shamrock\\CapiServ";
                Module1.my("Kein Zugriff auf SOFTWARE\\Shamrock\\CapiServ" + err.Message);
            }

            //VCAPI-Tool setzen

            int cpsaved = (int)Regkey1.GetValue("CAPIsaved", 0);
            if ((einstellungendialog.vcapiadr.Text.Length == 0) && (cpsaved == 0)
                && !System.IO.File.Exists(einstellungendialog.APPdataIPKonfig.Text + "capi2032.orginal"))
            {
                if (System.IO.File.Exists(System.Environment.SystemDirectory + "\\capi2032.dll"))
                {
                    System.IO.File.Copy(System.Environment.SystemDirectory + "\\capi2032.dll",
                        einstellungendialog.APPdataIPKonfig.Text + "capi2032.orginal", true);
                    Regkey1.SetValue("CAPIsaved", 1, Microsoft.Win32.RegistryValueKind.DWord);
                }
                vcapitool.Visible = false;
            }
            else
            {
                vcapitool.Visible = true;
            }

            //Kundendatenpfad
            einstellungendialog.kundendatenpfad.Text = Regkey1.GetValue("kundendatenpfad",
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\IPKonfig\Kundendaten\").ToString();
            try
            {
                using (System.IO.File.Create(einstellungendialog.kundendatenpfad.Text + "test.tmp"))
                {
                }
            }
            catch (Exception ee)
            {
                err = ee;
                System.Windows.Forms.MessageBox.Show("Kundendatenpfad nicht erreichbar!\nBitte auswählen\n" + err.Message, "Fehler!",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                if (datenfolderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    einstellungendialog.kundendatenpfad.Text = datenfolderBrowserDialog.SelectedPath + "\\";
                    einstellungendialog.localkunden.Text = datenfolderBrowserDialog.SelectedPath + "\\";
                }
            }
            einstellungendialog.localkunden.Text = einstellungendialog.kundendatenpfad.Text;

            //SQL-Server-Namen
            einstellungendialog.sqlserver.Text = Regkey1.GetValue("sqlserver", "").ToString();
            einstellungendialog.sqlserversync.Text = Regkey1.GetValue("sqlserversync", "").ToString();

            //VPN automatisch verbinden
            if ((int)Regkey1.GetValue("vpnautoconn", 0) == 1)
            {
                einstellungendialog.vpnautoconn.Checked = true;
            }
            else
            {
                einstellungendialog.vpnautoconn.Checked = false;
            }

            //Proxy setzen
            if ((int)Regkey1.GetValue("set_proxy", 0) == 1)
            {
                einstellungendialog.set_proxy.Checked = true;
            }
            else
            {
                einstellungendialog.set_proxy.Checked = false;
            }

            //Soundkonfigurationslewel
            if ((int)Regkey1.GetValue("sound", 1) == 1)
            {
                toolStripButtonloud.Visible = true;
                toolStripButtonmute.Visible = false;
                Module1.ff = true;
            }
            else
            {
                toolStripButtonloud.Visible = false;
                toolStripButtonmute.Visible = true;
                Module1.ff = false;
            }

            //Route-on-DfÜ-Option
            Module1.hp = (int)Regkey1.GetValue("bdfueroute", 0);
            if (Module1.hp == 1)
            {
                routeBeiDFÜVerbindungToolStripMenuItem.Checked = true;
            }
            else
            {
                routeBeiDFÜVerbindungToolStripMenuItem.Checked = false;
            }

            //USE-SQL-Server-Option
            Module1.gp = (int)Regkey1.GetValue("usesqlserver", 0);
            if (Module1.gp == 1)
            {
                einstellungendialog.bsqlserver.Checked = true;
                toolStripButtonlocalsql.Checked = true;
            }
            else
            {
                einstellungendialog.bsqlserver.Checked = false;
                toolStripButtonlocalsql.Checked = false;
            }

            //Passwort-Überprüfung
            @string = (string)Regkey1.GetValue("pwcheck", "");
            if (@string.Length > 0)
            {
                if (@string == Module1.mx("<SECRET_SALT>" + "<PWCHECK_SECRET>"))
                {
                    einstellungendialog.pwcheck.Checked = false;
                }
                else
                {
                    einstellungendialog.pwcheck.Checked = true;
                }
            }

            //SQL-Server
            //SQL-Server suchen

            if ((einstellungendialog.sqlserver.Text.Length < 1) && (Module1.gp == 1))
            {
                status.Text = "Suche SQL-Server";
                if (einstellungendialog.sqlserver.Items.Count < 1)
                {
                    dt = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();
                    try
                    {
                        for (enumerator = dt.Rows.GetEnumerator(); enumerator.MoveNext(); )
                        {
                            dr = ((System.Data.DataRow)enumerator.Current);
                            instanz = System.Convert.ToString(dr["ServerName"]);
                            if ((dr["InstanceName"] != System.DBNull.Value))
                            {
                                instanz = instanz + string.Format("\\{0}", dr["InstanceName"]);
                                einstellungendialog.sqlserver.Items.Add(instanz);
                                einstellungendialog.sqlserversync.Items.Add(instanz);
                                einstellungendialog.sqlserver.Text = instanz;
                            }
                        }
                    }
                    finally
                    {
                        System.IDisposable disposable;
                        if (((disposable = (enumerator as System.IDisposable)) != null))
                        {
                            disposable.Dispose();
                        }
                    }
                }
            }

            if (einstellungendialog.sqlserver.Text.Length < 1)
            {
                System.Windows.Forms.MessageBox.Show("Es ist kein SQL-Server verfügbar\nDatenbankanbindung wurde deaktiviert" +
                    "\nBitte MS-SQL 2005/2008 oder 2012 installieren oder manuell\nin den Einstellungen angeben\nZ.B: LOCALHOST\\SQLEXPRESS", "Fehler!",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                einstellungendialog.bsqlserver.Checked = false;
                toolStripButtonlocalsql.Checked = false;
                Module1.gp = 0;
            }

            einstellungendialog.sqlserversyncauth.Text = Regkey1.GetValue("sqlserversyncauth", "").ToString();
            einstellungendialog.remotekunden.Text = Regkey1.GetValue("remotekunden", "").ToString();
            einstellungendialog.localdoku.Text = Regkey1.GetValue("localdoku",
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\IPKonfig\Dokumentation\").ToString();

            if (einstellungendialog.localdoku.Text.Length > 0)
            {
                if (!System.IO.Directory.Exists(einstellungendialog.localdoku.Text))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(einstellungendialog.localdoku.Text);
                    }
                    catch (Exception)
                    {

                    }
                }
            }

            einstellungendialog.remotedoku.Text = Regkey1.GetValue("remotedoku", "").ToString();
            einstellungendialog.localfirmware.Text = Regkey1.GetValue("localfirmware",
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\IPKonfig\Firmware\").ToString();

            if (einstellungendialog.localfirmware.Text.Length > 0)
            {
                if (!System.IO.Directory.Exists(einstellungendialog.localfirmware.Text))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(einstellungendialog.localfirmware.Text);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            einstellungendialog.remotefirmware.Text = Regkey1.GetValue("remotefirmware", "").ToString();
            einstellungendialog.localtools.Text = Regkey1.GetValue("localtools",
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\IPKonfig\Konfigurations-Tools\").ToString();

            if (einstellungendialog.localtools.Text.Length > 0)
            {
                if (!System.IO.Directory.Exists(einstellungendialog.localtools.Text))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(einstellungendialog.localtools.Text);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            einstellungendialog.remotetools.Text = Regkey1.GetValue("remotetools", "").ToString();
            einstellungendialog.localsonsttools.Text = Regkey1.GetValue("localsonsttools",
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\IPKonfig\Sonstige-Tools\").ToString();

            if (einstellungendialog.localsonsttools.Text.Length > 0)
            {
                if (!System.IO.Directory.Exists(einstellungendialog.localsonsttools.Text))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(einstellungendialog.localsonsttools.Text);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            einstellungendialog.remotesonsttools.Text = Regkey1.GetValue("remotesonsttools", "").ToString();

            einstellungendialog.selfpfad.Text = Regkey1.GetValue("selfpfad", "").ToString();
            einstellungendialog.lokalself.Text = Regkey1.GetValue("lokalself",
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\").ToString();
            if (einstellungendialog.lokalself.Text.Length > 0)
            {
                if (!System.IO.Directory.Exists(einstellungendialog.lokalself.Text))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(einstellungendialog.lokalself.Text);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            einstellungendialog.remoteself.Text = Regkey1.GetValue("remoteself", "").ToString();

            einstellungendialog.dominosrv.Text = Regkey1.GetValue("dominosrv", "").ToString();
            einstellungendialog.dominopass.Text = Regkey1.GetValue("dominopass", "").ToString();
            einstellungendialog.vpnconnection.Text = Regkey1.GetValue("vpnconnection", "").ToString();
            einstellungendialog.vpnuser.Text = Regkey1.GetValue("vpnuser", "").ToString();
            einstellungendialog.vpnpass.Text = Regkey1.GetValue("vpnpass", "").ToString();
            einstellungendialog.tvlink.Text = Regkey1.GetValue("tvlink", "").ToString();
            einstellungendialog.capitreiber.Text = Regkey1.GetValue("capitreiber", "").ToString();
            infodialog.lizenzkey.Text = Regkey1.GetValue("lizenz", "").ToString();
            einstellungendialog.bestelladresse.Text = Regkey1.GetValue("BestellAdresse", "").ToString();
            einstellungendialog.stdProfil.Text = Regkey1.GetValue("Standardprofil", "").ToString();
            einstellungendialog.tapiltg.Text = Regkey1.GetValue("TapiLeitung", "").ToString();
            toolStripButton11.ToolTipText = ("IP-Adresse für " + einstellungendialog.stdProfil.Text) + " setzen";

            if (Module1.mx((infodialog.lockids.Text) + "<SECRET_SALT>") == Regkey1.GetValue("lizenz", "").ToString())
            {
                Module1.et = true;
            }

            if ((einstellungendialog.dominosrv.Text.Length > 0) && (einstellungendialog.dominopass.Text.Length > 0))
            {
                telcatadr.Enabled = true;
            }
            else
            {
                telcatadr.Enabled = false;
            }

            einstellungendialog.tkpwmanz.Text = Regkey1.GetValue("Passwortlaenge-TKAnlage", "").ToString();
            @string = (string)Regkey1.GetValue("Masterpasswort", "");
            if (@string.Length > 0)
            {
                masterpw = @string;
            }
            else
            {
                masterpw = Module1.mx("<SECRET_SALT>");
            }

            // SQL-Authentifizierung
            if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
            {
                einstellungendialog.sauser.Enabled = true;
                einstellungendialog.sapass.ReadOnly = false;
                einstellungendialog.windowsuser.Visible = false;
            }
            else if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
            {
                einstellungendialog.sauser.Enabled = false;
                einstellungendialog.sapass.ReadOnly = true;
                einstellungendialog.windowsuser.Text = System.Environment.UserDomainName + "\\"
                    + System.Environment.UserName;
                einstellungendialog.windowsuser.Visible = true;
            }

            einstellungendialog.sauser.Text = Regkey1.GetValue("sauser", "").ToString();
            einstellungendialog.sapass.Text = Regkey1.GetValue("sapass", "").ToString();

            if (Module1.gp == 1)
            {
                checkdatabase();
            }

            // Bei Versionswechsel Hilfe anzeigen
            @string = (string)Regkey1.GetValue("Version", "");
            if (@string.Length > 0)
            {
                if (@string != infodialog.versionsinfo.Text)
                {
                    System.Windows.Forms.Help.ShowHelp(this, "ipkonfig3.chm");
                }
            }

            einstellungendialog.vncpfad.Text = Regkey1.GetValue("VNCpfad", "").ToString();
            einstellungendialog.vpnpfad.Text = Regkey1.GetValue("VPNpfad", "").ToString();
            einstellungendialog.amtprefix.Text = Regkey1.GetValue("Amtprefix", "").ToString();
            einstellungendialog.mailsrv.Text = Regkey1.GetValue("Mailserver", "").ToString();
            einstellungendialog.smtpuser.Text = Regkey1.GetValue("MailserverUser", "").ToString();
            einstellungendialog.smtppass.Text = Regkey1.GetValue("MailserverPasswort", "").ToString();
            einstellungendialog.fromadr.Text = Regkey1.GetValue("EMailAdresse", "").ToString();
            einstellungendialog.niederlassung.Text = Regkey1.GetValue("Niederlassung", "").ToString();
            einstellungendialog.nlstrasse.Text = Regkey1.GetValue("Niederlassung_Strasse", "").ToString();
            einstellungendialog.nlort.Text = Regkey1.GetValue("Niederlassung_Ort", "").ToString();
            einstellungendialog.nltelefon.Text = Regkey1.GetValue("Niederlassung_Telefon", "").ToString();
            einstellungendialog.nlfax.Text = Regkey1.GetValue("Niederlassung_Fax", "").ToString();
            @string = (string)Regkey1.GetValue("Kunden-Changes", "");
            if (@string.Length > 0)
            {
                toolStripStatusLabelchanges.Text = @string;
            }
            else
            {
                toolStripStatusLabelchanges.Text = "0";
            }
            einstellungendialog.Signatur.Text = Regkey1.GetValue("EMailSignatur", "").ToString();
            einstellungendialog.tvpfad.Text = Regkey1.GetValue("tvpfad", "").ToString();
            @string = (string)Regkey1.GetValue("Profil", "");
            if (@string.Length > 0)
            {
                if (@string.IndexOf(".profilini") > 0)
                {
                    Profile.Text = @string.Replace(".profilini", "");
                    msprofile.Text = Profile.Text;
                }
                else
                {
                    Profile.Text = @string.Replace(".profil", "");
                    msprofile.Text = Profile.Text;
                }
                if (kundeladen)
                {
                    loaddata(Profile.Text, true);
                }
            }
            else
            {
                letzterkunde = "";
            }

            einstellungendialog.amtprefixcapi.Text = Regkey1.GetValue("AmtprefixCAPI", "").ToString();

            Module1.gr = (int)Regkey1.GetValue("autoupdate", 1);
            if (Module1.gr == 1)
            {
                autoupdateToolStripMenuItem.Checked = true;
            }
            else
            {
                autoupdateToolStripMenuItem.Checked = false;
            }

            if (System.IO.File.Exists("Tapi32.dll") && System.IO.File.Exists("Tapi32.dll.tmp"))
            {
                System.IO.File.Delete("Tapi32.dll");
            }

            Module1.gt = (int)Regkey1.GetValue("vtapi", 0);
            if (Module1.gt == 1)
            {
                if (System.IO.File.Exists("Tapi32.dll.tmp"))
                {
                    try
                    {
                        System.IO.File.Move("Tapi32.dll.tmp", "Tapi32.dll");
                    }
                    catch (Exception)
                    {

                    }
                }
                einstellungendialog.vtapi.Checked = true;

            }
            else
            {
                if (System.IO.File.Exists("Tapi32.dll"))
                {
                    try
                    {
                        System.IO.File.Move("Tapi32.dll", "Tapi32.dll.tmp");
                    }
                    catch (Exception)
                    {

                    }
                }
                einstellungendialog.vtapi.Checked = false;
            }

            Module1.gz = (int)Regkey1.GetValue("Amtprefixb", 0);
            if (Module1.gz == 1)
            {
                einstellungendialog.amtprefixb.Checked = true;
                einstellungendialog.amtprefix.Enabled = true;

            }
            else
            {
                einstellungendialog.amtprefixb.Checked = false;
                einstellungendialog.amtprefix.Enabled = false;
            }

            Module1.gx = (int)Regkey1.GetValue("amtprefixcapib", 0);
            if (Module1.gx == 1)
            {
                einstellungendialog.amtprefixcapib.Checked = true;
                einstellungendialog.amtprefixcapi.Enabled = true;
            }
            else
            {
                einstellungendialog.amtprefixcapib.Checked = false;
                einstellungendialog.amtprefixcapi.Enabled = false;
            }

            Module1.gv = (int)Regkey1.GetValue("lnaddipkonfigopen", 0);
            if (Module1.gv == 1)
            {
                einstellungendialog.lnaddipkonfigopen.Checked = true;
            }
            else
            {
                einstellungendialog.lnaddipkonfigopen.Checked = false;
            }

            if ((int)Regkey1.GetValue("KontextTAB", 0) == 1)
            {
                kontextBeiTABWechselToolStripMenuItem.Checked = true;
            }
            else
            {
                kontextBeiTABWechselToolStripMenuItem.Checked = false;
            }


            if ((int)Regkey1.GetValue("usetapi", 0) == 1)
            {
                einstellungendialog.usetapi.Checked = true;
            }
            else
            {
                einstellungendialog.usetapi.Checked = false;
            }

            Module1.hh = (int)Regkey1.GetValue("VCAPI", 0);
            Module1.hn = (int)Regkey1.GetValue("ontop", 0);
            Module1.hf = (int)Regkey1.GetValue("viewkey", 1);
            {
                System.Drawing.Point p = new System.Drawing.Point();
                p.X = (int)Regkey1.GetValue("x", 1);
                p.Y = (int)Regkey1.GetValue("y", 1);
                Location = p;
            }

            // Passwort im Klartext?
            if (Module1.hf == 1)
            {
                passwortAnzeigen.Checked = true;
                tkpasswort.PasswordChar = '\0';
                serverpw1.PasswordChar = '\0';
                serverpw2.PasswordChar = '\0';
                serverpw3.PasswordChar = '\0';
                twpw1.PasswordChar = '\0';
                twpw2.PasswordChar = '\0';
                twpw3.PasswordChar = '\0';
                vncpass1.PasswordChar = '\0';
                vncpass2.PasswordChar = '\0';
                vncpass3.PasswordChar = '\0';
                dfuepass.PasswordChar = '\0';
                einstellungendialog.sapass.PasswordChar = '\0';
            }
            else
            {
                passwortAnzeigen.Checked = false;
                tkpasswort.PasswordChar = '*';
                serverpw1.PasswordChar = '*';
                serverpw2.PasswordChar = '*';
                serverpw3.PasswordChar = '*';
                twpw1.PasswordChar = '*';
                twpw2.PasswordChar = '*';
                twpw3.PasswordChar = '*';
                vncpass1.PasswordChar = '*';
                vncpass2.PasswordChar = '*';
                vncpass3.PasswordChar = '*';
                dfuepass.PasswordChar = '*';
                einstellungendialog.sapass.PasswordChar = '*';
            }

            if (Module1.hn == 1)
            {
                TopMost = true;
                allwaysOnTop.Checked = true;
            }
            else
            {
                TopMost = false;
                allwaysOnTop.Checked = false;
            }

            if (Module1.hh == 1)
            {
                vcapitool.Checked = true;
            }
            else
            {
                vcapitool.Checked = false;
            }

            Regkey1.Close();
            loaddata(Profile.Text, true);

            fileToolStripMenuItem_MouseEnter(sender, e);
            dokupfadSynchronisierenToolStripMenuItem_MouseEnter(sender, e);
            firmwarepfadSynchronisierenToolStripMenuItem_MouseEnter(sender, e);
            konfigurationstoolspfadSynchronisierenToolStripMenuItem_MouseEnter(sender, e);
            sonstProgrammepfadSynchronisierenToolStripMenuItem_MouseEnter(sender, e);
            eigenenPfadSynchronisierenToolStripMenuItem_MouseEnter(sender, e);


        }
    }
}

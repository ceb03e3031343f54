/*
 * Loads one customer's record into the main form and updates the window title, tray text and
 * toolbar state to match. The window and tray texts are set first, and the fields are cleared so
 * that nothing from the previous customer remains. Then, if database access is on, the row whose
 * Kundenname matches the name is read from the Kunden table and its columns are copied into the
 * controls by position. While reading, the method may create the customer folder, save the record,
 * and write the current user's proxy settings. Module1 flags drive when the query, the tool
 * version check and a pending IP apply run, and the letzterkunde field is updated afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Diagnostics;

namespace PelroTra
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills the form for customer kunde. When kdalg is true, every field is cleared and
        /// reloaded, and the profile boxes switch to kunde. When it is false, only the contact,
        /// address, contract and folder fields are reloaded, and the profile box keeps its current
        /// name. Later steps use Profile.Text rather than kunde: the folder check, savedata and
        /// letzterkunde. In contact-only mode these can therefore refer to a different name than
        /// the one queried.
        /// </summary>
        private void loaddata(string kunde, bool kdalg)
        {
            // Holds the first 40 characters of a long name for the title and tray texts. For
            // example, a 45-character name becomes its first 40 characters followed by "...".
            String kundesave = null;
            // Set when the customer folder path was filled in or moved automatically. The finally
            // block then saves the record so the new path is stored.
            bool kfolder = false;
            // ex and sqlex keep any caught error, so the finally block knows whether to report a
            // successful load.
            Exception ex = null;
            SqlException sqlex = null;

            // The test is length greater than 41, but the cut is at 40. A 41-character name is
            // shown whole, while a 42-character name is cut to 40 characters plus "...".
            if (kunde.Length > 41)
            {
                kundesave = kunde.Remove(40);
            }
            else
            {
                kundesave = kunde;
            }
            if (kunde.Length > 41)
            {
                this.Text = "IPKonfig -" + kundesave + "...-"; 
            }
            else
            {
                this.Text = "IPKonfig -" + kunde + "-"; 
            }

            if (kunde.Length > 41)
            {
                // The longest tray text this produces is 54 characters: 10 for "IPKonfig -", 40
                // for the name and 4 for "...-". A 41-character name that is not shortened gives
                // 52. Both stay within the length limit that NotifyIcon.Text enforces.
                notifyIcon1.Text = "IPKonfig -" + kundesave + "...-"; 
            }
            else
            {
                notifyIcon1.Text = "IPKonfig -" + kunde + "-"; 
            }

            // In full mode the profile box takes the requested name, so that later reads of
            // Profile.Text refer to this customer. Module1.profilwechselohnespeichern tells msprofile_SelectedIndexChanged,
            // which this selection raises, not to save the fields that are about to be replaced.
            // Mono raises msprofile_TextChanged with the old text, which would hand the profile
            // box the name of the customer left (after a delete, the deleted one): it is set here.
            if (kdalg == true)
            {
                Module1.profilwechselohnespeichern = 1;
                this.msprofile.Text = kunde;
                this.Profile.Text = kunde;
                Module1.profilwechselohnespeichern = 0;
            }

            if (kdalg == true)
            {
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
                tabPage4.Text = "System 1";
                server2bez.Text = "";
                tabPage5.Text = "System 2";
                server3bez.Text = "";
                tabPage6.Text = "System 3";
                server4bez.Text = "";
                tabPage17.Text = "System 4";
                server5bez.Text = "";
                tabPage18.Text = "System 5";
                server6bez.Text = "";
                tabPage19.Text = "System 6";
                ipmgw.Text = "";
                anlnr.Text = "";
                vertrag.Text = "";
                vertragtext.Text = "";
                TKtool.Text = "";
                userdir.Text = "";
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
                serververtragtext1.Text = "";
                serververtragtext2.Text = "";
                serververtragtext3.Text = "";
                serververtragtext4.Text = "";
                serververtragtext5.Text = "";
                serververtragtext6.Text = "";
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
                kdnr.Text = "";
                strasse.Text = "";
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
                eindatum.Text = "01.01.1970";
                destnetmypc.Text = "";
                destmaskmypc.Text = "255.255.255.0";
                routegwmypc.Text = "";
                routepermmypc.Checked = false;
                dfuecon.Text = "";
                dfueuser.Text = "";
                dfuepass.Text = "";
                dfuernr.Checked = false;
                dbidbox.Text = "";
                rasnr.Text = "";
                this.toolStripButtonsetproxy.Visible = false;
                this.proxychk.Checked = false;
                this.proxyadr.Enabled = false;
            }
            else
            {
                // In contact-only mode only the fields that are reloaded below for both modes are
                // cleared. All other fields keep the values already on the form.
                this.anspartner.Text = "";
                this.durchwahl.Text = "";
                this.fz.Text = "";
                this.km.Text = "";
                this.userdir.Text = "";
                this.strasse.Text = "";
                this.kdnr.Text = "";
                this.plz.Text = "";
                this.ort.Text = "";
                this.fax.Text = "";
                this.email.Text = "";
                this.kdnr.Text = "";
            }
            // The database is queried only when a server name is configured and Module1.sqllokal equals
            // 1. Otherwise the form keeps the cleared values, and only the trailing ipnachladen/tooltip
            // steps run.
            if (einstellungendialog.sqlserver.Text.Length > 0 && Module1.sqllokal == 1)
            {
                // Integrated Security connects with the Windows account of the user running the
                // program. The server name is inserted exactly as typed in the settings dialog.
                // The database name is fixed, and opening the connection waits up to 30 seconds.
                string connectionString = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";


                SqlConnection sqlconn = null;
                SqlCommand sqlcommand = null;
                SqlDataReader sqldatareader = null;
                try
                {
                    sqlconn = new SqlConnection(connectionString);
                    sqlconn.Open();

                    sqlcommand = sqlconn.CreateCommand();
                    // The name is passed as the @kunde parameter, so quotes or other characters in
                    // a customer name do not change the SQL text. Because the query uses SELECT *,
                    // every GetXxx call below depends on the table's column order. Adding or
                    // reordering a column in Kunden shifts all of the ordinals used below.
                    sqlcommand.CommandText = "SELECT * FROM Kunden WHERE (Kundenname = @kunde)";
                    sqlcommand.Parameters.AddWithValue("@kunde", kunde);

                    sqldatareader = sqlcommand.ExecuteReader();
                    // Every matching row is copied in turn, so if several rows share the name, the
                    // last row's values stay on the form. If there is no matching row, the loop
                    // body never runs and the cleared values remain. A NULL in any column read
                    // here makes its Get call throw. The general catch below handles that, and the
                    // fields filled before it keep their new values.
                    while (sqldatareader.Read())
                    {
                        // These columns are read only in full mode. Column 0 is the integer row id
                        // shown in dbidbox, and column 1 is not read at all.
                        if (kdalg == true)
                        {
                            this.dbidbox.Text = Convert.ToString(sqldatareader.GetInt32(0));
                            this.schnittstelle.Text = sqldatareader.GetString(2);
                            this.pcip.Text = sqldatareader.GetString(3);
                            this.netmask.Text = sqldatareader.GetString(4);
                            this.gateway.Text = sqldatareader.GetString(5);
                            this.dns.Text = sqldatareader.GetString(6);
                            this.wins.Text = sqldatareader.GetString(7);
                            this.fwnr.Text = sqldatareader.GetString(8);
                            this.iptk.Text = sqldatareader.GetString(9);
                            this.anlnr.Text = sqldatareader.GetString(10);

                            // Column 11 is skipped here because vertrag is read for both modes
                            // after this block. Columns 14, 15, 19, 20 and 23 are skipped for the
                            // same reason.
                            this.TKtool.Text = sqldatareader.GetString(12);
                            this.tkversion.Text = sqldatareader.GetString(13);
                            this.tkuser.Text = sqldatareader.GetString(16);
                            this.tkpasswort.Text = sqldatareader.GetString(17);
                            this.proxyadr.Text = sqldatareader.GetString(18);
                            this.pincode.Text = sqldatareader.GetString(21);
                            this.ipmgw.Text = sqldatareader.GetString(22);
                            this.server1bez.Text = sqldatareader.GetString(24);
                            this.server2bez.Text = sqldatareader.GetString(25);
                            this.server3bez.Text = sqldatareader.GetString(26);
                            this.server4bez.Text = sqldatareader.GetString(27);
                            this.server5bez.Text = sqldatareader.GetString(28);
                            this.server6bez.Text = sqldatareader.GetString(29);
                            this.twid1.Text = sqldatareader.GetString(30);
                            this.twid2.Text = sqldatareader.GetString(31);
                            this.twid3.Text = sqldatareader.GetString(32);
                            this.twid4.Text = sqldatareader.GetString(33);
                            this.twid5.Text = sqldatareader.GetString(34);
                            this.twid6.Text = sqldatareader.GetString(35);
                            this.vncpass1.Text = sqldatareader.GetString(36);
                            this.vncpass2.Text = sqldatareader.GetString(37);
                            this.vncpass3.Text = sqldatareader.GetString(38);
                            this.vncpass4.Text = sqldatareader.GetString(39);
                            this.vncpass5.Text = sqldatareader.GetString(40);
                            this.vncpass6.Text = sqldatareader.GetString(41);
                            this.serverip1.Text = sqldatareader.GetString(42);
                            this.serverip2.Text = sqldatareader.GetString(43);
                            this.serverip3.Text = sqldatareader.GetString(44);
                            this.serverip4.Text = sqldatareader.GetString(45);
                            this.serverip5.Text = sqldatareader.GetString(46);
                            this.serverip6.Text = sqldatareader.GetString(47);
                            this.serverbn1.Text = sqldatareader.GetString(48);
                            this.serverbn2.Text = sqldatareader.GetString(49);
                            this.serverbn3.Text = sqldatareader.GetString(50);
                            this.serverbn4.Text = sqldatareader.GetString(51);
                            this.serverbn5.Text = sqldatareader.GetString(52);
                            this.serverbn6.Text = sqldatareader.GetString(53);

                            // Columns 54 to 59, the address block, are also read later for both
                            // modes, which is why the ordinals jump from 53 to 60.
                            this.destnetmypc.Text = sqldatareader.GetString(60);
                            this.destmaskmypc.Text = sqldatareader.GetString(61);
                            this.routegwmypc.Text = sqldatareader.GetString(62);
                            this.dfuecon.Text = sqldatareader.GetString(63);

                            // The open-connection button appears only when a connection name is
                            // stored and btdfuetrennen is hidden, so this code never shows both
                            // buttons at once. With no connection name, the open button is hidden
                            // and its tooltip cleared.
                            if (dfuecon.Text.Length > 0)
                            {
                                if (btdfuetrennen.Visible == false)
                                {
                                    this.btdfueoeffnen.Visible = true;
                                    this.btdfueoeffnen.ToolTipText = "DFÜ zu " + kunde + " herstellen";
                                }

                            }
                            else
                            {
                                this.btdfueoeffnen.Visible = false;
                                this.btdfueoeffnen.ToolTipText = "";
                            }

                            this.dfueuser.Text = sqldatareader.GetString(64);
                            this.dfuepass.Text = sqldatareader.GetString(65);

                            // When column 66 is true, rasnr is disabled so its number cannot be
                            // edited. When it is false, rasnr is enabled again, so both states are
                            // always set explicitly.
                            if (sqldatareader.GetBoolean(66) == true)
                            {
                                this.dfuernr.Checked = true;
                                this.rasnr.Enabled = false;
                            }
                            else
                            {
                                this.dfuernr.Checked = false;
                                this.rasnr.Enabled = true;
                            }

                            // Columns 67 to 70 map one-to-one onto check boxes. Each box is set in
                            // both branches, so no value from the previous customer is left over.
                            if (sqldatareader.GetBoolean(67) == true)
                            {
                                this.routepermmypc.Checked = true;
                            }
                            else
                            {
                                this.routepermmypc.Checked = false;
                            }

                            if (sqldatareader.GetBoolean(68) == true)
                            {
                                this.callback.Checked = true;
                            }
                            else
                            {
                                this.callback.Checked = false;
                            }

                            if (sqldatareader.GetBoolean(69) == true)
                            {
                                this.isdn.Checked = true;
                            }
                            else
                            {
                                this.isdn.Checked = false;
                            }

                            if (sqldatareader.GetBoolean(70) == true)
                            {
                                this.analog.Checked = true;
                            }
                            else
                            {
                                this.analog.Checked = false;
                            }

                            // Integer columns are converted to text for the count and interface
                            // fields. For example, a stored 2 shows as "2".
                            this.s2manz.Text = Convert.ToString(sqldatareader.GetInt32(71));
                            this.ppanz.Text = Convert.ToString(sqldatareader.GetInt32(72));
                            this.pmpanz.Text = Convert.ToString(sqldatareader.GetInt32(73));
                            this.sonstanz.Text = Convert.ToString(sqldatareader.GetInt32(74));
                            this.s2mnr.Text = sqldatareader.GetString(75);
                            this.ppnr.Text = sqldatareader.GetString(76);
                            this.pmpnr.Text = sqldatareader.GetString(77);
                            this.sonstnr.Text = sqldatareader.GetString(78);
                            this.netprovider.Text = sqldatareader.GetString(79);
                            this.nrplan.Text = sqldatareader.GetString(80);
                            this.S0int.Text = Convert.ToString(sqldatareader.GetInt32(81));
                            this.digint.Text = Convert.ToString(sqldatareader.GetInt32(82));
                            this.anaint.Text = Convert.ToString(sqldatareader.GetInt32(83));
                            this.IPint.Text = Convert.ToString(sqldatareader.GetInt32(84));
                            this.mobilint.Text = Convert.ToString(sqldatareader.GetInt32(85));
                            // Column 86 goes straight into the date picker's Value. A date outside
                            // the picker's MinDate to MaxDate range throws, and the general catch
                            // below handles it.
                            DateTime SQLERSTELLDATUM = sqldatareader.GetDateTime(86);
                            this.eindatum.Value = SQLERSTELLDATUM;
                            Bemerkungen.Text = sqldatareader.GetString(87);

                            this.serverbem1.Text = sqldatareader.GetString(88);
                            this.serverbem2.Text = sqldatareader.GetString(89);
                            this.serverbem3.Text = sqldatareader.GetString(90);
                            this.serverbem4.Text = sqldatareader.GetString(91);
                            this.serverbem5.Text = sqldatareader.GetString(92);
                            this.serverbem6.Text = sqldatareader.GetString(93);

                            // The system proxy is written only when the set_proxy setting is on.
                            // CreateSubKey opens the key, or creates it if it is missing, in the
                            // current user's Internet Settings. ProxyServer is written in both
                            // branches, so disabling the proxy still replaces the stored address
                            // with this customer's value, which may be empty. The record's flag is
                            // shown in either case, so that saving with the setting off keeps it.
                            this.proxychk.Checked = sqldatareader.GetBoolean(94);
                            if (this.einstellungendialog.set_proxy.Checked == true)
                            {

                                using (RegistryKey internetSettings = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\"))
                                {

                                // The proxy is enabled only when the record's flag is set and the
                                // address is not empty. A set flag with an empty address takes the
                                // else branch, which unticks proxychk again, writes ProxyEnable as
                                // 0 and hides the proxy toolbar button.
                                if (sqldatareader.GetBoolean(94) == true && proxyadr.Text.Length > 0)
                                {
                                    this.proxychk.Checked = true;
                                    proxyadr.Enabled = true;
                                    internetSettings.SetValue("ProxyEnable", 1, RegistryValueKind.DWord);
                                    internetSettings.SetValue("ProxyServer", proxyadr.Text, RegistryValueKind.String);
                                    this.toolStripButtonsetproxy.Visible = true;
                                }
                                else
                                {
                                    proxychk.Checked = false;
                                    proxyadr.Enabled = false;
                                    internetSettings.SetValue("ProxyEnable", 0, RegistryValueKind.DWord);
                                    internetSettings.SetValue("ProxyServer", proxyadr.Text, RegistryValueKind.String);
                                    this.toolStripButtonsetproxy.Visible = false;
                                }

                                internetSettings.Close();
                                }
                            }

                            // The change time is shown through Convert.ToString, so its format
                            // follows the current culture.
                            DateTime SQLCHNGTIME = sqldatareader.GetDateTime(95);
                            chngtime.Text = Convert.ToString(SQLCHNGTIME);

                            // When DHCP is stored as on, the manual address, mask, gateway and DNS
                            // fields are disabled and button42 is enabled. When it is off, the
                            // opposite happens. The wins field is not changed in either case.
                            if (sqldatareader.GetBoolean(97) == true)
                            {
                                this.dhcp.Checked = true;
                                this.pcip.Enabled = false;
                                this.netmask.Enabled = false;
                                this.gateway.Enabled = false;
                                this.dns.Enabled = false;
                                button42.Enabled = true;

                            }
                            else
                            {
                                this.dhcp.Checked = false;
                                this.pcip.Enabled = true;
                                this.netmask.Enabled = true;
                                this.gateway.Enabled = true;
                                this.dns.Enabled = true;
                                button42.Enabled = false;
                            }

                            // The column positions are not contiguous. Systems 1 to 3 use columns
                            // 98 to 103, and systems 4 to 6 use columns 139 to 144. Columns 105 to
                            // 138 are not read by this method.
                            twpw1.Text = sqldatareader.GetString(98);
                            twpw2.Text = sqldatareader.GetString(99);
                            twpw3.Text = sqldatareader.GetString(100);
                            twpw4.Text = sqldatareader.GetString(139);
                            twpw5.Text = sqldatareader.GetString(140);
                            twpw6.Text = sqldatareader.GetString(141);

                            serverpw1.Text = sqldatareader.GetString(101);
                            serverpw2.Text = sqldatareader.GetString(102);
                            serverpw3.Text = sqldatareader.GetString(103);
                            serverpw4.Text = sqldatareader.GetString(142);
                            serverpw5.Text = sqldatareader.GetString(143);
                            serverpw6.Text = sqldatareader.GetString(144);

                            // Columns 145 to 157 hold the per-system contract fields and the
                            // general contract text. Column 104, which fills rasnr, is read last.
                            serververtrag1.Text = sqldatareader.GetString(145);
                            serververtrag2.Text = sqldatareader.GetString(146);
                            serververtrag3.Text = sqldatareader.GetString(147);
                            serververtrag4.Text = sqldatareader.GetString(148);
                            serververtrag5.Text = sqldatareader.GetString(149);
                            serververtrag6.Text = sqldatareader.GetString(150);

                            serververtragtext1.Text = sqldatareader.GetString(151);
                            serververtragtext2.Text = sqldatareader.GetString(152);
                            serververtragtext3.Text = sqldatareader.GetString(153);
                            serververtragtext4.Text = sqldatareader.GetString(154);
                            serververtragtext5.Text = sqldatareader.GetString(155);
                            serververtragtext6.Text = sqldatareader.GetString(156);

                            vertragtext.Text = sqldatareader.GetString(157);
                            this.rasnr.Text = sqldatareader.GetString(104);

                        }
                        // From here on the columns are read in both modes: contract, contact
                        // person, extension, the fz and km fields, and the customer folder.
                        vertrag.Text = sqldatareader.GetString(11);
                        this.anspartner.Text = sqldatareader.GetString(14);
                        this.durchwahl.Text = sqldatareader.GetString(15);
                        this.fz.Text = sqldatareader.GetString(19);
                        this.km.Text = sqldatareader.GetString(20);
                        userdir.Text = sqldatareader.GetString(23);

                        // If the record has no folder and a base path is configured, the folder
                        // becomes the base path followed by the customer name. It is created if it
                        // does not exist, and kfolder triggers a save in the finally block. The
                        // two parts are joined as plain strings, so the base path must end with a
                        // separator. For example, "D:\Kunden\" + "Kunde1" gives
                        // "D:\Kunden\Kunde1". If creating the folder fails, only the status, a log
                        // entry and ex are set, and the load continues.
                        if (userdir.Text.Length == 0 && einstellungendialog.kundendatenpfad.Text.Length > 0)
                        {
                            kfolder = true;
                            userdir.Text = einstellungendialog.kundendatenpfad.Text + kunde;
                            try
                            {
                                if (!Directory.Exists(einstellungendialog.kundendatenpfad.Text + kunde))
                                {
                                    Directory.CreateDirectory(einstellungendialog.kundendatenpfad.Text + kunde);
                                }
                            }
                            catch (Exception exx)
                            {
                                ex = exx;
                                status.Text = "Kundendatenpfad konnte nicht erstellt werden!";
                                Module1.log("Kundendatenpfad konnte nicht erstellt werden! " + ex.Message + "\n\n" + einstellungendialog.kundendatenpfad.Text + kunde);
                            }

                        }

                        // Compares the folder, ignoring case, with the base path plus the profile
                        // box's name. A match turns the field green and sets a tooltip. Any other
                        // folder turns the field red and is moved to the standard location below.
                        if (userdir.Text.ToLower() == einstellungendialog.kundendatenpfad.Text.ToLower() + Profile.Text.ToLower())
                        {
                            this.userdir.ForeColor = System.Drawing.Color.Green;
                            toolTip1.SetToolTip(userdir, "Kundenverzeichnis im Kundendatenpfad");
                        }
                        else
                        {
                            toolTip1.SetToolTip(userdir, "Kundenverzeichnis liegt nicht im Kundendatenpfad");
                            this.userdir.ForeColor = System.Drawing.Color.Red;

                            // The old folder is opened first so the user can copy files out of it.
                            // The explorer argument comes from Module1.ordnerarg. The field is
                            // then switched to the standard path, and that folder is created if
                            // missing and opened as well.
                            Process.Start("explorer", Module1.ordnerarg(userdir.Text));
                            userdir.Text = einstellungendialog.kundendatenpfad.Text + kunde;
                            // If creating the folder throws, the second explorer window, the
                            // message and setting kfolder are all skipped. The userdir field keeps
                            // the new path regardless, but it is not saved automatically.
                            try
                            {
                                if (!Directory.Exists(einstellungendialog.kundendatenpfad.Text + kunde))
                                {
                                    Directory.CreateDirectory(einstellungendialog.kundendatenpfad.Text + kunde);
                                }
                                Process.Start("explorer", Module1.ordnerarg(userdir.Text));
                                MessageBox.Show("Kundenverzeichnis wurde geändert!\nBitte Dateien ins Standardverzeichnis umkopieren\nund altes Verzeichnis löschen", "Achtung!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                kfolder = true;
                            }
                            catch (Exception exx)
                            {
                                ex = exx;
                                status.Text = "Kundendatenpfad konnte nicht geändert werden!";
                                Module1.log("Kundendatenpfad konnte nicht geändert werden! " + ex.Message + "\n\n" + einstellungendialog.kundendatenpfad.Text + kunde);
                            }
                        }

                        // The address columns are read in both modes. The text boxes for them were
                        // cleared earlier in both branches.
                        this.kdnr.Text = sqldatareader.GetString(54);
                        this.strasse.Text = sqldatareader.GetString(55);
                        this.plz.Text = sqldatareader.GetString(56);
                        this.ort.Text = sqldatareader.GetString(57);
                        this.fax.Text = sqldatareader.GetString(58);
                        this.email.Text = sqldatareader.GetString(59);

                    }


                }
                catch (SqlException sqlexx)
                {
                    sqlex = sqlexx;
                    status.Text = "Datenbankfehler";
                    Module1.log("Datenbankfehler (Load) " + sqlex.Message);
                    einstellungendialog.bsqlserver.Checked = false;
                    this.toolStripButtonlocalsql.Checked = false;
                    Module1.sqllokal = 0;
                    Profile.Enabled = false;
                    MessageBox.Show("Es ist kein SQL-Server verfügbar\nDatenbankanbindung wurde deaktiviert!\nBitte MS-SQL 2005/2008 oder 2012 installieren oder manuell\nin den Einstellungen angeben\nZ.B: LOCALHOST\\SQLEXPRESS", "Fehler!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // The finally block still runs after this catch and copies Profile.Text into
                    // letzterkunde, so letzterkunde ends up empty there too.
                    this.Profile.Text = "";
                    letzterkunde = "";

                }
                catch (Exception exx)
                {
                    ex = exx;
                    status.Text = "Datenbankfehler";
                    Module1.log("Datenbankfehler (Load) " + ex.Message);
                }
                finally
                {
                    // The reader is closed before its connection. The null checks cover failures
                    // that happen before either object was created.
                    if (sqldatareader != null)
                    {
                        sqldatareader.Close();
                    }
                    if (sqlconn != null)
                    {
                        sqlconn.Close();
                    }
                    // Shows toolStripchangegn and hides the other two status buttons, unless
                    // toolStripchangegn is already visible. If a folder was set, the next step
                    // replaces it with toolStripchangebl.
                    if (this.toolStripchangegn.Visible == false)
                    {
                        toolStripchangegn.Visible = true;
                        this.toolStripchangebl.Visible = false;
                        this.toolStripchangenew.Visible = false;
                    }

                    // When a folder path was set automatically, the record is saved at once under
                    // the profile box's name so the path is stored. This branch is checked first,
                    // so it runs even if an error was also caught, and the status shows the folder
                    // message instead of the error.
                    if (kfolder == true)
                    {

                        status.Text = "Kundenpfad wurde automatisch erstellt";
                        if (toolStripchangegn.Visible == true)
                        {
                            this.toolStripchangebl.Visible = true;
                            this.toolStripchangegn.Visible = false;
                        }

                        savedata(Profile.Text, false, false, true);
                    }
                    else if (ex == null && sqlex == null)
                    {
                        // After an error its status text stays.
                        if (this.status.Text != "Kundendaten geladen")
                        {
                            this.status.Text = "Kundendaten geladen";
                        }

                    }
                    // Records the name in the profile box as the last loaded customer.
                    letzterkunde = Profile.Text;

                }

                // toolversionenar is read as triples that start with a tool name, with the
                // expected version at the next index. The check steps by 3 and stops before an
                // incomplete triple (such as the empty entry after the file's last newline).
                if (Module1.toolversionengeladen == 1 && Module1.sqllokal == 1)
                {
                    int i = 0;
                    string currentver = "";
                    if (toolversionenar.Length > 0)
                    {
                        do
                        {
                            // Only an entry that matches the tool name changes toolupdateinfo. If
                            // no entry matches, the indicator keeps whatever state it had before.
                            // For example, with 7 entries the loop checks indices 0 and 3, and
                            // stops once i is 6 because 6 + 2 is not less than 7.
                            if (toolversionenar[i] == TKtool.Text)
                            {
                                currentver = GetToolVer(TKtool.Text);
                                // The hint is shown only when the installed version is known,
                                // meaning GetToolVer returned a non-empty string, and it differs
                                // from the expected one. An empty result hides the hint.
                                if ((currentver != toolversionenar[i + 1]) && (currentver.Length > 0))
                                {
                                    toolupdateinfo.Visible = true;
                                }
                                else { toolupdateinfo.Visible = false; }
                            }

                            i = i + 3;

                        } while (i + 2 < toolversionenar.Length);

                    }
                }
            }

            // A pending apply request (Module1.ipnachladen) fires after the load so that it uses the
            // freshly loaded values. It is then cleared so that it runs only once.
            if (Module1.ipnachladen == true)
            {
                setip_Click(null, null);
                Module1.ipnachladen = false;
            }
            // This runs after every load, with or without the database. It sets the interface
            // field's tooltip to the address that Module1.schnittstellenip returns for the
            // interface name currently shown.
            toolTip1.SetToolTip(schnittstelle, "Aktuelle IP-Adresse: " + Module1.schnittstellenip(schnittstelle.Text));

        }
    }
}

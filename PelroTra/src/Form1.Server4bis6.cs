/*
 * Provides the Form1 handlers for the server tabs of systems 4 to 6, plus profile switching,
 * server file access, data sync workers, settings export and import, IP renewal and search
 * drag-and-drop. Most text-field handlers only write a status line and swap toolStripchangegn for
 * toolStripchangebl, marking unsaved edits without storing any value. Module1.excelmappe,
 * visiomappe and serverordner are written by backgroundWorkerchecksyncpfad on a worker thread and
 * read later on the UI thread by its completion handler and by the drop-down handler. Several
 * actions are chained: the release process's exit starts the renew process, and the sync worker's
 * completion starts backgroundWorkersqlsrvsynckdchange.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.DirectoryServices.ActiveDirectory;
using System.Net.Sockets;
using System.DirectoryServices;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Data.OleDb;
using LotusNotesIntegrator;
using System.ServiceProcess;
using System.Timers;

namespace PelroTra
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Rebuilds the workbook and drawing menu items every time the drop-down opens, so they
        /// match the files present at that moment. The local path is userdir, a backslash, then the
        /// profile name plus the extension. With userdir "C:\Daten" and Profile "Muster" the check
        /// is C:\Daten\Muster.xlsm. File.Exists returns false for an invalid or empty path instead
        /// of throwing, so an empty profile gives the red "create and open" item.
        /// </summary>
        private void toolStripDropDownButton1_DropDownOpening(object sender, EventArgs e)
        {
            if (File.Exists(userdir.Text + @"\" + Profile.Text + ".xlsm") == true)
            {
                excelMappeToolStripMenuItem.ForeColor = System.Drawing.Color.Green;
                excelMappeToolStripMenuItem.Text = "Excel Mappe lokal öffnen";
                excelMappeToolStripMenuItem.ToolTipText = Profile.Text + ".xlsm lokal öffnen";
            }
            else
            {
                excelMappeToolStripMenuItem.ForeColor = System.Drawing.Color.Red;
                excelMappeToolStripMenuItem.Text = "Excel Mappe lokal anlegen und öffnen";
                excelMappeToolStripMenuItem.ToolTipText = Profile.Text + ".xlsm lokal anlegen und öffnen";
            }

            // Same green or red choice as above, for the .vsdm file in the same folder.
            if (File.Exists(userdir.Text + @"\" + Profile.Text + ".vsdm") == true)
            {
                visioMappeToolStripMenuItem.ForeColor = System.Drawing.Color.Green;
                visioMappeToolStripMenuItem.Text = "Visio Mappe lokal öffnen";
                visioMappeToolStripMenuItem.ToolTipText = Profile.Text + ".vsdm lokal öffnen";
            }
            else
            {
                visioMappeToolStripMenuItem.ForeColor = System.Drawing.Color.Red;
                visioMappeToolStripMenuItem.Text = "Visio Mappe lokal anlegen und öffnen";
                visioMappeToolStripMenuItem.ToolTipText = Profile.Text + ".vsdm lokal anlegen und öffnen";
            }

            // Module1.excelmappe and Module1.visiomappe are not checked live here. They hold the result of the
            // last backgroundWorkerchecksyncpfad run, so these items can lag behind the real state
            // of the server until that worker runs again.
            if (Module1.excelmappe == true)
            {
                aufServerÖffnenToolStripMenuItem.ForeColor = System.Drawing.Color.Green;
                aufServerÖffnenToolStripMenuItem.ToolTipText = Profile.Text + ".xlsm vom Server laden und öffnen";
                aufServerÖffnenToolStripMenuItem.Visible = true;
            }
            else
            {
                aufServerÖffnenToolStripMenuItem.Visible = false;
            }

            if (Module1.visiomappe == true)
            {
                aufServerÖffnenToolStripMenuItem1.ForeColor = System.Drawing.Color.Green;
                aufServerÖffnenToolStripMenuItem1.ToolTipText = Profile.Text + ".vsdm vom Server laden und öffnen";
                aufServerÖffnenToolStripMenuItem1.Visible = true;
            }
            else
            {
                aufServerÖffnenToolStripMenuItem1.Visible = false;
            }
        }

        /// <summary>
        /// SelectAll first, so the whole address is copied whatever part the user had selected.
        /// </summary>
        private void toolStripMenuItem52_Click(object sender, EventArgs e)
        {
            serverip4.SelectAll();
            serverip4.Copy();
        }

        /// <summary>
        /// SelectAll first, so the pasted clipboard text replaces the whole field. The change
        /// raises serverip4_TextChanged, which marks the profile as changed.
        /// </summary>
        private void toolStripMenuItem53_Click(object sender, EventArgs e)
        {
            serverip4.SelectAll();
            serverip4.Paste();
        }

        private void toolStripMenuItem54_Click(object sender, EventArgs e)
        {
            // Passes the current field text unchanged as the ping target.
            PingerForm(serverip4.Text);
        }

        private void toolStripMenuItem55_Click(object sender, EventArgs e)
        {
            // mstsc's /v: switch names the host to connect to. The field text is appended as
            // typed, with no trimming or quoting.
            Process.Start("MSTSC", "/v:" + serverip4.Text);
        }

        /// <summary>
        /// Starts the program at einstellungendialog.tvpfad only when that file exists and twid4 is
        /// not empty. The same warning appears when the program exists but the ID field is empty.
        /// Arguments are joined with spaces: ID 123 and password abc give "--id 123 --Password
        /// abc". Without a password only the --id part is sent.
        /// </summary>
        private void toolStripMenuItem64_Click(object sender, EventArgs e)
        {
            if (File.Exists(einstellungendialog.tvpfad.Text) == true && twid4.Text.Length > 0)
            {
                if (twpw4.Text.Length > 0)
                {
                    Process.Start(einstellungendialog.tvpfad.Text, "--id " + twid4.Text + " --Password " + twpw4.Text);
                }
                else
                {
                    Process.Start(einstellungendialog.tvpfad.Text, "--id " + twid4.Text);
                }
                // Sets the process working directory to this.path after each launch, whichever of
                // the two Start calls ran.
                Directory.SetCurrentDirectory(this.path);
            }
            else
            {
                MessageBox.Show("Teamviewer nicht gefunden. Bitte unter Einstellungen konfigurieren", "Achtung!", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Same full-text copy as for system 4, here for serverip5.
        /// </summary>
        private void toolStripMenuItem56_Click(object sender, EventArgs e)
        {
            serverip5.SelectAll();
            serverip5.Copy();
        }

        /// <summary>
        /// Replaces the whole serverip5 text with the clipboard, which raises
        /// serverip5_TextChanged.
        /// </summary>
        private void toolStripMenuItem57_Click(object sender, EventArgs e)
        {
            serverip5.SelectAll();
            serverip5.Paste();
        }

        private void toolStripMenuItem58_Click(object sender, EventArgs e)
        {
            PingerForm(serverip5.Text);
        }

        /// <summary>
        /// Same remote desktop call as for system 4, with the serverip5 text as host.
        /// </summary>
        private void toolStripMenuItem59_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("MSTSC", "/v:" + serverip5.Text);
        }

        /// <summary>
        /// Same launch rules as for system 4, using twid5 and twpw5. The password is added only
        /// when twpw5 is not empty.
        /// </summary>
        private void toolStripMenuItem65_Click(object sender, EventArgs e)
        {
            if (File.Exists(einstellungendialog.tvpfad.Text) == true && twid5.Text.Length > 0)
            {
                if (twpw5.Text.Length > 0)
                {
                    Process.Start(einstellungendialog.tvpfad.Text, "--id " + twid5.Text + " --Password " + twpw5.Text);
                }
                else
                {
                    Process.Start(einstellungendialog.tvpfad.Text, "--id " + twid5.Text);
                }
                Directory.SetCurrentDirectory(this.path);
            }
            else
            {
                MessageBox.Show("Teamviewer nicht gefunden. Bitte unter Einstellungen konfigurieren", "Achtung!", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Same launch rules for system 6, using twid6 and twpw6.
        /// </summary>
        private void toolStripMenuItem66_Click(object sender, EventArgs e)
        {
            if (File.Exists(einstellungendialog.tvpfad.Text) == true && twid6.Text.Length > 0)
            {
                if (twpw6.Text.Length > 0)
                {
                    Process.Start(einstellungendialog.tvpfad.Text, "--id " + twid6.Text + " --Password " + twpw6.Text);
                }
                else
                {
                    Process.Start(einstellungendialog.tvpfad.Text, "--id " + twid6.Text);
                }
                Directory.SetCurrentDirectory(this.path);
            }
            else
            {
                MessageBox.Show("Teamviewer nicht gefunden. Bitte unter Einstellungen konfigurieren", "Achtung!", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Same full-text copy and paste pair, for serverip6.
        /// </summary>
        private void toolStripMenuItem60_Click(object sender, EventArgs e)
        {
            serverip6.SelectAll();
            serverip6.Copy();
        }

        private void toolStripMenuItem61_Click(object sender, EventArgs e)
        {
            serverip6.SelectAll();
            serverip6.Paste();
        }

        private void toolStripMenuItem62_Click(object sender, EventArgs e)
        {
            PingerForm(serverip6.Text);
        }

        /// <summary>
        /// Same remote desktop call, with the serverip6 text as host.
        /// </summary>
        private void toolStripMenuItem63_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("MSTSC", "/v:" + serverip6.Text);
        }

        /// <summary>
        /// Editing any one name field recomputes all six tab captions, not just the edited one.
        /// Each tab shows its name field or, when that field is empty, the fallback "System n".
        /// tabPage4 to tabPage6 hold systems 1 to 3 and tabPage17 to tabPage19 hold systems 4 to 6.
        /// Clearing server4bez therefore sets tabPage17 to "System 4".
        /// </summary>
        private void server4bez_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 4 Bezeichnung geändert";
            if (server1bez.Text.Length > 0)
            {
                this.tabPage4.Text = server1bez.Text;
            }
            else
            {
                this.tabPage4.Text = "System 1";
            }
            if (server2bez.Text.Length > 0)
            {
                this.tabPage5.Text = server2bez.Text;
            }
            else
            {
                this.tabPage5.Text = "System 2";
            }
            if (server3bez.Text.Length > 0)
            {
                this.tabPage6.Text = server3bez.Text;
            }
            else
            {
                this.tabPage6.Text = "System 3";
            }
            if (server4bez.Text.Length > 0)
            {
                this.tabPage17.Text = server4bez.Text;
            }
            else
            {
                this.tabPage17.Text = "System 4";
            }
            if (server5bez.Text.Length > 0)
            {
                this.tabPage18.Text = server5bez.Text;
            }
            else
            {
                this.tabPage18.Text = "System 5";
            }
            if (server6bez.Text.Length > 0)
            {
                this.tabPage19.Text = server6bez.Text;
            }
            else
            {
                this.tabPage19.Text = "System 6";
            }
            // Swaps the two change indicators only while the first one is still visible. Later
            // edits leave them alone, and this file never swaps them back.
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        /// <summary>
        /// This handler and the others down to serverbem6_TextChanged keep no copy of the new
        /// value. They only name the edited field in the status line and set the unsaved marker, so
        /// saving has to read the controls themselves.
        /// </summary>
        private void serverip4_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 4 Name geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void vncpass4_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 4 VNC PW geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void twid4_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 4 Teamviewer ID geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void serverbn4_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 4 Anmeldename geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void serverpw4_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 4 Anmeldepasswort geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void twpw4_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 4 Teamviewer PW geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void serverbem4_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 4 Bemerkungen geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        /// <summary>
        /// Same full caption rebuild as server4bez_TextChanged, raised by edits to the system 5
        /// name.
        /// </summary>
        private void server5bez_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 5 Bezeichnung geändert";
            if (server1bez.Text.Length > 0)
            {
                this.tabPage4.Text = server1bez.Text;
            }
            else
            {
                this.tabPage4.Text = "System 1";
            }
            if (server2bez.Text.Length > 0)
            {
                this.tabPage5.Text = server2bez.Text;
            }
            else
            {
                this.tabPage5.Text = "System 2";
            }
            if (server3bez.Text.Length > 0)
            {
                this.tabPage6.Text = server3bez.Text;
            }
            else
            {
                this.tabPage6.Text = "System 3";
            }
            if (server4bez.Text.Length > 0)
            {
                this.tabPage17.Text = server4bez.Text;
            }
            else
            {
                this.tabPage17.Text = "System 4";
            }
            if (server5bez.Text.Length > 0)
            {
                this.tabPage18.Text = server5bez.Text;
            }
            else
            {
                this.tabPage18.Text = "System 5";
            }
            if (server6bez.Text.Length > 0)
            {
                this.tabPage19.Text = server6bez.Text;
            }
            else
            {
                this.tabPage19.Text = "System 6";
            }
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void serverip5_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 5 Name geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void vncpass5_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 5 VNC PW geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void twid5_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 5 Teamviewer ID geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void serverbn5_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 5 Anmeldename geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void serverpw5_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 5 Anmeldepasswort geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void twpw5_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 5 Teamviewer PW geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void serverbem5_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 5 Bemerkungen geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        /// <summary>
        /// Same full caption rebuild, raised by edits to the system 6 name.
        /// </summary>
        private void server6bez_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 6 Bezeichnung geändert";
            if (server1bez.Text.Length > 0)
            {
                this.tabPage4.Text = server1bez.Text;
            }
            else
            {
                this.tabPage4.Text = "System 1";
            }
            if (server2bez.Text.Length > 0)
            {
                this.tabPage5.Text = server2bez.Text;
            }
            else
            {
                this.tabPage5.Text = "System 2";
            }
            if (server3bez.Text.Length > 0)
            {
                this.tabPage6.Text = server3bez.Text;
            }
            else
            {
                this.tabPage6.Text = "System 3";
            }
            if (server4bez.Text.Length > 0)
            {
                this.tabPage17.Text = server4bez.Text;
            }
            else
            {
                this.tabPage17.Text = "System 4";
            }
            if (server5bez.Text.Length > 0)
            {
                this.tabPage18.Text = server5bez.Text;
            }
            else
            {
                this.tabPage18.Text = "System 5";
            }
            if (server6bez.Text.Length > 0)
            {
                this.tabPage19.Text = server6bez.Text;
            }
            else
            {
                this.tabPage19.Text = "System 6";
            }
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void serverip6_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 6 Name geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void vncpass6_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 6 VNC PW geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void twid6_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 6 Teamviewer ID geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void serverbn6_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 6 Anmeldename geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void serverpw6_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 6 Anmeldepasswort geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void twpw6_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 6 Teamviewer PW geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void serverbem6_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 6 Bemerkungen geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        /// <summary>
        /// Only a left click opens the menu. It appears at offset (1, 1) inside button1, near the
        /// button's top-left corner. Other mouse buttons do nothing here.
        /// </summary>
        private void button1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Point loc = new Point();
                loc.X = 1;
                loc.Y = 1;
                contexkonfigtool.Show(button1, loc);
            }
        }

        /// <summary>
        /// Order matters: the outgoing profile's current field values are saved under
        /// letztesuserprofil before the new profile is loaded. Loading first would overwrite the
        /// fields, and the save would then store the new profile's values under the old name.
        /// CreateSubKey opens the settings key and creates it if it is absent.
        /// </summary>
        private void userprofil_SelectedIndexChanged(object sender, EventArgs e)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\tallevio\" + "ipkonfig31" + @"\CurrentVersion\Settings");

            // An empty letztesuserprofil means there is nothing to save, for example right after a
            // profile was deleted or settings were imported.
            if (letztesuserprofil.Length > 0)
            {
                saveregsettings (letztesuserprofil,false);
            }
            // An empty selection loads nothing and leaves the stored "userprofil" value unchanged.
            if (this.userprofil.Text.Length > 0)
            {
                loadregsettings (this.userprofil.Text, false);
                // Mono drops all handles to a key when one of them is closed, as saveregsettings
                // and loadregsettings close theirs, so the key is opened again.
                key.Close();
                key = Registry.CurrentUser.CreateSubKey(@"Software\tallevio\" + "ipkonfig31" + @"\CurrentVersion\Settings");
                // Records the chosen profile under the value name "userprofil" in the settings
                // key.
                key.SetValue("userprofil", this.userprofil.Text, Microsoft.Win32.RegistryValueKind.String);
            }
            key.Close();
        }

        /// <summary>
        /// Deletes a profile only after a Yes in the confirmation box. The profile named "Default"
        /// is never deleted; choosing Yes for it simply closes the key without any message.
        /// </summary>
        private void toolStripButtonDelUserProfil_Click(object sender, EventArgs e)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\tallevio\" + "ipkonfig31" + @"\CurrentVersion\Settings");

            if (MessageBox.Show("Benutzerprofil " + userprofil.Text + " wirklich löschen?", "Achtung!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (userprofil.Text != "Default")
                {
                    // Removes the subkey named after the profile below the settings key.
                    // DeleteSubKey throws if that subkey is missing or has subkeys of its own, and
                    // nothing after it in this method then runs.
                    key.DeleteSubKey(userprofil.Text);
                    // Clearing the name means the next profile change finds it empty and skips
                    // saving under the removed profile. Under Mono, removing the item is such a
                    // change already.
                    letztesuserprofil = "";
                    // Removes the entry whose text matches. Default's values are then loaded into
                    // the fields.
                    userprofil.Items.Remove(userprofil.Text);
                    loadregsettings ("Default",false);
                }
            }
            key.Close();
        }

        /// <summary>
        /// The path is remotekunden, the profile folder, then the profile file. No separator is
        /// added after remotekunden, so that setting must end with a backslash: "S:\Kunden\" with
        /// Profile "Muster" gives S:\Kunden\Muster\Muster.xlsm. A missing file does nothing and
        /// shows no message.
        /// </summary>
        private void aufServerÖffnenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (File.Exists(einstellungendialog.remotekunden.Text + Profile.Text + @"\" + Profile.Text + ".xlsm") == true)
            {
                try
                {
                    // The file opens with whatever application Windows has registered for .xlsm.
                    // Any failure goes to the status line and Module1.log, and the user gets no
                    // dialog.
                    Module1.oeffnen(einstellungendialog.remotekunden.Text + Profile.Text + @"\" + Profile.Text + ".xlsm");
                }
                catch (Exception ex)
                {
                    status.Text = ex.Message;
                    Module1.log(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same as above for the .vsdm file in the same server folder, with the same silent
        /// handling of a missing file and of errors.
        /// </summary>
        private void aufServerÖffnenToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (File.Exists(einstellungendialog.remotekunden.Text + Profile.Text + @"\" + Profile.Text + ".vsdm") == true)
            {
                try
                {
                    Module1.oeffnen(einstellungendialog.remotekunden.Text + Profile.Text + @"\" + Profile.Text + ".vsdm");
                }
                catch (Exception ex)
                {
                    status.Text = ex.Message;
                    Module1.log(ex.Message);
                }
            }
        }

        /// <summary>
        /// Opens the profile's server folder itself, built with the same concatenation of
        /// remotekunden and profile name. Nothing happens if the folder does not exist.
        /// </summary>
        private void serververzeichnisÖffnenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Directory.Exists(einstellungendialog.remotekunden.Text + Profile.Text) == true)
            {
                try
                {
                    Module1.oeffnen(einstellungendialog.remotekunden.Text + Profile.Text);
                }
                catch (Exception ex)
                {
                    status.Text = ex.Message;
                    Module1.log(ex.Message);
                }
            }
        }

        /// <summary>
        /// This and the next five handlers cover the contract number fields of systems 1 to 6. Each
        /// one names its system in the status line and sets the unsaved marker.
        /// </summary>
        private void serververtrag1_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 1 Vertragsnummer geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void serververtrag2_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 2 Vertragsnummer geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void serververtrag3_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 3 Vertragsnummer geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void serververtrag4_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 4 Vertragsnummer geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void serververtrag5_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 5 Vertragsnummer geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        private void serververtrag6_TextChanged(object sender, EventArgs e)
        {
            status.Text = "System 6 Vertragsnummer geändert";
            if (toolStripchangegn.Visible)
            {
                toolStripchangegn.Visible = false;
                toolStripchangebl.Visible = true;
            }
        }

        /// <summary>
        /// Runs on a worker thread. The status text and log entry are written only after
        /// checkdatabasesync(false, true) has returned.
        /// </summary>
        private void backgroundWorkercheckdatabasesync_DoWork(object sender, DoWorkEventArgs e)
        {
            checkdatabasesync(false, true);
            status.Text = "Führe Daten Synchronisation durch";
            Module1.log("Führe Daten Synchronisation durch");
        }

        /// <summary>
        /// Chains the next step after the sync work. The IsBusy check matters because
        /// RunWorkerAsync throws InvalidOperationException when the worker is already running.
        /// </summary>
        private void backgroundWorkercheckdatabasesync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!backgroundWorkersqlsrvsynckdchange.IsBusy)
            {
                backgroundWorkersqlsrvsynckdchange.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Takes the host part of the sync server setting: everything before the first backslash.
        /// "SQL01\SQLEXPRESS" gives "SQL01". Without a backslash IndexOf returns -1 and the whole
        /// text is used.
        /// </summary>
        private void backgroundWorkerSyncMouseEnter_DoWork(object sender, DoWorkEventArgs e)
        {
            int loc = einstellungendialog.sqlserversync.Text.IndexOf(@"\");
            string server = loc >= 0 ? einstellungendialog.sqlserversync.Text.Remove(loc) : einstellungendialog.sqlserversync.Text;
            // The VPN button handler is called only when auto-connect is checked, Module1.erreichbar is
            // true for google.de and Module1.erreichbar is false for the sync server host.
            if (einstellungendialog.vpnautoconn.Checked == true && Module1.erreichbar("google.de") == true && Module1.erreichbar(server) == false)
            {
                // The button handler reads the dialog's controls: on the UI thread.
                Invoke((Action)(() => btnvpnclient_Click(null, null)));
            }
            // Invoke waits until the VPN handler has returned on the UI thread, so the sync starts
            // only after that handler has finished. The sync runs whether or not the VPN branch
            // was taken.
            checkdatabasesync(false, true);
        }

        /// <summary>
        /// Sets the three flags Module1.excelmappe, Module1.visiomappe and Module1.serverordner that the server menu items
        /// rely on. e.Argument must be an argumente instance, otherwise the cast throws. A missing
        /// file or folder simply leaves its flag false.
        /// </summary>
        private void backgroundWorkerchecksyncpfad_DoWork(object sender, DoWorkEventArgs e)
        {
            // folder is used as given and the profile file name is appended after a backslash:
            // folder "S:\Kunden\Muster" with Profile "Muster" checks S:\Kunden\Muster\Muster.xlsm
            // and .vsdm. Each flag is overwritten on every run, so a file removed since the last
            // run turns its flag back to false.
            argumente Argumente = (argumente)e.Argument;
            if (File.Exists(Argumente.folder + @"\" + Argumente.Profile + ".xlsm") == true)
            {
                Module1.excelmappe = true;
            }
            else
            {
                Module1.excelmappe = false;
            }
            if (File.Exists(Argumente.folder + @"\" + Argumente.Profile + ".vsdm") == true)
            {
                Module1.visiomappe = true;
            }
            else
            {
                Module1.visiomappe = false;
            }
            if (Directory.Exists(Argumente.folder) == true)
            {
                Module1.serverordner = true;
            }
            else
            {
                Module1.serverordner = false;
            }
        }

        /// <summary>
        /// Runs on the UI thread once the path check is done. The server folder menu entries and
        /// foldersyncbt are shown only while Module1.serverordner is true, and all three are hidden
        /// otherwise.
        /// </summary>
        private void backgroundWorkerchecksyncpfad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Reads serverordner, which DoWork set before this event was raised. Tooltips are
            // updated only when the folder exists, so hidden items keep their previous tooltip
            // text. The excelmappe and visiomappe results are not used here; they take effect the
            // next time the drop-down opens.
            if (Module1.serverordner==true)
            {
                this.serververzeichnisÖffnenToolStripMenuItem.ToolTipText = einstellungendialog.remotekunden.Text + @"\" + Profile.Text + " öffnen";
                this.aktuellerKundeAufServerToolStripMenuItem.ToolTipText = einstellungendialog.remotekunden.Text + @"\" + Profile.Text + " öffnen";
                serververzeichnisÖffnenToolStripMenuItem.Visible = true;
                aktuellerKundeAufServerToolStripMenuItem.Visible = true;
                foldersyncbt.Visible = true;
            }
            else
            {
                foldersyncbt.Visible = false;
                serververzeichnisÖffnenToolStripMenuItem.Visible = false;
                aktuellerKundeAufServerToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// Both calls run in order on the worker thread: articles are read in only after
        /// checkdatabasesync(true, false) has returned.
        /// </summary>
        private void backgroundWorkerArtikelneuEinlesen_DoWork(object sender, DoWorkEventArgs e)
        {
            checkdatabasesync(true,false);
            ArtikelEinlesen();
        }

        /// <summary>
        /// Hovering gives the control focus without a click. The handlers below do the same for the
        /// tree and the note fields.
        /// </summary>
        private void contexticon_MouseEnter(object sender, EventArgs e)
        {
            contexticon.Focus();
        }

        /// <summary>
        /// GetData returns null when the drop holds no text, and the Length access then throws. The
        /// catch puts that message in the status line and log. DragEnter allows a drop only for
        /// text, which keeps that case rare. Empty text is ignored; otherwise the search runs
        /// through button2_Click with the drop arguments.
        /// </summary>
        private void suchtext_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                string suchstringtemp = (string)e.Data.GetData(System.Windows.Forms.DataFormats.Text);
                if (suchstringtemp.Length > 0)
                {
                    suchtext.Text = suchstringtemp;
                    button2_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                status.Text = ex.Message;
                Module1.log (ex.Message);
            }
        }

        /// <summary>
        /// Activate brings this form to the front while something is dragged from another window.
        /// Effect None refuses the drop, so DragDrop is not raised for non-text data.
        /// </summary>
        private void suchtext_DragEnter(object sender, DragEventArgs e)
        {
            Activate();
            if (e.Data.GetDataPresent (System.Windows.Forms.DataFormats.Text) == true)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void treeView1_MouseEnter(object sender, EventArgs e)
        {
            treeView1.Focus();
        }

        /// <summary>
        /// Select(0, 0) puts the caret at the start with nothing selected. Text that focus left
        /// selected would otherwise be replaced by the next keystroke.
        /// </summary>
        private void Bemerkungen_MouseEnter(object sender, EventArgs e)
        {
            Bemerkungen.Focus();
            Bemerkungen.Select(0, 0);
        }

        private void serverbem1_MouseEnter(object sender, EventArgs e)
        {
            serverbem1.Focus();
            serverbem1.Select(0, 0);
        }

        private void serverbem2_MouseEnter(object sender, EventArgs e)
        {
            serverbem2.Focus();
            serverbem2.Select(0, 0);
        }

        private void serverbem3_MouseEnter(object sender, EventArgs e)
        {
            serverbem3.Focus();
            serverbem3.Select(0, 0);
        }

        private void serverbem4_MouseEnter(object sender, EventArgs e)
        {
            serverbem4.Focus();
            serverbem4.Select(0, 0);
        }

        /// <summary>
        /// Entering the tab control focuses serverbem5 and clears its selection, the same way the
        /// other note fields are handled.
        /// </summary>
        private void tabControl1_MouseEnter(object sender, EventArgs e)
        {
            serverbem5.Focus();
            serverbem5.Select(0, 0);
        }

        private void serverbem6_MouseEnter(object sender, EventArgs e)
        {
            serverbem6.Focus();
            serverbem6.Select(0, 0);
        }

        /// <summary>
        /// Enter in the tree runs the double-click action, passing the KeyEventArgs on as plain
        /// EventArgs.
        /// </summary>
        private void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                treeView1_DoubleClick(sender, e);
            }
        }

        /// <summary>
        /// Cancelling the dialog returns without exporting. regedit /e writes the settings key and
        /// all its subkeys to the chosen file, which is quoted so paths with spaces work. Start
        /// returns at once, so success is reported later by processalg_Exited.
        /// </summary>
        private void einstellungenSichernToolStripMenuItem_Click(object sender, EventArgs e)
        {
            filesaveasdialog.Title="Registry exportieren";
            if (filesaveasdialog.ShowDialog() != DialogResult.OK)
                return;
            processalg.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            processalg.StartInfo.FileName = "regedit";
            processalg.StartInfo.WorkingDirectory = einstellungendialog.APPdataIPKonfig.Text;
            processalg.StartInfo.Arguments = " /e \"" + filesaveasdialog.FileName + "\" HKEY_CURRENT_USER" + @"\Software\tallevio\" + "ipkonfig31" + @"\CurrentVersion\Settings";
            processalg.Start();
        }

        /// <summary>
        /// regedit /s imports the chosen file silently, with no confirmation, and merges its values
        /// into the registry. The reload happens in processalgregload_Exited once regedit has
        /// exited.
        /// </summary>
        private void einstellungenWiederherstellenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileopenFileDialog.Title = "Registry importieren";
            if (fileopenFileDialog.ShowDialog() != DialogResult.OK)
                return;
            processalgregload.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            processalgregload.StartInfo.FileName = "regedit";
            processalgregload.StartInfo.WorkingDirectory = einstellungendialog.APPdataIPKonfig.Text;
            processalgregload.StartInfo.Arguments = " /s \"" + fileopenFileDialog.FileName + "\"";
            processalgregload.Start();
        }

        /// <summary>
        /// Reports the file as saved as soon as regedit exits; ExitCode is not read.
        /// </summary>
        private void processalg_Exited(object sender, EventArgs e)
        {
            status.Text = filesaveasdialog.FileName + " gespeichert";
            Module1.log(filesaveasdialog.FileName + " gespeichert");
        }

        /// <summary>
        /// Runs only after regedit has finished writing, so the reload below sees the imported
        /// values. Settings are reloaded before the customer list, and the profile box is enabled
        /// last.
        /// </summary>
        private void processalgregload_Exited(object sender, EventArgs e)
        {
            status.Text = fileopenFileDialog.FileName + " geladen";
            Module1.log(fileopenFileDialog.FileName + " geladen");
            // Passing an empty name together with true selects the reload mode of loadregsettings,
            // which here differs from loading a single profile. With no last profile, the profile
            // selection it makes saves nothing over the imported values.
            letztesuserprofil = "";
            loadregsettings("",true);
            KundenEinlesen("");
            Profile.Enabled = true;
        }

        /// <summary>
        /// Renewal is started only from here, so it never overlaps the release. Both processes are
        /// configured elsewhere.
        /// </summary>
        private void processiprelease_Exited(object sender, EventArgs e)
        {
            status.Text = "IP freigegeben";
            processiprenew.Start();
        }

        private void processiprenew_Exited(object sender, EventArgs e)
        {
            // The status shows the value Module1.schnittstellenip returns for the interface named in
            // schnittstelle.
            status.Text = "IP erneuert (" + Module1.schnittstellenip (schnittstelle.Text) + ")";
        }

        /// <summary>
        /// Starts only the release step; the renewal and its status message follow from the two
        /// Exited handlers.
        /// </summary>
        private void button42_Click(object sender, EventArgs e)
        {
            processiprelease.Start();
        }

        /// <summary>
        /// Copies the current customer and user data into the acceptance form before showing it
        /// modally; ShowDialog blocks until that form closes. ort joins postcode and town with a
        /// space: "12345" and "Musterstadt" give "12345 Musterstadt".
        /// </summary>
        private void abnahmeprotokollToolStripMenuItem_Click(object sender, EventArgs e)
        {
            abnahmeprotform.APPdataIPKonfig = einstellungendialog.APPdataIPKonfig.Text;
            abnahmeprotform.Kundenname = Profile.Text;
            abnahmeprotform.strasse = strasse.Text;
            abnahmeprotform.ort = plz.Text + " " + ort.Text;
            abnahmeprotform.ansprechpartner = anspartner.Text;
            abnahmeprotform.telefon = durchwahl.Text;
            abnahmeprotform.niederlassung = einstellungendialog.niederlassung.Text;
            abnahmeprotform.bearbeiter = einstellungendialog.username.Text;
            // TopMost is reset first, so a form reused after the option was unchecked no longer
            // stays on top.
            abnahmeprotform.TopMost = false;
            if (allwaysOnTop.Checked)
            {
                abnahmeprotform.TopMost = true;
            }
            abnahmeprotform.ShowDialog();
        }

        /// <summary>
        /// The tooltip is rebuilt each time the button becomes visible, so it names the sync server
        /// set at that moment. Hiding the button leaves the tooltip unchanged.
        /// </summary>
        private void toolStripButtonsync_VisibleChanged(object sender, EventArgs e)
        {
            if (toolStripButtonsync.Visible == true)
            {
                toolStripButtonsync.ToolTipText = "Mit " + einstellungendialog.sqlserversync.Text + " synchronisieren";
            }
        }

        /// <summary>
        /// Same refresh on becoming visible, for the button shown when sync is not currently
        /// possible.
        /// </summary>
        private void toolStripButtonsyncnok_VisibleChanged(object sender, EventArgs e)
        {
            if (toolStripButtonsyncnok.Visible == true)
            {
                toolStripButtonsyncnok.ToolTipText = "Synchronisieren mit " + einstellungendialog.sqlserversync.Text + " zur Zeit nicht möglich";
            }
        }
    }
}

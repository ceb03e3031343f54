/*
 * Gathers the remote-maintenance fields of the main form into a labelled plain-text report for the
 * clipboard, and handles the context menus and edit events around those fields. The report is
 * built top to bottom in one StringBuilder: customer path, travel and remarks, phone-system data,
 * maintenance-PC network data, then up to six system blocks. Small menu handlers copy or paste
 * whole fields and pass addresses to PingerForm. Other handlers start Remote Desktop, VNC,
 * regedit, cmd, route or the background dial worker. Text-change handlers write to the shared
 * status label, retitle the six system tabs from their name fields and switch the change indicator
 * from toolStripchangegn to toolStripchangebl. Paths and dial prefixes come from
 * einstellungendialog, and messages go to Module1.log.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace PelroTra
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds the report by appending one labelled line per field. Most lines are skipped when
		/// their field is empty, or when a count field reads "0". The text goes to the clipboard in
		/// a single SetText call at the end.
		/// </summary>
		private void lotusdatencopy_Click(object sender, System.EventArgs e)
		{
			// Bemerkungen.Text only seeds the builder and is removed on the next line, so the
			// report starts empty. The remarks come back later, only under the BEMERKUNGEN
			// heading.
			StringBuilder CopyText = new StringBuilder(Bemerkungen.Text);
			CopyText.Remove(0, CopyText.Length);

			CopyText.Append("\n");
			CopyText.Append("KUNDENDATENPFAD:\n");
			// The remote base path and the profile name are joined with no separator added. For
			// example, "X:\Kunden\" plus "Kunde1" gives "X:\Kunden\Kunde1", so any separator has
			// to be part of remotekunden.
			CopyText.Append(einstellungendialog.remotekunden.Text + Profile.Text);
			CopyText.Append("\n");
			// Only the travel time is tested here. When fz is filled, the line is written with
			// km.Text even if km is empty.
			if (fz.Text.Length > 0)
			{
				CopyText.Append("FAHRZEIT:\t\t\t\t" + fz.Text + " und " + km.Text + " KILOMETER\n");
			}
			if (Bemerkungen.Text.Length > 0)
			{
				CopyText.Append("BEMERKUNGEN:\n" + Bemerkungen.Text + "\n");
			}
			CopyText.Append("\n##########################\n");
			CopyText.Append("## TELEFONANLAGENDATEN:\n");
			if (eindatum.Text.Length > 0)
			{
				CopyText.Append("EINSCHALTDATUM:\t\t" + eindatum.Text + "\n");
			}
			if (TKtool.Text.Length > 0)
			{
				CopyText.Append("KONFIGURATIONSPROGRAMM:\t\t" + TKtool.Text + "\n");
			}
			if (tkversion.Text.Length > 0)
			{
				CopyText.Append("ANLAGENVERSION:\t\t\t" + tkversion.Text + "\n");
			}
			if (anlnr.Text.Length > 0)
			{
				CopyText.Append("ANLAGENNUMMER:\t\t\t" + anlnr.Text + "\n");
			}
			if (fwnr.Text.Length > 0)
			{
				CopyText.Append("FERNWARTUNGSNUMMER:\t\t\t" + fwnr.Text + "\n");
			}
			// ISDN takes precedence if both radio buttons were checked. With neither checked, no
			// MODEMART line is written. The CALLBACK line below is always written, saying either
			// enabled or disabled.
			if (isdn.Checked)
			{
				CopyText.Append("MODEMART:\t\tISDN" + "\n");
			}
			else if (analog.Checked)
			{
				CopyText.Append("MODEMART:\t\tANALOG" + "\n");
			}
			if (callback.Checked)
			{
				CopyText.Append("CALLBACK\t\t\t\tist aktiviert" + "\n");
			}
			else
			{
				CopyText.Append("CALLBACK\t\t\t\tist deaktiviert" + "\n");
			}
			if (tkuser.Text.Length > 0)
			{
				CopyText.Append("BENUTZER:\t\t\t\t" + tkuser.Text + "\n");
			}
			if (tkpasswort.Text.Length > 0)
			{
				CopyText.Append("PASSWORT:\t\t\t\t" + tkpasswort.Text + "\n");
			}
			if (pincode.Text.Length > 0)
			{
				CopyText.Append("PINCODE:\t\t\t\t" + pincode.Text + "\n");
			}
			if (iptk.Text.Length > 0)
			{
				CopyText.Append("ANLAGEN IP-ADRESSE:\t\t\t" + iptk.Text + "\n");
			}
			if (ipmgw.Text.Length > 0)
			{
				CopyText.Append("MEDIAGATEWAY IP-ADRESSE:\t\t" + ipmgw.Text + "\n");
			}
			// Count fields are compared as text against "0", not parsed. An empty count field is
			// not "0", so its line is still written, with an empty count in front.
			if (s2manz.Text != "0")
			{
				CopyText.Append(s2manz.Text + " S2M Anschlüsse mit der Rufnummer: " + s2mnr.Text + "\n");
			}
			if (ppanz.Text != "0")
			{
				CopyText.Append(ppanz.Text + " Anlagenanschlüsse mit der Rufnummer: " + ppnr.Text + "\n");
			}
			if (pmpanz.Text != "0")
			{
				CopyText.Append(pmpanz.Text + " Mehrgerätenschlüsse mit der/den Rufnummer/n: " + pmpnr.Text + "\n");
			}
			if (sonstanz.Text != "0")
			{
				CopyText.Append(sonstanz.Text + " Sonstige Anschlüsse mit der/den Rufnummer/n: " + sonstnr.Text + "\n");
			}
			// The provider line carries the number plan from nrplan even when nrplan is empty. The
			// line is controlled only by netprovider.
			if (netprovider.Text.Length > 0)
			{
				CopyText.Append("NETZPROVIDER:\t\t" + netprovider.Text + " DURCHWAHLBEREICH: " + nrplan.Text + "\n");
			}
			// This heading is written unconditionally, so it appears even when all five subscriber
			// counts are "0" and no lines follow it.
			CopyText.Append("TEILNEHMERANZAHL:\n");
			if (S0int.Text != "0")
			{
				CopyText.Append(S0int.Text + " interne S0- Anschlüsse\n");
			}
			if (digint.Text != "0")
			{
				CopyText.Append(digint.Text + " digitale Anschlüsse\n");
			}
			if (anaint.Text != "0")
			{
				CopyText.Append(anaint.Text + " analoge Anschlüsse\n");
			}
			if (IPint.Text != "0")
			{
				CopyText.Append(IPint.Text + " IP- Anschlüsse\n");
			}
			if (mobilint.Text != "0")
			{
				CopyText.Append(mobilint.Text + " mobile SLC Anschlüsse\n");
			}

			CopyText.Append("\nWARTUNGSRECHNERDATEN:\n");
			// When DHCP is checked, pcip is ignored. Otherwise pcip is written even if it is
			// empty, because only this branch writes the address.
			if (dhcp.Checked)
			{
				CopyText.Append("IP-ADRESSE: wird per DHCP vergeben\n");
			}
			else
			{
				CopyText.Append("IP-ADRESSE:\t\t\t\t" + pcip.Text + "\n");
			}
			if (netmask.Text.Length > 0)
			{
				CopyText.Append("NETZMASKE:\t\t\t\t" + netmask.Text + "\n");
			}
			if (gateway.Text.Length > 0)
			{
				CopyText.Append("GATEWAY:\t\t\t\t" + gateway.Text + "\n");
			}
			if (dns.Text.Length > 0)
			{
				CopyText.Append("DNS-SERVER:\t\t\t\t" + dns.Text + "\n");
			}
			if (wins.Text.Length > 0)
			{
				CopyText.Append("WINS-SERVER:\t\t\t\t" + wins.Text + "\n");
			}
			if (proxyadr.Text.Length > 0)
			{
				CopyText.Append("INTERNETPROXY:\t\t\t\t" + proxyadr.Text + "\n");
			}
			if (dfuecon.Text.Length > 0)
			{
				CopyText.Append("DFÜ-VERBINDUNG:\t\t\t\t" + dfuecon.Text + "\n");
			}
			if (dfueuser.Text.Length > 0)
			{
				CopyText.Append("DFÜ-BENUTZER:\t\t\t\t" + dfueuser.Text + "\n");
			}
			if (dfuepass.Text.Length > 0)
			{
				CopyText.Append("DFÜ-PASSWORT:\t\t\t\t" + dfuepass.Text + "\n");
			}
			// A checked dfuernr replaces the RAS number line, so rasnr is left out of the report
			// even if it is filled.
			if (dfuernr.Checked)
			{
				CopyText.Append("FERNWARTUNGSNUMMER ist DFÜ-RUFNUMMER\n");
			}
			else if (rasnr.Text.Length > 0)
			{
				CopyText.Append("RAS-RUFNUMMER:\t\t\t\t" + rasnr.Text + "\n");
			}
			if (destnetmypc.Text.Length > 0)
			{
				CopyText.Append("ROUTENZIEL:\t\t\t\t" + destnetmypc.Text + "\n");
			}
			if (destmaskmypc.Text.Length > 0)
			{
				CopyText.Append("ROUTENMASKE:\t\t\t" + destmaskmypc.Text + "\n");
			}
			if (routegwmypc.Text.Length > 0)
			{
				CopyText.Append("ROUTENGATEWAY:\t\t\t\t" + routegwmypc.Text + "\n");
			}
			if (routepermmypc.Checked)
			{
				CopyText.Append("ROUTE ist permanent\n");
			}
			CopyText.Append("\n");
			CopyText.Append("\n##########################\n");
			// Each system block is written only when its name field (serverNbez) is filled, and
			// that name becomes the section title. Filled IP, login or TeamViewer fields of an
			// unnamed system never reach the report.
			if (server1bez.Text.Length > 0)
			{
				CopyText.Append("## " + server1bez.Text + "-SERVERDATEN:\n");
				if (serverip1.Text.Length > 0)
				{
					CopyText.Append("IP-ADRESSE/NAME:\t\t\t" + serverip1.Text + "\n");
				}
				if (serverbn1.Text.Length > 0)
				{
					CopyText.Append("ANMELDENAME:\t\t\t\t" + serverbn1.Text + "\n");
				}
				if (serverpw1.Text.Length > 0)
				{
					CopyText.Append("ANMELDEPASSWORT:\t\t\t" + serverpw1.Text + "\n");
				}
				if (twid1.Text.Length > 0)
				{
					CopyText.Append("TEAMVIEWER-ID:\t\t\t\t" + twid1.Text + "\n");
				}
				if (twpw1.Text.Length > 0)
				{
					CopyText.Append("TEAMVIEWER-PW:\t\t\t\t" + twpw1.Text + "\n");
				}
				if (vncpass1.Text.Length > 0)
				{
					CopyText.Append("VNC-PASSWORT:\t\t\t\t" + vncpass1.Text + "\n");
				}
				if (serverbem1.Text.Length > 0)
				{
					CopyText.Append("BEMERKUNGEN:\n" + serverbem1.Text + "\n");
				}
				CopyText.Append("\n");
				CopyText.Append("\n##########################\n");
			}
			if (server2bez.Text.Length > 0)
			{
				CopyText.Append("## " + server2bez.Text + "-SERVERDATEN:\n");
				if (serverip2.Text.Length > 0)
				{
					CopyText.Append("IP-ADRESSE/NAME:\t\t\t" + serverip2.Text + "\n");
				}
				if (serverbn2.Text.Length > 0)
				{
					CopyText.Append("ANMELDENAME:\t\t\t\t" + serverbn2.Text + "\n");
				}
				if (serverpw2.Text.Length > 0)
				{
					CopyText.Append("ANMELDEPASSWORT:\t\t\t" + serverpw2.Text + "\n");
				}
				if (twid2.Text.Length > 0)
				{
					CopyText.Append("TEAMVIEWER-ID:\t\t\t\t" + twid2.Text + "\n");
				}
				if (twpw2.Text.Length > 0)
				{
					CopyText.Append("TEAMVIEWER-PW:\t\t\t\t" + twpw2.Text + "\n");
				}
				if (vncpass2.Text.Length > 0)
				{
					CopyText.Append("VNC-PASSWORT:\t\t\t\t" + vncpass2.Text + "\n");
				}
				if (serverbem2.Text.Length > 0)
				{
					CopyText.Append("BEMERKUNGEN:\n" + serverbem2.Text + "\n");
				}
				CopyText.Append("\n");
				CopyText.Append("\n##########################\n");
			}
			if (server3bez.Text.Length > 0)
			{
				CopyText.Append("## " + server3bez.Text + "-SERVERDATEN:\n");
				if (serverip3.Text.Length > 0)
				{
					CopyText.Append("IP-ADRESSE/NAME:\t\t\t" + serverip3.Text + "\n");
				}
				if (serverbn3.Text.Length > 0)
				{
					CopyText.Append("ANMELDENAME:\t\t\t\t" + serverbn3.Text + "\n");
				}
				if (serverpw3.Text.Length > 0)
				{
					CopyText.Append("ANMELDEPASSWORT:\t\t\t" + serverpw3.Text + "\n");
				}
				if (twid3.Text.Length > 0)
				{
					CopyText.Append("TEAMVIEWER-ID:\t\t\t\t" + twid3.Text + "\n");
				}
				if (twpw3.Text.Length > 0)
				{
					CopyText.Append("TEAMVIEWER-PW:\t\t\t\t" + twpw3.Text + "\n");
				}
				if (vncpass3.Text.Length > 0)
				{
					CopyText.Append("VNC-PASSWORT:\t\t\t\t" + vncpass3.Text + "\n");
				}
				if (serverbem3.Text.Length > 0)
				{
					// From system 3 on, the remarks end with an extra blank line. Blocks 3 to 5
					// therefore have one more empty line before their separator than blocks 1 and
					// 2.
					CopyText.Append("BEMERKUNGEN:\n" + serverbem3.Text + "\n\n");
				}

				CopyText.Append("\n");
				CopyText.Append("\n##########################\n");
			}
			if (server4bez.Text.Length > 0)
			{
				CopyText.Append("## " + server4bez.Text + "-SERVERDATEN:\n");
				if (serverip4.Text.Length > 0)
				{
					CopyText.Append("IP-ADRESSE/NAME:\t\t\t" + serverip4.Text + "\n");
				}
				if (serverbn4.Text.Length > 0)
				{
					CopyText.Append("ANMELDENAME:\t\t\t\t" + serverbn4.Text + "\n");
				}
				if (serverpw4.Text.Length > 0)
				{
					CopyText.Append("ANMELDEPASSWORT:\t\t\t" + serverpw4.Text + "\n");
				}
				if (twid4.Text.Length > 0)
				{
					CopyText.Append("TEAMVIEWER-ID:\t\t\t\t" + twid4.Text + "\n");
				}
				if (twpw4.Text.Length > 0)
				{
					CopyText.Append("TEAMVIEWER-PW:\t\t\t\t" + twpw4.Text + "\n");
				}
				if (vncpass4.Text.Length > 0)
				{
					CopyText.Append("VNC-PASSWORT:\t\t\t\t" + vncpass4.Text + "\n");
				}
				if (serverbem4.Text.Length > 0)
				{
					CopyText.Append("BEMERKUNGEN:\n" + serverbem4.Text + "\n\n");
				}

				CopyText.Append("\n");
				CopyText.Append("\n##########################\n");
			}
			if (server5bez.Text.Length > 0)
			{
				CopyText.Append("## " + server5bez.Text + "-SERVERDATEN:\n");
				if (serverip5.Text.Length > 0)
				{
					CopyText.Append("IP-ADRESSE/NAME:\t\t\t" + serverip5.Text + "\n");
				}
				if (serverbn5.Text.Length > 0)
				{
					CopyText.Append("ANMELDENAME:\t\t\t\t" + serverbn5.Text + "\n");
				}
				if (serverpw5.Text.Length > 0)
				{
					CopyText.Append("ANMELDEPASSWORT:\t\t\t" + serverpw5.Text + "\n");
				}
				if (twid5.Text.Length > 0)
				{
					CopyText.Append("TEAMVIEWER-ID:\t\t\t\t" + twid5.Text + "\n");
				}
				if (twpw5.Text.Length > 0)
				{
					CopyText.Append("TEAMVIEWER-PW:\t\t\t\t" + twpw5.Text + "\n");
				}
				if (vncpass5.Text.Length > 0)
				{
					CopyText.Append("VNC-PASSWORT:\t\t\t\t" + vncpass5.Text + "\n");
				}
				if (serverbem5.Text.Length > 0)
				{
					CopyText.Append("BEMERKUNGEN:\n" + serverbem5.Text + "\n\n");
				}

				CopyText.Append("\n");
				CopyText.Append("\n##########################\n");
			}
			// The sixth block ends after its remarks, with no closing separator, unlike blocks 1
			// to 5.
			if (server6bez.Text.Length > 0)
			{
				CopyText.Append("## " + server6bez.Text + "-SERVERDATEN:\n");
				if (serverip6.Text.Length > 0)
				{
					CopyText.Append("IP-ADRESSE/NAME:\t\t\t" + serverip6.Text + "\n");
				}
				if (serverbn6.Text.Length > 0)
				{
					CopyText.Append("ANMELDENAME:\t\t\t\t" + serverbn6.Text + "\n");
				}
				if (serverpw6.Text.Length > 0)
				{
					CopyText.Append("ANMELDEPASSWORT:\t\t\t" + serverpw6.Text + "\n");
				}
				if (twid6.Text.Length > 0)
				{
					CopyText.Append("TEAMVIEWER-ID:\t\t\t\t" + twid6.Text + "\n");
				}
				if (twpw6.Text.Length > 0)
				{
					CopyText.Append("TEAMVIEWER-PW:\t\t\t\t" + twpw6.Text + "\n");
				}
				if (vncpass6.Text.Length > 0)
				{
					CopyText.Append("VNC-PASSWORT:\t\t\t\t" + vncpass6.Text + "\n");
				}
				if (serverbem6.Text.Length > 0)
				{
					CopyText.Append("BEMERKUNGEN:\n" + serverbem6.Text + "\n\n");
				}
			}
			// The success message is set and logged before the clipboard write. If SetText throws,
			// the catch overwrites the status with the exception message, but the success entry is
			// already in the log.
			this.status.Text = "Alle Daten wurden in die Zwischenablage kopiert!";
			Module1.log("Alle Daten wurden in die Zwischenablage kopiert!");
			try
			{
				// Clipboard access can fail when another process holds the clipboard open. The
				// failure is reported in the status bar and through Module1.log instead of being
				// thrown.
				Clipboard.SetText(CopyText.ToString());
			}
			catch (System.Exception f)
			{
				status.Text = f.Message;
				Module1.log(f.Message);
			}
		}
		/// <summary>
		/// Copies the maintenance number, with the dial prefix from
		/// einstellungendialog.amtprefixcapi in front when amtprefixcapib is checked. For example,
		/// prefix "9" and number "12345" give "912345". The number field itself is not changed.
		/// </summary>
		private void toolStripMenuItem12_Click(object sender, System.EventArgs e)
		{
			// Kopie
			try
			{
				if (einstellungendialog.amtprefixcapib.Checked)
				{
					Clipboard.SetText(einstellungendialog.amtprefixcapi.Text + fwnr.Text);
				}
				else
				{
					Clipboard.SetText(fwnr.Text);
				}
			}
			catch (System.Exception f)
			{
				status.Text = f.Message;
				Module1.log(f.Message);
			}
		}
		/// <summary>
		/// Selecting all before Paste makes the clipboard text replace the whole field instead of
		/// being inserted at the caret. The other paste handlers in this file use the same pattern.
		/// </summary>
		private void toolStripMenuItem13_Click(object sender, System.EventArgs e)
		{
			// Einfügen
			fwnr.SelectAll();
			fwnr.Paste();
		}
		/// <summary>
		/// SelectAll before Copy copies the complete address whatever the user had selected. The
		/// field stays fully selected afterwards.
		/// </summary>
		private void toolStripMenuItem14_Click(object sender, System.EventArgs e)
		{
			// Kopie
			iptk.SelectAll();
			iptk.Copy();
		}
		private void toolStripMenuItem15_Click(object sender, System.EventArgs e)
		{
			// Einfügen
			iptk.SelectAll();
			iptk.Paste();
		}
		/// <summary>
		/// Hands the raw field text to PingerForm without any checks here. The same pattern serves
		/// the media gateway and the three server address fields.
		/// </summary>
		private void toolStripMenuItem16_Click(object sender, System.EventArgs e)
		{
			PingerForm(iptk.Text);
		}
		private void toolStripMenuItem17_Click(object sender, System.EventArgs e)
		{
			// Kopie
			ipmgw.SelectAll();
			ipmgw.Copy();
		}
		private void toolStripMenuItem18_Click(object sender, System.EventArgs e)
		{
			// Einfügen
			ipmgw.SelectAll();
			ipmgw.Paste();
		}
		private void toolStripMenuItem19_Click(object sender, System.EventArgs e)
		{
			PingerForm(ipmgw.Text);
		}
		/// <summary>
		/// Lets the user pick the VNC client executable, starting at the current configured path.
		/// The path is only stored when the dialog returns OK.
		/// </summary>
		private void toolStripMenuItem20_Click(object sender, System.EventArgs e)
		{
			openFileDialogvnc.Filter = "Anwendungen(*.exe)|*.exe";
			openFileDialogvnc.FileName = einstellungendialog.vncpfad.Text;
			if (openFileDialogvnc.ShowDialog() == DialogResult.OK)
			{
				einstellungendialog.vncpfad.Text = openFileDialogvnc.FileName;
			}
			// The file dialog can change the process's current directory, so it is set back to
			// path on every exit, both OK and cancel. Relative file access elsewhere in the form
			// keeps working this way.
			System.IO.Directory.SetCurrentDirectory(path);
		}
		private void vncst_Click_1(object sender, System.EventArgs e)
		{
			// The file must exist before it is started. Otherwise the user only gets a status hint
			// and no process is launched.
			if (einstellungendialog.vncpfad.Text.Length > 0 && System.IO.File.Exists(einstellungendialog.vncpfad.Text))
			{
				System.Diagnostics.Process.Start(einstellungendialog.vncpfad.Text);
			}
			else
			{
				status.Text = "Bitte VNC Client konfigurieren!";
			}
		}
		private void toolStripMenuItem21_Click(object sender, System.EventArgs e)
		{
			// Kopie
			serverip1.SelectAll();
			serverip1.Copy();
		}
		private void toolStripMenuItem22_Click(object sender, System.EventArgs e)
		{
			// Einfügen
			serverip1.SelectAll();
			serverip1.Paste();
		}
		private void toolStripMenuItem23_Click(object sender, System.EventArgs e)
		{
			PingerForm(serverip1.Text);
		}
		/// <summary>
		/// Starts the Remote Desktop client for system 1. The address is first checked with
		/// IstSichererHostname, because it is concatenated straight into the argument string.
		/// </summary>
		private void serverRemotedesktopToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (!IstSichererHostname(serverip1.Text))
			{
				status.Text = "Ungültige Serveradresse";
				return;
			}
			// The address follows "/v:" without quotes. A space or a quote in it would break the
			// argument apart, which is why the check above rejects those characters.
			System.Diagnostics.Process.Start("MSTSC", "/v:" + serverip1.Text);
		}
		private void toolStripMenuItem24_Click(object sender, System.EventArgs e)
		{
			// Kopie
			serverip2.SelectAll();
			serverip2.Copy();
		}
		private void toolStripMenuItem25_Click(object sender, System.EventArgs e)
		{
			// Einfügen
			serverip2.SelectAll();
			serverip2.Paste();
		}
		private void toolStripMenuItem26_Click(object sender, System.EventArgs e)
		{
			PingerForm(serverip2.Text);
		}
		private void toolStripMenuItem27_Click(object sender, System.EventArgs e)
		{
			if (!IstSichererHostname(serverip2.Text))
			{
				status.Text = "Ungültige Serveradresse";
				return;
			}
			System.Diagnostics.Process.Start("MSTSC", "/v:" + serverip2.Text);
		}
		private void toolStripMenuItem28_Click(object sender, System.EventArgs e)
		{
			// Kopie
			serverip3.SelectAll();
			serverip3.Copy();
		}
		private void toolStripMenuItem29_Click(object sender, System.EventArgs e)
		{
			// Einfügen
			serverip3.SelectAll();
			serverip3.Paste();
		}
		private void toolStripMenuItem30_Click(object sender, System.EventArgs e)
		{
			PingerForm(serverip3.Text);
		}
		private void toolStripMenuItem31_Click(object sender, System.EventArgs e)
		{
			if (!IstSichererHostname(serverip3.Text))
			{
				status.Text = "Ungültige Serveradresse";
				return;
			}
			System.Diagnostics.Process.Start("MSTSC", "/v:" + serverip3.Text);
		}
		/// <summary>
		/// Returns false as soon as any character is whitespace or a double quote, and true
		/// otherwise. Null and the empty string both return true. For example, "srv01" passes,
		/// while "srv 01" and "srv\"01" fail.
		/// </summary>
		private static bool IstSichererHostname(string host)
		{
			if (host == null)
			{
				return true;
			}
			foreach (char zeichen in host)
			{
				if (char.IsWhiteSpace(zeichen) || zeichen == '"')
				{
					return false;
				}
			}
			return true;
		}
		private void toolStripregedit_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("regedit");
		}
		/// <summary>
		/// Unlike vncst_Click_1, this handler only requires a non-empty configured path before
		/// starting it.
		/// </summary>
		private void toolStripvnc_Click(object sender, System.EventArgs e)
		{
			if (einstellungendialog.vncpfad.Text.Length > 0)
			{
				System.Diagnostics.Process.Start(einstellungendialog.vncpfad.Text);
			}
		}
		private void toolStripcmd_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("cmd");
		}
		/// <summary>
		/// Every edit handler in this file ends with the same one-way switch. The switch happens
		/// only while toolStripchangegn is visible, so later edits leave the indicator as it is.
		/// </summary>
		private void userdir_TextChanged(object sender, System.EventArgs e)
		{
			status.Text = "Kundenpfad wurde geändert";
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		private void schnittstelle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			status.Text = "Schnittstelle wurde geändert";
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		/// <summary>
		/// Retitles all six system tabs, not only the first, from their name fields. An empty name
		/// falls back to "System N". For example, "Mailserver" in server2bez titles tabPage5
		/// "Mailserver", and clearing the field gives "System 2".
		/// </summary>
		private void server1bez_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 1 Bezeichnung geändert";
			if (this.server1bez.Text.Length > 0)
			{
				this.tabPage4.Text = server1bez.Text;
			}
			else
			{
				this.tabPage4.Text = "System 1";
			}
			if (this.server2bez.Text.Length > 0)
			{
				this.tabPage5.Text = server2bez.Text;
			}
			else
			{
				this.tabPage5.Text = "System 2";
			}
			if (this.server3bez.Text.Length > 0)
			{
				this.tabPage6.Text = server3bez.Text;
			}
			else
			{
				this.tabPage6.Text = "System 3";
			}
			if (this.server4bez.Text.Length > 0)
			{
				this.tabPage17.Text = server4bez.Text;
			}
			else
			{
				this.tabPage17.Text = "System 4";
			}
			if (this.server5bez.Text.Length > 0)
			{
				this.tabPage18.Text = server5bez.Text;
			}
			else
			{
				this.tabPage18.Text = "System 5";
			}
			if (this.server6bez.Text.Length > 0)
			{
				this.tabPage19.Text = server6bez.Text;
			}
			else
			{
				this.tabPage19.Text = "System 6";
			}
			// The tab-title update runs before the change indicator is switched. Both happen on
			// every keystroke in the name field.
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		private void serverip1_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 1 Name geändert";
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		private void twid1_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 1 Teamviewer ID geändert";
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		private void serverbn1_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 1 Anmeldename geändert";
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		private void serverpw1_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 1 Anmeldepasswort geändert";
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		private void serverbem1_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 1 Bemerkungen geändert";
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		/// <summary>
		/// Same full recomputation of all six tab titles as in server1bez_TextChanged. Any change
		/// to the tab mapping (tabPage4, 5, 6, 17, 18, 19) must be made in each copy.
		/// </summary>
		private void server2bez_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 2 Bezeichnung geändert";
			if (this.server1bez.Text.Length > 0)
			{
				this.tabPage4.Text = server1bez.Text;
			}
			else
			{
				this.tabPage4.Text = "System 1";
			}
			if (this.server2bez.Text.Length > 0)
			{
				this.tabPage5.Text = server2bez.Text;
			}
			else
			{
				this.tabPage5.Text = "System 2";
			}
			if (this.server3bez.Text.Length > 0)
			{
				this.tabPage6.Text = server3bez.Text;
			}
			else
			{
				this.tabPage6.Text = "System 3";
			}
			if (this.server4bez.Text.Length > 0)
			{
				this.tabPage17.Text = server4bez.Text;
			}
			else
			{
				this.tabPage17.Text = "System 4";
			}
			if (this.server5bez.Text.Length > 0)
			{
				this.tabPage18.Text = server5bez.Text;
			}
			else
			{
				this.tabPage18.Text = "System 5";
			}
			if (this.server6bez.Text.Length > 0)
			{
				this.tabPage19.Text = server6bez.Text;
			}
			else
			{
				this.tabPage19.Text = "System 6";
			}
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		private void serverip2_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 2 Name geändert";
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		private void twid2_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 2 Teamviewer ID geändert";
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		private void serverbn2_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 2 Anmeldename geändert";
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		private void serverpw2_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 2 Anmeldepasswort geändert";
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		private void serverbem2_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 2 Bemerkungen geändert";
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		/// <summary>
		/// Third copy of the tab-title recomputation, triggered by the system 3 name field.
		/// </summary>
		private void server3bez_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 3 Bezeichnung geändert";
			if (this.server1bez.Text.Length > 0)
			{
				this.tabPage4.Text = server1bez.Text;
			}
			else
			{
				this.tabPage4.Text = "System 1";
			}
			if (this.server2bez.Text.Length > 0)
			{
				this.tabPage5.Text = server2bez.Text;
			}
			else
			{
				this.tabPage5.Text = "System 2";
			}
			if (this.server3bez.Text.Length > 0)
			{
				this.tabPage6.Text = server3bez.Text;
			}
			else
			{
				this.tabPage6.Text = "System 3";
			}
			if (this.server4bez.Text.Length > 0)
			{
				this.tabPage17.Text = server4bez.Text;
			}
			else
			{
				this.tabPage17.Text = "System 4";
			}
			if (this.server5bez.Text.Length > 0)
			{
				this.tabPage18.Text = server5bez.Text;
			}
			else
			{
				this.tabPage18.Text = "System 5";
			}
			if (this.server6bez.Text.Length > 0)
			{
				this.tabPage19.Text = server6bez.Text;
			}
			else
			{
				this.tabPage19.Text = "System 6";
			}
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		private void serverip3_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 3 Name geändert";
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		private void twid3_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 3 Teamviewer ID geändert";
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		private void serverbn3_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 3 Anmeldename geändert";
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		private void serverpw3_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 3 Anmeldepasswort geändert";
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		private void serverbem3_TextChanged(object sender, System.EventArgs e)
		{
			this.status.Text = "System 3 Bemerkungen geändert";
			if (toolStripchangegn.Visible)
			{
				this.toolStripchangegn.Visible = false;
				this.toolStripchangebl.Visible = true;
			}
		}
		/// <summary>
		/// Adds a route with the Windows route command. All three fields must first parse as IP
		/// addresses.
		/// </summary>
		private void routadd_Click(object sender, System.EventArgs e)
		{
			IPAddress geprueft;
			// The same out variable receives all three parse results and is never read. Only the
			// success flags matter, and the first failure short-circuits into the error message.
			if (!IPAddress.TryParse(routeziel.Text, out geprueft) || !IPAddress.TryParse(routemask.Text, out geprueft) || !IPAddress.TryParse(routegw.Text, out geprueft))
			{
				status.Text = "Ungültige Routenangaben";
				return;
			}
			if (routeperm.Checked)
			{
				System.Diagnostics.Process.Start("route", "add " + routeziel.Text + " mask " + routemask.Text + " " + routegw.Text + " -p");
			}
			else
			{
				System.Diagnostics.Process.Start("route", "add " + routeziel.Text + " mask " + routemask.Text + " " + routegw.Text);
			}
		}
		/// <summary>
		/// Passes the extension number to the dial worker as its argument. An empty number does
		/// nothing and shows no message.
		/// </summary>
		private void dialer_Click(object sender, System.EventArgs e)
		{
			if (durchwahl.Text.Length > 0)
			{
				// RunWorkerAsync throws while the worker is still running. A second click during a
				// call is only logged as busy, and the number is not queued.
				if (!this.backgroundWorkerDial.IsBusy)
				{
					this.backgroundWorkerDial.RunWorkerAsync(durchwahl.Text);
				}
				else
				{
					Module1.log("Dialer beschäftigt");
				}
			}
		}
	}
}

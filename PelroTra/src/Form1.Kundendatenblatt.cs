/*
 * Event handlers of the main form for customer-data actions. When the folder-sync process ends,
 * the form logs it, shows it in the status bar and clears Module1.ordnersyncfehler. Switching to
 * the local SQL server saves and then reloads the registry settings before reading tools and
 * customers again. The default-profile button sets Module1.ipnachladen before it changes the
 * profile text, and the disconnect button runs rasdial for the stored dial-up entry. The largest
 * handler builds an HTML customer data sheet from the form's fields and shows it in the
 * kundendatendrucken dialog. It turns a "Last, First" contact name into an email address and, when
 * the dialog is confirmed with an address containing "@", sends the sheet through
 * Module1.htmlmail.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Windows.Forms;
using Microsoft.Win32;

using Contact = LotusNotesIntegrator.lnintegrator.Contact;

namespace PelroTra
{
	public partial class Form1 : Form
	{		

		void synchronisierenToolStripMenuItem1_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Runs when the path-sync process for the current profile ends. The exit code is never
		/// read, so every exit is logged and reported as a successful sync, and
		/// Module1.ordnersyncfehler is reset to false either way.
		/// </summary>
		void processfoldersynckd_Exited(object sender, System.EventArgs e)
		{
			Module1.log(Profile.Text+" Pfad synchronisiert");
			status.Text=Profile.Text+" Pfad synchronisiert";
			// The visibility of toolStripButtonloud acts as the sound switch here: the beep only
			// sounds while that button is shown.
			if(toolStripButtonloud.Visible){
			        System.Console.Beep();
			}
			Module1.ordnersyncfehler=false;
		}
		/// <summary>
		/// Switches the data source to the local SQL server and reloads everything that depends on
		/// that choice.
		/// </summary>
		void toolStripButtonlocalsql_Click(object sender, EventArgs e)
		{
			// Returns early when the button is already checked, so a second click does not save,
			// reload and re-read the customers again.
			if(toolStripButtonlocalsql.Checked)return;
			toolStripButtonlocalsql.Checked = true;
			// Keeps the SQL-server checkbox in the settings dialog in step with the toolbar
			// button, so both show the same choice.
			this.einstellungendialog.bsqlserver.Checked=true;
			Profile.Enabled=true;
			// Module1.sqllokal is set before saveregsettings runs, so the save already sees the
			// local mode; the reload after it works with the stored values.
			Module1.sqllokal = 1;
			this.saveregsettings("", false);
			this.loadregsettings("", true);
			// Tools are read before customers; KundenEinlesen is called with an empty string after
			// the settings have been reloaded.
			this.ToolsEinlesen();
			this.KundenEinlesen("");
		}
		void Profile_Click_1(object sender, EventArgs e)
		{
			// A click anywhere on the profile combo box opens its drop-down list instead of only
			// placing the cursor.
			Profile.DroppedDown=true;
		}
		/// <summary>
		/// Switches to the default profile named in the settings dialog. Nothing happens when that
		/// name is empty.
		/// </summary>
		void toolStripButton11_Click(object sender, EventArgs e)
		{
			if(einstellungendialog.stdProfil.Text.Length>0)
			{
				// Module1.ipnachladen is set before Profile.Text changes, so any handler that runs on the
				// text change already sees the flag.
				Module1.ipnachladen = true;
				Profile.Text =einstellungendialog.stdProfil.Text;
				// msprofile is set to the same name so both profile selectors show the default
				// profile.
				msprofile.Text =einstellungendialog.stdProfil.Text;
			}
		}
		
		/// <summary>
		/// Hangs up the dial-up connection stored in dfueverbindung by starting the Windows rasdial
		/// tool in a hidden window.
		/// </summary>
		void btdfuetrennen_Click(object sender, System.EventArgs e)
		{
			// With no stored connection name nothing is started, because rasdial would get an
			// empty entry name.
			if (dfueverbindung.Length>0)
			{
				// Quote characters are removed from the name before it is wrapped in quotes, so
				// the name stays one argument. For example, My "Net" becomes the argument text "My
				// Net" /disconnect.
				processdfuetrennen.StartInfo.Arguments = "\"" + dfueverbindung.Replace("\"", "") + "\" /disconnect";
				processdfuetrennen.StartInfo.WindowStyle=ProcessWindowStyle.Hidden;
				processdfuetrennen.StartInfo.FileName="rasdial";
				processdfuetrennen.Start();
                
			}
		}
		
		/// <summary>
		/// Builds the customer data sheet as one HTML string from the form's fields. It shows the
		/// sheet in the print dialog and can send it by mail.
		/// </summary>
		void kundendatenToolStripMenuItem_Click(object sender, EventArgs e)
		{
            // These strings are reusable markup pieces. mail_prefix is the header row style with
            // white text on blue, and it is used only for the remarks heading row.
            string mail_prefix;
            string content, td_end, tr_begin, table_end, td_begin, tr_end, mail_suffix, table_begin;
            
            content="<html><head><title>Kundendaten</title></head><body>"+
				"<font></font><br><br>";
            string mailcorpus="";
            mail_suffix="</body></html>";
            // Every table on the sheet uses the same collapsed-border table and the same bordered,
            // padded cell style from td_begin.
            table_begin="<table style=\"border-collapse:collapse; text-align:center;\" >";
            table_end="</table>";
            mail_prefix="<tr style =\"background-color:#6FA1D2; color:#ffffff;\">";
            tr_end="</tr>";
            tr_begin="<tr style =\"color:#555555;\">";
            td_begin="<td style=\" border-color:#5c87b2; border-style:solid; border-width:thin; padding: 5px;\">";
            td_end="</td>";
            // The profile name appears twice: as a centered red heading, and again after the
            // remotekunden text from the settings dialog in the h4 line.
            content=content+"<div align=\"center\">";
            content=content+"<h1 style=\"color:red\">"+Profile.Text+"</h1>";
            content=content+"</div>";
            content=content+"<h4>"+einstellungendialog.remotekunden.Text+Profile.Text+"</h4>";
            // The Allgemeines section is written only when there are remarks; an empty remarks box
            // leaves the whole table out.
            if(Bemerkungen.Text.Length>0)
            {
            	content=content+"<h1>Allgemeines</h1>";
            	content=content+table_begin;
            	content=content+mail_prefix;
            	content=content+td_begin+"Bemerkungen "+td_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	// Line feeds in the remarks become <br /> so multi-line remarks keep their breaks
            	// in the HTML. Carriage returns are left in place.
            	content=content+td_begin+Bemerkungen.Text.Replace("\n", "<br />")+td_end;
            	content=content+tr_end;
            	content=content+table_end;
            	content=content+"<br/>";
                
            }
            // The TK-Anlage table is always written, with one row per field: a label cell and then
            // the field's text, even when that text is empty.
            content=content+"<h1>TK-Anlage</h1>";
            content=content+table_begin;
            content=content+tr_begin;
            content=content+td_begin+"Einschaltung"+td_end;
            content=content+td_begin+eindatum.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Konfigurationsprogramm"+td_end;
            content=content+td_begin+TKtool.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Anlagenversion"+td_end;
            content=content+td_begin+tkversion.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Anlagennummer"+td_end;
            content=content+td_begin+anlnr.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Fernwartungsnummer"+td_end;
            content=content+td_begin+fwnr.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Modemart"+td_end;
            // The modem type comes from the isdn checkbox: checked gives ISDN, and anything else
            // is written as ANALOG.
            if(isdn.Checked==true)
            {
            	content=content+td_begin+"ISDN"+td_end;
            }
            else
            {
            	content=content+td_begin+"ANALOG"+td_end;
            }
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Rückruf"+td_end;
            // The callback row shows the state of the callback checkbox as activated or
            // deactivated text, not the checkbox value itself.
            if(callback.Checked==true)
            {
            	content=content+td_begin+"ist aktiviert"+td_end;
            }
            else
            {
            	content=content+td_begin+"ist deaktiviert"+td_end;
            }
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Benutzer"+td_end;
            content=content+td_begin+tkuser.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Passwort"+td_end;
            content=content+td_begin+tkpasswort.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Pincode"+td_end;
            content=content+td_begin+pincode.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"IP-Adresse"+td_end;
            content=content+td_begin+iptk.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"MEDIAGATEWAY IP-Adresse"+td_end;
            content=content+td_begin+ipmgw.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            // In the four trunk rows the count comes first and the label and number come second.
            // For example, s2manz "2" and s2mnr "123" give the cells 2 and "S2M Anschlüsse mit der
            // Rufnummer 123".
            content=content+td_begin+s2manz.Text+td_end;
            content=content+td_begin+"S2M Anschlüsse mit der Rufnummer "+s2mnr.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+ppanz.Text+td_end;
            content=content+td_begin+"PzP Anschlüsse mit der Rufnummer "+ppnr.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+pmpanz.Text+td_end;
            content=content+td_begin+"PzMP Anschlüsse mit der Rufnummer "+pmpnr.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+sonstanz.Text+td_end;
            content=content+td_begin+"Sonstige Anschlüsse mit der Rufnummer "+sonstnr.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Provider"+td_end;
            // Provider and dial-in range share one cell, joined by the fixed text "
            // Durchwahlbereich: ".
            content=content+td_begin+netprovider.Text+" Durchwahlbereich: "+nrplan.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Interne S0"+td_end;
            content=content+td_begin+S0int.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Digitale Nebenstellen"+td_end;
            content=content+td_begin+digint.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Analoge Nebenestellen"+td_end;
            content=content+td_begin+anaint.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"VOIP Nebenstellen"+td_end;
            content=content+td_begin+IPint.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Mobile Nebenstellen"+td_end;
            content=content+td_begin+mobilint.Text+td_end;
            content=content+tr_end;
            content=content+table_end;
            content=content+"<br/>";
            // The notebook table lists the network settings that the PC needs to reach this
            // customer's system.
            content=content+"<h1>Notebook Einstellungen</h1>";
            content=content+table_begin;
            content=content+tr_begin;
            content=content+td_begin+"IP-Adresse"+td_end;
            // When DHCP is checked, the address field is not shown and the cell says the address
            // is assigned by DHCP.
            if(dhcp.Checked==true)
            	content=content+td_begin+"Vergabe durch DHCP"+td_end;
            else
            	content=content+td_begin+pcip.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Netzmaske"+td_end;
            content=content+td_begin+netmask.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Gateway"+td_end;
            content=content+td_begin+gateway.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"DNS"+td_end;
            content=content+td_begin+dns.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"WINS"+td_end;
            content=content+td_begin+wins.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Internetproxy"+td_end;
            content=content+td_begin+proxyadr.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"DFÜ Verbindung"+td_end;
            content=content+td_begin+dfuecon.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"DFÜ- Benutzer"+td_end;
            content=content+td_begin+dfueuser.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"DFÜ Passwort"+td_end;
            content=content+td_begin+dfuepass.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"DFÜ Rufnummer"+td_end;
            // With dfuernr checked, the dial-up number is the same fwnr value shown in the
            // TK-Anlage table; otherwise the separate rasnr field is used.
            if(dfuernr.Checked)
            	content=content+td_begin+fwnr.Text+td_end;
            else
            	content=content+td_begin+rasnr.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Route Ziel"+td_end;
            content=content+td_begin+destnetmypc.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Route Maske"+td_end;
            content=content+td_begin+destmaskmypc.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Route Gateway"+td_end;
            content=content+td_begin+routegwmypc.Text+td_end;
            content=content+tr_end;
            content=content+tr_begin;
            content=content+td_begin+"Route permanent?"+td_end;
            // The permanent-route checkbox is written as Ja or Nein.
            if(routepermmypc.Checked)
            	content=content+td_begin+"Ja"+td_end;
            else
            	content=content+td_begin+"Nein"+td_end;
            content=content+tr_end;
            content=content+table_end;
            content=content+"<br/>";
            // Six server blocks follow with the same layout, one each for server1 to server6. A
            // block is written only when its name field is filled, so a server with data but no
            // name does not appear on the sheet.
            if(server1bez.Text.Length>0)
            {
            	content=content+"<h1>Daten: "+server1bez.Text+"</h1>";
            	content=content+table_begin;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"IP-Adresse/ Name"+td_end;
            	content=content+td_begin+serverip1.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Anmeldename"+td_end;
            	content=content+td_begin+serverbn1.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Anmeldepasswort"+td_end;
            	content=content+td_begin+serverpw1.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Teamviewer ID"+td_end;
            	content=content+td_begin+twid1.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Teamviewer Passwort"+td_end;
            	content=content+td_begin+twpw1.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"VNC Passwort"+td_end;
            	content=content+td_begin+vncpass1.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Bemerkungen"+td_end;
            	// Server remarks get the same line-feed to <br /> conversion as the general
            	// remarks.
            	content=content+td_begin+serverbem1.Text.Replace("\n", "<br />")+td_end;
            	content=content+tr_end;
            	content=content+table_end;
            }
            // Second server block, written only when server2bez has text.
            if(server2bez.Text.Length>0)
            {
            	content=content+"<h1>Daten: "+server2bez.Text+"</h1>";
            	content=content+table_begin;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"IP-Adresse/ Name"+td_end;
            	content=content+td_begin+serverip2.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Anmeldename"+td_end;
            	content=content+td_begin+serverbn2.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Anmeldepasswort"+td_end;
            	content=content+td_begin+serverpw2.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Teamviewer ID"+td_end;
            	content=content+td_begin+twid2.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Teamviewer Passwort"+td_end;
            	content=content+td_begin+twpw2.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"VNC Passwort"+td_end;
            	content=content+td_begin+vncpass2.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Bemerkungen"+td_end;
            	content=content+td_begin+serverbem2.Text.Replace("\n", "<br />")+td_end;
            	content=content+tr_end;
            	content=content+table_end;
            }
            // Third server block, written only when server3bez has text.
            if(server3bez.Text.Length>0)
            {
            	content=content+"<h1>Daten: "+server3bez.Text+"</h1>";
            	content=content+table_begin;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"IP-Adresse/ Name"+td_end;
            	content=content+td_begin+serverip3.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Anmeldename"+td_end;
            	content=content+td_begin+serverbn3.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Anmeldepasswort"+td_end;
            	content=content+td_begin+serverpw3.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Teamviewer ID"+td_end;
            	content=content+td_begin+twid3.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Teamviewer Passwort"+td_end;
            	content=content+td_begin+twpw3.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"VNC Passwort"+td_end;
            	content=content+td_begin+vncpass3.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Bemerkungen"+td_end;
            	content=content+td_begin+serverbem3.Text.Replace("\n", "<br />")+td_end;
            	content=content+tr_end;
            	content=content+table_end;
            }
            // Fourth server block, written only when server4bez has text.
            if(server4bez.Text.Length>0)
            {
            	content=content+"<h1>Daten: "+server4bez.Text+"</h1>";
            	content=content+table_begin;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"IP-Adresse/ Name"+td_end;
            	content=content+td_begin+serverip4.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Anmeldename"+td_end;
            	content=content+td_begin+serverbn4.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Anmeldepasswort"+td_end;
            	content=content+td_begin+serverpw4.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Teamviewer ID"+td_end;
            	content=content+td_begin+twid4.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Teamviewer Passwort"+td_end;
            	content=content+td_begin+twpw4.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"VNC Passwort"+td_end;
            	content=content+td_begin+vncpass4.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Bemerkungen"+td_end;
            	content=content+td_begin+serverbem4.Text.Replace("\n", "<br />")+td_end;
            	content=content+tr_end;
            	content=content+table_end;
            }
            // Fifth server block, written only when server5bez has text.
            if(server5bez.Text.Length>0)
            {
            	content=content+"<h1>Daten: "+server5bez.Text+"</h1>";
            	content=content+table_begin;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"IP-Adresse/ Name"+td_end;
            	content=content+td_begin+serverip5.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Anmeldename"+td_end;
            	content=content+td_begin+serverbn5.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Anmeldepasswort"+td_end;
            	content=content+td_begin+serverpw5.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Teamviewer ID"+td_end;
            	content=content+td_begin+twid5.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Teamviewer Passwort"+td_end;
            	content=content+td_begin+twpw5.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"VNC Passwort"+td_end;
            	content=content+td_begin+vncpass5.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Bemerkungen"+td_end;
            	content=content+td_begin+serverbem5.Text.Replace("\n", "<br />")+td_end;
            	content=content+tr_end;
            	content=content+table_end;
            }
            // Sixth server block, written only when server6bez has text.
            if(server6bez.Text.Length>0)
            {
            	content=content+"<h1>Daten: "+server6bez.Text+"</h1>";
            	content=content+table_begin;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"IP-Adresse/ Name"+td_end;
            	content=content+td_begin+serverip6.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Anmeldename"+td_end;
            	content=content+td_begin+serverbn6.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Anmeldepasswort"+td_end;
            	content=content+td_begin+serverpw6.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Teamviewer ID"+td_end;
            	content=content+td_begin+twid6.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Teamviewer Passwort"+td_end;
            	content=content+td_begin+twpw6.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"VNC Passwort"+td_end;
            	content=content+td_begin+vncpass6.Text+td_end;
            	content=content+tr_end;
            	content=content+tr_begin;
            	content=content+td_begin+"Bemerkungen"+td_end;
            	content=content+td_begin+serverbem6.Text.Replace("\n", "<br />")+td_end;
            	content=content+tr_end;
            	content=content+table_end;
            }

            
            
            
            // No separator is added between kundendatenpfad and the profile name, so the path
            // setting must end with a backslash. For example, C:\Daten\ and profile Muster give
            // C:\Daten\Muster\Muster.html.
            kundendatendrucken.htmldatei = einstellungendialog.kundendatenpfad.Text + Profile.Text + "\\" + Profile.Text + ".html";
            // The dialog starts with the form's address text; the lines below may replace it with
            // a real email address.
            kundendatendrucken.mailadr.Text = mailadr.Text;
            // Text without "@" is treated as a contact display name and looked up in ctListalle.
            // When the list is null or empty, the lookup is skipped.
            if ((ctListalle != null) && ctListalle.Count > 0 && mailadr.Text.IndexOf("@") <0)
            {
        		// The loop does not stop at the first hit, so when several contacts share a name
        		// the last one in the list wins. When none matches, the text stays unchanged, and
        		// the "@" check below then stops the mail.
        		foreach(object item in ctListalle) {
        			// ct is a form field, not a local variable, so after the loop it still holds
        			// the last contact in the list.
        			ct = (Contact)item;
        			// Contacts without an EmailId are skipped. The match must equal exactly
        			// "LastName, FirstName", with a comma and one space.
        			if(ct.EmailId != null && ct.LastName+", "+ct.FirstName == mailadr.Text){
        				kundendatendrucken.mailadr.Text =ct.EmailId;
        			}
        		}
            }
            
            // The dialog gets the full page: header, all sections and the closing body and html
            // tags.
            kundendatendrucken.htmlcode=content+mailcorpus+mail_suffix;
            // The dialog's ontop flag follows the form's always-on-top checkbox, so the dialog is
            // not hidden behind a topmost main form.
            if(allwaysOnTop.Checked)kundendatendrucken.ontop=true; else kundendatendrucken.ontop=false;
            // The address is read from the dialog after it closes, so edits made there count.
            // IndexOf("@") > 0 also rejects an address that starts with "@".
            if(kundendatendrucken.ShowDialog() == DialogResult.OK  && kundendatendrucken.mailadr.Text.Length>0 && kundendatendrucken.mailadr.Text.IndexOf("@")>0)
            {
            	// The mail body is built separately from the shown page: the toolStripmailzusatz
            	// text and a line feed come first, then the sections, the signature from the
            	// settings dialog and the closing tags. The arguments are body, subject,
            	// recipient, sender and mail server.
            	Module1.htmlmail(toolStripmailzusatz.Text+"\n"+content+einstellungendialog.Signatur.Text+mail_suffix,"Kundendaten "+Profile.Text,kundendatendrucken.mailadr.Text,einstellungendialog.fromadr.Text,einstellungendialog.mailsrv.Text);
            	// The status bar names the recipient only on this path; when nothing is sent, the
            	// status text stays as it was.
            	status.Text=Profile.Text+" Daten per Mail an "+kundendatendrucken.mailadr.Text+" verschickt";
            }
		}
	}
}

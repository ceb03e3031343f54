/*
 * Adds several features to the main form: exporting a customer's configuration row from SQL Server
 * to an XML file, loading the whole Notes address book on a background worker, and acting on the
 * selected contact by mail, dialling or opening the Notes entry. It also opens device web pages
 * over HTTP or HTTPS and follows the state of the current TAPI call. The background worker stores
 * the contacts in ctListalle and fills the name boxes from them. The menu handlers later search
 * that same list, matching the "Last, First" text shown in mailadr. The TAPI handlers and the
 * cancel button share currCall, which is cleared when its call disconnects.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using JulMar.Tapi3;

namespace PelroTra
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		private class argumente
		{
			public string folder;

			public string Profile;
		}

		private void alsXMLSpeichernToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SqlConnection sqlConnection = new SqlConnection();
			// Uses Windows authentication against the ipkonfig database on the server named in the
			// settings dialog.
			sqlConnection.ConnectionString = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";

			// If opening fails, the error is shown and logged, and the state check below skips the
			// query instead of letting Fill throw.
			try
			{
				sqlConnection.Open();
			}
			catch (Exception ex)
			{
				status.Text = ex.Message;
				Module1.log("DBtoXML " + ex.Message);
			}

			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter("SELECT * FROM Kunden WHERE (Kundenname = @kundenname)", sqlConnection);
			// The profile name is passed as a parameter, so a name with quotes still matches one
			// customer exactly.
			sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@kundenname", Profile.Text);

			if (sqlConnection != null && sqlConnection.State == ConnectionState.Open)
			{
				DataTable dataTable = new DataTable();
				// The table name becomes the element name of each row in the written XML.
				dataTable.TableName = "ipkonfig";
				sqlDataAdapter.Fill(dataTable);
				if (dataTable != null)
				{
					status.Text = Profile.Text + " als XML Datei gespeichert";
					Module1.log(Profile.Text + " als XML Datei gespeichert");
					StringWriter stringWriter = new StringWriter();
					// The schema is embedded with the data, so the file can be read back into a
					// DataTable with its column types even when no row matched.
					dataTable.WriteXml(stringWriter, XmlWriteMode.WriteSchema, true);
					// The suggested path is a folder per customer: with kundendatenpfad
					// "D:\Kunden\" and profile "Muster" it becomes "D:\Kunden\Muster\Muster.xml",
					// so kundendatenpfad needs its trailing backslash.
					saveFileDialogXML.FileName = einstellungendialog.kundendatenpfad.Text + Profile.Text + "\\" + Profile.Text + ".xml";
					if (saveFileDialogXML.ShowDialog() == DialogResult.OK)
					{
						File.WriteAllText(saveFileDialogXML.FileName, stringWriter.ToString());
					}
				}
				sqlConnection.Close();
			}
		}

		/// <summary>
		/// Runs off the UI thread and only stores its results in fields; the UI is filled in
		/// RunWorkerCompleted. The integrator is kept so that notesKontaktÖffnen can open a
		/// contact's details later.
		/// </summary>
		private void backgroundWorkertelcatsearchalle_DoWork(object sender, DoWorkEventArgs e)
		{
			ltsNtsIntegratoralle = new LotusNotesIntegrator.lnintegrator.LotusNotesIntegrator(einstellungendialog.dominopass.Text, einstellungendialog.dominosrv.Text, true);
			ctListalle = null;
			ctListalle = ltsNtsIntegratoralle.SearchContactall();
		}

		private void backgroundWorkertelcatsearchalle_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			IEnumerator enumerator = null;
			IDisposable disposable;
			status.Text = "Adressbuch Suche durchgeführt";
			if (toolStripButtonloud.Visible)
			{
				System.Console.Beep();
			}
			try
			{
				// A null or empty result throws here or skips the block, leaving the previous
				// lists in place; exceptions end up in the log below.
				if (((ArrayList)ctListalle).Count > 0)
				{
					ctList = ctListalle;
					if (((ArrayList)ctList).Count > 0)
					{
						tnachname.BackColor = SystemColors.GradientInactiveCaption;
						mailadr.BackColor = SystemColors.GradientInactiveCaption;
					}
					else
					{
						tnachname.BackColor = SystemColors.Window;
						mailadr.BackColor = SystemColors.Window;
					}
					// The three lists are refilled in the same order, so one index points to the
					// same contact in each of them.
					mailadr.Items.Clear();
					tnachname.Items.Clear();
					kundendatendrucken.mailadr.Items.Clear();
					enumerator = ((ArrayList)ctListalle).GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							ct = (LotusNotesIntegrator.lnintegrator.Contact)enumerator.Current;
							// Contacts without an email address are skipped, so positions in the
							// boxes do not match positions in ctListalle; the handlers below
							// therefore look contacts up by name, not by index.
							if (ct.EmailId != null)
							{
								kundendatendrucken.mailadr.Items.Add(ct.EmailId);
								mailadr.Items.Add(ct.LastName + ", " + ct.FirstName);
								tnachname.Items.Add(ct.LastName + ", " + ct.FirstName);
							}
						}
					}
					finally
					{
						disposable = enumerator as IDisposable;
						if (disposable != null)
						{
							disposable.Dispose();
						}
					}
					// If no contact had an address the boxes are empty and this throws, which is
					// caught and logged. Otherwise it fires mailadr_SelectedIndexChanged.
					mailadr.SelectedIndex = 0;
					tnachname.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{
				Module1.log("Telcat read all email: " + ex.Message);
			}
		}

		private void toolStripMenuItem67_Click(object sender, EventArgs e)
		{
			IEnumerator enumerator = null;
			// Starts with the typed text, so an address entered by hand is used when no contact
			// name matches.
			string adresse = mailadr.Text;
			if (ctListalle != null && ((ArrayList)ctListalle).Count > 0)
			{
				enumerator = ((ArrayList)ctListalle).GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						ct = (LotusNotesIntegrator.lnintegrator.Contact)enumerator.Current;
						// No break: with duplicate names the last matching contact wins.
						if (ct.EmailId != null && ct.LastName + ", " + ct.FirstName == mailadr.Text)
						{
							adresse = ct.EmailId;
						}
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			if (adresse.Length > 0)
			{
				Module1.oeffnen("mailto:" + adresse);
			}
		}

		private void toolStripMenuItem68_Click(object sender, EventArgs e)
		{
			IEnumerator enumerator = null;
			// As for mail, unmatched text is dialled as it stands; the office number of the last
			// matching contact replaces it.
			string nummer = mailadr.Text;
			if (ctListalle != null && ((ArrayList)ctListalle).Count > 0)
			{
				enumerator = ((ArrayList)ctListalle).GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						ct = (LotusNotesIntegrator.lnintegrator.Contact)enumerator.Current;
						if (ct.OfficePhoneNumber != null && ct.LastName + ", " + ct.FirstName == mailadr.Text)
						{
							nummer = ct.OfficePhoneNumber;
						}
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			// A click while a dial is still running is ignored.
			if (nummer.Length > 0 && !backgroundWorkerDial.IsBusy)
			{
				backgroundWorkerDial.RunWorkerAsync(nummer);
			}
		}

		private void hTTPIPToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Tabs 2 to 8 map to the device fields: tab 2 uses iptk and tab 3 to tab 8 use
			// serverip1 to serverip6, so tab 4 gives case 2 and opens serverip2. Any other tab
			// does nothing.
			switch (tabControl1.SelectedIndex - 2)
			{
			case 0:
				if (iptk.Text.Length > 0)
				{
					Module1.oeffnen("http://" + iptk.Text);
				}
				break;
			case 1:
				if (serverip1.Text.Length > 0)
				{
					Module1.oeffnen("http://" + serverip1.Text);
				}
				break;
			case 2:
				if (serverip2.Text.Length > 0)
				{
					Module1.oeffnen("http://" + serverip2.Text);
				}
				break;
			case 3:
				if (serverip3.Text.Length > 0)
				{
					Module1.oeffnen("http://" + serverip3.Text);
				}
				break;
			case 4:
				if (serverip4.Text.Length > 0)
				{
					Module1.oeffnen("http://" + serverip4.Text);
				}
				break;
			case 5:
				if (serverip5.Text.Length > 0)
				{
					Module1.oeffnen("http://" + serverip5.Text);
				}
				break;
			case 6:
				if (serverip6.Text.Length > 0)
				{
					Module1.oeffnen("http://" + serverip6.Text);
				}
				break;
			}
		}

		private void hTTPSIPToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same tab mapping as the HTTP handler, using the https scheme.
			switch (tabControl1.SelectedIndex - 2)
			{
			case 0:
				if (iptk.Text.Length > 0)
				{
					Module1.oeffnen("https://" + iptk.Text);
				}
				break;
			case 1:
				if (serverip1.Text.Length > 0)
				{
					Module1.oeffnen("https://" + serverip1.Text);
				}
				break;
			case 2:
				if (serverip2.Text.Length > 0)
				{
					Module1.oeffnen("https://" + serverip2.Text);
				}
				break;
			case 3:
				if (serverip3.Text.Length > 0)
				{
					Module1.oeffnen("https://" + serverip3.Text);
				}
				break;
			case 4:
				if (serverip4.Text.Length > 0)
				{
					Module1.oeffnen("https://" + serverip4.Text);
				}
				break;
			case 5:
				if (serverip5.Text.Length > 0)
				{
					Module1.oeffnen("https://" + serverip5.Text);
				}
				break;
			case 6:
				if (serverip6.Text.Length > 0)
				{
					Module1.oeffnen("https://" + serverip6.Text);
				}
				break;
			}
		}

		private void notesKontaktÖffnenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			IEnumerator enumerator = null;
			// The IsServerData flag of the matched contact is passed along; nothing is opened when
			// no name matches.
			bool server = true;
			string kontaktid = "";
			if (ctListalle != null && ((ArrayList)ctListalle).Count > 0)
			{
				enumerator = ((ArrayList)ctListalle).GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						ct = (LotusNotesIntegrator.lnintegrator.Contact)enumerator.Current;
						if (ct.LastName + ", " + ct.FirstName == mailadr.Text)
						{
							kontaktid = ct.ContactId;
							server = ct.IsServerData;
						}
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			if (kontaktid.Length > 0)
			{
				ltsNtsIntegratoralle.POPContactDetail(kontaktid, server);
			}
		}

		private void hTTPSIPToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			if (ipmgw.Text.Length > 0)
			{
				Module1.oeffnen("http://" + ipmgw.Text);
			}
		}

		private void hTTPSIPToolStripMenuItem2_Click(object sender, EventArgs e)
		{
			if (ipmgw.Text.Length > 0)
			{
				Module1.oeffnen("https://" + ipmgw.Text);
			}
		}

		private void OnFileTerminal(object sender, TapiFileTerminalEventArgs e)
		{
		}

		private void OnNewCall(object sender, TapiCallNotificationEventArgs e)
		{
			// Only reports the call in the status bar and the log.
			status.Text = e.Call.ToString();
			Module1.log("Eingehender Anruf: " + e.Call.ToString());
		}

		private void OnMediaEvent(object sender, TapiCallMediaEventArgs e)
		{
		}

		private void OnCallStateChanged(object sender, TapiCallStateEventArgs e)
		{
			// Events for any other call are ignored.
			JulMar.Tapi3.TCall call = e.Call;
			if (call == currCall)
			{
				Module1.log("Rufe " + currCall.ToString());
				if (e.State == JulMar.Tapi3.CALL_STATE.CS_DISCONNECTED)
				{
					// The local variable still refers to the call, so its address can be closed
					// after currCall is cleared.
					currCall = null;
					call.Address.Close();
				}
			}
		}

		private void dailcancelbt_Click(object sender, EventArgs e)
		{
			try
			{
				if (currCall != null)
				{
					// currCall is not cleared here; OnCallStateChanged clears it once
					// CS_DISCONNECTED is reported for this call.
					try
					{
						currCall.Disconnect(JulMar.Tapi3.DISCONNECT_CODE.DC_NORMAL);
					}
					catch (JulMar.Tapi3.TapiException tapiEx)
					{
						// TAPI errors are logged as CancelDial, and any other exception as Hangup.
						Module1.log("CancelDial: " + tapiEx.Message);
					}
				}
			}
			catch (Exception ex)
			{
				Module1.log("Hangup: " + ex.Message);
			}
		}

		private void mailadr_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// After a name search tnachname holds only its hits: the full list comes back first,
				// so the surname box shows the same entry and its contact is loaded.
				if (ctList != ctListalle)
				{
					ctList = ctListalle;
					tnachname.Items.Clear();
					foreach (object name in mailadr.Items)
					{
						tnachname.Items.Add(name);
					}
				}
				// The two boxes were filled in the same order, so equal indices mean the same
				// contact. An index outside the list throws and is ignored.
				tnachname.SelectedIndex = mailadr.SelectedIndex;
			}
			catch (Exception)
			{
			}
		}

		private void vertragtext_TextChanged(object sender, EventArgs e)
		{
			// Each contract text box reports its own name. The first edit also switches the change
			// indicator from toolStripchangegn to toolStripchangebl, and later edits leave it
			// unchanged.
			status.Text = "Vertragstext TK wurde geändert";
			if (toolStripchangegn.Visible)
			{
				toolStripchangegn.Visible = false;
				toolStripchangebl.Visible = true;
			}
		}

		private void serververtragtext1_TextChanged(object sender, EventArgs e)
		{
			status.Text = "Vertragstext System 1 wurde geändert";
			if (toolStripchangegn.Visible)
			{
				toolStripchangegn.Visible = false;
				toolStripchangebl.Visible = true;
			}
		}

		private void serververtragtext2_TextChanged(object sender, EventArgs e)
		{
			status.Text = "Vertragstext System 2 wurde geändert";
			if (toolStripchangegn.Visible)
			{
				toolStripchangegn.Visible = false;
				toolStripchangebl.Visible = true;
			}
		}

		private void serververtragtext3_TextChanged(object sender, EventArgs e)
		{
			status.Text = "Vertragstext System 3 wurde geändert";
			if (toolStripchangegn.Visible)
			{
				toolStripchangegn.Visible = false;
				toolStripchangebl.Visible = true;
			}
		}

		private void serververtragtext4_TextChanged(object sender, EventArgs e)
		{
			status.Text = "Vertragstext System 4 wurde geändert";
			if (toolStripchangegn.Visible)
			{
				toolStripchangegn.Visible = false;
				toolStripchangebl.Visible = true;
			}
		}

		private void serververtragtext5_TextChanged(object sender, EventArgs e)
		{
			status.Text = "Vertragstext System 5 wurde geändert";
			if (toolStripchangegn.Visible)
			{
				toolStripchangegn.Visible = false;
				toolStripchangebl.Visible = true;
			}
		}

		private void serververtragtext6_TextChanged(object sender, EventArgs e)
		{
			status.Text = "Vertragstext System 6 wurde geändert";
			if (toolStripchangegn.Visible)
			{
				toolStripchangegn.Visible = false;
				toolStripchangebl.Visible = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// The components are disposed before the base Dispose, and the finally still
					// disposes the form if that throws.
					DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// On the finalizer path only the base class runs; managed components are not
				// touched.
				base.Dispose(false);
			}
		}
	}
}

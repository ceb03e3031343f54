/*
 * Drives the real main window through PelroTraApp, starting each test from settings reset to local
 * SQL in a fresh temporary folder. The first test creates a customer, saves it, restarts, and
 * expects that customer to be listed, preselected and its first edit undoable back to the saved
 * value. The second answers the settings dialog with OK and expects the value in the stored
 * settings and back in the dialog after a restart.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PelroTra.Tests
{
	/// <summary>PelroTra's start: the main window with its profile, a customer kept across restarts, the settings dialog.</summary>
	public class StartTests
	{
		[Fact]
		public void Start_ShowsDefaultProfile_AndASavedCustomerIsListedAfterRestart()
		{
			// The random six-character suffix keeps repeated runs against the same database from
			// colliding on the customer name.
			string name = "Start_Müller_" + Guid.NewGuid().ToString("N").Substring(0, 6);
			PelroTraApp.ResetSettings(PelroTraApp.LocalSqlSettings(TestEnv.TempFolder()));
			using (var app = new PelroTraApp().Start())
			{
				Assert.True(app.Form.Visible);
				Assert.Equal("Default", app.Get<ToolStripComboBox>("userprofil").Text);
				Assert.Equal(1, Module1.sqllokal);
				// OnDialog must be set before the click, because the modal save-as dialog is
				// filled and closed with OK from inside that handler.
				app.OnDialog = f => { ((saveasdialog)f).kunde.Text = name; f.DialogResult = DialogResult.OK; };
				app.Click("addkunde_Click");
				Assert.Equal(name, app.Get<ComboBox>("Profile").Text);
				app.Get<TextBox>("fz").Text = "30";
				app.Click("save_Click");
			}
			using (var app = new PelroTraApp().Start())
			{
				Assert.Contains(name, app.Get<ComboBox>("Profile").Items.Cast<object>().Select(o => o.ToString()));
				// the stored customer is loaded at the start: its first edit can be undone and saved
				Assert.Equal(name, app.Get<ComboBox>("Profile").Text);
				app.Get<TextBox>("fz").Text = "45";
				Assert.True(app.Get<Button>("undo").Enabled);
				Assert.True(app.Get<ToolStripButton>("toolStripSpeichern").Enabled);
				// Undo is expected to restore the value saved in the first run, not an empty
				// field, which shows the customer was loaded at start with its stored data.
				app.Click("undo_Click");
				Assert.Equal("30", app.Get<TextBox>("fz").Text);
			}
		}

		[Fact]
		public void SettingsDialog_FromTheMenu_SavesOnOk_AndIsBackAfterRestart()
		{
			PelroTraApp.ResetSettings(PelroTraApp.LocalSqlSettings(TestEnv.TempFolder()));
			using (var app = new PelroTraApp().Start())
			{
				app.OnDialog = f => { ((EinstellungenDialog)f).mailsrv.Text = "mail.example.test"; f.DialogResult = DialogResult.OK; };
				app.Get<ToolStripMenuItem>("einstellungenToolStripMenuItem").PerformClick();
				app.Pump(100);
			}
			// Read after the first app is disposed, so this checks the stored Mailserver setting
			// rather than the text still in the dialog.
			Assert.Equal("mail.example.test", PelroTraApp.Setting("Mailserver"));
			using (var app = new PelroTraApp().Start())
				Assert.Equal("mail.example.test", app.Get<EinstellungenDialog>("einstellungendialog").mailsrv.Text);
		}
	}
}

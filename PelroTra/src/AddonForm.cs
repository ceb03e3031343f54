using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace PelroTra
{
	/// <summary>
	/// Seitenfenster neben Form1: zeigt eine Liste oder eine Webseite mit Adresszeile.
	/// </summary>
	public partial class AddonForm : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ListBox list;
		public System.Windows.Forms.WebBrowser webBrowser1;
		public System.Windows.Forms.Label label43;
		public System.Windows.Forms.TextBox browseradr;
		public System.Windows.Forms.Button browse;

		// Mono hat für WebBrowser keine Darstellung (kein Gecko/WebKit); die Seite öffnet dann der Standardbrowser.
		private static readonly bool ohnebrowser = Type.GetType("Mono.Runtime") != null;

		public AddonForm()
		{
			InitializeComponent();
		}

		private void browse_Click(object sender, EventArgs e)
		{
			if (browseradr.Text.Trim().Length == 0) return;
			if (!ohnebrowser)
			{
				webBrowser1.Navigate(browseradr.Text.Trim());
				return;
			}
			try
			{
				Module1.oeffnen(browseradr.Text.Trim());
			}
			catch (Exception ex)
			{
				hinweis.Text = browseradr.Text + " konnte nicht geöffnet werden: " + ex.Message;
				Module1.log("Addon-Browser: " + ex.Message);
			}
		}

		private void browseradr_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.SuppressKeyPress = true;
				browse_Click(sender, e);
			}
		}

		private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
		{
			browseradr.Text = e.Url.ToString();
		}

		private void AddonForm_VisibleChanged(object sender, EventArgs e)
		{
			hinweis.Visible = ohnebrowser && webBrowser1.Visible;
			hinweis.BringToFront();
		}

		// Die Instanz lebt so lange wie Form1: Schließen versteckt das Fenster nur.
		private void AddonForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}
	}
}

using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace PelroTra
{
	/// <summary>
	/// Info: Programmversion, Version auf dem Server, Lizenz, Locking-ID, Änderungen und News.
	/// </summary>
	public partial class InfoDialog : System.Windows.Forms.Form
	{
		public System.Windows.Forms.TextBox versionsinfo;
		public System.Windows.Forms.TextBox srvver;
		public System.Windows.Forms.TextBox lizenzkey;
		public System.Windows.Forms.TextBox lockids;
		public System.Windows.Forms.TextBox changelog;
		public System.Windows.Forms.TextBox news;

		public InfoDialog()
		{
			InitializeComponent();
			versionsinfo.Text = "IPKonfig V3.1 (" + Application.ProductVersion + ")";
			lockids.Text = Lockingid();
		}

		private void buttonok_Click(object sender, EventArgs e)
		{
			if (!Modal) Hide();
		}

		// Die Instanz lebt so lange wie Form1: nicht modal geöffnet wird sie beim Schließen nur versteckt.
		private void InfoDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing && !Modal)
			{
				e.Cancel = true;
				Hide();
			}
		}

		/// <summary>
		/// Kennung dieses Rechners: Rechnername und die kleinste Hardwareadresse einer
		/// Ethernet-/WLAN-Schnittstelle.
		/// </summary>
		private static string Lockingid()
		{
			string mac = "";
			try
			{
				foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
				{
					if (ni.NetworkInterfaceType != NetworkInterfaceType.Ethernet && ni.NetworkInterfaceType != NetworkInterfaceType.Wireless80211) continue;
					string a = ni.GetPhysicalAddress().ToString();
					if (a.Length > 0 && a != "000000000000" && (mac.Length == 0 || string.CompareOrdinal(a, mac) < 0)) mac = a;
				}
			}
			catch (Exception ex)
			{
				Module1.log("Locking-ID: " + ex.Message);
			}
			return Environment.MachineName.ToUpperInvariant() + "-" + mac;
		}
	}
}

using System;
using System.Windows.Forms;

namespace PelroTra
{
	/// <summary>
	/// Liste der Tools, die auf dem Server in einer aktuellen Version bereitliegen.
	/// </summary>
	public partial class ToolDialog : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ListBox servertools;

		public ToolDialog()
		{
			InitializeComponent();
		}

		private void buttonok_Click(object sender, EventArgs e)
		{
			if (!Modal) Hide();
		}

		// Die Instanz lebt so lange wie Form1: nicht modal geöffnet wird sie beim Schließen nur versteckt.
		private void ToolDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing && !Modal)
			{
				e.Cancel = true;
				Hide();
			}
		}
	}
}

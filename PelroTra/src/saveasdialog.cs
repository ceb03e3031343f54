using System;
using System.Windows.Forms;

namespace PelroTra
{
	/// <summary>
	/// Namenseingabe beim Anlegen/Speichern eines Kunden; die Liste zeigt die vorhandenen Kunden.
	/// </summary>
	public partial class saveasdialog : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ComboBox kunde;

		public saveasdialog()
		{
			InitializeComponent();
		}

		// OK nur mit einem Namen.
		private void kunde_TextChanged(object sender, EventArgs e)
		{
			buttonok.Enabled = kunde.Text.Trim().Length > 0;
		}

		private void saveasdialog_Shown(object sender, EventArgs e)
		{
			kunde_TextChanged(sender, e);
			kunde.Focus();
			kunde.SelectAll();
		}
	}
}

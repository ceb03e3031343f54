/*
 * Closes the dialog with OK as soon as a day is picked or Enter is pressed, and with Cancel on
 * Escape.
 */
using System;
using System.Windows.Forms;

namespace PelroTra
{
	/// <summary>
	/// Datumsauswahl (Einbaudatum); schließt mit OK, sobald ein Tag gewählt ist.
	/// </summary>
	public partial class DatePickForm : System.Windows.Forms.Form
	{
		public System.Windows.Forms.MonthCalendar monthCalendareinbaudatum;

		public DatePickForm()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates the calendar, so the window fits it
			// exactly.
			ClientSize = monthCalendareinbaudatum.Size;
		}

		private void monthCalendareinbaudatum_DateSelected(object sender, DateRangeEventArgs e)
		{
			// Setting DialogResult on a modal form closes it, so no OK button is needed.
			DialogResult = DialogResult.OK;
		}

		private void DatePickForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) DialogResult = DialogResult.OK;
			if (e.KeyCode == Keys.Escape) DialogResult = DialogResult.Cancel;
		}
	}
}

namespace PelroTra
{
	/// <summary>
	/// Formular Passwort wiederholen (wird nur angelegt).
	/// </summary>
	public partial class PWWdhDialog : System.Windows.Forms.Form
	{
		public PWWdhDialog()
		{
			InitializeComponent();
		}
	}
}

namespace PelroTra
{
	/// <summary>
	/// Formular Anmeldung (wird nur angelegt).
	/// </summary>
	public partial class Logindialog : System.Windows.Forms.Form
	{
		public Logindialog()
		{
			InitializeComponent();
		}
	}
}

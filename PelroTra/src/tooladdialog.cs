namespace PelroTra
{
	/// <summary>
	/// Formular Tool hinzufügen (wird nur angelegt).
	/// </summary>
	public partial class tooladdialog : System.Windows.Forms.Form
	{
		public tooladdialog()
		{
			InitializeComponent();
		}
	}
}

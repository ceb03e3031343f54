/*
 * Settings window built on Windows Forms. Its fields hold the controls for several tab pages:
 * program paths, security and passwords, tools with their versions and commands, telephony
 * (TAPI/CAPI), mail, branch address data, and pairs of local and remote folders. Most controls are
 * public, so code holding an instance of the dialog reads and writes the entered values directly
 * through properties such as Text, Checked or SelectedItem. Four public ADO.NET fields sit beside
 * the controls for a SQL Server connection string, connection, command and reader. The constructor
 * builds the controls, and pd releases the component container.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using LotusNotesIntegrator;
using updateSystemDotNet;

namespace PelroTra
{
	/// <summary>
	/// Formular Einstellungen
	/// </summary>
	public partial class EinstellungenDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Plain public connection string. The connection, command and reader below are public too,
		/// so whichever code assigns them also owns closing and disposing them; pd only disposes
		/// components.
		/// </summary>
		public string sqlverbindungsstr;
		public SqlConnection sqlverbindung;
		public SqlCommand sqlbefehl;
		/// <summary>
		/// While a SqlDataReader stays open it occupies its connection. Unless multiple active
		/// result sets are enabled in the connection string, no other command can run on
		/// sqlverbindung until this reader is closed.
		/// </summary>
		public SqlDataReader sqlleser;
		private System.Windows.Forms.Label label47;
		/// <summary>
		/// Read-only style display fields like this and osversion are public TextBoxes; callers
		/// fill or read them through Text like any other input box.
		/// </summary>
		public System.Windows.Forms.TextBox netversion;
		public System.Windows.Forms.ComboBox sqlserversync;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label49;
		public System.Windows.Forms.ComboBox sqlserversyncauth;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label status;
		/// <summary>
		/// Two public list boxes for SQL entries; callers work with their Items collections, which
		/// start empty.
		/// </summary>
		public System.Windows.Forms.ListBox listechangesql;
		public System.Windows.Forms.ListBox listedelsql;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.GroupBox groupBox7;
		public System.Windows.Forms.TextBox APPdata;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label44;
		public System.Windows.Forms.TextBox APPdataIPKonfig;
		private System.Windows.Forms.TabPage Sicherheit;
		private System.Windows.Forms.GroupBox Passwoerter;
		private System.Windows.Forms.Label label50;
		public System.Windows.Forms.ComboBox tkpwmanz;
		private System.Windows.Forms.Label label51;
		/// <summary>
		/// Public like the other password boxes (sapass, dominopass, vpnpass, smtppass). Any code
		/// with a reference to the dialog gets the typed text through Text, whatever PasswordChar
		/// is set to.
		/// </summary>
		public System.Windows.Forms.TextBox masterpw;
		public System.Windows.Forms.CheckBox pwcheck;
		private System.Windows.Forms.Button btpw;
		private System.Windows.Forms.Label label52;
		public System.Windows.Forms.TextBox pcname;
		private System.Windows.Forms.Button selkundendatenpfad;
		private System.Windows.Forms.Label label53;
		public System.Windows.Forms.TextBox kundendatenpfad;
		public System.Windows.Forms.TextBox sapass;
		private System.Windows.Forms.GroupBox groupBox8;
		public System.Windows.Forms.TextBox localdoku;
		private System.Windows.Forms.Button browselocaldoku;
		public System.Windows.Forms.TextBox localkunden;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label label54;
		public System.Windows.Forms.TextBox localfirmware;
		private System.Windows.Forms.Button browselocalfirmware;
		public System.Windows.Forms.TextBox remotefirmware;
		private System.Windows.Forms.Button browseremotefirmware;
		public System.Windows.Forms.TextBox remotedoku;
		private System.Windows.Forms.Button browseremotedocu;
		public System.Windows.Forms.TextBox remotekunden;
		private System.Windows.Forms.Button browsremotekunden;
		private System.Windows.Forms.Button delremotefirmware;
		private System.Windows.Forms.Button delremotedoku;
		private System.Windows.Forms.Button delremotekunden;
		private System.Windows.Forms.Button dellocalfirmware;
		private System.Windows.Forms.Button dellocaldoku;
		private System.Windows.Forms.Button dellocalkunden;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.Button delremotetools;
		private System.Windows.Forms.Button dellocaltools;
		public System.Windows.Forms.TextBox remotetools;
		private System.Windows.Forms.Button browseremotetools;
		private System.Windows.Forms.Label label59;
		public System.Windows.Forms.TextBox localtools;
		private System.Windows.Forms.Button browselocalkonfigtools;
		private System.Windows.Forms.Button delremotesonsttools;
		private System.Windows.Forms.Button dellocalsonsttools;
		public System.Windows.Forms.TextBox remotesonsttools;
		private System.Windows.Forms.Button browseremotesonsttools;
		private System.Windows.Forms.Label label60;
		public System.Windows.Forms.TextBox localsonsttools;
		private System.Windows.Forms.Button browselocalsonsttools;
		private System.Windows.Forms.Button delremoteself;
		private System.Windows.Forms.Button dellokalself;
		public System.Windows.Forms.TextBox remoteself;
		private System.Windows.Forms.Button browseremoteself;
		public System.Windows.Forms.TextBox lokalself;
		private System.Windows.Forms.Button browselokalself;
		public System.Windows.Forms.TextBox selfpfad;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label61;
		public System.Windows.Forms.TextBox dominosrv;
		public System.Windows.Forms.TextBox dominopass;
		private System.Windows.Forms.Label label62;
		public System.Windows.Forms.TextBox vpnpass;
		private System.Windows.Forms.Label label65;
		private System.Windows.Forms.Label label64;
		private System.Windows.Forms.Label label63;
		public System.Windows.Forms.TextBox vpnuser;
		public System.Windows.Forms.TextBox vpnconnection;
		public System.Windows.Forms.CheckBox vpnautoconn;
		public System.Windows.Forms.TextBox tvlink;
		private System.Windows.Forms.Label label66;
		/// <summary>
		/// Public combo box; a caller sees the chosen entry through SelectedItem or Text, and
		/// SelectedItem is null when nothing has been picked.
		/// </summary>
		public System.Windows.Forms.ComboBox capitreiber;
		private System.Windows.Forms.Label label11;
		/// <summary>
		/// A Label, not a TextBox, so its value is shown to the user but cannot be edited in the
		/// form.
		/// </summary>
		public System.Windows.Forms.Label windowsuser;
		public System.Windows.Forms.ComboBox sauser;
		private System.Windows.Forms.Label label12;
		public System.Windows.Forms.TextBox bestelladresse;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label19;
		public System.Windows.Forms.TextBox textBox2;
		public System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label21;
		public System.Windows.Forms.ComboBox stdProfil;
		public System.Windows.Forms.ComboBox tapiltg;
		public System.Windows.Forms.CheckBox usetapi;
		public System.Windows.Forms.CheckBox set_proxy;
		/// <summary>
		/// Public string array with no initializer, so it is null until some code assigns it. Check
		/// it for null before indexing or enumerating.
		/// </summary>
		public string[] toolversionenar;
		private System.Windows.Forms.Button buttonok;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Folder picker reused by the browse buttons. Its SelectedPath holds the last choice, so
		/// set it before each ShowDialog if a button needs a fresh starting folder.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog foldersynch;
		public System.Windows.Forms.CheckBox amtprefixb;
		public System.Windows.Forms.TextBox amtprefix;
		public System.Windows.Forms.CheckBox vtapi;
		private System.Windows.Forms.ToolTip toolTip1;
		public System.Windows.Forms.TextBox amtprefixcapi;
		public System.Windows.Forms.CheckBox amtprefixcapib;
		/// <summary>
		/// Public tab control, so a caller can set SelectedTab or SelectedIndex before ShowDialog
		/// to open the window on a chosen page.
		/// </summary>
		public System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		public System.Windows.Forms.TextBox vcapiadr;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Label label5;
		public System.Windows.Forms.TextBox mailsrv;
		private System.Windows.Forms.Label label6;
		public System.Windows.Forms.TextBox fromadr;
		private System.Windows.Forms.OpenFileDialog tvBrowserDialog;
		private System.Windows.Forms.OpenFileDialog openFileDialogvnc;
		private System.Windows.Forms.Label label9;
		public System.Windows.Forms.TextBox Signatur;
		private System.Windows.Forms.Label label13;
		public System.Windows.Forms.TextBox osversion;
		private System.Windows.Forms.TabPage tabPage4;
		public System.Windows.Forms.ListBox toolslist;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label15;
		public System.Windows.Forms.TextBox toolver;
		public System.Windows.Forms.TextBox toolverinst;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		public System.Windows.Forms.ListBox toolslistinst;
		private System.Windows.Forms.Button tooladd;
		private System.Windows.Forms.Button tooldel;
		private System.Windows.Forms.Button toolsave;
		private System.Windows.Forms.Label label23;
		public System.Windows.Forms.TextBox toolpath;
		/// <summary>
		/// The three wert and three befehl combo boxes appear in numbered pairs. Keep the numbering
		/// aligned when reading them, because nothing in their declarations ties wert1 to befehl1.
		/// </summary>
		public System.Windows.Forms.ComboBox wert3;
		public System.Windows.Forms.ComboBox wert2;
		public System.Windows.Forms.ComboBox wert1;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Button toolbrowser;
		public System.Windows.Forms.TextBox tool;
		public System.Windows.Forms.TextBox toolnameadd;
		public System.Windows.Forms.ComboBox befehl1;
		public System.Windows.Forms.ComboBox befehl3;
		public System.Windows.Forms.ComboBox befehl2;
		private System.Windows.Forms.OpenFileDialog openFileDialogtool;
		private System.Windows.Forms.Label label16;
		public System.Windows.Forms.TextBox username;
		public System.Windows.Forms.TextBox smtppass;
		public System.Windows.Forms.TextBox smtpuser;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label25;
		public System.Windows.Forms.TextBox niederlassung;
		public System.Windows.Forms.TextBox nltelefon;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label27;
		public System.Windows.Forms.TextBox nlstrasse;
		private System.Windows.Forms.Label label26;
		public System.Windows.Forms.TextBox nlort;
		private System.Windows.Forms.Label label29;
		public System.Windows.Forms.TextBox nlfax;
		private System.Windows.Forms.Label label39;
		public System.Windows.Forms.CheckBox parameterdefault;
		private System.Windows.Forms.Label label40;
		public System.Windows.Forms.TextBox listenerport;
		public System.Windows.Forms.CheckBox lnaddipkonfigopen;
		private System.Windows.Forms.GroupBox tcpgroup;
		private System.Windows.Forms.GroupBox grouptapi;
		private System.Windows.Forms.GroupBox groupcapi;
		private System.Windows.Forms.Label label41;
		public System.Windows.Forms.TextBox lnaddipkonfigsc;
		/// <summary>
		/// Public, unlike the other tab pages, so a caller can hand it to tabControl1.SelectedTab
		/// and open the dialog directly on the path settings.
		/// </summary>
		public System.Windows.Forms.TabPage Programmpfade;
		private System.Windows.Forms.Button vpnpfadsel;
		public System.Windows.Forms.TextBox vpnpfad;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Button vncpfadsel;
		public System.Windows.Forms.TextBox vncpfad;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button tvpfadsel;
		public System.Windows.Forms.TextBox tvpfad;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.OpenFileDialog openFileDialogvpn;
		public System.Windows.Forms.TextBox progpfad;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.LinkLabel linkLabel3;
		private System.Windows.Forms.FolderBrowserDialog datenfolderBrowserDialog;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox3;
		/// <summary>
		/// Declared with short type names thanks to the System.Windows.Forms using directive; they
		/// are the same types as the fully qualified fields above.
		/// </summary>
		public CheckBox bsqlserver;
		public ComboBox sqlserver;
		/// <summary>
		/// Container for non-control components such as tooltips and file dialogs. The field starts
		/// as null and stays null until something assigns it, which is why pd checks it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitializeComponent must run before any control field is touched. Until it returns,
		/// every control field is null, and code such as sqlserver.Text would throw a
		/// NullReferenceException.
		/// </summary>
		public EinstellungenDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Releases only the component container. The form and its child controls are not disposed
		/// here; that happens through the form's own Dispose or when it is closed after Show.
		/// </summary>
		private void pd()
		{
			// Guard against a container that was never created; calling Dispose on a null
			// reference would throw.
			if ( components != null )
			{
				// Disposing the container disposes every component added to it, such as file
				// dialogs or the tooltip, and frees their resources in one call.
				components.Dispose();
			}
		}
	}
}

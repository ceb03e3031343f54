namespace PelroTra
{
    partial class EinstellungenDialog
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EinstellungenDialog));
            this.buttonok = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.foldersynch = new System.Windows.Forms.FolderBrowserDialog();
            this.amtprefixb = new System.Windows.Forms.CheckBox();
            this.amtprefix = new System.Windows.Forms.TextBox();
            this.vtapi = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.amtprefixcapi = new System.Windows.Forms.TextBox();
            this.amtprefixcapib = new System.Windows.Forms.CheckBox();
            this.vcapiadr = new System.Windows.Forms.TextBox();
            this.mailsrv = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.fromadr = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.osversion = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.selfpfad = new System.Windows.Forms.TextBox();
            this.delremoteself = new System.Windows.Forms.Button();
            this.dellokalself = new System.Windows.Forms.Button();
            this.remoteself = new System.Windows.Forms.TextBox();
            this.browseremoteself = new System.Windows.Forms.Button();
            this.lokalself = new System.Windows.Forms.TextBox();
            this.browselokalself = new System.Windows.Forms.Button();
            this.delremotesonsttools = new System.Windows.Forms.Button();
            this.dellocalsonsttools = new System.Windows.Forms.Button();
            this.remotesonsttools = new System.Windows.Forms.TextBox();
            this.browseremotesonsttools = new System.Windows.Forms.Button();
            this.label60 = new System.Windows.Forms.Label();
            this.localsonsttools = new System.Windows.Forms.TextBox();
            this.browselocalsonsttools = new System.Windows.Forms.Button();
            this.delremotetools = new System.Windows.Forms.Button();
            this.dellocaltools = new System.Windows.Forms.Button();
            this.remotetools = new System.Windows.Forms.TextBox();
            this.browseremotetools = new System.Windows.Forms.Button();
            this.label59 = new System.Windows.Forms.Label();
            this.localtools = new System.Windows.Forms.TextBox();
            this.browselocalkonfigtools = new System.Windows.Forms.Button();
            this.label58 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.delremotefirmware = new System.Windows.Forms.Button();
            this.delremotedoku = new System.Windows.Forms.Button();
            this.delremotekunden = new System.Windows.Forms.Button();
            this.dellocalfirmware = new System.Windows.Forms.Button();
            this.dellocaldoku = new System.Windows.Forms.Button();
            this.dellocalkunden = new System.Windows.Forms.Button();
            this.remotefirmware = new System.Windows.Forms.TextBox();
            this.browseremotefirmware = new System.Windows.Forms.Button();
            this.remotedoku = new System.Windows.Forms.TextBox();
            this.browseremotedocu = new System.Windows.Forms.Button();
            this.remotekunden = new System.Windows.Forms.TextBox();
            this.browsremotekunden = new System.Windows.Forms.Button();
            this.label56 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.localfirmware = new System.Windows.Forms.TextBox();
            this.browselocalfirmware = new System.Windows.Forms.Button();
            this.localdoku = new System.Windows.Forms.TextBox();
            this.browselocaldoku = new System.Windows.Forms.Button();
            this.localkunden = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.listedelsql = new System.Windows.Forms.ListBox();
            this.listechangesql = new System.Windows.Forms.ListBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.sauser = new System.Windows.Forms.ComboBox();
            this.windowsuser = new System.Windows.Forms.Label();
            this.sapass = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.sqlserversyncauth = new System.Windows.Forms.ComboBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.sqlserversync = new System.Windows.Forms.ComboBox();
            this.label48 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.stdProfil = new System.Windows.Forms.ComboBox();
            this.groupcapi = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.capitreiber = new System.Windows.Forms.ComboBox();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.grouptapi = new System.Windows.Forms.GroupBox();
            this.usetapi = new System.Windows.Forms.CheckBox();
            this.tapiltg = new System.Windows.Forms.ComboBox();
            this.tcpgroup = new System.Windows.Forms.GroupBox();
            this.label41 = new System.Windows.Forms.Label();
            this.lnaddipkonfigsc = new System.Windows.Forms.TextBox();
            this.lnaddipkonfigopen = new System.Windows.Forms.CheckBox();
            this.listenerport = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.set_proxy = new System.Windows.Forms.CheckBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.dominopass = new System.Windows.Forms.TextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.dominosrv = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.pcname = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.bestelladresse = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.nlfax = new System.Windows.Forms.TextBox();
            this.nltelefon = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.nlstrasse = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.nlort = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.niederlassung = new System.Windows.Forms.TextBox();
            this.smtppass = new System.Windows.Forms.TextBox();
            this.smtpuser = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.Signatur = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.netversion = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.username = new System.Windows.Forms.TextBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label39 = new System.Windows.Forms.Label();
            this.parameterdefault = new System.Windows.Forms.CheckBox();
            this.befehl3 = new System.Windows.Forms.ComboBox();
            this.befehl2 = new System.Windows.Forms.ComboBox();
            this.befehl1 = new System.Windows.Forms.ComboBox();
            this.toolnameadd = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.toolpath = new System.Windows.Forms.TextBox();
            this.wert3 = new System.Windows.Forms.ComboBox();
            this.wert2 = new System.Windows.Forms.ComboBox();
            this.wert1 = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.toolbrowser = new System.Windows.Forms.Button();
            this.tool = new System.Windows.Forms.TextBox();
            this.tooladd = new System.Windows.Forms.Button();
            this.tooldel = new System.Windows.Forms.Button();
            this.toolsave = new System.Windows.Forms.Button();
            this.toolverinst = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.toolslistinst = new System.Windows.Forms.ListBox();
            this.toolver = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.toolslist = new System.Windows.Forms.ListBox();
            this.vncpfadsel = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.tvpfadsel = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.vpnpfadsel = new System.Windows.Forms.Button();
            this.label42 = new System.Windows.Forms.Label();
            this.bsqlserver = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.sqlserver = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tvlink = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.vpnautoconn = new System.Windows.Forms.CheckBox();
            this.vpnpass = new System.Windows.Forms.TextBox();
            this.label65 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.vpnuser = new System.Windows.Forms.TextBox();
            this.vpnconnection = new System.Windows.Forms.TextBox();
            this.vpnpfad = new System.Windows.Forms.TextBox();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.vncpfad = new System.Windows.Forms.TextBox();
            this.tvpfad = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.selkundendatenpfad = new System.Windows.Forms.Button();
            this.label53 = new System.Windows.Forms.Label();
            this.kundendatenpfad = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.APPdataIPKonfig = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.APPdata = new System.Windows.Forms.TextBox();
            this.progpfad = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btpw = new System.Windows.Forms.Button();
            this.tkpwmanz = new System.Windows.Forms.ComboBox();
            this.pwcheck = new System.Windows.Forms.CheckBox();
            this.masterpw = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.Programmpfade = new System.Windows.Forms.TabPage();
            this.Sicherheit = new System.Windows.Forms.TabPage();
            this.Passwoerter = new System.Windows.Forms.GroupBox();
            this.label51 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.tvBrowserDialog = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogvnc = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogtool = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogvpn = new System.Windows.Forms.OpenFileDialog();
            this.datenfolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.status = new System.Windows.Forms.Label();
            this.tabPage1.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupcapi.SuspendLayout();
            this.grouptapi.SuspendLayout();
            this.tcpgroup.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.Programmpfade.SuspendLayout();
            this.Sicherheit.SuspendLayout();
            this.Passwoerter.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonok
            // 
            this.buttonok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonok.Location = new System.Drawing.Point(648, 669);
            this.buttonok.Margin = new System.Windows.Forms.Padding(4);
            this.buttonok.Name = "buttonok";
            this.buttonok.Size = new System.Drawing.Size(176, 28);
            this.buttonok.TabIndex = 0;
            this.buttonok.Text = "Speichern und Schließen";
            this.buttonok.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1, 23);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Geänderte Kunden:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1, 116);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Gelöschte Kunden:";
            // 
            // amtprefixb
            // 
            this.amtprefixb.AutoSize = true;
            this.amtprefixb.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.amtprefixb.Location = new System.Drawing.Point(12, 23);
            this.amtprefixb.Margin = new System.Windows.Forms.Padding(4);
            this.amtprefixb.Name = "amtprefixb";
            this.amtprefixb.Size = new System.Drawing.Size(131, 17);
            this.amtprefixb.TabIndex = 5;
            this.amtprefixb.Text = "Amtsvorwahl TAPI:     ";
            this.toolTip1.SetToolTip(this.amtprefixb, "Amtskennzahl bei TAPI-Verbindung vorwählen?");
            this.amtprefixb.UseVisualStyleBackColor = true;
            this.amtprefixb.CheckedChanged += new System.EventHandler(this.amtprefixb_CheckedChanged);
            // 
            // amtprefix
            // 
            this.amtprefix.Location = new System.Drawing.Point(193, 21);
            this.amtprefix.Margin = new System.Windows.Forms.Padding(4);
            this.amtprefix.Name = "amtprefix";
            this.amtprefix.Size = new System.Drawing.Size(33, 20);
            this.amtprefix.TabIndex = 6;
            this.toolTip1.SetToolTip(this.amtprefix, "Amtskennzahl für TAPI?");
            // 
            // vtapi
            // 
            this.vtapi.AutoSize = true;
            this.vtapi.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vtapi.Location = new System.Drawing.Point(12, 48);
            this.vtapi.Margin = new System.Windows.Forms.Padding(4);
            this.vtapi.Name = "vtapi";
            this.vtapi.Size = new System.Drawing.Size(131, 17);
            this.vtapi.TabIndex = 7;
            this.vtapi.Text = "vTAPI:                        ";
            this.toolTip1.SetToolTip(this.vtapi, "vTAPI von C4B nutzen?");
            this.vtapi.UseVisualStyleBackColor = true;
            this.vtapi.Click += new System.EventHandler(this.vtapi_CheckedChanged);
            // 
            // amtprefixcapi
            // 
            this.amtprefixcapi.Location = new System.Drawing.Point(193, 44);
            this.amtprefixcapi.Margin = new System.Windows.Forms.Padding(4);
            this.amtprefixcapi.Name = "amtprefixcapi";
            this.amtprefixcapi.Size = new System.Drawing.Size(33, 20);
            this.amtprefixcapi.TabIndex = 3;
            this.toolTip1.SetToolTip(this.amtprefixcapi, "Amtskennzahl für CAPI?");
            // 
            // amtprefixcapib
            // 
            this.amtprefixcapib.AutoSize = true;
            this.amtprefixcapib.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.amtprefixcapib.Location = new System.Drawing.Point(12, 47);
            this.amtprefixcapib.Margin = new System.Windows.Forms.Padding(4);
            this.amtprefixcapib.Name = "amtprefixcapib";
            this.amtprefixcapib.Size = new System.Drawing.Size(131, 17);
            this.amtprefixcapib.TabIndex = 2;
            this.amtprefixcapib.Text = "Amtsvorwahl CAPI:     ";
            this.toolTip1.SetToolTip(this.amtprefixcapib, "Amtskennzahl bei CAPI-Verbindung vorwählen?");
            this.amtprefixcapib.UseVisualStyleBackColor = true;
            this.amtprefixcapib.CheckedChanged += new System.EventHandler(this.amtprefixcapib_CheckedChanged);
            // 
            // vcapiadr
            // 
            this.vcapiadr.Location = new System.Drawing.Point(193, 78);
            this.vcapiadr.Margin = new System.Windows.Forms.Padding(4);
            this.vcapiadr.Name = "vcapiadr";
            this.vcapiadr.Size = new System.Drawing.Size(419, 20);
            this.vcapiadr.TabIndex = 4;
            this.toolTip1.SetToolTip(this.vcapiadr, "CAPI Server Adresse");
            // 
            // mailsrv
            // 
            this.mailsrv.Location = new System.Drawing.Point(341, 144);
            this.mailsrv.Margin = new System.Windows.Forms.Padding(4);
            this.mailsrv.Name = "mailsrv";
            this.mailsrv.Size = new System.Drawing.Size(441, 20);
            this.mailsrv.TabIndex = 8;
            this.toolTip1.SetToolTip(this.mailsrv, "Eigener Mail Server");
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 148);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(207, 13);
            this.label5.TabIndex = 19;
            this.label5.Text = "Mail- Server Adresse (z.B. Domino Server):";
            this.toolTip1.SetToolTip(this.label5, "Eigener Mail Server");
            // 
            // fromadr
            // 
            this.fromadr.Location = new System.Drawing.Point(341, 207);
            this.fromadr.Margin = new System.Windows.Forms.Padding(4);
            this.fromadr.Name = "fromadr";
            this.fromadr.Size = new System.Drawing.Size(441, 20);
            this.fromadr.TabIndex = 11;
            this.toolTip1.SetToolTip(this.fromadr, "Meine EMail Adresse");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 210);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(116, 13);
            this.label6.TabIndex = 21;
            this.label6.Text = "Eigene E-Mail Adresse:";
            this.toolTip1.SetToolTip(this.label6, "Eigener Mail Server");
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 241);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(156, 13);
            this.label9.TabIndex = 29;
            this.label9.Text = "Eigene E-Mail Signatur (HTML):";
            this.toolTip1.SetToolTip(this.label9, "Eigener Mail Server");
            // 
            // osversion
            // 
            this.osversion.Location = new System.Drawing.Point(348, 7);
            this.osversion.Margin = new System.Windows.Forms.Padding(4);
            this.osversion.Name = "osversion";
            this.osversion.ReadOnly = true;
            this.osversion.Size = new System.Drawing.Size(441, 20);
            this.osversion.TabIndex = 1;
            this.toolTip1.SetToolTip(this.osversion, "Betriebssystemversion");
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(15, 11);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(80, 13);
            this.label13.TabIndex = 31;
            this.label13.Text = "Betriebssystem:";
            this.toolTip1.SetToolTip(this.label13, "Eigenes Betriebssystem");
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox8);
            this.tabPage1.Controls.Add(this.groupBox6);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage1.Size = new System.Drawing.Size(816, 634);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Synchronisieren";
            this.toolTip1.SetToolTip(this.tabPage1, "Synchronisationseinstellungen");
            this.tabPage1.ToolTipText = "Synchronisationseinstellungen";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.selfpfad);
            this.groupBox8.Controls.Add(this.delremoteself);
            this.groupBox8.Controls.Add(this.dellokalself);
            this.groupBox8.Controls.Add(this.remoteself);
            this.groupBox8.Controls.Add(this.browseremoteself);
            this.groupBox8.Controls.Add(this.lokalself);
            this.groupBox8.Controls.Add(this.browselokalself);
            this.groupBox8.Controls.Add(this.delremotesonsttools);
            this.groupBox8.Controls.Add(this.dellocalsonsttools);
            this.groupBox8.Controls.Add(this.remotesonsttools);
            this.groupBox8.Controls.Add(this.browseremotesonsttools);
            this.groupBox8.Controls.Add(this.label60);
            this.groupBox8.Controls.Add(this.localsonsttools);
            this.groupBox8.Controls.Add(this.browselocalsonsttools);
            this.groupBox8.Controls.Add(this.delremotetools);
            this.groupBox8.Controls.Add(this.dellocaltools);
            this.groupBox8.Controls.Add(this.remotetools);
            this.groupBox8.Controls.Add(this.browseremotetools);
            this.groupBox8.Controls.Add(this.label59);
            this.groupBox8.Controls.Add(this.localtools);
            this.groupBox8.Controls.Add(this.browselocalkonfigtools);
            this.groupBox8.Controls.Add(this.label58);
            this.groupBox8.Controls.Add(this.label57);
            this.groupBox8.Controls.Add(this.delremotefirmware);
            this.groupBox8.Controls.Add(this.delremotedoku);
            this.groupBox8.Controls.Add(this.delremotekunden);
            this.groupBox8.Controls.Add(this.dellocalfirmware);
            this.groupBox8.Controls.Add(this.dellocaldoku);
            this.groupBox8.Controls.Add(this.dellocalkunden);
            this.groupBox8.Controls.Add(this.remotefirmware);
            this.groupBox8.Controls.Add(this.browseremotefirmware);
            this.groupBox8.Controls.Add(this.remotedoku);
            this.groupBox8.Controls.Add(this.browseremotedocu);
            this.groupBox8.Controls.Add(this.remotekunden);
            this.groupBox8.Controls.Add(this.browsremotekunden);
            this.groupBox8.Controls.Add(this.label56);
            this.groupBox8.Controls.Add(this.label55);
            this.groupBox8.Controls.Add(this.label54);
            this.groupBox8.Controls.Add(this.localfirmware);
            this.groupBox8.Controls.Add(this.browselocalfirmware);
            this.groupBox8.Controls.Add(this.localdoku);
            this.groupBox8.Controls.Add(this.browselocaldoku);
            this.groupBox8.Controls.Add(this.localkunden);
            this.groupBox8.Controls.Add(this.button3);
            this.groupBox8.Location = new System.Drawing.Point(5, 366);
            this.groupBox8.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox8.Size = new System.Drawing.Size(805, 256);
            this.groupBox8.TabIndex = 92;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Foldersync";
            this.toolTip1.SetToolTip(this.groupBox8, "Verzeichnissynchronisation");
            // 
            // selfpfad
            // 
            this.selfpfad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.selfpfad.Location = new System.Drawing.Point(1, 214);
            this.selfpfad.Margin = new System.Windows.Forms.Padding(4);
            this.selfpfad.Name = "selfpfad";
            this.selfpfad.Size = new System.Drawing.Size(86, 20);
            this.selfpfad.TabIndex = 128;
            this.selfpfad.Text = "Eigenes";
            this.toolTip1.SetToolTip(this.selfpfad, "Eigener Pfad");
            // 
            // delremoteself
            // 
            this.delremoteself.Image = ((System.Drawing.Image)(resources.GetObject("delremoteself.Image")));
            this.delremoteself.Location = new System.Drawing.Point(767, 212);
            this.delremoteself.Margin = new System.Windows.Forms.Padding(4);
            this.delremoteself.Name = "delremoteself";
            this.delremoteself.Size = new System.Drawing.Size(35, 31);
            this.delremoteself.TabIndex = 127;
            this.toolTip1.SetToolTip(this.delremoteself, "Pfad löschen");
            this.delremoteself.UseVisualStyleBackColor = true;
            this.delremoteself.Click += new System.EventHandler(this.delremoteself_Click);
            // 
            // dellokalself
            // 
            this.dellokalself.Image = ((System.Drawing.Image)(resources.GetObject("dellokalself.Image")));
            this.dellokalself.Location = new System.Drawing.Point(427, 212);
            this.dellokalself.Margin = new System.Windows.Forms.Padding(4);
            this.dellokalself.Name = "dellokalself";
            this.dellokalself.Size = new System.Drawing.Size(35, 31);
            this.dellokalself.TabIndex = 126;
            this.toolTip1.SetToolTip(this.dellokalself, "Pfad löschen");
            this.dellokalself.UseVisualStyleBackColor = true;
            this.dellokalself.Click += new System.EventHandler(this.dellokalself_Click);
            // 
            // remoteself
            // 
            this.remoteself.Location = new System.Drawing.Point(512, 215);
            this.remoteself.Margin = new System.Windows.Forms.Padding(4);
            this.remoteself.Name = "remoteself";
            this.remoteself.Size = new System.Drawing.Size(252, 20);
            this.remoteself.TabIndex = 125;
            this.toolTip1.SetToolTip(this.remoteself, "Zentraler Pfad");
            // 
            // browseremoteself
            // 
            this.browseremoteself.Image = ((System.Drawing.Image)(resources.GetObject("browseremoteself.Image")));
            this.browseremoteself.Location = new System.Drawing.Point(469, 212);
            this.browseremoteself.Margin = new System.Windows.Forms.Padding(4);
            this.browseremoteself.Name = "browseremoteself";
            this.browseremoteself.Size = new System.Drawing.Size(35, 31);
            this.browseremoteself.TabIndex = 16;
            this.toolTip1.SetToolTip(this.browseremoteself, "Pfad auswählen");
            this.browseremoteself.UseVisualStyleBackColor = true;
            this.browseremoteself.Click += new System.EventHandler(this.browseremoteself_Click);
            // 
            // lokalself
            // 
            this.lokalself.Location = new System.Drawing.Point(141, 215);
            this.lokalself.Margin = new System.Windows.Forms.Padding(4);
            this.lokalself.Name = "lokalself";
            this.lokalself.ReadOnly = true;
            this.lokalself.Size = new System.Drawing.Size(283, 20);
            this.lokalself.TabIndex = 123;
            this.toolTip1.SetToolTip(this.lokalself, "Lokales Verzeichnis");
            // 
            // browselokalself
            // 
            this.browselokalself.Image = ((System.Drawing.Image)(resources.GetObject("browselokalself.Image")));
            this.browselokalself.Location = new System.Drawing.Point(97, 212);
            this.browselokalself.Margin = new System.Windows.Forms.Padding(4);
            this.browselokalself.Name = "browselokalself";
            this.browselokalself.Size = new System.Drawing.Size(35, 31);
            this.browselokalself.TabIndex = 15;
            this.toolTip1.SetToolTip(this.browselokalself, "Pfad auswählen");
            this.browselokalself.UseVisualStyleBackColor = true;
            this.browselokalself.Click += new System.EventHandler(this.browselokalself_Click);
            // 
            // delremotesonsttools
            // 
            this.delremotesonsttools.Image = ((System.Drawing.Image)(resources.GetObject("delremotesonsttools.Image")));
            this.delremotesonsttools.Location = new System.Drawing.Point(767, 176);
            this.delremotesonsttools.Margin = new System.Windows.Forms.Padding(4);
            this.delremotesonsttools.Name = "delremotesonsttools";
            this.delremotesonsttools.Size = new System.Drawing.Size(35, 31);
            this.delremotesonsttools.TabIndex = 121;
            this.toolTip1.SetToolTip(this.delremotesonsttools, "Pfad löschen");
            this.delremotesonsttools.UseVisualStyleBackColor = true;
            this.delremotesonsttools.Click += new System.EventHandler(this.delremotesonsttools_Click);
            // 
            // dellocalsonsttools
            // 
            this.dellocalsonsttools.Image = ((System.Drawing.Image)(resources.GetObject("dellocalsonsttools.Image")));
            this.dellocalsonsttools.Location = new System.Drawing.Point(427, 176);
            this.dellocalsonsttools.Margin = new System.Windows.Forms.Padding(4);
            this.dellocalsonsttools.Name = "dellocalsonsttools";
            this.dellocalsonsttools.Size = new System.Drawing.Size(35, 31);
            this.dellocalsonsttools.TabIndex = 120;
            this.toolTip1.SetToolTip(this.dellocalsonsttools, "Pfad löschen");
            this.dellocalsonsttools.UseVisualStyleBackColor = true;
            this.dellocalsonsttools.Click += new System.EventHandler(this.dellocalsonsttools_Click);
            // 
            // remotesonsttools
            // 
            this.remotesonsttools.Location = new System.Drawing.Point(512, 180);
            this.remotesonsttools.Margin = new System.Windows.Forms.Padding(4);
            this.remotesonsttools.Name = "remotesonsttools";
            this.remotesonsttools.Size = new System.Drawing.Size(252, 20);
            this.remotesonsttools.TabIndex = 119;
            this.toolTip1.SetToolTip(this.remotesonsttools, "Zentrales Toolsverzeichnis");
            // 
            // browseremotesonsttools
            // 
            this.browseremotesonsttools.Image = ((System.Drawing.Image)(resources.GetObject("browseremotesonsttools.Image")));
            this.browseremotesonsttools.Location = new System.Drawing.Point(469, 176);
            this.browseremotesonsttools.Margin = new System.Windows.Forms.Padding(4);
            this.browseremotesonsttools.Name = "browseremotesonsttools";
            this.browseremotesonsttools.Size = new System.Drawing.Size(35, 31);
            this.browseremotesonsttools.TabIndex = 14;
            this.toolTip1.SetToolTip(this.browseremotesonsttools, "Pfad auswählen");
            this.browseremotesonsttools.UseVisualStyleBackColor = true;
            this.browseremotesonsttools.Click += new System.EventHandler(this.browseremotesonsttools_Click);
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(1, 183);
            this.label60.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(69, 13);
            this.label60.TabIndex = 117;
            this.label60.Text = "Sonst. Tools:";
            // 
            // localsonsttools
            // 
            this.localsonsttools.Location = new System.Drawing.Point(141, 180);
            this.localsonsttools.Margin = new System.Windows.Forms.Padding(4);
            this.localsonsttools.Name = "localsonsttools";
            this.localsonsttools.ReadOnly = true;
            this.localsonsttools.Size = new System.Drawing.Size(283, 20);
            this.localsonsttools.TabIndex = 116;
            this.toolTip1.SetToolTip(this.localsonsttools, "Lokales Toolsverzeichnis");
            // 
            // browselocalsonsttools
            // 
            this.browselocalsonsttools.Image = ((System.Drawing.Image)(resources.GetObject("browselocalsonsttools.Image")));
            this.browselocalsonsttools.Location = new System.Drawing.Point(97, 176);
            this.browselocalsonsttools.Margin = new System.Windows.Forms.Padding(4);
            this.browselocalsonsttools.Name = "browselocalsonsttools";
            this.browselocalsonsttools.Size = new System.Drawing.Size(35, 31);
            this.browselocalsonsttools.TabIndex = 13;
            this.toolTip1.SetToolTip(this.browselocalsonsttools, "Pfad auswählen");
            this.browselocalsonsttools.UseVisualStyleBackColor = true;
            this.browselocalsonsttools.Click += new System.EventHandler(this.browselocalsonsttools_Click);
            // 
            // delremotetools
            // 
            this.delremotetools.Image = ((System.Drawing.Image)(resources.GetObject("delremotetools.Image")));
            this.delremotetools.Location = new System.Drawing.Point(767, 142);
            this.delremotetools.Margin = new System.Windows.Forms.Padding(4);
            this.delremotetools.Name = "delremotetools";
            this.delremotetools.Size = new System.Drawing.Size(35, 31);
            this.delremotetools.TabIndex = 114;
            this.toolTip1.SetToolTip(this.delremotetools, "Pfad löschen");
            this.delremotetools.UseVisualStyleBackColor = true;
            this.delremotetools.Click += new System.EventHandler(this.delremotetools_Click);
            // 
            // dellocaltools
            // 
            this.dellocaltools.Image = ((System.Drawing.Image)(resources.GetObject("dellocaltools.Image")));
            this.dellocaltools.Location = new System.Drawing.Point(427, 142);
            this.dellocaltools.Margin = new System.Windows.Forms.Padding(4);
            this.dellocaltools.Name = "dellocaltools";
            this.dellocaltools.Size = new System.Drawing.Size(35, 31);
            this.dellocaltools.TabIndex = 113;
            this.toolTip1.SetToolTip(this.dellocaltools, "Pfad löschen");
            this.dellocaltools.UseVisualStyleBackColor = true;
            this.dellocaltools.Click += new System.EventHandler(this.dellocaltools_Click);
            // 
            // remotetools
            // 
            this.remotetools.Location = new System.Drawing.Point(512, 145);
            this.remotetools.Margin = new System.Windows.Forms.Padding(4);
            this.remotetools.Name = "remotetools";
            this.remotetools.Size = new System.Drawing.Size(252, 20);
            this.remotetools.TabIndex = 112;
            this.toolTip1.SetToolTip(this.remotetools, "Zentrales Konfigurationssoftwareverzeichnis");
            // 
            // browseremotetools
            // 
            this.browseremotetools.Image = ((System.Drawing.Image)(resources.GetObject("browseremotetools.Image")));
            this.browseremotetools.Location = new System.Drawing.Point(469, 142);
            this.browseremotetools.Margin = new System.Windows.Forms.Padding(4);
            this.browseremotetools.Name = "browseremotetools";
            this.browseremotetools.Size = new System.Drawing.Size(35, 31);
            this.browseremotetools.TabIndex = 12;
            this.toolTip1.SetToolTip(this.browseremotetools, "Pfad auswählen");
            this.browseremotetools.UseVisualStyleBackColor = true;
            this.browseremotetools.Click += new System.EventHandler(this.browseremotetools_Click);
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(1, 149);
            this.label59.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(62, 13);
            this.label59.TabIndex = 110;
            this.label59.Text = "Konfigtools:";
            // 
            // localtools
            // 
            this.localtools.Location = new System.Drawing.Point(141, 145);
            this.localtools.Margin = new System.Windows.Forms.Padding(4);
            this.localtools.Name = "localtools";
            this.localtools.ReadOnly = true;
            this.localtools.Size = new System.Drawing.Size(283, 20);
            this.localtools.TabIndex = 109;
            this.toolTip1.SetToolTip(this.localtools, "Lokales Konfigurationssoftwareverzeichnis");
            // 
            // browselocalkonfigtools
            // 
            this.browselocalkonfigtools.Image = ((System.Drawing.Image)(resources.GetObject("browselocalkonfigtools.Image")));
            this.browselocalkonfigtools.Location = new System.Drawing.Point(97, 142);
            this.browselocalkonfigtools.Margin = new System.Windows.Forms.Padding(4);
            this.browselocalkonfigtools.Name = "browselocalkonfigtools";
            this.browselocalkonfigtools.Size = new System.Drawing.Size(35, 31);
            this.browselocalkonfigtools.TabIndex = 11;
            this.toolTip1.SetToolTip(this.browselocalkonfigtools, "Pfad auswählen");
            this.browselocalkonfigtools.UseVisualStyleBackColor = true;
            this.browselocalkonfigtools.Click += new System.EventHandler(this.browselocalkonfigtools_Click);
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(508, 20);
            this.label58.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(102, 13);
            this.label58.TabIndex = 107;
            this.label58.Text = "Zentraler Datenpfad";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(140, 20);
            this.label57.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(95, 13);
            this.label57.TabIndex = 106;
            this.label57.Text = "Lokaler Datenpfad";
            // 
            // delremotefirmware
            // 
            this.delremotefirmware.Image = ((System.Drawing.Image)(resources.GetObject("delremotefirmware.Image")));
            this.delremotefirmware.Location = new System.Drawing.Point(767, 108);
            this.delremotefirmware.Margin = new System.Windows.Forms.Padding(4);
            this.delremotefirmware.Name = "delremotefirmware";
            this.delremotefirmware.Size = new System.Drawing.Size(35, 31);
            this.delremotefirmware.TabIndex = 105;
            this.toolTip1.SetToolTip(this.delremotefirmware, "Pfad löschen");
            this.delremotefirmware.UseVisualStyleBackColor = true;
            this.delremotefirmware.Click += new System.EventHandler(this.delremotefirmware_Click);
            // 
            // delremotedoku
            // 
            this.delremotedoku.Image = ((System.Drawing.Image)(resources.GetObject("delremotedoku.Image")));
            this.delremotedoku.Location = new System.Drawing.Point(767, 76);
            this.delremotedoku.Margin = new System.Windows.Forms.Padding(4);
            this.delremotedoku.Name = "delremotedoku";
            this.delremotedoku.Size = new System.Drawing.Size(35, 31);
            this.delremotedoku.TabIndex = 104;
            this.toolTip1.SetToolTip(this.delremotedoku, "Pfad löschen");
            this.delremotedoku.UseVisualStyleBackColor = true;
            this.delremotedoku.Click += new System.EventHandler(this.delremotedoku_Click);
            // 
            // delremotekunden
            // 
            this.delremotekunden.Image = ((System.Drawing.Image)(resources.GetObject("delremotekunden.Image")));
            this.delremotekunden.Location = new System.Drawing.Point(767, 44);
            this.delremotekunden.Margin = new System.Windows.Forms.Padding(4);
            this.delremotekunden.Name = "delremotekunden";
            this.delremotekunden.Size = new System.Drawing.Size(35, 31);
            this.delremotekunden.TabIndex = 103;
            this.toolTip1.SetToolTip(this.delremotekunden, "Pfad löschen");
            this.delremotekunden.UseVisualStyleBackColor = true;
            this.delremotekunden.Click += new System.EventHandler(this.delremotekunden_Click);
            // 
            // dellocalfirmware
            // 
            this.dellocalfirmware.Image = ((System.Drawing.Image)(resources.GetObject("dellocalfirmware.Image")));
            this.dellocalfirmware.Location = new System.Drawing.Point(427, 108);
            this.dellocalfirmware.Margin = new System.Windows.Forms.Padding(4);
            this.dellocalfirmware.Name = "dellocalfirmware";
            this.dellocalfirmware.Size = new System.Drawing.Size(35, 31);
            this.dellocalfirmware.TabIndex = 102;
            this.toolTip1.SetToolTip(this.dellocalfirmware, "Pfad löschen");
            this.dellocalfirmware.UseVisualStyleBackColor = true;
            this.dellocalfirmware.Click += new System.EventHandler(this.dellocalfirmware_Click);
            // 
            // dellocaldoku
            // 
            this.dellocaldoku.Image = ((System.Drawing.Image)(resources.GetObject("dellocaldoku.Image")));
            this.dellocaldoku.Location = new System.Drawing.Point(427, 76);
            this.dellocaldoku.Margin = new System.Windows.Forms.Padding(4);
            this.dellocaldoku.Name = "dellocaldoku";
            this.dellocaldoku.Size = new System.Drawing.Size(35, 31);
            this.dellocaldoku.TabIndex = 101;
            this.toolTip1.SetToolTip(this.dellocaldoku, "Pfad löschen");
            this.dellocaldoku.UseVisualStyleBackColor = true;
            this.dellocaldoku.Click += new System.EventHandler(this.dellocaldoku_Click);
            // 
            // dellocalkunden
            // 
            this.dellocalkunden.Enabled = false;
            this.dellocalkunden.Image = ((System.Drawing.Image)(resources.GetObject("dellocalkunden.Image")));
            this.dellocalkunden.Location = new System.Drawing.Point(427, 44);
            this.dellocalkunden.Margin = new System.Windows.Forms.Padding(4);
            this.dellocalkunden.Name = "dellocalkunden";
            this.dellocalkunden.Size = new System.Drawing.Size(35, 31);
            this.dellocalkunden.TabIndex = 100;
            this.toolTip1.SetToolTip(this.dellocalkunden, "Pfad löschen");
            this.dellocalkunden.UseVisualStyleBackColor = true;
            this.dellocalkunden.Click += new System.EventHandler(this.dellocalkunden_Click);
            // 
            // remotefirmware
            // 
            this.remotefirmware.Location = new System.Drawing.Point(512, 112);
            this.remotefirmware.Margin = new System.Windows.Forms.Padding(4);
            this.remotefirmware.Name = "remotefirmware";
            this.remotefirmware.Size = new System.Drawing.Size(252, 20);
            this.remotefirmware.TabIndex = 99;
            this.toolTip1.SetToolTip(this.remotefirmware, "Zentrales Firmwareverzeichnis");
            // 
            // browseremotefirmware
            // 
            this.browseremotefirmware.Image = ((System.Drawing.Image)(resources.GetObject("browseremotefirmware.Image")));
            this.browseremotefirmware.Location = new System.Drawing.Point(469, 108);
            this.browseremotefirmware.Margin = new System.Windows.Forms.Padding(4);
            this.browseremotefirmware.Name = "browseremotefirmware";
            this.browseremotefirmware.Size = new System.Drawing.Size(35, 31);
            this.browseremotefirmware.TabIndex = 10;
            this.toolTip1.SetToolTip(this.browseremotefirmware, "Pfad auswählen");
            this.browseremotefirmware.UseVisualStyleBackColor = true;
            this.browseremotefirmware.Click += new System.EventHandler(this.browseremotefirmware_Click);
            // 
            // remotedoku
            // 
            this.remotedoku.Location = new System.Drawing.Point(512, 80);
            this.remotedoku.Margin = new System.Windows.Forms.Padding(4);
            this.remotedoku.Name = "remotedoku";
            this.remotedoku.Size = new System.Drawing.Size(252, 20);
            this.remotedoku.TabIndex = 97;
            this.toolTip1.SetToolTip(this.remotedoku, "Zentrales Handbücherverzeichnis");
            // 
            // browseremotedocu
            // 
            this.browseremotedocu.Image = ((System.Drawing.Image)(resources.GetObject("browseremotedocu.Image")));
            this.browseremotedocu.Location = new System.Drawing.Point(469, 76);
            this.browseremotedocu.Margin = new System.Windows.Forms.Padding(4);
            this.browseremotedocu.Name = "browseremotedocu";
            this.browseremotedocu.Size = new System.Drawing.Size(35, 31);
            this.browseremotedocu.TabIndex = 8;
            this.toolTip1.SetToolTip(this.browseremotedocu, "Pfad auswählen");
            this.browseremotedocu.UseVisualStyleBackColor = true;
            this.browseremotedocu.Click += new System.EventHandler(this.browseremotedocu_Click);
            // 
            // remotekunden
            // 
            this.remotekunden.Location = new System.Drawing.Point(512, 48);
            this.remotekunden.Margin = new System.Windows.Forms.Padding(4);
            this.remotekunden.Name = "remotekunden";
            this.remotekunden.Size = new System.Drawing.Size(252, 20);
            this.remotekunden.TabIndex = 95;
            this.toolTip1.SetToolTip(this.remotekunden, "Zentrales Kundenverzeichnis");
            // 
            // browsremotekunden
            // 
            this.browsremotekunden.Image = ((System.Drawing.Image)(resources.GetObject("browsremotekunden.Image")));
            this.browsremotekunden.Location = new System.Drawing.Point(469, 44);
            this.browsremotekunden.Margin = new System.Windows.Forms.Padding(4);
            this.browsremotekunden.Name = "browsremotekunden";
            this.browsremotekunden.Size = new System.Drawing.Size(35, 31);
            this.browsremotekunden.TabIndex = 6;
            this.toolTip1.SetToolTip(this.browsremotekunden, "Pfad auswählen");
            this.browsremotekunden.UseVisualStyleBackColor = true;
            this.browsremotekunden.Click += new System.EventHandler(this.browsremotekunden_Click);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(1, 116);
            this.label56.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(52, 13);
            this.label56.TabIndex = 93;
            this.label56.Text = "Firmware:";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(1, 84);
            this.label55.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(69, 13);
            this.label55.TabIndex = 92;
            this.label55.Text = "Handbücher:";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(1, 52);
            this.label54.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(47, 13);
            this.label54.TabIndex = 91;
            this.label54.Text = "Kunden:";
            // 
            // localfirmware
            // 
            this.localfirmware.Location = new System.Drawing.Point(140, 112);
            this.localfirmware.Margin = new System.Windows.Forms.Padding(4);
            this.localfirmware.Name = "localfirmware";
            this.localfirmware.ReadOnly = true;
            this.localfirmware.Size = new System.Drawing.Size(283, 20);
            this.localfirmware.TabIndex = 8;
            this.toolTip1.SetToolTip(this.localfirmware, "Lokales Firmwareverzeichnis");
            // 
            // browselocalfirmware
            // 
            this.browselocalfirmware.Image = ((System.Drawing.Image)(resources.GetObject("browselocalfirmware.Image")));
            this.browselocalfirmware.Location = new System.Drawing.Point(97, 108);
            this.browselocalfirmware.Margin = new System.Windows.Forms.Padding(4);
            this.browselocalfirmware.Name = "browselocalfirmware";
            this.browselocalfirmware.Size = new System.Drawing.Size(35, 31);
            this.browselocalfirmware.TabIndex = 9;
            this.toolTip1.SetToolTip(this.browselocalfirmware, "Pfad auswählen");
            this.browselocalfirmware.UseVisualStyleBackColor = true;
            this.browselocalfirmware.Click += new System.EventHandler(this.browselocalfirmware_Click);
            // 
            // localdoku
            // 
            this.localdoku.Location = new System.Drawing.Point(140, 80);
            this.localdoku.Margin = new System.Windows.Forms.Padding(4);
            this.localdoku.Name = "localdoku";
            this.localdoku.ReadOnly = true;
            this.localdoku.Size = new System.Drawing.Size(283, 20);
            this.localdoku.TabIndex = 6;
            this.toolTip1.SetToolTip(this.localdoku, "Lokales Handbücherverzeichnis");
            // 
            // browselocaldoku
            // 
            this.browselocaldoku.Image = ((System.Drawing.Image)(resources.GetObject("browselocaldoku.Image")));
            this.browselocaldoku.Location = new System.Drawing.Point(97, 76);
            this.browselocaldoku.Margin = new System.Windows.Forms.Padding(4);
            this.browselocaldoku.Name = "browselocaldoku";
            this.browselocaldoku.Size = new System.Drawing.Size(35, 31);
            this.browselocaldoku.TabIndex = 7;
            this.toolTip1.SetToolTip(this.browselocaldoku, "Pfad auswählen");
            this.browselocaldoku.UseVisualStyleBackColor = true;
            this.browselocaldoku.Click += new System.EventHandler(this.browselocaldoku_Click);
            // 
            // localkunden
            // 
            this.localkunden.Location = new System.Drawing.Point(140, 48);
            this.localkunden.Margin = new System.Windows.Forms.Padding(4);
            this.localkunden.Name = "localkunden";
            this.localkunden.ReadOnly = true;
            this.localkunden.Size = new System.Drawing.Size(283, 20);
            this.localkunden.TabIndex = 4;
            this.toolTip1.SetToolTip(this.localkunden, "Lokaler Kundendatenpfad\r\n\r\nWird unter Programmpfade deklariert");
            // 
            // button3
            // 
            this.button3.Enabled = false;
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(97, 44);
            this.button3.Margin = new System.Windows.Forms.Padding(4);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(35, 31);
            this.button3.TabIndex = 5;
            this.toolTip1.SetToolTip(this.button3, "Pfad auswählen");
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.listedelsql);
            this.groupBox6.Controls.Add(this.listechangesql);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.label2);
            this.groupBox6.Location = new System.Drawing.Point(5, 149);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox6.Size = new System.Drawing.Size(805, 209);
            this.groupBox6.TabIndex = 91;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Synchronisation";
            this.toolTip1.SetToolTip(this.groupBox6, "Geänderte und gelöschte Kunden");
            // 
            // listedelsql
            // 
            this.listedelsql.BackColor = System.Drawing.SystemColors.MenuBar;
            this.listedelsql.FormattingEnabled = true;
            this.listedelsql.Location = new System.Drawing.Point(185, 116);
            this.listedelsql.Margin = new System.Windows.Forms.Padding(4);
            this.listedelsql.Name = "listedelsql";
            this.listedelsql.Size = new System.Drawing.Size(612, 82);
            this.listedelsql.TabIndex = 87;
            this.toolTip1.SetToolTip(this.listedelsql, "Gelöschte Kunden\r\nin SQL Datenbank");
            // 
            // listechangesql
            // 
            this.listechangesql.BackColor = System.Drawing.SystemColors.MenuBar;
            this.listechangesql.FormattingEnabled = true;
            this.listechangesql.Location = new System.Drawing.Point(185, 23);
            this.listechangesql.Margin = new System.Windows.Forms.Padding(4);
            this.listechangesql.Name = "listechangesql";
            this.listechangesql.Size = new System.Drawing.Size(612, 82);
            this.listechangesql.TabIndex = 86;
            this.toolTip1.SetToolTip(this.listechangesql, "Geänderte Kunden\r\nin SQL Datenbank");
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.sauser);
            this.groupBox4.Controls.Add(this.windowsuser);
            this.groupBox4.Controls.Add(this.sapass);
            this.groupBox4.Controls.Add(this.label49);
            this.groupBox4.Controls.Add(this.sqlserversyncauth);
            this.groupBox4.Controls.Add(this.label46);
            this.groupBox4.Controls.Add(this.label45);
            this.groupBox4.Controls.Add(this.sqlserversync);
            this.groupBox4.Controls.Add(this.label48);
            this.groupBox4.Location = new System.Drawing.Point(5, 18);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox4.Size = new System.Drawing.Size(805, 123);
            this.groupBox4.TabIndex = 82;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Microsoft SQL Server ( Zentraler Datenbankserver)";
            this.toolTip1.SetToolTip(this.groupBox4, "Zentrale Datenbank");
            // 
            // sauser
            // 
            this.sauser.FormattingEnabled = true;
            this.sauser.Location = new System.Drawing.Point(188, 91);
            this.sauser.Name = "sauser";
            this.sauser.Size = new System.Drawing.Size(111, 21);
            this.sauser.TabIndex = 3;
            this.toolTip1.SetToolTip(this.sauser, resources.GetString("sauser.ToolTip"));
            // 
            // windowsuser
            // 
            this.windowsuser.AutoSize = true;
            this.windowsuser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowsuser.Location = new System.Drawing.Point(306, 93);
            this.windowsuser.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.windowsuser.Name = "windowsuser";
            this.windowsuser.Size = new System.Drawing.Size(82, 13);
            this.windowsuser.TabIndex = 83;
            this.windowsuser.Text = "Windowsuser";
            this.windowsuser.Visible = false;
            // 
            // sapass
            // 
            this.sapass.Location = new System.Drawing.Point(600, 90);
            this.sapass.Margin = new System.Windows.Forms.Padding(4);
            this.sapass.Name = "sapass";
            this.sapass.PasswordChar = '*';
            this.sapass.Size = new System.Drawing.Size(199, 20);
            this.sapass.TabIndex = 4;
            this.toolTip1.SetToolTip(this.sapass, "Passwort");
            this.sapass.UseSystemPasswordChar = true;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(1, 60);
            this.label49.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(88, 13);
            this.label49.TabIndex = 81;
            this.label49.Text = "Authentifizierung:";
            // 
            // sqlserversyncauth
            // 
            this.sqlserversyncauth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sqlserversyncauth.FormattingEnabled = true;
            this.sqlserversyncauth.Items.AddRange(new object[] {
            "SQL Server-Authentifizierung",
            "Windows-Authentifizierung"});
            this.sqlserversyncauth.Location = new System.Drawing.Point(188, 57);
            this.sqlserversyncauth.Margin = new System.Windows.Forms.Padding(4);
            this.sqlserversyncauth.Name = "sqlserversyncauth";
            this.sqlserversyncauth.Size = new System.Drawing.Size(609, 21);
            this.sqlserversyncauth.Sorted = true;
            this.sqlserversyncauth.TabIndex = 2;
            this.toolTip1.SetToolTip(this.sqlserversyncauth, "Authentifizierungsmodus\r\n\r\nWenn Server außerhalb der Domäne liegt,\r\nSQL Server-Au" +
                    "thentifizierung verwenden!");
            this.sqlserversyncauth.SelectedIndexChanged += new System.EventHandler(this.sqlserversyncauth_SelectedIndexChanged);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(521, 94);
            this.label46.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(55, 13);
            this.label46.TabIndex = 79;
            this.label46.Text = "Kennwort:";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(1, 94);
            this.label45.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(77, 13);
            this.label45.TabIndex = 78;
            this.label45.Text = "Anmeldename:";
            // 
            // sqlserversync
            // 
            this.sqlserversync.FormattingEnabled = true;
            this.sqlserversync.Location = new System.Drawing.Point(188, 23);
            this.sqlserversync.Margin = new System.Windows.Forms.Padding(4);
            this.sqlserversync.Name = "sqlserversync";
            this.sqlserversync.Size = new System.Drawing.Size(609, 21);
            this.sqlserversync.Sorted = true;
            this.sqlserversync.TabIndex = 1;
            this.sqlserversync.Text = "10.141.6.13\\EXPRESS2005";
            this.toolTip1.SetToolTip(this.sqlserversync, "Zentraler Datenserver der synchronisiert werden soll. \r\nZ.B. LOCALHOST\\EXPRESS200" +
                    "5");
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(1, 27);
            this.label48.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(111, 13);
            this.label48.TabIndex = 74;
            this.label48.Text = "Microsoft SQL-Server:";
            this.toolTip1.SetToolTip(this.label48, "Microsoft SQL Server der synchronisiert werden soll");
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox5);
            this.tabPage2.Controls.Add(this.groupcapi);
            this.tabPage2.Controls.Add(this.grouptapi);
            this.tabPage2.Controls.Add(this.tcpgroup);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage2.Size = new System.Drawing.Size(816, 634);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "TAPI/CAPI/TCP-Listener/Standardprofil";
            this.toolTip1.SetToolTip(this.tabPage2, "Tapi/ CAPI Server Einstellungen");
            this.tabPage2.ToolTipText = "Tapi/ CAPI Server Einstellungen";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label21);
            this.groupBox5.Controls.Add(this.stdProfil);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox5.Location = new System.Drawing.Point(4, 274);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(808, 101);
            this.groupBox5.TabIndex = 25;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Profile";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(13, 23);
            this.label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(75, 13);
            this.label21.TabIndex = 23;
            this.label21.Text = "Standardprofil:";
            // 
            // stdProfil
            // 
            this.stdProfil.FormattingEnabled = true;
            this.stdProfil.Location = new System.Drawing.Point(145, 20);
            this.stdProfil.Margin = new System.Windows.Forms.Padding(4);
            this.stdProfil.Name = "stdProfil";
            this.stdProfil.Size = new System.Drawing.Size(646, 21);
            this.stdProfil.Sorted = true;
            this.stdProfil.TabIndex = 73;
            this.toolTip1.SetToolTip(this.stdProfil, "Herstellerspezifischer CAPI Treiber\r\nwenn kein VCAPI genutzt wird");
            // 
            // groupcapi
            // 
            this.groupcapi.Controls.Add(this.label11);
            this.groupcapi.Controls.Add(this.capitreiber);
            this.groupcapi.Controls.Add(this.linkLabel3);
            this.groupcapi.Controls.Add(this.amtprefixcapib);
            this.groupcapi.Controls.Add(this.amtprefixcapi);
            this.groupcapi.Controls.Add(this.vcapiadr);
            this.groupcapi.Controls.Add(this.label4);
            this.groupcapi.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupcapi.Location = new System.Drawing.Point(4, 122);
            this.groupcapi.Margin = new System.Windows.Forms.Padding(4);
            this.groupcapi.Name = "groupcapi";
            this.groupcapi.Padding = new System.Windows.Forms.Padding(4);
            this.groupcapi.Size = new System.Drawing.Size(808, 111);
            this.groupcapi.TabIndex = 24;
            this.groupcapi.TabStop = false;
            this.groupcapi.Text = "Capi";
            this.toolTip1.SetToolTip(this.groupcapi, "CAPI von Shamrock.de");
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(13, 15);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 13);
            this.label11.TabIndex = 72;
            this.label11.Text = "CAPI Treiber:";
            // 
            // capitreiber
            // 
            this.capitreiber.FormattingEnabled = true;
            this.capitreiber.Location = new System.Drawing.Point(193, 12);
            this.capitreiber.Margin = new System.Windows.Forms.Padding(4);
            this.capitreiber.Name = "capitreiber";
            this.capitreiber.Size = new System.Drawing.Size(419, 21);
            this.capitreiber.Sorted = true;
            this.capitreiber.TabIndex = 1;
            this.toolTip1.SetToolTip(this.capitreiber, "Herstellerspezifischer CAPI Treiber\r\nwenn kein VCAPI genutzt wird");
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new System.Drawing.Point(383, 49);
            this.linkLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(173, 13);
            this.linkLabel3.TabIndex = 70;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "http://www.shamrock.de/tools.htm";
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 81);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "CAPI- Server Adresse:";
            // 
            // grouptapi
            // 
            this.grouptapi.Controls.Add(this.usetapi);
            this.grouptapi.Controls.Add(this.tapiltg);
            this.grouptapi.Controls.Add(this.amtprefixb);
            this.grouptapi.Controls.Add(this.amtprefix);
            this.grouptapi.Controls.Add(this.vtapi);
            this.grouptapi.Dock = System.Windows.Forms.DockStyle.Top;
            this.grouptapi.Location = new System.Drawing.Point(4, 4);
            this.grouptapi.Margin = new System.Windows.Forms.Padding(4);
            this.grouptapi.Name = "grouptapi";
            this.grouptapi.Padding = new System.Windows.Forms.Padding(4);
            this.grouptapi.Size = new System.Drawing.Size(808, 118);
            this.grouptapi.TabIndex = 23;
            this.grouptapi.TabStop = false;
            this.grouptapi.Text = "Tapi";
            this.toolTip1.SetToolTip(this.grouptapi, "TAPI Einstellungen");
            // 
            // usetapi
            // 
            this.usetapi.AutoSize = true;
            this.usetapi.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.usetapi.Location = new System.Drawing.Point(13, 77);
            this.usetapi.Margin = new System.Windows.Forms.Padding(4);
            this.usetapi.Name = "usetapi";
            this.usetapi.Size = new System.Drawing.Size(128, 17);
            this.usetapi.TabIndex = 74;
            this.usetapi.Text = "Tapi:                          ";
            this.toolTip1.SetToolTip(this.usetapi, "Microsoft Tapi nutzen?");
            this.usetapi.UseVisualStyleBackColor = true;
            // 
            // tapiltg
            // 
            this.tapiltg.FormattingEnabled = true;
            this.tapiltg.Location = new System.Drawing.Point(193, 75);
            this.tapiltg.Margin = new System.Windows.Forms.Padding(4);
            this.tapiltg.Name = "tapiltg";
            this.tapiltg.Size = new System.Drawing.Size(419, 21);
            this.tapiltg.Sorted = true;
            this.tapiltg.TabIndex = 73;
            this.toolTip1.SetToolTip(this.tapiltg, "Tapi Leitung");
            // 
            // tcpgroup
            // 
            this.tcpgroup.Controls.Add(this.label41);
            this.tcpgroup.Controls.Add(this.lnaddipkonfigsc);
            this.tcpgroup.Controls.Add(this.lnaddipkonfigopen);
            this.tcpgroup.Controls.Add(this.listenerport);
            this.tcpgroup.Controls.Add(this.label40);
            this.tcpgroup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tcpgroup.Location = new System.Drawing.Point(4, 375);
            this.tcpgroup.Margin = new System.Windows.Forms.Padding(4);
            this.tcpgroup.Name = "tcpgroup";
            this.tcpgroup.Padding = new System.Windows.Forms.Padding(4);
            this.tcpgroup.Size = new System.Drawing.Size(808, 255);
            this.tcpgroup.TabIndex = 22;
            this.tcpgroup.TabStop = false;
            this.tcpgroup.Text = "TCP- Listener";
            this.toolTip1.SetToolTip(this.tcpgroup, "Fernsteuerungseinstellungen");
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(12, 90);
            this.label41.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(158, 13);
            this.label41.TabIndex = 19;
            this.label41.Text = "LNADDIPKONFIG (lokal) Script:";
            // 
            // lnaddipkonfigsc
            // 
            this.lnaddipkonfigsc.Location = new System.Drawing.Point(12, 110);
            this.lnaddipkonfigsc.Margin = new System.Windows.Forms.Padding(4);
            this.lnaddipkonfigsc.Multiline = true;
            this.lnaddipkonfigsc.Name = "lnaddipkonfigsc";
            this.lnaddipkonfigsc.ReadOnly = true;
            this.lnaddipkonfigsc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lnaddipkonfigsc.Size = new System.Drawing.Size(779, 130);
            this.lnaddipkonfigsc.TabIndex = 22;
            this.toolTip1.SetToolTip(this.lnaddipkonfigsc, "Notes- Script zum Einfügen aus Lotus Notes\r\nin die lokale Datenbank");
            // 
            // lnaddipkonfigopen
            // 
            this.lnaddipkonfigopen.AutoSize = true;
            this.lnaddipkonfigopen.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnaddipkonfigopen.Checked = true;
            this.lnaddipkonfigopen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.lnaddipkonfigopen.Location = new System.Drawing.Point(12, 55);
            this.lnaddipkonfigopen.Margin = new System.Windows.Forms.Padding(4);
            this.lnaddipkonfigopen.Name = "lnaddipkonfigopen";
            this.lnaddipkonfigopen.Size = new System.Drawing.Size(251, 17);
            this.lnaddipkonfigopen.TabIndex = 8;
            this.lnaddipkonfigopen.Text = "Nach LnAddIpkonfig Kunde öffnen?                  ";
            this.toolTip1.SetToolTip(this.lnaddipkonfigopen, "Nach LnAddIpkonfig Kunde öffnen?");
            this.lnaddipkonfigopen.UseVisualStyleBackColor = true;
            // 
            // listenerport
            // 
            this.listenerport.Location = new System.Drawing.Point(121, 23);
            this.listenerport.Margin = new System.Windows.Forms.Padding(4);
            this.listenerport.Name = "listenerport";
            this.listenerport.ReadOnly = true;
            this.listenerport.Size = new System.Drawing.Size(125, 20);
            this.listenerport.TabIndex = 19;
            this.listenerport.Text = "13000";
            this.toolTip1.SetToolTip(this.listenerport, "Empfangsport für TCP Befehle");
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(12, 27);
            this.label40.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(59, 13);
            this.label40.TabIndex = 20;
            this.label40.Text = "TCP - Port:";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.set_proxy);
            this.tabPage3.Controls.Add(this.groupBox9);
            this.tabPage3.Controls.Add(this.label52);
            this.tabPage3.Controls.Add(this.pcname);
            this.tabPage3.Controls.Add(this.groupBox7);
            this.tabPage3.Controls.Add(this.label47);
            this.tabPage3.Controls.Add(this.netversion);
            this.tabPage3.Controls.Add(this.label16);
            this.tabPage3.Controls.Add(this.username);
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Controls.Add(this.osversion);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage3.Size = new System.Drawing.Size(816, 634);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Sonstiges";
            this.toolTip1.SetToolTip(this.tabPage3, "Div. Einstellungen");
            this.tabPage3.ToolTipText = "Div. Einstellungen";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // set_proxy
            // 
            this.set_proxy.AutoSize = true;
            this.set_proxy.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.set_proxy.Checked = true;
            this.set_proxy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.set_proxy.Location = new System.Drawing.Point(14, 103);
            this.set_proxy.Margin = new System.Windows.Forms.Padding(4);
            this.set_proxy.Name = "set_proxy";
            this.set_proxy.Size = new System.Drawing.Size(92, 17);
            this.set_proxy.TabIndex = 72;
            this.set_proxy.Text = "Proxy setzen?";
            this.toolTip1.SetToolTip(this.set_proxy, "Passwortabfrage aktivieren");
            this.set_proxy.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.dominopass);
            this.groupBox9.Controls.Add(this.label62);
            this.groupBox9.Controls.Add(this.label61);
            this.groupBox9.Controls.Add(this.dominosrv);
            this.groupBox9.Location = new System.Drawing.Point(7, 531);
            this.groupBox9.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox9.Size = new System.Drawing.Size(792, 92);
            this.groupBox9.TabIndex = 55;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Domino Server";
            this.toolTip1.SetToolTip(this.groupBox9, "Domino Server für Notesanbindung");
            // 
            // dominopass
            // 
            this.dominopass.Location = new System.Drawing.Point(341, 55);
            this.dominopass.Margin = new System.Windows.Forms.Padding(4);
            this.dominopass.Name = "dominopass";
            this.dominopass.PasswordChar = '*';
            this.dominopass.Size = new System.Drawing.Size(181, 20);
            this.dominopass.TabIndex = 14;
            this.toolTip1.SetToolTip(this.dominopass, "Notes User Passwort");
            this.dominopass.UseSystemPasswordChar = true;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(8, 59);
            this.label62.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(74, 13);
            this.label62.TabIndex = 51;
            this.label62.Text = "Userpasswort:";
            this.toolTip1.SetToolTip(this.label62, "SMTP Benutzer");
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(8, 27);
            this.label61.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(121, 13);
            this.label61.TabIndex = 51;
            this.label61.Text = "Domino Server Adresse:";
            this.toolTip1.SetToolTip(this.label61, "Eigener Mail Server");
            // 
            // dominosrv
            // 
            this.dominosrv.Location = new System.Drawing.Point(341, 23);
            this.dominosrv.Margin = new System.Windows.Forms.Padding(4);
            this.dominosrv.Name = "dominosrv";
            this.dominosrv.Size = new System.Drawing.Size(441, 20);
            this.dominosrv.TabIndex = 13;
            this.toolTip1.SetToolTip(this.dominosrv, "Notes Domino Server");
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(15, 73);
            this.label52.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(77, 13);
            this.label52.TabIndex = 54;
            this.label52.Text = "Rechnername:";
            // 
            // pcname
            // 
            this.pcname.Location = new System.Drawing.Point(348, 70);
            this.pcname.Margin = new System.Windows.Forms.Padding(4);
            this.pcname.Name = "pcname";
            this.pcname.ReadOnly = true;
            this.pcname.Size = new System.Drawing.Size(441, 20);
            this.pcname.TabIndex = 53;
            this.toolTip1.SetToolTip(this.pcname, "Mein Rechner");
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label12);
            this.groupBox7.Controls.Add(this.bestelladresse);
            this.groupBox7.Controls.Add(this.label29);
            this.groupBox7.Controls.Add(this.nlfax);
            this.groupBox7.Controls.Add(this.nltelefon);
            this.groupBox7.Controls.Add(this.label28);
            this.groupBox7.Controls.Add(this.label27);
            this.groupBox7.Controls.Add(this.nlstrasse);
            this.groupBox7.Controls.Add(this.label26);
            this.groupBox7.Controls.Add(this.nlort);
            this.groupBox7.Controls.Add(this.label25);
            this.groupBox7.Controls.Add(this.niederlassung);
            this.groupBox7.Controls.Add(this.smtppass);
            this.groupBox7.Controls.Add(this.smtpuser);
            this.groupBox7.Controls.Add(this.label24);
            this.groupBox7.Controls.Add(this.label22);
            this.groupBox7.Controls.Add(this.label9);
            this.groupBox7.Controls.Add(this.Signatur);
            this.groupBox7.Controls.Add(this.label6);
            this.groupBox7.Controls.Add(this.fromadr);
            this.groupBox7.Controls.Add(this.label5);
            this.groupBox7.Controls.Add(this.mailsrv);
            this.groupBox7.Location = new System.Drawing.Point(7, 129);
            this.groupBox7.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox7.Size = new System.Drawing.Size(792, 394);
            this.groupBox7.TabIndex = 52;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Standort";
            this.toolTip1.SetToolTip(this.groupBox7, "Eigener Standort");
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 364);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(144, 13);
            this.label12.TabIndex = 51;
            this.label12.Text = "Bestellungen E-Mail Adresse:";
            this.toolTip1.SetToolTip(this.label12, "Bestellungen E-Mail Adresse:");
            // 
            // bestelladresse
            // 
            this.bestelladresse.Location = new System.Drawing.Point(341, 361);
            this.bestelladresse.Margin = new System.Windows.Forms.Padding(4);
            this.bestelladresse.Name = "bestelladresse";
            this.bestelladresse.Size = new System.Drawing.Size(441, 20);
            this.bestelladresse.TabIndex = 50;
            this.toolTip1.SetToolTip(this.bestelladresse, "Adresse für Bestellungen");
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(540, 116);
            this.label29.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(27, 13);
            this.label29.TabIndex = 49;
            this.label29.Text = "Fax:";
            this.toolTip1.SetToolTip(this.label29, "Eigene PLZ und Ort");
            // 
            // nlfax
            // 
            this.nlfax.Location = new System.Drawing.Point(584, 112);
            this.nlfax.Margin = new System.Windows.Forms.Padding(4);
            this.nlfax.Name = "nlfax";
            this.nlfax.Size = new System.Drawing.Size(199, 20);
            this.nlfax.TabIndex = 7;
            this.toolTip1.SetToolTip(this.nlfax, "Eigene Faxnummer");
            // 
            // nltelefon
            // 
            this.nltelefon.Location = new System.Drawing.Point(341, 112);
            this.nltelefon.Margin = new System.Windows.Forms.Padding(4);
            this.nltelefon.Name = "nltelefon";
            this.nltelefon.Size = new System.Drawing.Size(176, 20);
            this.nltelefon.TabIndex = 6;
            this.toolTip1.SetToolTip(this.nltelefon, "Eigene Telefonnummer");
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(8, 116);
            this.label28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(46, 13);
            this.label28.TabIndex = 46;
            this.label28.Text = "Telefon:";
            this.toolTip1.SetToolTip(this.label28, "Eigene PLZ und Ort");
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(8, 52);
            this.label27.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(112, 13);
            this.label27.TabIndex = 45;
            this.label27.Text = "Straße + Hausnummer";
            this.toolTip1.SetToolTip(this.label27, "Straße + Hausnummer eigne NL");
            // 
            // nlstrasse
            // 
            this.nlstrasse.Location = new System.Drawing.Point(341, 48);
            this.nlstrasse.Margin = new System.Windows.Forms.Padding(4);
            this.nlstrasse.Name = "nlstrasse";
            this.nlstrasse.Size = new System.Drawing.Size(441, 20);
            this.nlstrasse.TabIndex = 2;
            this.toolTip1.SetToolTip(this.nlstrasse, "Straße + Hausnummer eigne NL");
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(8, 84);
            this.label26.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(53, 13);
            this.label26.TabIndex = 43;
            this.label26.Text = "PLZ + Ort";
            this.toolTip1.SetToolTip(this.label26, "Eigene PLZ und Ort");
            // 
            // nlort
            // 
            this.nlort.Location = new System.Drawing.Point(341, 80);
            this.nlort.Margin = new System.Windows.Forms.Padding(4);
            this.nlort.Name = "nlort";
            this.nlort.Size = new System.Drawing.Size(441, 20);
            this.nlort.TabIndex = 5;
            this.toolTip1.SetToolTip(this.nlort, "Eigene PLZ und Ort");
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(8, 20);
            this.label25.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(113, 13);
            this.label25.TabIndex = 41;
            this.label25.Text = "Eigene Niederlassung:";
            this.toolTip1.SetToolTip(this.label25, "Eigene Niederlassung");
            // 
            // niederlassung
            // 
            this.niederlassung.Location = new System.Drawing.Point(341, 16);
            this.niederlassung.Margin = new System.Windows.Forms.Padding(4);
            this.niederlassung.Name = "niederlassung";
            this.niederlassung.Size = new System.Drawing.Size(441, 20);
            this.niederlassung.TabIndex = 1;
            this.toolTip1.SetToolTip(this.niederlassung, "Eigene Niederlassung");
            // 
            // smtppass
            // 
            this.smtppass.Location = new System.Drawing.Point(601, 176);
            this.smtppass.Margin = new System.Windows.Forms.Padding(4);
            this.smtppass.Name = "smtppass";
            this.smtppass.PasswordChar = '*';
            this.smtppass.Size = new System.Drawing.Size(181, 20);
            this.smtppass.TabIndex = 10;
            this.toolTip1.SetToolTip(this.smtppass, "Mail Server Passwort");
            this.smtppass.UseSystemPasswordChar = true;
            // 
            // smtpuser
            // 
            this.smtpuser.Location = new System.Drawing.Point(341, 176);
            this.smtpuser.Margin = new System.Windows.Forms.Padding(4);
            this.smtpuser.Name = "smtpuser";
            this.smtpuser.Size = new System.Drawing.Size(159, 20);
            this.smtpuser.TabIndex = 9;
            this.toolTip1.SetToolTip(this.smtpuser, "Mail Server Benutzer");
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(8, 180);
            this.label24.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(78, 13);
            this.label24.TabIndex = 37;
            this.label24.Text = "Benutzername:";
            this.toolTip1.SetToolTip(this.label24, "SMTP Benutzer");
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(529, 180);
            this.label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 13);
            this.label22.TabIndex = 36;
            this.label22.Text = "Passwort:";
            this.toolTip1.SetToolTip(this.label22, "SMTP Passwort");
            // 
            // Signatur
            // 
            this.Signatur.AcceptsReturn = true;
            this.Signatur.AcceptsTab = true;
            this.Signatur.Location = new System.Drawing.Point(341, 238);
            this.Signatur.Margin = new System.Windows.Forms.Padding(4);
            this.Signatur.Multiline = true;
            this.Signatur.Name = "Signatur";
            this.Signatur.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Signatur.Size = new System.Drawing.Size(441, 115);
            this.Signatur.TabIndex = 12;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(15, 52);
            this.label47.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(73, 13);
            this.label47.TabIndex = 51;
            this.label47.Text = ".NET Version:";
            // 
            // netversion
            // 
            this.netversion.Location = new System.Drawing.Point(348, 49);
            this.netversion.Margin = new System.Windows.Forms.Padding(4);
            this.netversion.Name = "netversion";
            this.netversion.ReadOnly = true;
            this.netversion.Size = new System.Drawing.Size(441, 20);
            this.netversion.TabIndex = 50;
            this.toolTip1.SetToolTip(this.netversion, ".Net Version");
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(15, 31);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(78, 13);
            this.label16.TabIndex = 35;
            this.label16.Text = "Benutzername:";
            this.toolTip1.SetToolTip(this.label16, "Eigenes Betriebssystem");
            // 
            // username
            // 
            this.username.Location = new System.Drawing.Point(348, 28);
            this.username.Margin = new System.Windows.Forms.Padding(4);
            this.username.Name = "username";
            this.username.ReadOnly = true;
            this.username.Size = new System.Drawing.Size(441, 20);
            this.username.TabIndex = 2;
            this.toolTip1.SetToolTip(this.username, "Aktueller Benutzer");
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label39);
            this.tabPage4.Controls.Add(this.parameterdefault);
            this.tabPage4.Controls.Add(this.befehl3);
            this.tabPage4.Controls.Add(this.befehl2);
            this.tabPage4.Controls.Add(this.befehl1);
            this.tabPage4.Controls.Add(this.toolnameadd);
            this.tabPage4.Controls.Add(this.label23);
            this.tabPage4.Controls.Add(this.toolpath);
            this.tabPage4.Controls.Add(this.wert3);
            this.tabPage4.Controls.Add(this.wert2);
            this.tabPage4.Controls.Add(this.wert1);
            this.tabPage4.Controls.Add(this.label30);
            this.tabPage4.Controls.Add(this.label31);
            this.tabPage4.Controls.Add(this.label32);
            this.tabPage4.Controls.Add(this.label33);
            this.tabPage4.Controls.Add(this.label34);
            this.tabPage4.Controls.Add(this.label35);
            this.tabPage4.Controls.Add(this.label36);
            this.tabPage4.Controls.Add(this.label37);
            this.tabPage4.Controls.Add(this.label38);
            this.tabPage4.Controls.Add(this.toolbrowser);
            this.tabPage4.Controls.Add(this.tool);
            this.tabPage4.Controls.Add(this.tooladd);
            this.tabPage4.Controls.Add(this.tooldel);
            this.tabPage4.Controls.Add(this.toolsave);
            this.tabPage4.Controls.Add(this.toolverinst);
            this.tabPage4.Controls.Add(this.label18);
            this.tabPage4.Controls.Add(this.label17);
            this.tabPage4.Controls.Add(this.toolslistinst);
            this.tabPage4.Controls.Add(this.toolver);
            this.tabPage4.Controls.Add(this.label15);
            this.tabPage4.Controls.Add(this.button2);
            this.tabPage4.Controls.Add(this.label14);
            this.tabPage4.Controls.Add(this.toolslist);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage4.Size = new System.Drawing.Size(816, 634);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Tools";
            this.toolTip1.SetToolTip(this.tabPage4, "Toolverwaltung");
            this.tabPage4.ToolTipText = "Konfigurationsprogramme";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(412, 569);
            this.label39.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(147, 13);
            this.label39.TabIndex = 75;
            this.label39.Text = "Parameter immer verwenden?";
            // 
            // parameterdefault
            // 
            this.parameterdefault.AutoSize = true;
            this.parameterdefault.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.parameterdefault.Location = new System.Drawing.Point(631, 569);
            this.parameterdefault.Margin = new System.Windows.Forms.Padding(4);
            this.parameterdefault.Name = "parameterdefault";
            this.parameterdefault.Size = new System.Drawing.Size(15, 14);
            this.parameterdefault.TabIndex = 74;
            this.toolTip1.SetToolTip(this.parameterdefault, "Sollen die Startparameter auch beim Direktzugriff genutzt werden?");
            this.parameterdefault.UseVisualStyleBackColor = true;
            this.parameterdefault.CheckedChanged += new System.EventHandler(this.parameterdefault_CheckedChanged);
            // 
            // befehl3
            // 
            this.befehl3.FormattingEnabled = true;
            this.befehl3.Items.AddRange(new object[] {
            "kein"});
            this.befehl3.Location = new System.Drawing.Point(583, 540);
            this.befehl3.Margin = new System.Windows.Forms.Padding(4);
            this.befehl3.Name = "befehl3";
            this.befehl3.Size = new System.Drawing.Size(67, 21);
            this.befehl3.TabIndex = 73;
            this.befehl3.Text = "kein";
            this.toolTip1.SetToolTip(this.befehl3, "Die Befehle sind frei definierbar. Wie es das Programm vorgibt Z.B. /U\r\nWenn nich" +
                    "t nötig, unbedingt kein auswählen\r\n");
            this.befehl3.TextChanged += new System.EventHandler(this.tool_TextChanged);
            // 
            // befehl2
            // 
            this.befehl2.FormattingEnabled = true;
            this.befehl2.Items.AddRange(new object[] {
            "kein"});
            this.befehl2.Location = new System.Drawing.Point(583, 513);
            this.befehl2.Margin = new System.Windows.Forms.Padding(4);
            this.befehl2.Name = "befehl2";
            this.befehl2.Size = new System.Drawing.Size(67, 21);
            this.befehl2.TabIndex = 72;
            this.befehl2.Text = "kein";
            this.toolTip1.SetToolTip(this.befehl2, "Die Befehle sind frei definierbar. Wie es das Programm vorgibt Z.B. /U\r\nWenn nich" +
                    "t nötig, unbedingt kein auswählen\r\n");
            this.befehl2.TextChanged += new System.EventHandler(this.tool_TextChanged);
            // 
            // befehl1
            // 
            this.befehl1.FormattingEnabled = true;
            this.befehl1.Items.AddRange(new object[] {
            "kein"});
            this.befehl1.Location = new System.Drawing.Point(583, 485);
            this.befehl1.Margin = new System.Windows.Forms.Padding(4);
            this.befehl1.Name = "befehl1";
            this.befehl1.Size = new System.Drawing.Size(67, 21);
            this.befehl1.TabIndex = 71;
            this.befehl1.Text = "kein";
            this.toolTip1.SetToolTip(this.befehl1, "Die Befehle sind frei definierbar. Wie es das Programm vorgibt Z.B. /U\r\nWenn nich" +
                    "t nötig, unbedingt kein auswählen");
            this.befehl1.TextChanged += new System.EventHandler(this.tool_TextChanged);
            // 
            // toolnameadd
            // 
            this.toolnameadd.Location = new System.Drawing.Point(227, 599);
            this.toolnameadd.Margin = new System.Windows.Forms.Padding(4);
            this.toolnameadd.Name = "toolnameadd";
            this.toolnameadd.Size = new System.Drawing.Size(172, 20);
            this.toolnameadd.TabIndex = 70;
            this.toolTip1.SetToolTip(this.toolnameadd, "Tool, das hinzugefügt werden soll");
            this.toolnameadd.TextChanged += new System.EventHandler(this.toolnameadd_TextChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(412, 461);
            this.label23.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(56, 13);
            this.label23.TabIndex = 69;
            this.label23.Text = "Tool-Pfad:";
            // 
            // toolpath
            // 
            this.toolpath.Location = new System.Drawing.Point(495, 457);
            this.toolpath.Margin = new System.Windows.Forms.Padding(4);
            this.toolpath.Name = "toolpath";
            this.toolpath.ReadOnly = true;
            this.toolpath.Size = new System.Drawing.Size(309, 20);
            this.toolpath.TabIndex = 68;
            this.toolpath.TextChanged += new System.EventHandler(this.tool_TextChanged);
            // 
            // wert3
            // 
            this.wert3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.wert3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.wert3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.wert3.FormattingEnabled = true;
            this.wert3.Items.AddRange(new object[] {
            "BN",
            "FWNR",
            "IP",
            "kein",
            "PW"});
            this.wert3.Location = new System.Drawing.Point(720, 540);
            this.wert3.Margin = new System.Windows.Forms.Padding(4);
            this.wert3.MaxDropDownItems = 30;
            this.wert3.Name = "wert3";
            this.wert3.Size = new System.Drawing.Size(84, 21);
            this.wert3.TabIndex = 67;
            this.toolTip1.SetToolTip(this.wert3, "Werte für TK-System:\r\nBN steht für Benutzer\r\nPW steht für Passwort\r\nIP steht fü" +
                    "r IP-Adresse\r\nFWNR steht für Fernwartungsnummer");
            this.wert3.TextChanged += new System.EventHandler(this.tool_TextChanged);
            // 
            // wert2
            // 
            this.wert2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.wert2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.wert2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.wert2.FormattingEnabled = true;
            this.wert2.Items.AddRange(new object[] {
            "BN",
            "FWNR",
            "IP",
            "kein",
            "PW"});
            this.wert2.Location = new System.Drawing.Point(720, 513);
            this.wert2.Margin = new System.Windows.Forms.Padding(4);
            this.wert2.MaxDropDownItems = 30;
            this.wert2.Name = "wert2";
            this.wert2.Size = new System.Drawing.Size(84, 21);
            this.wert2.TabIndex = 66;
            this.toolTip1.SetToolTip(this.wert2, "Werte für TK-System:\r\nBN steht für Benutzer\r\nPW steht für Passwort\r\nIP steht fü" +
                    "r IP-Adresse\r\nFWNR steht für Fernwartungsnummer");
            this.wert2.TextChanged += new System.EventHandler(this.tool_TextChanged);
            // 
            // wert1
            // 
            this.wert1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.wert1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.wert1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.wert1.FormattingEnabled = true;
            this.wert1.Items.AddRange(new object[] {
            "BN",
            "FWNR",
            "IP",
            "kein",
            "PW"});
            this.wert1.Location = new System.Drawing.Point(720, 485);
            this.wert1.Margin = new System.Windows.Forms.Padding(4);
            this.wert1.MaxDropDownItems = 30;
            this.wert1.Name = "wert1";
            this.wert1.Size = new System.Drawing.Size(84, 21);
            this.wert1.TabIndex = 65;
            this.toolTip1.SetToolTip(this.wert1, "Werte für TK-System:\r\nBN steht für Benutzer\r\nPW steht für Passwort\r\nIP steht fü" +
                    "r IP-Adresse\r\nFWNR steht für Fernwartungsnummer");
            this.wert1.TextChanged += new System.EventHandler(this.tool_TextChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(656, 543);
            this.label30.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(42, 13);
            this.label30.TabIndex = 58;
            this.label30.Text = "Wert 3:";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(656, 489);
            this.label31.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(42, 13);
            this.label31.TabIndex = 57;
            this.label31.Text = "Wert 1:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(656, 516);
            this.label32.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(42, 13);
            this.label32.TabIndex = 56;
            this.label32.Text = "Wert 2:";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(509, 543);
            this.label33.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(49, 13);
            this.label33.TabIndex = 55;
            this.label33.Text = "Befehl 3:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(509, 516);
            this.label34.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(49, 13);
            this.label34.TabIndex = 54;
            this.label34.Text = "Befehl 2:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(509, 489);
            this.label35.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(49, 13);
            this.label35.TabIndex = 53;
            this.label35.Text = "Befehl 1:";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(412, 516);
            this.label36.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(67, 13);
            this.label36.TabIndex = 49;
            this.label36.Text = "Parameter 2:";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(412, 543);
            this.label37.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(67, 13);
            this.label37.TabIndex = 48;
            this.label37.Text = "Parameter 3:";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(412, 489);
            this.label38.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(67, 13);
            this.label38.TabIndex = 47;
            this.label38.Text = "Parameter 1:";
            // 
            // toolbrowser
            // 
            this.toolbrowser.Image = ((System.Drawing.Image)(resources.GetObject("toolbrowser.Image")));
            this.toolbrowser.Location = new System.Drawing.Point(416, 423);
            this.toolbrowser.Margin = new System.Windows.Forms.Padding(4);
            this.toolbrowser.Name = "toolbrowser";
            this.toolbrowser.Size = new System.Drawing.Size(75, 28);
            this.toolbrowser.TabIndex = 44;
            this.toolbrowser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.toolbrowser, "Tool auf Rechner auswählen");
            this.toolbrowser.UseVisualStyleBackColor = true;
            this.toolbrowser.Click += new System.EventHandler(this.toolbrowser_Click);
            // 
            // tool
            // 
            this.tool.Location = new System.Drawing.Point(495, 425);
            this.tool.Margin = new System.Windows.Forms.Padding(4);
            this.tool.Name = "tool";
            this.tool.Size = new System.Drawing.Size(309, 20);
            this.tool.TabIndex = 43;
            this.toolTip1.SetToolTip(this.tool, "Auszuführende Datei");
            this.tool.TextChanged += new System.EventHandler(this.tool_TextChanged);
            // 
            // tooladd
            // 
            this.tooladd.Enabled = false;
            this.tooladd.Image = ((System.Drawing.Image)(resources.GetObject("tooladd.Image")));
            this.tooladd.Location = new System.Drawing.Point(119, 596);
            this.tooladd.Margin = new System.Windows.Forms.Padding(4);
            this.tooladd.Name = "tooladd";
            this.tooladd.Size = new System.Drawing.Size(100, 28);
            this.tooladd.TabIndex = 26;
            this.toolTip1.SetToolTip(this.tooladd, "Tool hinzufügen");
            this.tooladd.UseVisualStyleBackColor = true;
            this.tooladd.Click += new System.EventHandler(this.tooladd_Click);
            // 
            // tooldel
            // 
            this.tooldel.Enabled = false;
            this.tooldel.Image = ((System.Drawing.Image)(resources.GetObject("tooldel.Image")));
            this.tooldel.Location = new System.Drawing.Point(524, 596);
            this.tooldel.Margin = new System.Windows.Forms.Padding(4);
            this.tooldel.Name = "tooldel";
            this.tooldel.Size = new System.Drawing.Size(100, 28);
            this.tooldel.TabIndex = 25;
            this.toolTip1.SetToolTip(this.tooldel, "Tool löschen\r\nOhne Nachfrage");
            this.tooldel.UseVisualStyleBackColor = true;
            this.tooldel.Click += new System.EventHandler(this.tooldel_Click);
            // 
            // toolsave
            // 
            this.toolsave.Enabled = false;
            this.toolsave.Image = ((System.Drawing.Image)(resources.GetObject("toolsave.Image")));
            this.toolsave.Location = new System.Drawing.Point(416, 596);
            this.toolsave.Margin = new System.Windows.Forms.Padding(4);
            this.toolsave.Name = "toolsave";
            this.toolsave.Size = new System.Drawing.Size(100, 28);
            this.toolsave.TabIndex = 24;
            this.toolTip1.SetToolTip(this.toolsave, "Tool speichern");
            this.toolsave.UseVisualStyleBackColor = true;
            this.toolsave.Click += new System.EventHandler(this.toolsave_Click);
            // 
            // toolverinst
            // 
            this.toolverinst.Location = new System.Drawing.Point(705, 7);
            this.toolverinst.Margin = new System.Windows.Forms.Padding(4);
            this.toolverinst.Name = "toolverinst";
            this.toolverinst.Size = new System.Drawing.Size(99, 20);
            this.toolverinst.TabIndex = 23;
            this.toolTip1.SetToolTip(this.toolverinst, "Installierte Version");
            this.toolverinst.TextChanged += new System.EventHandler(this.tool_TextChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(637, 11);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(45, 13);
            this.label18.TabIndex = 22;
            this.label18.Text = "Version:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(412, 11);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(146, 13);
            this.label17.TabIndex = 21;
            this.label17.Text = "Installierte Konfigurationstools";
            // 
            // toolslistinst
            // 
            this.toolslistinst.FormattingEnabled = true;
            this.toolslistinst.Location = new System.Drawing.Point(416, 36);
            this.toolslistinst.Margin = new System.Windows.Forms.Padding(4);
            this.toolslistinst.Name = "toolslistinst";
            this.toolslistinst.Size = new System.Drawing.Size(388, 303);
            this.toolslistinst.Sorted = true;
            this.toolslistinst.TabIndex = 20;
            this.toolTip1.SetToolTip(this.toolslistinst, "Tools auf diesem Rechner");
            this.toolslistinst.SelectedIndexChanged += new System.EventHandler(this.toolslistinst_SelectedIndexChanged);
            // 
            // toolver
            // 
            this.toolver.Location = new System.Drawing.Point(300, 7);
            this.toolver.Margin = new System.Windows.Forms.Padding(4);
            this.toolver.Name = "toolver";
            this.toolver.ReadOnly = true;
            this.toolver.Size = new System.Drawing.Size(99, 20);
            this.toolver.TabIndex = 19;
            this.toolTip1.SetToolTip(this.toolver, "Version auf Server");
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(232, 11);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(45, 13);
            this.label15.TabIndex = 18;
            this.label15.Text = "Version:";
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(11, 596);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 28);
            this.button2.TabIndex = 3;
            this.toolTip1.SetToolTip(this.button2, "Download Tool\r\nBenutzerdaten für Download: sellalin/******!!");
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(11, 11);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(148, 13);
            this.label14.TabIndex = 1;
            this.label14.Text = "Konfigurationstools auf Server";
            // 
            // toolslist
            // 
            this.toolslist.FormattingEnabled = true;
            this.toolslist.Location = new System.Drawing.Point(11, 36);
            this.toolslist.Margin = new System.Windows.Forms.Padding(4);
            this.toolslist.Name = "toolslist";
            this.toolslist.Size = new System.Drawing.Size(388, 472);
            this.toolslist.TabIndex = 0;
            this.toolTip1.SetToolTip(this.toolslist, "Tools auf dem Updateserver");
            this.toolslist.SelectedIndexChanged += new System.EventHandler(this.toolslist_SelectedIndexChanged);
            // 
            // vncpfadsel
            // 
            this.vncpfadsel.Image = ((System.Drawing.Image)(resources.GetObject("vncpfadsel.Image")));
            this.vncpfadsel.Location = new System.Drawing.Point(311, 86);
            this.vncpfadsel.Margin = new System.Windows.Forms.Padding(4);
            this.vncpfadsel.Name = "vncpfadsel";
            this.vncpfadsel.Size = new System.Drawing.Size(31, 25);
            this.vncpfadsel.TabIndex = 39;
            this.toolTip1.SetToolTip(this.vncpfadsel, "UlraVNC.exe auswählen");
            this.vncpfadsel.UseVisualStyleBackColor = true;
            this.vncpfadsel.Click += new System.EventHandler(this.vncpfadsel_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 91);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(57, 13);
            this.label8.TabIndex = 38;
            this.label8.Text = "Ultra-VNC:";
            this.toolTip1.SetToolTip(this.label8, "VNC Pfad");
            // 
            // tvpfadsel
            // 
            this.tvpfadsel.Image = ((System.Drawing.Image)(resources.GetObject("tvpfadsel.Image")));
            this.tvpfadsel.Location = new System.Drawing.Point(311, 22);
            this.tvpfadsel.Margin = new System.Windows.Forms.Padding(4);
            this.tvpfadsel.Name = "tvpfadsel";
            this.tvpfadsel.Size = new System.Drawing.Size(31, 25);
            this.tvpfadsel.TabIndex = 37;
            this.toolTip1.SetToolTip(this.tvpfadsel, "Teamviewer.exe auswählen");
            this.tvpfadsel.UseVisualStyleBackColor = true;
            this.tvpfadsel.Click += new System.EventHandler(this.tvpfadsel_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 27);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 13);
            this.label7.TabIndex = 36;
            this.label7.Text = "Teamviewer:";
            this.toolTip1.SetToolTip(this.label7, "Teamviewer Pfad");
            // 
            // vpnpfadsel
            // 
            this.vpnpfadsel.Image = ((System.Drawing.Image)(resources.GetObject("vpnpfadsel.Image")));
            this.vpnpfadsel.Location = new System.Drawing.Point(311, 118);
            this.vpnpfadsel.Margin = new System.Windows.Forms.Padding(4);
            this.vpnpfadsel.Name = "vpnpfadsel";
            this.vpnpfadsel.Size = new System.Drawing.Size(31, 25);
            this.vpnpfadsel.TabIndex = 44;
            this.toolTip1.SetToolTip(this.vpnpfadsel, "UlraVNC.exe auswählen");
            this.vpnpfadsel.UseVisualStyleBackColor = true;
            this.vpnpfadsel.Click += new System.EventHandler(this.vpnpfadsel_Click);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(9, 123);
            this.label42.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(127, 13);
            this.label42.TabIndex = 43;
            this.label42.Text = "VPN-Client/ Teamviewer:";
            this.toolTip1.SetToolTip(this.label42, "VPN Pfad");
            // 
            // bsqlserver
            // 
            this.bsqlserver.AutoSize = true;
            this.bsqlserver.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bsqlserver.Checked = true;
            this.bsqlserver.CheckState = System.Windows.Forms.CheckState.Checked;
            this.bsqlserver.Location = new System.Drawing.Point(8, 27);
            this.bsqlserver.Margin = new System.Windows.Forms.Padding(4);
            this.bsqlserver.Name = "bsqlserver";
            this.bsqlserver.Size = new System.Drawing.Size(143, 17);
            this.bsqlserver.TabIndex = 58;
            this.bsqlserver.Text = "SQL-Server verwenden?";
            this.toolTip1.SetToolTip(this.bsqlserver, "Soll Microsoft SQL Server \r\nals zusätzlicher Speicherort\r\nverwendet werden?");
            this.bsqlserver.UseVisualStyleBackColor = true;
            this.bsqlserver.CheckedChanged += new System.EventHandler(this.bsqlserver_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.sqlserver);
            this.groupBox3.Controls.Add(this.bsqlserver);
            this.groupBox3.Controls.Add(this.label43);
            this.groupBox3.Location = new System.Drawing.Point(11, 455);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox3.Size = new System.Drawing.Size(793, 98);
            this.groupBox3.TabIndex = 58;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Microsoft SQL-Server";
            this.toolTip1.SetToolTip(this.groupBox3, "Lokaler Speicherort");
            // 
            // sqlserver
            // 
            this.sqlserver.FormattingEnabled = true;
            this.sqlserver.Location = new System.Drawing.Point(179, 62);
            this.sqlserver.Margin = new System.Windows.Forms.Padding(4);
            this.sqlserver.Name = "sqlserver";
            this.sqlserver.Size = new System.Drawing.Size(589, 21);
            this.sqlserver.Sorted = true;
            this.sqlserver.TabIndex = 73;
            this.toolTip1.SetToolTip(this.sqlserver, "Diesen Server verweden\r\nz.B. LOCALHOST\\EXPRESS2005");
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(9, 64);
            this.label43.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(65, 13);
            this.label43.TabIndex = 45;
            this.label43.Text = "SQL-Server:";
            this.toolTip1.SetToolTip(this.label43, "z.B. LOCALHOST\\EXPRESS2005");
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tvlink);
            this.groupBox2.Controls.Add(this.label66);
            this.groupBox2.Controls.Add(this.vpnautoconn);
            this.groupBox2.Controls.Add(this.vpnpass);
            this.groupBox2.Controls.Add(this.label65);
            this.groupBox2.Controls.Add(this.label64);
            this.groupBox2.Controls.Add(this.label63);
            this.groupBox2.Controls.Add(this.vpnuser);
            this.groupBox2.Controls.Add(this.vpnconnection);
            this.groupBox2.Controls.Add(this.vpnpfadsel);
            this.groupBox2.Controls.Add(this.vpnpfad);
            this.groupBox2.Controls.Add(this.label42);
            this.groupBox2.Controls.Add(this.linkLabel2);
            this.groupBox2.Controls.Add(this.linkLabel1);
            this.groupBox2.Controls.Add(this.vncpfadsel);
            this.groupBox2.Controls.Add(this.vncpfad);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.tvpfadsel);
            this.groupBox2.Controls.Add(this.tvpfad);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(11, 169);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(793, 278);
            this.groupBox2.TabIndex = 55;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Zusatzprogramme";
            this.toolTip1.SetToolTip(this.groupBox2, "Programmverzeichnisse der Zusatzprogramme");
            // 
            // tvlink
            // 
            this.tvlink.Location = new System.Drawing.Point(349, 55);
            this.tvlink.Margin = new System.Windows.Forms.Padding(4);
            this.tvlink.Name = "tvlink";
            this.tvlink.Size = new System.Drawing.Size(419, 20);
            this.tvlink.TabIndex = 85;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(9, 59);
            this.label66.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(109, 13);
            this.label66.TabIndex = 86;
            this.label66.Text = "Teamviewer QS Link:";
            this.toolTip1.SetToolTip(this.label66, "Link für QS Download");
            // 
            // vpnautoconn
            // 
            this.vpnautoconn.AutoSize = true;
            this.vpnautoconn.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vpnautoconn.Location = new System.Drawing.Point(8, 242);
            this.vpnautoconn.Margin = new System.Windows.Forms.Padding(4);
            this.vpnautoconn.Name = "vpnautoconn";
            this.vpnautoconn.Size = new System.Drawing.Size(164, 17);
            this.vpnautoconn.TabIndex = 84;
            this.vpnautoconn.Text = "VPN automatisch verbinden?";
            this.toolTip1.SetToolTip(this.vpnautoconn, "VPN automatisch verbinden?");
            this.vpnautoconn.UseVisualStyleBackColor = true;
            // 
            // vpnpass
            // 
            this.vpnpass.Location = new System.Drawing.Point(349, 215);
            this.vpnpass.Margin = new System.Windows.Forms.Padding(4);
            this.vpnpass.Name = "vpnpass";
            this.vpnpass.PasswordChar = '*';
            this.vpnpass.Size = new System.Drawing.Size(419, 20);
            this.vpnpass.TabIndex = 83;
            this.toolTip1.SetToolTip(this.vpnpass, "Passwort");
            this.vpnpass.UseSystemPasswordChar = true;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(9, 155);
            this.label65.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(169, 13);
            this.label65.TabIndex = 49;
            this.label65.Text = "VPN-Verbindung/ Teamviewer-ID:";
            this.toolTip1.SetToolTip(this.label65, "VPN Verbindung");
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(9, 187);
            this.label64.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(77, 13);
            this.label64.TabIndex = 48;
            this.label64.Text = "VPN-Benutzer:";
            this.toolTip1.SetToolTip(this.label64, "VPN Benutzername");
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(9, 219);
            this.label63.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(144, 13);
            this.label63.TabIndex = 47;
            this.label63.Text = "VPN/ Teamviewer-Passwort:";
            this.toolTip1.SetToolTip(this.label63, "VPN Passwort");
            // 
            // vpnuser
            // 
            this.vpnuser.Location = new System.Drawing.Point(349, 183);
            this.vpnuser.Margin = new System.Windows.Forms.Padding(4);
            this.vpnuser.Name = "vpnuser";
            this.vpnuser.Size = new System.Drawing.Size(419, 20);
            this.vpnuser.TabIndex = 46;
            // 
            // vpnconnection
            // 
            this.vpnconnection.Location = new System.Drawing.Point(349, 151);
            this.vpnconnection.Margin = new System.Windows.Forms.Padding(4);
            this.vpnconnection.Name = "vpnconnection";
            this.vpnconnection.Size = new System.Drawing.Size(419, 20);
            this.vpnconnection.TabIndex = 45;
            // 
            // vpnpfad
            // 
            this.vpnpfad.Location = new System.Drawing.Point(349, 119);
            this.vpnpfad.Margin = new System.Windows.Forms.Padding(4);
            this.vpnpfad.Name = "vpnpfad";
            this.vpnpfad.Size = new System.Drawing.Size(419, 20);
            this.vpnpfad.TabIndex = 42;
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(175, 91);
            this.linkLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(81, 13);
            this.linkLabel2.TabIndex = 41;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "www.uvnc.com";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(175, 27);
            this.linkLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(103, 13);
            this.linkLabel1.TabIndex = 40;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "www.teamviewer.de";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // vncpfad
            // 
            this.vncpfad.Location = new System.Drawing.Point(349, 87);
            this.vncpfad.Margin = new System.Windows.Forms.Padding(4);
            this.vncpfad.Name = "vncpfad";
            this.vncpfad.Size = new System.Drawing.Size(419, 20);
            this.vncpfad.TabIndex = 35;
            // 
            // tvpfad
            // 
            this.tvpfad.Location = new System.Drawing.Point(349, 23);
            this.tvpfad.Margin = new System.Windows.Forms.Padding(4);
            this.tvpfad.Name = "tvpfad";
            this.tvpfad.Size = new System.Drawing.Size(419, 20);
            this.tvpfad.TabIndex = 34;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.selkundendatenpfad);
            this.groupBox1.Controls.Add(this.label53);
            this.groupBox1.Controls.Add(this.kundendatenpfad);
            this.groupBox1.Controls.Add(this.label44);
            this.groupBox1.Controls.Add(this.APPdataIPKonfig);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.APPdata);
            this.groupBox1.Controls.Add(this.progpfad);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Location = new System.Drawing.Point(11, 7);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(793, 154);
            this.groupBox1.TabIndex = 54;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IPKonfig";
            this.toolTip1.SetToolTip(this.groupBox1, "Programm/ Datenverzeichnisse");
            // 
            // selkundendatenpfad
            // 
            this.selkundendatenpfad.Image = ((System.Drawing.Image)(resources.GetObject("selkundendatenpfad.Image")));
            this.selkundendatenpfad.Location = new System.Drawing.Point(131, 119);
            this.selkundendatenpfad.Margin = new System.Windows.Forms.Padding(4);
            this.selkundendatenpfad.Name = "selkundendatenpfad";
            this.selkundendatenpfad.Size = new System.Drawing.Size(31, 25);
            this.selkundendatenpfad.TabIndex = 58;
            this.toolTip1.SetToolTip(this.selkundendatenpfad, "Pfad für zusätzliche Kunden Dateien");
            this.selkundendatenpfad.UseVisualStyleBackColor = true;
            this.selkundendatenpfad.Click += new System.EventHandler(this.selkundendatenpfad_Click);
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(9, 123);
            this.label53.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(95, 13);
            this.label53.TabIndex = 57;
            this.label53.Text = "Kundendatenpfad:";
            this.toolTip1.SetToolTip(this.label53, "Pfad für zusätzliche Kunden Dateien");
            // 
            // kundendatenpfad
            // 
            this.kundendatenpfad.Location = new System.Drawing.Point(179, 119);
            this.kundendatenpfad.Margin = new System.Windows.Forms.Padding(4);
            this.kundendatenpfad.Name = "kundendatenpfad";
            this.kundendatenpfad.ReadOnly = true;
            this.kundendatenpfad.Size = new System.Drawing.Size(589, 20);
            this.kundendatenpfad.TabIndex = 56;
            this.toolTip1.SetToolTip(this.kundendatenpfad, "Stammverzeichnis für Kunden Dateien");
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(9, 91);
            this.label44.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(92, 13);
            this.label44.TabIndex = 55;
            this.label44.Text = "AppDataIPKonfig:";
            // 
            // APPdataIPKonfig
            // 
            this.APPdataIPKonfig.Location = new System.Drawing.Point(179, 87);
            this.APPdataIPKonfig.Margin = new System.Windows.Forms.Padding(4);
            this.APPdataIPKonfig.Name = "APPdataIPKonfig";
            this.APPdataIPKonfig.ReadOnly = true;
            this.APPdataIPKonfig.Size = new System.Drawing.Size(589, 20);
            this.APPdataIPKonfig.TabIndex = 54;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 59);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 53;
            this.label1.Text = "AppData:";
            // 
            // APPdata
            // 
            this.APPdata.Location = new System.Drawing.Point(179, 55);
            this.APPdata.Margin = new System.Windows.Forms.Padding(4);
            this.APPdata.Name = "APPdata";
            this.APPdata.ReadOnly = true;
            this.APPdata.Size = new System.Drawing.Size(589, 20);
            this.APPdata.TabIndex = 52;
            // 
            // progpfad
            // 
            this.progpfad.Location = new System.Drawing.Point(179, 23);
            this.progpfad.Margin = new System.Windows.Forms.Padding(4);
            this.progpfad.Name = "progpfad";
            this.progpfad.ReadOnly = true;
            this.progpfad.Size = new System.Drawing.Size(589, 20);
            this.progpfad.TabIndex = 46;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 27);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(78, 13);
            this.label10.TabIndex = 45;
            this.label10.Text = "Programmpfad:";
            // 
            // btpw
            // 
            this.btpw.Image = ((System.Drawing.Image)(resources.GetObject("btpw.Image")));
            this.btpw.Location = new System.Drawing.Point(535, 14);
            this.btpw.Margin = new System.Windows.Forms.Padding(4);
            this.btpw.Name = "btpw";
            this.btpw.Size = new System.Drawing.Size(24, 24);
            this.btpw.TabIndex = 76;
            this.toolTip1.SetToolTip(this.btpw, "Passwort ändern");
            this.btpw.UseVisualStyleBackColor = true;
            this.btpw.Click += new System.EventHandler(this.btpw_Click);
            // 
            // tkpwmanz
            // 
            this.tkpwmanz.FormattingEnabled = true;
            this.tkpwmanz.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15"});
            this.tkpwmanz.Location = new System.Drawing.Point(200, 75);
            this.tkpwmanz.Margin = new System.Windows.Forms.Padding(4);
            this.tkpwmanz.Name = "tkpwmanz";
            this.tkpwmanz.Size = new System.Drawing.Size(59, 21);
            this.tkpwmanz.TabIndex = 68;
            this.tkpwmanz.Text = "8";
            this.toolTip1.SetToolTip(this.tkpwmanz, "Passwortlänge für TK-Anlagen");
            // 
            // pwcheck
            // 
            this.pwcheck.AutoSize = true;
            this.pwcheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pwcheck.Checked = true;
            this.pwcheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pwcheck.Location = new System.Drawing.Point(8, 47);
            this.pwcheck.Margin = new System.Windows.Forms.Padding(4);
            this.pwcheck.Name = "pwcheck";
            this.pwcheck.Size = new System.Drawing.Size(230, 17);
            this.pwcheck.TabIndex = 71;
            this.pwcheck.Text = "Programm Passwortabfrage:                        ";
            this.toolTip1.SetToolTip(this.pwcheck, "Passwortabfrage aktivieren");
            this.pwcheck.UseVisualStyleBackColor = true;
            // 
            // masterpw
            // 
            this.masterpw.Enabled = false;
            this.masterpw.Location = new System.Drawing.Point(200, 16);
            this.masterpw.Margin = new System.Windows.Forms.Padding(4);
            this.masterpw.Name = "masterpw";
            this.masterpw.Size = new System.Drawing.Size(327, 20);
            this.masterpw.TabIndex = 70;
            this.toolTip1.SetToolTip(this.masterpw, "Passwort für Programmstart");
            this.masterpw.UseSystemPasswordChar = true;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(8, 79);
            this.label50.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(138, 13);
            this.label50.TabIndex = 52;
            this.label50.Text = "Passwortlänge (TK-Anlage):";
            this.toolTip1.SetToolTip(this.label50, "Passwortlänge für TK-Anlagen");
            // 
            // Programmpfade
            // 
            this.Programmpfade.Controls.Add(this.groupBox3);
            this.Programmpfade.Controls.Add(this.groupBox2);
            this.Programmpfade.Controls.Add(this.groupBox1);
            this.Programmpfade.Location = new System.Drawing.Point(4, 22);
            this.Programmpfade.Margin = new System.Windows.Forms.Padding(4);
            this.Programmpfade.Name = "Programmpfade";
            this.Programmpfade.Padding = new System.Windows.Forms.Padding(4);
            this.Programmpfade.Size = new System.Drawing.Size(816, 634);
            this.Programmpfade.TabIndex = 4;
            this.Programmpfade.Text = "Programmpfade";
            this.toolTip1.SetToolTip(this.Programmpfade, "Programmpfade");
            this.Programmpfade.ToolTipText = "Programmpfade";
            this.Programmpfade.UseVisualStyleBackColor = true;
            // 
            // Sicherheit
            // 
            this.Sicherheit.Controls.Add(this.Passwoerter);
            this.Sicherheit.Location = new System.Drawing.Point(4, 22);
            this.Sicherheit.Margin = new System.Windows.Forms.Padding(4);
            this.Sicherheit.Name = "Sicherheit";
            this.Sicherheit.Padding = new System.Windows.Forms.Padding(4);
            this.Sicherheit.Size = new System.Drawing.Size(816, 634);
            this.Sicherheit.TabIndex = 5;
            this.Sicherheit.Text = "Sicherheit";
            this.toolTip1.SetToolTip(this.Sicherheit, "Sicherheitseinstellungen");
            this.Sicherheit.ToolTipText = "Sicherheitseinstellungen";
            this.Sicherheit.UseVisualStyleBackColor = true;
            // 
            // Passwoerter
            // 
            this.Passwoerter.Controls.Add(this.btpw);
            this.Passwoerter.Controls.Add(this.pwcheck);
            this.Passwoerter.Controls.Add(this.masterpw);
            this.Passwoerter.Controls.Add(this.label51);
            this.Passwoerter.Controls.Add(this.tkpwmanz);
            this.Passwoerter.Controls.Add(this.label50);
            this.Passwoerter.Location = new System.Drawing.Point(4, 4);
            this.Passwoerter.Margin = new System.Windows.Forms.Padding(4);
            this.Passwoerter.Name = "Passwoerter";
            this.Passwoerter.Padding = new System.Windows.Forms.Padding(4);
            this.Passwoerter.Size = new System.Drawing.Size(801, 154);
            this.Passwoerter.TabIndex = 0;
            this.Passwoerter.TabStop = false;
            this.Passwoerter.Text = "Passwörter";
            this.toolTip1.SetToolTip(this.Passwoerter, "Passworteinstellungen");
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(8, 20);
            this.label51.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(84, 13);
            this.label51.TabIndex = 69;
            this.label51.Text = "Masterpasswort:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(7, 3);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(153, 13);
            this.label19.TabIndex = 70;
            this.label19.Text = "Alte Lotus Notes Datenbanken";
            this.toolTip1.SetToolTip(this.label19, "Anlegen von Notes Kunden\r\naus alten Datenbanken\r\nNeue Schaltfläche\r\nmit diesem Co" +
                    "de erstellen");
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(7, 328);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(161, 13);
            this.label20.TabIndex = 71;
            this.label20.Text = "Neue Lotus Notes Datenbanken";
            this.toolTip1.SetToolTip(this.label20, "Anlegen von Notes Kunden\r\naus neuen Datenbanken\r\nNeue Schaltfläche\r\nmit diesem Co" +
                    "de erstellen");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.Programmpfade);
            this.tabControl1.Controls.Add(this.Sicherheit);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(0, 1);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.ShowToolTips = true;
            this.tabControl1.Size = new System.Drawing.Size(824, 660);
            this.tabControl1.TabIndex = 16;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label20);
            this.tabPage5.Controls.Add(this.label19);
            this.tabPage5.Controls.Add(this.textBox2);
            this.tabPage5.Controls.Add(this.textBox1);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(816, 634);
            this.tabPage5.TabIndex = 6;
            this.tabPage5.Text = "LNtoIPKonfig";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // textBox2
            // 
            this.textBox2.AcceptsReturn = true;
            this.textBox2.AcceptsTab = true;
            this.textBox2.Location = new System.Drawing.Point(3, 349);
            this.textBox2.Margin = new System.Windows.Forms.Padding(4);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox2.Size = new System.Drawing.Size(806, 275);
            this.textBox2.TabIndex = 14;
            this.textBox2.Text = resources.GetString("textBox2.Text");
            // 
            // textBox1
            // 
            this.textBox1.AcceptsReturn = true;
            this.textBox1.AcceptsTab = true;
            this.textBox1.Location = new System.Drawing.Point(3, 33);
            this.textBox1.Margin = new System.Windows.Forms.Padding(4);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(806, 291);
            this.textBox1.TabIndex = 13;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // status
            // 
            this.status.AutoSize = true;
            this.status.Location = new System.Drawing.Point(4, 675);
            this.status.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(0, 13);
            this.status.TabIndex = 17;
            // 
            // EinstellungenDialog
            // 
            this.AcceptButton = this.buttonok;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(828, 702);
            this.Controls.Add(this.status);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EinstellungenDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Einstellungen";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.EinstellungenDialog_Shown);
            this.tabPage1.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupcapi.ResumeLayout(false);
            this.groupcapi.PerformLayout();
            this.grouptapi.ResumeLayout(false);
            this.grouptapi.PerformLayout();
            this.tcpgroup.ResumeLayout(false);
            this.tcpgroup.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.Programmpfade.ResumeLayout(false);
            this.Sicherheit.ResumeLayout(false);
            this.Passwoerter.ResumeLayout(false);
            this.Passwoerter.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

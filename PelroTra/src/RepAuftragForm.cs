/*
 * Edits one repair order in a window form: the customer block, article details, repair routing,
 * return status and a closed flag. When the form is first shown, it switches between online and
 * offline mode, fills the repair tree and the editor list from the sync database, and fills the
 * article tree from the main database. Picking a repair node, changing the order date or leaving
 * the number box builds the key customer_date_number and loads that order. Saving builds the same
 * key and upserts the row. Printing draws the control values over a template image, and every
 * caught error goes through SaveError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace PelroTra
{
    /// <summary>
    /// The controls and settings fields are public, so code outside the form can fill the
    /// connection strings, branch address, mode flags and customer boxes before showing it.
    /// Everything this class reads comes from those fields and the two databases.
    /// </summary>
    public class RepAuftragForm : Form
    {
        /// <summary>
        /// Connection string of the main database. It serves the customer contact lookup in loadrep
        /// and the article list in RepAuftragForm_Shown.
        /// </summary>
        public string verbindungsstr;
        /// <summary>
        /// Connection string of the sync database, which holds the Reparaturen table. It is used
        /// for reading repairs, for the tree, and for writing in saverep.
        /// </summary>
        public string verbindungsstrsync;
        /// <summary>
        /// Only saverep assigns this field. loadrep declares a local variable with the same name,
        /// so the two methods never share a connection object.
        /// </summary>
        public SqlConnection sqlverbindung;
        public SqlCommand sqlbefehl;
        public SqlDataReader sqlleser;
        /// <summary>
        /// Stays null from the constructor until RepAuftragForm_Shown creates the article adapter.
        /// </summary>
        public SqlDataAdapter dbAdapterArtikel;
        public SqlDataAdapter dbAdapterReperatur;
        /// <summary>
        /// These five branch values only feed the small header block of the printed sheet.
        /// </summary>
        public string niederlassung;
        public string nlstrasse;
        public string nlort;
        public string nltelefon;
        public string nlfax;
        /// <summary>
        /// After the print preview closes, TopMost is turned back on only when this flag is true.
        /// The designer itself starts the form as TopMost.
        /// </summary>
        public bool topmost;
        /// <summary>
        /// The online/offline switch. When false, no repair is loaded or saved, the save button
        /// turns into a close button and the offline label is shown.
        /// </summary>
        public bool usesqlserversync;
        /// <summary>
        /// Chooses the repair tree layout, where the customer part of the key comes from on a tree
        /// click, and whether loadrep also locks the repair number.
        /// </summary>
        public bool allekunden;
        /// <summary>
        /// Read-only in the designer. Its text is the first part of every order key and the name
        /// used to look up the customer's contact data.
        /// </summary>
        public System.Windows.Forms.TextBox kunde;
        public System.Windows.Forms.TextBox ansprechpartner;
        public System.Windows.Forms.TextBox strasse;
        public System.Windows.Forms.TextBox ort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.TextBox hersteller;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox artikelname;
        public System.Windows.Forms.TextBox snummer;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox version;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox seriennummer;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.TextBox fehler;
        /// <summary>
        /// Holds the purchase date (labelled Kaufdatum). Printing treats today's date in this
        /// picker as not entered.
        /// </summary>
        public System.Windows.Forms.DateTimePicker eindatum;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        public System.Windows.Forms.TextBox leigeraettyp;
        public System.Windows.Forms.CheckBox leihgeraetb;
        public System.Windows.Forms.CheckBox austauschb;
        public System.Windows.Forms.CheckBox garantieb;
        private System.Windows.Forms.Label label14;
        public System.Windows.Forms.TextBox rephersteller;
        public System.Windows.Forms.RadioButton repherstellerb;
        public System.Windows.Forms.RadioButton repszb;
        public System.Windows.Forms.RadioButton repnlb;
        private System.Windows.Forms.Label label15;
        /// <summary>
        /// Must hold digits when saving, because saverep converts it to an int. Its text is also
        /// the last part of the order key.
        /// </summary>
        public System.Windows.Forms.TextBox repnummer;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView1;
        /// <summary>
        /// The designer gives its Artikel table the columns ID, Artikel and Artikelnummer. Fill
        /// keeps those as indexes 0 to 2 and appends Kategorie as index 3, so index 1 is the
        /// article name and index 3 is the group key. Because the table exists from the start,
        /// Tables[0] is valid even when Fill fails.
        /// </summary>
        public System.Data.DataSet dataSetArtikel;
        private System.Windows.Forms.ToolStripButton Artikelsrcbt;
        private System.Windows.Forms.ToolStripTextBox artikelsrc;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label16;
        public System.Windows.Forms.DateTimePicker autragsdatum;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel status;
        public System.Windows.Forms.TextBox bemerkungen;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.RadioButton versandpost;
        public System.Windows.Forms.RadioButton versandups;
        private System.Windows.Forms.Label label18;
        public System.Windows.Forms.DateTimePicker versandam;
        private System.Windows.Forms.Label label19;
        public System.Windows.Forms.ComboBox bearbeiter;
        private System.Windows.Forms.GroupBox groupBox4;
        public System.Windows.Forms.TextBox kosten;
        private System.Windows.Forms.Label label20;
        public System.Windows.Forms.DateTimePicker kundennachrichtdatum;
        public System.Windows.Forms.CheckBox kundennachricht;
        public System.Windows.Forms.DateTimePicker geraetankundedatum;
        public System.Windows.Forms.CheckBox geraetankunde;
        public System.Windows.Forms.CheckBox leihgeraetzurueck;
        public System.Windows.Forms.CheckBox geraetinslager;
        public System.Windows.Forms.CheckBox verschrottet;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TreeView treeViewrep;
        public System.Windows.Forms.CheckBox abgeschlossen;
        private System.Windows.Forms.Label labeloffline;
        private System.Windows.Forms.ImageList imageList2;
        /// <summary>
        /// Starts without any table. A table named Reparatur appears only after a successful Fill,
        /// which is why the tree code checks Tables.Count first.
        /// </summary>
        public System.Data.DataSet dataSetReperatur;
        private System.Data.DataTable dataTable2;
        private System.Data.DataColumn dataColumn10;
        private System.Data.DataColumn dataColumn11;
        private System.Data.DataColumn dataColumn12;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton2;
        private System.Windows.Forms.ToolStripMenuItem druckenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ReparaturauftragToolStripMenuItem;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.ToolStripMenuItem neuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beendenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem speichernToolStripMenuItem;
        /// <summary>
        /// Its caption is used as the expand/collapse state by button1_Click.
        /// </summary>
        private System.Windows.Forms.Button expandieren;
        public System.Windows.Forms.TextBox telefon;
        /// <summary>
        /// Shared by the preview dialog and the print menu. Both render each page through
        /// printReparaturauftrag_PrintPage.
        /// </summary>
        private System.Drawing.Printing.PrintDocument printReparaturauftrag;
        private System.Windows.Forms.Button druckvorschaubt;
        private System.Windows.Forms.PrintPreviewDialog printPreviewRepAuftrag;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent builds the controls and wires every event handler. No database work
        /// happens until the form is shown.
        /// </summary>
        public RepAuftragForm()
        {
            InitializeComponent();
            dbAdapterArtikel = null;
        }

        /// <summary>
        /// The components container owns the tooltip and the image lists created with it. Child
        /// controls are disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the shared handlers: the Leave event of repnummer goes to
        /// autragsdatum_ValueChanged, and both the save menu item and toolStripButton1 go to
        /// toolStripButton1_Click. The New menu item goes to toolStripButton3_Click and the expand
        /// button goes to button1_Click. KeyPreview is switched on for the F3 and F10 shortcuts.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RepAuftragForm));
            this.printReparaturauftrag = new System.Drawing.Printing.PrintDocument();
            this.druckvorschaubt = new System.Windows.Forms.Button();
            this.printPreviewRepAuftrag = new System.Windows.Forms.PrintPreviewDialog();
            this.kunde = new System.Windows.Forms.TextBox();
            this.ansprechpartner = new System.Windows.Forms.TextBox();
            this.strasse = new System.Windows.Forms.TextBox();
            this.ort = new System.Windows.Forms.TextBox();
            this.telefon = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.bearbeiter = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.bemerkungen = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.autragsdatum = new System.Windows.Forms.DateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.repnummer = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.eindatum = new System.Windows.Forms.DateTimePicker();
            this.fehler = new System.Windows.Forms.TextBox();
            this.hersteller = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.artikelname = new System.Windows.Forms.TextBox();
            this.snummer = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.version = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.seriennummer = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.abgeschlossen = new System.Windows.Forms.CheckBox();
            this.rephersteller = new System.Windows.Forms.TextBox();
            this.repherstellerb = new System.Windows.Forms.RadioButton();
            this.repszb = new System.Windows.Forms.RadioButton();
            this.repnlb = new System.Windows.Forms.RadioButton();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.leigeraettyp = new System.Windows.Forms.TextBox();
            this.leihgeraetb = new System.Windows.Forms.CheckBox();
            this.austauschb = new System.Windows.Forms.CheckBox();
            this.garantieb = new System.Windows.Forms.CheckBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.neuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.speichernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.druckenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReparaturauftragToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Artikelsrcbt = new System.Windows.Forms.ToolStripButton();
            this.artikelsrc = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label18 = new System.Windows.Forms.Label();
            this.versandam = new System.Windows.Forms.DateTimePicker();
            this.versandpost = new System.Windows.Forms.RadioButton();
            this.versandups = new System.Windows.Forms.RadioButton();
            this.kosten = new System.Windows.Forms.TextBox();
            this.kundennachrichtdatum = new System.Windows.Forms.DateTimePicker();
            this.geraetankundedatum = new System.Windows.Forms.DateTimePicker();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.expandieren = new System.Windows.Forms.Button();
            this.labeloffline = new System.Windows.Forms.Label();
            this.treeViewrep = new System.Windows.Forms.TreeView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.geraetankunde = new System.Windows.Forms.CheckBox();
            this.leihgeraetzurueck = new System.Windows.Forms.CheckBox();
            this.geraetinslager = new System.Windows.Forms.CheckBox();
            this.verschrottet = new System.Windows.Forms.CheckBox();
            this.kundennachricht = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.status = new System.Windows.Forms.ToolStripStatusLabel();
            this.dataSetArtikel = new System.Data.DataSet();
            this.dataTable2 = new System.Data.DataTable();
            this.dataColumn10 = new System.Data.DataColumn();
            this.dataColumn11 = new System.Data.DataColumn();
            this.dataColumn12 = new System.Data.DataColumn();
            this.dataSetReperatur = new System.Data.DataSet();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetArtikel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetReperatur)).BeginInit();
            this.SuspendLayout();

            this.printReparaturauftrag.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printReparaturauftrag_PrintPage);

            this.druckvorschaubt.Location = new System.Drawing.Point(791, 604);
            this.druckvorschaubt.Margin = new System.Windows.Forms.Padding(4);
            this.druckvorschaubt.Name = "druckvorschaubt";
            this.druckvorschaubt.Size = new System.Drawing.Size(135, 28);
            this.druckvorschaubt.TabIndex = 0;
            this.druckvorschaubt.Text = "Druckvorschau";
            this.druckvorschaubt.UseVisualStyleBackColor = true;
            this.druckvorschaubt.Click += new System.EventHandler(this.druckvorschaubt_Click);

            this.printPreviewRepAuftrag.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewRepAuftrag.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewRepAuftrag.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewRepAuftrag.Document = this.printReparaturauftrag;
            this.printPreviewRepAuftrag.Enabled = true;
            this.printPreviewRepAuftrag.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewRepAuftrag.Icon")));
            this.printPreviewRepAuftrag.Name = "printPreviewRepAuftrag";
            this.printPreviewRepAuftrag.UseAntiAlias = true;
            this.printPreviewRepAuftrag.Visible = false;

            this.kunde.BackColor = System.Drawing.SystemColors.Control;
            this.kunde.Location = new System.Drawing.Point(161, 23);
            this.kunde.Margin = new System.Windows.Forms.Padding(4);
            this.kunde.Name = "kunde";
            this.kunde.ReadOnly = true;
            this.kunde.Size = new System.Drawing.Size(413, 22);
            this.kunde.TabIndex = 1;

            this.ansprechpartner.Location = new System.Drawing.Point(161, 55);
            this.ansprechpartner.Margin = new System.Windows.Forms.Padding(4);
            this.ansprechpartner.Name = "ansprechpartner";
            this.ansprechpartner.ReadOnly = true;
            this.ansprechpartner.Size = new System.Drawing.Size(413, 22);
            this.ansprechpartner.TabIndex = 2;

            this.strasse.Location = new System.Drawing.Point(649, 23);
            this.strasse.Margin = new System.Windows.Forms.Padding(4);
            this.strasse.Name = "strasse";
            this.strasse.ReadOnly = true;
            this.strasse.Size = new System.Drawing.Size(276, 22);
            this.strasse.TabIndex = 3;

            this.ort.Location = new System.Drawing.Point(649, 55);
            this.ort.Margin = new System.Windows.Forms.Padding(4);
            this.ort.Name = "ort";
            this.ort.ReadOnly = true;
            this.ort.Size = new System.Drawing.Size(276, 22);
            this.ort.TabIndex = 4;

            this.telefon.Location = new System.Drawing.Point(161, 87);
            this.telefon.Margin = new System.Windows.Forms.Padding(4);
            this.telefon.Name = "telefon";
            this.telefon.ReadOnly = true;
            this.telefon.Size = new System.Drawing.Size(413, 22);
            this.telefon.TabIndex = 5;

            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 27);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 17);
            this.label1.TabIndex = 6;
            this.label1.Text = "Kundenname:";

            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 59);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(118, 17);
            this.label2.TabIndex = 7;
            this.label2.Text = "Ansprechpartner:";

            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(587, 27);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 17);
            this.label3.TabIndex = 8;
            this.label3.Text = "Straße:";

            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(587, 59);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 17);
            this.label4.TabIndex = 9;
            this.label4.Text = "Ort:";

            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 91);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 17);
            this.label5.TabIndex = 10;
            this.label5.Text = "Telefonnummer:";

            this.groupBox1.Controls.Add(this.kunde);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.ansprechpartner);
            this.groupBox1.Controls.Add(this.strasse);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.ort);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.telefon);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(933, 113);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Kundendaten";

            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.bearbeiter);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.bemerkungen);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.autragsdatum);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.repnummer);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.eindatum);
            this.groupBox2.Controls.Add(this.fehler);
            this.groupBox2.Controls.Add(this.hersteller);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.artikelname);
            this.groupBox2.Controls.Add(this.snummer);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.version);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.seriennummer);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 113);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(933, 342);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Artikel";

            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(588, 188);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(78, 17);
            this.label19.TabIndex = 94;
            this.label19.Text = "Bearbeiter:";

            this.bearbeiter.FormattingEnabled = true;
            this.bearbeiter.Location = new System.Drawing.Point(672, 185);
            this.bearbeiter.Margin = new System.Windows.Forms.Padding(4);
            this.bearbeiter.Name = "bearbeiter";
            this.bearbeiter.Size = new System.Drawing.Size(253, 24);
            this.bearbeiter.TabIndex = 93;

            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(587, 22);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(100, 17);
            this.label17.TabIndex = 92;
            this.label17.Text = "Bemerkungen:";

            this.bemerkungen.AcceptsReturn = true;
            this.bemerkungen.AcceptsTab = true;
            this.bemerkungen.Location = new System.Drawing.Point(591, 47);
            this.bemerkungen.Margin = new System.Windows.Forms.Padding(4);
            this.bemerkungen.Multiline = true;
            this.bemerkungen.Name = "bemerkungen";
            this.bemerkungen.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.bemerkungen.Size = new System.Drawing.Size(334, 132);
            this.bemerkungen.TabIndex = 91;

            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.label16.Location = new System.Drawing.Point(13, 188);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(104, 17);
            this.label16.TabIndex = 90;
            this.label16.Text = "Auftragsdatum:";

            this.autragsdatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.autragsdatum.Location = new System.Drawing.Point(161, 188);
            this.autragsdatum.Margin = new System.Windows.Forms.Padding(4);
            this.autragsdatum.Name = "autragsdatum";
            this.autragsdatum.Size = new System.Drawing.Size(413, 22);
            this.autragsdatum.TabIndex = 89;
            this.autragsdatum.ValueChanged += new System.EventHandler(this.autragsdatum_ValueChanged);

            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(739, 22);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(127, 17);
            this.label15.TabIndex = 88;
            this.label15.Text = "Reparaturnummer:";

            this.repnummer.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.repnummer.Location = new System.Drawing.Point(874, 19);
            this.repnummer.Margin = new System.Windows.Forms.Padding(4);
            this.repnummer.Name = "repnummer";
            this.repnummer.Size = new System.Drawing.Size(51, 22);
            this.repnummer.TabIndex = 87;
            this.toolTip1.SetToolTip(this.repnummer, "Reparaturnummer auf Gerät");
            this.repnummer.Leave += new System.EventHandler(this.autragsdatum_ValueChanged);

            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(13, 219);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(52, 17);
            this.label12.TabIndex = 76;
            this.label12.Text = "Fehler:";

            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(13, 165);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 17);
            this.label11.TabIndex = 75;
            this.label11.Text = "Kaufdatum:";

            this.eindatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.eindatum.Location = new System.Drawing.Point(161, 159);
            this.eindatum.Margin = new System.Windows.Forms.Padding(4);
            this.eindatum.Name = "eindatum";
            this.eindatum.Size = new System.Drawing.Size(413, 22);
            this.eindatum.TabIndex = 74;

            this.fehler.AcceptsReturn = true;
            this.fehler.AcceptsTab = true;
            this.fehler.Location = new System.Drawing.Point(161, 216);
            this.fehler.Margin = new System.Windows.Forms.Padding(4);
            this.fehler.Multiline = true;
            this.fehler.Name = "fehler";
            this.fehler.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.fehler.Size = new System.Drawing.Size(413, 118);
            this.fehler.TabIndex = 13;

            this.hersteller.Location = new System.Drawing.Point(161, 19);
            this.hersteller.Margin = new System.Windows.Forms.Padding(4);
            this.hersteller.Name = "hersteller";
            this.hersteller.Size = new System.Drawing.Size(413, 22);
            this.hersteller.TabIndex = 1;

            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 106);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 17);
            this.label6.TabIndex = 9;
            this.label6.Text = "Version:";

            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 134);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(104, 17);
            this.label7.TabIndex = 10;
            this.label7.Text = "Seriennummer:";

            this.artikelname.Location = new System.Drawing.Point(161, 47);
            this.artikelname.Margin = new System.Windows.Forms.Padding(4);
            this.artikelname.Name = "artikelname";
            this.artikelname.Size = new System.Drawing.Size(413, 22);
            this.artikelname.TabIndex = 2;

            this.snummer.Location = new System.Drawing.Point(161, 75);
            this.snummer.Margin = new System.Windows.Forms.Padding(4);
            this.snummer.Name = "snummer";
            this.snummer.Size = new System.Drawing.Size(413, 22);
            this.snummer.TabIndex = 3;
            this.toolTip1.SetToolTip(this.snummer, "Siemens S-Nummer");

            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 78);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(79, 17);
            this.label8.TabIndex = 8;
            this.label8.Text = "S-Nummer:";

            this.version.Location = new System.Drawing.Point(161, 103);
            this.version.Margin = new System.Windows.Forms.Padding(4);
            this.version.Name = "version";
            this.version.Size = new System.Drawing.Size(413, 22);
            this.version.TabIndex = 4;

            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 50);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(51, 17);
            this.label9.TabIndex = 7;
            this.label9.Text = "Artikel:";

            this.seriennummer.Location = new System.Drawing.Point(161, 131);
            this.seriennummer.Margin = new System.Windows.Forms.Padding(4);
            this.seriennummer.Name = "seriennummer";
            this.seriennummer.Size = new System.Drawing.Size(413, 22);
            this.seriennummer.TabIndex = 5;

            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(13, 22);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(73, 17);
            this.label10.TabIndex = 6;
            this.label10.Text = "Hersteller:";

            this.abgeschlossen.AutoSize = true;
            this.abgeschlossen.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.abgeschlossen.Location = new System.Drawing.Point(763, 550);
            this.abgeschlossen.Margin = new System.Windows.Forms.Padding(4);
            this.abgeschlossen.Name = "abgeschlossen";
            this.abgeschlossen.Size = new System.Drawing.Size(163, 21);
            this.abgeschlossen.TabIndex = 95;
            this.abgeschlossen.Text = "Auftr. abgeschlossen";
            this.toolTip1.SetToolTip(this.abgeschlossen, "Auftrag abgeschlossen?");
            this.abgeschlossen.UseVisualStyleBackColor = true;
            this.abgeschlossen.CheckedChanged += new System.EventHandler(this.abgeschlossen_CheckedChanged);

            this.rephersteller.Location = new System.Drawing.Point(342, 46);
            this.rephersteller.Margin = new System.Windows.Forms.Padding(4);
            this.rephersteller.Name = "rephersteller";
            this.rephersteller.Size = new System.Drawing.Size(189, 22);
            this.rephersteller.TabIndex = 86;
            this.toolTip1.SetToolTip(this.rephersteller, "Reparatur durch diesen Hersteller");

            this.repherstellerb.AutoSize = true;
            this.repherstellerb.Location = new System.Drawing.Point(232, 47);
            this.repherstellerb.Margin = new System.Windows.Forms.Padding(4);
            this.repherstellerb.Name = "repherstellerb";
            this.repherstellerb.Size = new System.Drawing.Size(94, 21);
            this.repherstellerb.TabIndex = 85;
            this.repherstellerb.Text = "Hersteller:";
            this.repherstellerb.UseVisualStyleBackColor = true;
            this.repherstellerb.CheckedChanged += new System.EventHandler(this.repherstellerb_CheckedChanged);

            this.repszb.AutoSize = true;
            this.repszb.Location = new System.Drawing.Point(173, 47);
            this.repszb.Margin = new System.Windows.Forms.Padding(4);
            this.repszb.Name = "repszb";
            this.repszb.Size = new System.Drawing.Size(47, 21);
            this.repszb.TabIndex = 84;
            this.repszb.Text = "SZ";
            this.toolTip1.SetToolTip(this.repszb, "Reparatur durch Salzgitter");
            this.repszb.UseVisualStyleBackColor = true;
            this.repszb.CheckedChanged += new System.EventHandler(this.repszb_CheckedChanged);

            this.repnlb.AutoSize = true;
            this.repnlb.Location = new System.Drawing.Point(108, 47);
            this.repnlb.Margin = new System.Windows.Forms.Padding(4);
            this.repnlb.Name = "repnlb";
            this.repnlb.Size = new System.Drawing.Size(47, 21);
            this.repnlb.TabIndex = 83;
            this.repnlb.Text = "NL";
            this.toolTip1.SetToolTip(this.repnlb, "Reparatur in der Niederlassung");
            this.repnlb.UseVisualStyleBackColor = true;
            this.repnlb.CheckedChanged += new System.EventHandler(this.repnlb_CheckedChanged);

            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(13, 49);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(82, 17);
            this.label14.TabIndex = 82;
            this.label14.Text = "Rep. durch:";

            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(339, 23);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(36, 17);
            this.label13.TabIndex = 81;
            this.label13.Text = "Typ:";

            this.leigeraettyp.Location = new System.Drawing.Point(384, 20);
            this.leigeraettyp.Margin = new System.Windows.Forms.Padding(4);
            this.leigeraettyp.Name = "leigeraettyp";
            this.leigeraettyp.Size = new System.Drawing.Size(147, 22);
            this.leigeraettyp.TabIndex = 80;
            this.toolTip1.SetToolTip(this.leigeraettyp, "Was für ein Gerät?");

            this.leihgeraetb.AutoSize = true;
            this.leihgeraetb.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.leihgeraetb.Location = new System.Drawing.Point(241, 22);
            this.leihgeraetb.Margin = new System.Windows.Forms.Padding(4);
            this.leihgeraetb.Name = "leihgeraetb";
            this.leihgeraetb.Size = new System.Drawing.Size(90, 21);
            this.leihgeraetb.TabIndex = 79;
            this.leihgeraetb.Text = "Leihgerät";
            this.toolTip1.SetToolTip(this.leihgeraetb, "Hat Kunde Leihgerät erhalten?");
            this.leihgeraetb.UseVisualStyleBackColor = true;

            this.austauschb.AutoSize = true;
            this.austauschb.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.austauschb.Location = new System.Drawing.Point(104, 22);
            this.austauschb.Margin = new System.Windows.Forms.Padding(4);
            this.austauschb.Name = "austauschb";
            this.austauschb.Size = new System.Drawing.Size(129, 21);
            this.austauschb.TabIndex = 78;
            this.austauschb.Text = "Austauschgerät";
            this.toolTip1.SetToolTip(this.austauschb, "Hat Kunde Austauschgerät erhalten?");
            this.austauschb.UseVisualStyleBackColor = true;

            this.garantieb.AutoSize = true;
            this.garantieb.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.garantieb.Location = new System.Drawing.Point(13, 22);
            this.garantieb.Margin = new System.Windows.Forms.Padding(4);
            this.garantieb.Name = "garantieb";
            this.garantieb.Size = new System.Drawing.Size(85, 21);
            this.garantieb.TabIndex = 77;
            this.garantieb.Text = "Garantie";
            this.toolTip1.SetToolTip(this.garantieb, "Garntiefall?");
            this.garantieb.UseVisualStyleBackColor = true;

            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton2,
            this.Artikelsrcbt,
            this.artikelsrc,
            this.toolStripButton1,
            this.toolStripButton2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1226, 27);
            this.toolStrip1.TabIndex = 13;
            this.toolStrip1.Text = "toolStrip1";

            this.toolStripDropDownButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.neuToolStripMenuItem,
            this.speichernToolStripMenuItem,
            this.druckenToolStripMenuItem,
            this.beendenToolStripMenuItem});
            this.toolStripDropDownButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton2.Image")));
            this.toolStripDropDownButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            this.toolStripDropDownButton2.Size = new System.Drawing.Size(58, 24);
            this.toolStripDropDownButton2.Text = "&Datei";

            this.neuToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("neuToolStripMenuItem.Image")));
            this.neuToolStripMenuItem.Name = "neuToolStripMenuItem";
            this.neuToolStripMenuItem.Size = new System.Drawing.Size(173, 24);
            this.neuToolStripMenuItem.Text = "Neu";
            this.neuToolStripMenuItem.ToolTipText = "Neuen Autrag erstellen";
            this.neuToolStripMenuItem.Click += new System.EventHandler(this.toolStripButton3_Click);

            this.speichernToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("speichernToolStripMenuItem.Image")));
            this.speichernToolStripMenuItem.Name = "speichernToolStripMenuItem";
            this.speichernToolStripMenuItem.Size = new System.Drawing.Size(173, 24);
            this.speichernToolStripMenuItem.Text = "Speichern (F3)";
            this.speichernToolStripMenuItem.Click += new System.EventHandler(this.toolStripButton1_Click);

            this.druckenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ReparaturauftragToolStripMenuItem});
            this.druckenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("druckenToolStripMenuItem.Image")));
            this.druckenToolStripMenuItem.Name = "druckenToolStripMenuItem";
            this.druckenToolStripMenuItem.Size = new System.Drawing.Size(173, 24);
            this.druckenToolStripMenuItem.Text = "Drucken";

            this.ReparaturauftragToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ReparaturauftragToolStripMenuItem.Image")));
            this.ReparaturauftragToolStripMenuItem.Name = "ReparaturauftragToolStripMenuItem";
            this.ReparaturauftragToolStripMenuItem.Size = new System.Drawing.Size(191, 24);
            this.ReparaturauftragToolStripMenuItem.Text = "Reparaturauftrag";
            this.ReparaturauftragToolStripMenuItem.Click += new System.EventHandler(this.ReparaturauftragToolStripMenuItem_Click);

            this.beendenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("beendenToolStripMenuItem.Image")));
            this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
            this.beendenToolStripMenuItem.Size = new System.Drawing.Size(173, 24);
            this.beendenToolStripMenuItem.Text = "Beenden (F10)";
            this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);

            this.Artikelsrcbt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Artikelsrcbt.Image = ((System.Drawing.Image)(resources.GetObject("Artikelsrcbt.Image")));
            this.Artikelsrcbt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Artikelsrcbt.Name = "Artikelsrcbt";
            this.Artikelsrcbt.Size = new System.Drawing.Size(108, 24);
            this.Artikelsrcbt.Text = "Artikel suchen:";
            this.Artikelsrcbt.Click += new System.EventHandler(this.Artikelsrcbt_Click);

            this.artikelsrc.Name = "artikelsrc";
            this.artikelsrc.Size = new System.Drawing.Size(132, 27);
            this.artikelsrc.Control.MinimumSize = new System.Drawing.Size(132, 0); // Mono sizes the box by its text only
            this.artikelsrc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.artikelsrc_KeyDown);

            this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton1.BackColor = System.Drawing.Color.Lime;
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(113, 24);
            this.toolStripButton1.Text = "Schließen (F10)";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);

            this.toolStripButton2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton2.BackColor = System.Drawing.Color.Red;
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(213, 24);
            this.toolStripButton2.Text = "Verwerfen und Schließen (F10)";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);

            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(539, 49);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 17);
            this.label18.TabIndex = 88;
            this.label18.Text = "Versendet:";
            this.toolTip1.SetToolTip(this.label18, "Wann wurde das Gerät an den Hersteller geschickt?");

            this.versandam.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.versandam.Location = new System.Drawing.Point(625, 46);
            this.versandam.Margin = new System.Windows.Forms.Padding(4);
            this.versandam.Name = "versandam";
            this.versandam.Size = new System.Drawing.Size(134, 22);
            this.versandam.TabIndex = 87;
            this.toolTip1.SetToolTip(this.versandam, "Wann wurde das Gerät an den Hersteller geschickt?");

            this.versandpost.AutoSize = true;
            this.versandpost.Location = new System.Drawing.Point(16, 30);
            this.versandpost.Margin = new System.Windows.Forms.Padding(4);
            this.versandpost.Name = "versandpost";
            this.versandpost.Size = new System.Drawing.Size(57, 21);
            this.versandpost.TabIndex = 89;
            this.versandpost.Text = "Post";
            this.toolTip1.SetToolTip(this.versandpost, "Reparatur in der Niederlassung");
            this.versandpost.UseVisualStyleBackColor = true;

            this.versandups.AutoSize = true;
            this.versandups.Location = new System.Drawing.Point(81, 31);
            this.versandups.Margin = new System.Windows.Forms.Padding(4);
            this.versandups.Name = "versandups";
            this.versandups.Size = new System.Drawing.Size(57, 21);
            this.versandups.TabIndex = 90;
            this.versandups.Text = "UPS";
            this.toolTip1.SetToolTip(this.versandups, "Reparatur durch Salzgitter");
            this.versandups.UseVisualStyleBackColor = true;

            this.kosten.Location = new System.Drawing.Point(108, 25);
            this.kosten.Margin = new System.Windows.Forms.Padding(4);
            this.kosten.Name = "kosten";
            this.kosten.Size = new System.Drawing.Size(121, 22);
            this.kosten.TabIndex = 82;
            this.toolTip1.SetToolTip(this.kosten, "Was für ein Gerät?");

            this.kundennachrichtdatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.kundennachrichtdatum.Location = new System.Drawing.Point(508, 25);
            this.kundennachrichtdatum.Margin = new System.Windows.Forms.Padding(4);
            this.kundennachrichtdatum.Name = "kundennachrichtdatum";
            this.kundennachrichtdatum.Size = new System.Drawing.Size(243, 22);
            this.kundennachrichtdatum.TabIndex = 89;
            this.toolTip1.SetToolTip(this.kundennachrichtdatum, "Wann wurde das Gerät an den Hersteller geschickt?");

            this.geraetankundedatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.geraetankundedatum.Location = new System.Drawing.Point(508, 80);
            this.geraetankundedatum.Margin = new System.Windows.Forms.Padding(4);
            this.geraetankundedatum.Name = "geraetankundedatum";
            this.geraetankundedatum.Size = new System.Drawing.Size(243, 22);
            this.geraetankundedatum.TabIndex = 95;
            this.toolTip1.SetToolTip(this.geraetankundedatum, "Wann wurde das Gerät an den Hersteller geschickt?");

            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 27);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.expandieren);
            this.splitContainer1.Panel1.Controls.Add(this.labeloffline);
            this.splitContainer1.Panel1.Controls.Add(this.treeViewrep);
            this.splitContainer1.Panel1.Controls.Add(this.label23);
            this.splitContainer1.Panel1.Controls.Add(this.label22);
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel2.Controls.Add(this.abgeschlossen);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox4);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox3);
            this.splitContainer1.Panel2.Controls.Add(this.druckvorschaubt);
            this.splitContainer1.Panel2.Controls.Add(this.statusStrip1);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Size = new System.Drawing.Size(1226, 665);
            this.splitContainer1.SplitterDistance = 286;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 14;

            this.expandieren.Location = new System.Drawing.Point(180, 358);
            this.expandieren.Margin = new System.Windows.Forms.Padding(4);
            this.expandieren.Name = "expandieren";
            this.expandieren.Size = new System.Drawing.Size(100, 28);
            this.expandieren.TabIndex = 15;
            this.expandieren.Text = "Reduzieren";
            this.expandieren.UseVisualStyleBackColor = true;
            this.expandieren.Click += new System.EventHandler(this.button1_Click);

            this.labeloffline.AutoSize = true;
            this.labeloffline.BackColor = System.Drawing.Color.Transparent;
            this.labeloffline.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labeloffline.Location = new System.Drawing.Point(92, 561);
            this.labeloffline.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labeloffline.Name = "labeloffline";
            this.labeloffline.Size = new System.Drawing.Size(100, 36);
            this.labeloffline.TabIndex = 14;
            this.labeloffline.Text = "Offline";
            this.labeloffline.Visible = false;

            this.treeViewrep.ImageIndex = 0;
            this.treeViewrep.ImageList = this.imageList2;
            this.treeViewrep.Location = new System.Drawing.Point(4, 394);
            this.treeViewrep.Margin = new System.Windows.Forms.Padding(4);
            this.treeViewrep.Name = "treeViewrep";
            this.treeViewrep.SelectedImageIndex = 0;
            this.treeViewrep.Size = new System.Drawing.Size(283, 271);
            this.treeViewrep.TabIndex = 13;
            this.treeViewrep.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewrep_AfterSelect);

            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "reparatur.png");
            this.imageList2.Images.SetKeyName(1, "GruenerPunkt.gif");
            this.imageList2.Images.SetKeyName(2, "RoterPunkt.gif");
            this.imageList2.Images.SetKeyName(3, "person_icon.jpg");

            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(4, 364);
            this.label23.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(88, 17);
            this.label23.TabIndex = 12;
            this.label23.Text = "Reparaturen";

            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(15, 4);
            this.label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(47, 17);
            this.label22.TabIndex = 11;
            this.label22.Text = "Artikel";

            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 23);
            this.treeView1.Margin = new System.Windows.Forms.Padding(4);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(283, 326);
            this.treeView1.TabIndex = 0;
            this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);

            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "gruppe.png");
            this.imageList1.Images.SetKeyName(1, "artikel.jpg");

            this.groupBox4.Controls.Add(this.geraetankundedatum);
            this.groupBox4.Controls.Add(this.geraetankunde);
            this.groupBox4.Controls.Add(this.leihgeraetzurueck);
            this.groupBox4.Controls.Add(this.geraetinslager);
            this.groupBox4.Controls.Add(this.verschrottet);
            this.groupBox4.Controls.Add(this.kundennachrichtdatum);
            this.groupBox4.Controls.Add(this.kundennachricht);
            this.groupBox4.Controls.Add(this.kosten);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Location = new System.Drawing.Point(0, 527);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox4.Size = new System.Drawing.Size(759, 111);
            this.groupBox4.TabIndex = 15;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Gerät aus Reparatur zurück";

            this.geraetankunde.AutoSize = true;
            this.geraetankunde.Location = new System.Drawing.Point(269, 84);
            this.geraetankunde.Margin = new System.Windows.Forms.Padding(4);
            this.geraetankunde.Name = "geraetankunde";
            this.geraetankunde.Size = new System.Drawing.Size(204, 21);
            this.geraetankunde.TabIndex = 94;
            this.geraetankunde.Text = "Gerät zurück an Kunde am:";
            this.geraetankunde.UseVisualStyleBackColor = true;

            this.leihgeraetzurueck.AutoSize = true;
            this.leihgeraetzurueck.Location = new System.Drawing.Point(269, 54);
            this.leihgeraetzurueck.Margin = new System.Windows.Forms.Padding(4);
            this.leihgeraetzurueck.Name = "leihgeraetzurueck";
            this.leihgeraetzurueck.Size = new System.Drawing.Size(136, 21);
            this.leihgeraetzurueck.TabIndex = 93;
            this.leihgeraetzurueck.Text = "Leihgerät zurück";
            this.leihgeraetzurueck.UseVisualStyleBackColor = true;

            this.geraetinslager.AutoSize = true;
            this.geraetinslager.Location = new System.Drawing.Point(12, 84);
            this.geraetinslager.Margin = new System.Windows.Forms.Padding(4);
            this.geraetinslager.Name = "geraetinslager";
            this.geraetinslager.Size = new System.Drawing.Size(134, 21);
            this.geraetinslager.TabIndex = 92;
            this.geraetinslager.Text = "Gerät in´s Lager";
            this.geraetinslager.UseVisualStyleBackColor = true;

            this.verschrottet.AutoSize = true;
            this.verschrottet.Location = new System.Drawing.Point(12, 55);
            this.verschrottet.Margin = new System.Windows.Forms.Padding(4);
            this.verschrottet.Name = "verschrottet";
            this.verschrottet.Size = new System.Drawing.Size(145, 21);
            this.verschrottet.TabIndex = 91;
            this.verschrottet.Text = "Gerät verschrottet";
            this.verschrottet.UseVisualStyleBackColor = true;

            this.kundennachricht.AutoSize = true;
            this.kundennachricht.Location = new System.Drawing.Point(269, 25);
            this.kundennachricht.Margin = new System.Windows.Forms.Padding(4);
            this.kundennachricht.Name = "kundennachricht";
            this.kundennachricht.Size = new System.Drawing.Size(241, 21);
            this.kundennachricht.TabIndex = 84;
            this.kundennachricht.Text = "Kunden wurde benachrichtigt am:";
            this.kundennachricht.UseVisualStyleBackColor = true;

            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(13, 27);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(82, 17);
            this.label20.TabIndex = 83;
            this.label20.Text = "Kosten (€) :";

            this.groupBox3.Controls.Add(this.groupBox5);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.versandam);
            this.groupBox3.Controls.Add(this.leigeraettyp);
            this.groupBox3.Controls.Add(this.garantieb);
            this.groupBox3.Controls.Add(this.austauschb);
            this.groupBox3.Controls.Add(this.leihgeraetb);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.rephersteller);
            this.groupBox3.Controls.Add(this.repnlb);
            this.groupBox3.Controls.Add(this.repherstellerb);
            this.groupBox3.Controls.Add(this.repszb);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 455);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox3.Size = new System.Drawing.Size(933, 72);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Reparatur";

            this.groupBox5.Controls.Add(this.versandpost);
            this.groupBox5.Controls.Add(this.versandups);
            this.groupBox5.Location = new System.Drawing.Point(780, 11);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox5.Size = new System.Drawing.Size(145, 55);
            this.groupBox5.TabIndex = 91;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Versandart";

            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.status});
            this.statusStrip1.Location = new System.Drawing.Point(0, 641);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(933, 22);
            this.statusStrip1.TabIndex = 13;
            this.statusStrip1.Text = "statusStrip1";

            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(0, 17);

            this.dataSetArtikel.DataSetName = "NewDataSet";
            this.dataSetArtikel.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable2});

            this.dataTable2.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn10,
            this.dataColumn11,
            this.dataColumn12});
            this.dataTable2.TableName = "Artikel";

            this.dataColumn10.ColumnName = "ID";
            this.dataColumn10.DataType = typeof(int);

            this.dataColumn11.ColumnName = "Artikel";

            this.dataColumn12.ColumnName = "Artikelnummer";

            this.dataSetReperatur.DataSetName = "NewDataSet";

            this.printDialog1.UseEXDialog = true;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1226, 692);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "RepAuftragForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reparaturauftrag";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.RepAuftragForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RepAuftragForm_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetArtikel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetReperatur)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Loads one repair order by its key, then the customer's contact data, and only when the
        /// sync database is in use. Columns are read by position from SELECT *, so the table's
        /// column order is part of the contract. A NULL in any read column throws and lands in the
        /// catch, leaving earlier fields already filled.
        /// </summary>
        private void loadrep(string idname)
        {
            SqlDataReader SqlReaderRep = null;
            SqlConnection sqlverbindung=null;
            SqlCommand sqlbefehlrep=null;
            // Counts the rows read from Reparaturen. In offline mode it stays 0, so nothing gets
            // locked below.
            int anzahl = 0;
            // When offline, both queries are skipped and the form keeps whatever it shows.
            if (usesqlserversync)
            {
                // The local variable hides the field of the same name, so saverep's connection is
                // not touched here.
                sqlverbindung = new SqlConnection(verbindungsstrsync);
                sqlbefehlrep = null;
                SqlReaderRep = null;
                try
                {
                    sqlverbindung.Open();
                    sqlbefehlrep = sqlverbindung.CreateCommand();
                    // If several rows hold the key, the loop leaves the last row's values in the
                    // form.
                    sqlbefehlrep.CommandText = "SELECT * FROM Reparaturen WHERE (idname = @idname)";
                    sqlbefehlrep.Parameters.AddWithValue("@idname", idname);
                    // Parameters AddWithValue binds idname as a string, so the match is an exact
                    // comparison of the whole key.
                    SqlReaderRep = sqlbefehlrep.ExecuteReader();
                    while (SqlReaderRep.Read())
                    {
                        // Fields are read by fixed column index. Text columns use GetString, the
                        // dates use GetDateTime and the flags use GetBoolean, so each column must
                        // have the matching SQL type.
                        kunde.Text = SqlReaderRep.GetString(2);
                        hersteller.Text = SqlReaderRep.GetString(4);
                        artikelname.Text = SqlReaderRep.GetString(5);
                        snummer.Text = SqlReaderRep.GetString(6);
                        version.Text = SqlReaderRep.GetString(7);
                        seriennummer.Text = SqlReaderRep.GetString(8);
                        // GetDateTime returns a date and a time. The Short-format pickers show
                        // only the date part, while Value keeps the time.
                        eindatum.Value = SqlReaderRep.GetDateTime(9);
                        leigeraettyp.Text = SqlReaderRep.GetString(14);
                        rephersteller.Text = SqlReaderRep.GetString(18);
                        versandam.Value = SqlReaderRep.GetDateTime(19);
                        bearbeiter.Text = SqlReaderRep.GetString(23);
                        kosten.Text = SqlReaderRep.GetString(24);                        
                        kundennachrichtdatum.Value = SqlReaderRep.GetDateTime(26);
                        geraetankundedatum.Value= SqlReaderRep.GetDateTime(31);
                        bemerkungen.Text = SqlReaderRep.GetString(32);
                        // Setting a radio button's Checked fires the exclusivity handlers below.
                        // If the row has more than one location flag set, the last one assigned
                        // wins.
                        garantieb.Checked = SqlReaderRep.GetBoolean(11);
                        austauschb.Checked = SqlReaderRep.GetBoolean(12);
                        leihgeraetb.Checked = SqlReaderRep.GetBoolean(13);
                        repnlb.Checked = SqlReaderRep.GetBoolean(15);
                        repszb.Checked = SqlReaderRep.GetBoolean(16);
                        repherstellerb.Checked = SqlReaderRep.GetBoolean(17);
                        versandpost.Checked = SqlReaderRep.GetBoolean(20);
                        versandups.Checked = SqlReaderRep.GetBoolean(21);
                        kundennachricht.Checked = SqlReaderRep.GetBoolean(25);
                        verschrottet.Checked = SqlReaderRep.GetBoolean(27);
                        leihgeraetzurueck.Checked = SqlReaderRep.GetBoolean(28);
                        geraetinslager.Checked = SqlReaderRep.GetBoolean(29);
                        geraetankunde.Checked = SqlReaderRep.GetBoolean(30);
                        fehler.Text = SqlReaderRep.GetString(10);
                        // Must come before the order date. Assigning autragsdatum.Value raises
                        // ValueChanged, which calls loadrep again with the date text and this
                        // number, so the nested call finds the same order. That nested call sets
                        // the same Value, which raises no further event.
                        repnummer.Text = Convert.ToString(SqlReaderRep.GetInt32(3));
                        // For example, stored number 17 and date 05.03.2014 make the nested lookup
                        // key "K1_05.03.2014_17" when kunde holds "K1" and the culture's short
                        // date is dd.MM.yyyy.
                        autragsdatum.Value = SqlReaderRep.GetDateTime(22);
                        // Assigned last. Setting this to true fires abgeschlossen_CheckedChanged,
                        // which disables the data groups after all fields have been filled.
                        abgeschlossen.Checked = SqlReaderRep.GetBoolean(42);
                        anzahl +=1;
                    }
                }
                catch (SqlException ex)
                {
                    // Both catch blocks do the same thing: show a short status and log the message
                    // with the LoadReparatur tag.
                    status.Text = "Datenbankfehler";
                    SaveError("Datenbankfehler (LoadReparatur) " + ex.Message);
                }
                catch (Exception ex)
                {
                    status.Text = "Datenbankfehler";
                    SaveError("Datenbankfehler (LoadReparatur) " + ex.Message);
                }
                finally
                {
                    // The reader is closed before its connection. Both may still be null if Open
                    // or ExecuteReader failed.
                    if (SqlReaderRep != null) SqlReaderRep.Close();
                    if (sqlverbindung != null) sqlverbindung.Close();
                }

                // The second lookup runs on the main connection and uses the customer name just
                // loaded. If the repair query found nothing, kunde.Text keeps its previous value.
                sqlverbindung = new SqlConnection(verbindungsstr);
                sqlbefehlrep = null;
                SqlReaderRep = null;
                try
                {
                    sqlverbindung.Open();
                    sqlbefehlrep = sqlverbindung.CreateCommand();
                    sqlbefehlrep.CommandText = "SELECT * FROM Kunden WHERE (Kundenname = @kundenname)";
                    // In all-customers mode kunde.Text was just overwritten from the loaded repair
                    // row, so this finds the contact data of that order's customer.
                    sqlbefehlrep.Parameters.AddWithValue("@kundenname", kunde.Text);
                    SqlReaderRep = sqlbefehlrep.ExecuteReader();
                    while (SqlReaderRep.Read())
                    {
                        // Again read by fixed column index. If several customers share the name,
                        // the last matching row fills the boxes.
                        telefon.Text = SqlReaderRep.GetString(15);
                        // The place line joins two customer columns with a space, for example
                        // postcode and town.
                        ort.Text = SqlReaderRep.GetString(56) + " " + SqlReaderRep.GetString(57);
                        strasse.Text = SqlReaderRep.GetString(55);
                        // The contact person comes from column 14, next to the phone number in
                        // column 15.
                        ansprechpartner.Text = SqlReaderRep.GetString(14);
                    }
                }
                catch (SqlException ex)
                {
                    // Logged with a separate tag, so a failed contact lookup can be told apart
                    // from a failed repair load.
                    status.Text = "Datenbankfehler";
                    SaveError("Datenbankfehler (LoadReparaturKundendaten) " + ex.Message);
                }
                catch (Exception ex)
                {
                    status.Text = "Datenbankfehler";
                    SaveError("Datenbankfehler (LoadReparaturKundendaten) " + ex.Message);
                }
                finally
                {
                    // Same cleanup order as after the first query: reader first, then connection.
                    if (SqlReaderRep != null) SqlReaderRep.Close();
                    if (sqlverbindung != null) sqlverbindung.Close();
                }
            }
            // Once an order exists, its date is locked so the key it was saved under cannot be
            // changed from the form.
            if (anzahl > 0) { autragsdatum.Enabled = false; }
            // The repair number is locked too, but only in all-customers mode.
            if (allekunden && anzahl>0)
            {
                // With the number box disabled, its Leave event cannot start another load while a
                // loaded order is shown.
                repnummer.Enabled = false;
            }
        }

        /// <summary>
        /// Upsert keyed by idname: UPDATE if any row matches, otherwise INSERT, in a single batch.
        /// Every exception is caught and logged, so callers only see the status text.
        /// </summary>
        private void saverep(string idname)
        {
            // Unlike loadrep, this assigns the form field. The connection is opened here and
            // closed in finally.
            sqlverbindung = new SqlConnection(verbindungsstrsync);
            sqlbefehl = null;
            sqlleser = null;
            try
            {
                sqlverbindung.Open();
                sqlbefehl = sqlverbindung.CreateCommand();
                // SqlClient binds parameters by name, so the order in which they are added does
                // not matter.
                sqlbefehl.Parameters.AddWithValue("@kundenname", this.kunde.Text);
                // Convert.ToInt32 throws for non-numeric text. That exception ends the save before
                // anything is written, and the status shows "Datenbankfehler".
                sqlbefehl.Parameters.AddWithValue("@reperaturnummer", Convert.ToInt32(this.repnummer.Text));
                sqlbefehl.Parameters.AddWithValue("@hersteller", this.hersteller.Text);
                sqlbefehl.Parameters.AddWithValue("@artikel", this.artikelname.Text);
                sqlbefehl.Parameters.AddWithValue("@snummer", this.snummer.Text);
                sqlbefehl.Parameters.AddWithValue("@version", this.version.Text);
                sqlbefehl.Parameters.AddWithValue("@seriennr", this.seriennummer.Text);
                // AddWithValue infers the SQL type from the .NET type: DateTime values become
                // datetime parameters, bool values become bit and strings become nvarchar.
                DateTime datumkauf = this.eindatum.Value;
                sqlbefehl.Parameters.AddWithValue("@kaufdatum", datumkauf);
                sqlbefehl.Parameters.AddWithValue("@fehler", this.fehler.Text);
                sqlbefehl.Parameters.AddWithValue("@leihtyp", this.leigeraettyp.Text);
                sqlbefehl.Parameters.AddWithValue("@repherstellername", this.rephersteller.Text);
                DateTime datumversandam = this.versandam.Value;
                sqlbefehl.Parameters.AddWithValue("@versandam", datumversandam);
                DateTime datumauf = this.autragsdatum.Value;
                // The order date keeps the time part the picker holds. Only its short date text
                // goes into the key.
                sqlbefehl.Parameters.AddWithValue("@datum", datumauf);
                sqlbefehl.Parameters.AddWithValue("@bearbeiter", this.bearbeiter.Text);
                sqlbefehl.Parameters.AddWithValue("@kosten", this.kosten.Text);
                DateTime datumnachrichtkunde = this.kundennachrichtdatum.Value;
                sqlbefehl.Parameters.AddWithValue("@kundennachrichtdatum", datumnachrichtkunde);  
                DateTime datumgeraetankunde = this.geraetankundedatum.Value;
                sqlbefehl.Parameters.AddWithValue("@geraetankundedatum", datumgeraetankunde);
                sqlbefehl.Parameters.AddWithValue("@bemerkungen", this.bemerkungen.Text);
                sqlbefehl.Parameters.AddWithValue("@garantie", this.garantieb.Checked);
                sqlbefehl.Parameters.AddWithValue("@austauschgeraet", this.austauschb.Checked);
                sqlbefehl.Parameters.AddWithValue("@leihgeraet", this.leihgeraetb.Checked);
                // The branch repair flag is stored in the reptelcat column.
                sqlbefehl.Parameters.AddWithValue("@reptelcat", this.repnlb.Checked);
                sqlbefehl.Parameters.AddWithValue("@repsz", this.repszb.Checked);
                sqlbefehl.Parameters.AddWithValue("@rephersteller", this.repherstellerb.Checked);
                sqlbefehl.Parameters.AddWithValue("@versandpost", this.versandpost.Checked);
                sqlbefehl.Parameters.AddWithValue("@versandups", this.versandups.Checked);
                sqlbefehl.Parameters.AddWithValue("@kundennachricht", this.kundennachricht.Checked);
                sqlbefehl.Parameters.AddWithValue("@verschrottet", this.verschrottet.Checked);
                sqlbefehl.Parameters.AddWithValue("@leihgeraetzurueck", this.leihgeraetzurueck.Checked);
                sqlbefehl.Parameters.AddWithValue("@geraetinslager", this.geraetinslager.Checked);
                sqlbefehl.Parameters.AddWithValue("@geraetankunde", this.geraetankunde.Checked);
                sqlbefehl.Parameters.AddWithValue("@abgeschlossen", this.abgeschlossen.Checked);
                // The key that toolStripButton1_Click builds, as customer_date_number.
                sqlbefehl.Parameters.AddWithValue("@idname", idname);
                // The UPDATE uses the same predicate as the existence check.
                sqlbefehl.CommandText = @"if(select count(idname) from Reparaturen WHERE (idname = @idname))>0 UPDATE Reparaturen SET kundenname = @kundenname,garantie=@garantie,reperaturnummer=@reperaturnummer,hersteller=@hersteller,artikel=@artikel,snummer=@snummer,version=@version,seriennr=@seriennr,kaufdatum=@kaufdatum,fehler=@fehler,austauschgeraet=@austauschgeraet,leihgeraet=@leihgeraet,leihtyp=@leihtyp,reptelcat=@reptelcat,repsz=@repsz,rephersteller=@rephersteller,repherstellername=@repherstellername,versandam=@versandam,versandpost=@versandpost,versandups=@versandups,datum=@datum,bearbeiter=@bearbeiter,kosten=@kosten,kundennachricht=@kundennachricht,kundennachrichtdatum=@kundennachrichtdatum,verschrottet=@verschrottet,leihgeraetzurueck=@leihgeraetzurueck,geraetinslager=@geraetinslager,geraetankunde=@geraetankunde,geraetankundedatum=@geraetankundedatum,bemerkungen=@bemerkungen,abgeschlossen=@abgeschlossen WHERE (idname = @idname)else INSERT INTO Reparaturen (idname,kundenname,garantie,reperaturnummer,hersteller,artikel,snummer,version,seriennr,kaufdatum,fehler,austauschgeraet,leihgeraet,leihtyp,reptelcat,repsz,rephersteller,repherstellername,versandam,versandpost,versandups,datum,bearbeiter,kosten,kundennachricht,kundennachrichtdatum,verschrottet,leihgeraetzurueck,geraetinslager,geraetankunde,geraetankundedatum,bemerkungen,abgeschlossen) VALUES (@idname,@kundenname,@garantie,@reperaturnummer,@hersteller,@artikel,@snummer,@version,@seriennr,@kaufdatum,@fehler,@austauschgeraet,@leihgeraet,@leihtyp,@reptelcat,@repsz,@rephersteller,@repherstellername,@versandam,@versandpost,@versandups,@datum,@bearbeiter,@kosten,@kundennachricht,@kundennachrichtdatum,@verschrottet,@leihgeraetzurueck,@geraetinslager,@geraetankunde,@geraetankundedatum,@bemerkungen,@abgeschlossen)";
                // Both branches of the batch use the same parameter set, so a new row and an
                // update store identical values.
                sqlbefehl.ExecuteNonQuery();
                // Reached only if the batch ran without an exception. Every failure leaves the
                // "Datenbankfehler" text instead.
                status.Text = "Auftrag gespeichert";
            }
            catch (SqlException ex)
            {
                status.Text = "Datenbankfehler";
                SaveError("Datenbankfehler (SaveReparatur) " + ex.Message);
            }
            catch (Exception ex)
            {
                status.Text = "Datenbankfehler";
                SaveError("Datenbankfehler (SaveReparatur) " + ex.Message);
            }
            finally
            {
                // Closing the connection ends the command's use of it. No reader is opened in this
                // method.
                if (sqlverbindung != null) sqlverbindung.Close();
            }
        }

        /// <summary>
        /// Draws the repair sheet over the template image, which is loaded from the common
        /// application data folder on every page. A missing file throws from Image.FromFile.
        /// Coordinates are in the page's default unit, hundredths of an inch, and are tied to the
        /// template layout.
        /// </summary>
        private void printReparaturauftrag_PrintPage(object sender,System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Runs with the same sender and page arguments before anything from this form is drawn
            // on the page.
            Module1.druckseite(sender, e);
            Font font = null;
            Font Schriftklein = null;
            Font Schriftrepnummer = null;
            // Joined with the system's separator: Mono's GDI+ opens the file itself, past MONO_IOMAP.
            Image imgReparaturauftrag = Image.FromFile(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IPKonfig", "repauftrag.jpg"));
            // Sizes are in points: 11 for the data, 5 for the branch header and 17 for the repair
            // number.
            font = new System.Drawing.Font("Arial", 11);
            Schriftklein = new System.Drawing.Font("Arial", 5);
            Schriftrepnummer = new System.Drawing.Font("Arial", 17);

            System.Drawing.Point point = new System.Drawing.Point(0, 0);
            // The template is drawn first so the text lands on top of it.
            e.Graphics.DrawImage(imgReparaturauftrag, point);
            imgReparaturauftrag.Dispose();
            
            
            e.Graphics.DrawString("Niederlassung " + niederlassung, Schriftklein, Brushes.Black, 76, 30);
            e.Graphics.DrawString(nlstrasse, Schriftklein, Brushes.Black, 76, 40);

            e.Graphics.DrawString(nlort, Schriftklein, Brushes.Black, 76, 50);
            e.Graphics.DrawString("Fon: " + nltelefon, Schriftklein, Brushes.Black, 76, 60);
            e.Graphics.DrawString("Fax: " + nlfax, Schriftklein, Brushes.Black, 76, 70);
            // The repair number is drawn large and in red at a fixed spot on the template.
            e.Graphics.DrawString(repnummer.Text, Schriftrepnummer, Brushes.Red, 625, 192);

            // The customer block starts at x 265, with rows 20 units apart from y 260 to y 340.
            e.Graphics.DrawString(kunde.Text, font, Brushes.Black, 265, 260);
            e.Graphics.DrawString(ansprechpartner.Text, font, Brushes.Black, 265, 280);
            e.Graphics.DrawString(strasse.Text, font, Brushes.Black, 265, 300);
            e.Graphics.DrawString(ort.Text, font, Brushes.Black, 265, 320);
            e.Graphics.DrawString(telefon.Text, font, Brushes.Black, 265, 340);

            // The article block uses the same column at x 265, with rows from y 398 to y 520.
            e.Graphics.DrawString(hersteller.Text, font, Brushes.Black, 265, 398);
            e.Graphics.DrawString(artikelname.Text, font, Brushes.Black, 265, 418);
            e.Graphics.DrawString(snummer.Text, font, Brushes.Black, 265, 438);
            e.Graphics.DrawString(version.Text, font, Brushes.Black, 265, 458);
            e.Graphics.DrawString(seriennummer.Text, font, Brushes.Black, 265, 480);
            // The purchase date is printed only when it differs from today. Today is the value a
            // reset puts in the field, so it is treated as "not entered".
            if (eindatum.Value.Date != DateTime.Now.Date)
            {
                // eindatum.Text is the picker's Short-format text, so the printed date follows the
                // current culture.
                e.Graphics.DrawString(eindatum.Text, font, Brushes.Black, 265, 500);
            }
            // DrawString at a point follows line breaks in the text but does not wrap long lines,
            // so the whole fault description is drawn from this spot downwards.
            e.Graphics.DrawString(fehler.Text, font, Brushes.Black, 265, 520);

            // Each checked option prints an "x" into a fixed box of the template. Unchecked
            // options print nothing.
            if (garantieb.Checked)
            {
                e.Graphics.DrawString("x", font, Brushes.Black, 117, 655);
            }
            if (austauschb.Checked)
            {
                e.Graphics.DrawString("x", font, Brushes.Black, 117, 734);
            }
            // The loan-device type is printed only next to its tick mark.
            if (leihgeraetb.Checked)
            {
                e.Graphics.DrawString("x", font, Brushes.Black, 360, 734);
                e.Graphics.DrawString(leigeraettyp.Text, font, Brushes.Black, 530, 734);
            }

            // The three repair-location boxes share the row at y 767 and differ only in x.
            if (repnlb.Checked)
            {
                e.Graphics.DrawString("x", font, Brushes.Black, 270, 767);
            }
            if (repszb.Checked)
            {
                e.Graphics.DrawString("x", font, Brushes.Black, 360, 767);
            }
            if (repherstellerb.Checked)
            {
                e.Graphics.DrawString("x", font, Brushes.Black, 446, 767);
                e.Graphics.DrawString(rephersteller.Text, font, Brushes.Black, 530, 767);
            }

            // The sheet carries the print date, not the order date.
            e.Graphics.DrawString(DateTime.Now.Date.ToString("d"), font, Brushes.Black, 270, 879);
            // HasMorePages is left false, so each print or preview produces exactly one page.
            font.Dispose(); Schriftklein.Dispose(); Schriftrepnummer.Dispose();
        }
        /// <summary>
        /// TopMost is switched off so the preview dialog can appear in front. It is restored only
        /// if the caller's topmost flag asks for it.
        /// </summary>
        private void druckvorschaubt_Click(object sender, EventArgs e)
        {
            // The form is set back to TopMost after the preview closes only when topmost is true.
            TopMost = false;
            // A null printer name makes PrinterSettings fall back to the default printer (under Mono, Module1.vorschau names it).
            printReparaturauftrag.PrinterSettings.PrinterName = null;
            // The document name includes the customer, so a print job can be told apart in the
            // queue.
            printReparaturauftrag.DocumentName = "Reparaturauftrag " + kunde.Text;
            // The preview dialog opens maximized.
            printPreviewRepAuftrag.WindowState = FormWindowState.Maximized;
            Module1.vorschau(printPreviewRepAuftrag);
            if (topmost) { TopMost = true; }
        }

        /// <summary>
        /// These three handlers keep at most one repair location checked. Clearing a box does
        /// nothing, so all three may end up unchecked.
        /// </summary>
        private void repnlb_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing the other two buttons fires their handlers, but those act only when their
            // own box is checked, so no loop arises.
            if (repnlb.Checked)
            {
                repszb.Checked = false;
                repherstellerb.Checked = false;
            }
        }

        private void repszb_CheckedChanged(object sender, EventArgs e)
        {
            if (repszb.Checked)
            {
                repnlb.Checked = false;
                repherstellerb.Checked = false;
            }
        }

        private void repherstellerb_CheckedChanged(object sender, EventArgs e)
        {
            if (repherstellerb.Checked)
            {
                repszb.Checked = false;
                repnlb.Checked = false;
            }
        }

        /// <summary>
        /// Shared by the F3 key, the menu item and the toolbar button. Offline it only closes the
        /// form, because nothing can be saved.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Online, this handler saves. Offline, it closes the form, which matches the button
            // text set in RepAuftragForm_Shown.
            if (usesqlserversync)
            {
                // These are the fields marked red in the designer. Together they form the save
                // key.
                if (kunde.Text.Length == 0 || repnummer.Text.Length == 0 || autragsdatum.Text.Length==0)
                {
                    // Nothing is saved until all three key fields hold text.
                    MessageBox.Show("Bitte rot markierte Felder ausfüllen!", "Fehler!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // Example: customer "K1", date 05.03.2014 in a dd.MM.yyyy culture and number
                    // 17 give the key "K1_05.03.2014_17".
                    DateTime auftrdatum = autragsdatum.Value;
                    // The key uses the short date format of the current culture. Loading and tree
                    // lookups must build it the same way, or saved orders are not found again.
                    saverep(kunde.Text + "_" + auftrdatum.ToString("d") + "_" + repnummer.Text);
                }
            }
            else
            {
                // Offline there is nothing to write, so the data entered is dropped.
                Close();
            }
        }
        /// <summary>
        /// Writes to an append-only log file and then to the Windows event log. Failures of either
        /// write, and of the event-source check and creation, are swallowed.
        /// Closing the StreamWriter also closes the FileStream.
        /// </summary>
        private void SaveError(string errormsg)
        {
            StreamWriter swlist = null;
            FileStream logdatei = null;
            // The time is taken once, so the date and the clock time in the log line belong
            // together.
            DateTime zeit = DateTime.Now;
            try
            {
                // FileMode.Append creates the file if it does not exist. A missing folder throws,
                // and the catch below ignores that.
                logdatei = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\IPKonfig\\ipkonfig.log", FileMode.Append);
                // Encoding.Default is the system's ANSI code page on .NET Framework, so umlauts in
                // messages are written in that code page.
                swlist = new StreamWriter(logdatei, System.Text.Encoding.Default);
                // Each line reads short date, then 24-hour time, then the message.
                swlist.WriteLine(zeit.Date.ToString("d") + " " + zeit.ToString("HH:mm:ss") + " " + errormsg);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (swlist != null)
                {
                    // Closing the writer flushes the buffered text to the file.
                    swlist.Close();
                }
            }
            try
            {
                // SourceExists and CreateEventSource need rights to read or write the event log
                // registration. Without them, they throw and this step is skipped.
                if (!EventLog.SourceExists("IPKonfig"))
                {
                    // The source is registered in its own log of the same name.
                    EventLog.CreateEventSource("IPKonfig", "IPKonfig");
                }
            }
            catch (Exception)
            {
            }
            // The source is set even if registration failed. In that case WriteEntry throws and
            // the catch ignores it.
            EventLog log = new EventLog();
            log.Source = "IPKonfig";
            try
            {
                // Written as an Information entry, which is WriteEntry's default type.
                log.WriteEntry(errormsg);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Searches only the top-level nodes, so grouping works one level deep. The first node with
        /// matching text wins.
        /// </summary>
        private TreeNode Searchnode(string nodetext,TreeView trv)
        {
            // The comparison is ordinal and case-sensitive. "Kabel" and "kabel" become separate
            // groups.
            foreach (TreeNode Node in trv.Nodes)
            {
                if (Node.Text == nodetext)
                {
                    return Node;
                }                
            }
            // A null result tells the caller to create a new top-level node.
            return null;
        }
        /// <summary>
        /// Switches the UI between online (save enabled) and offline mode. It then builds the
        /// repair tree and the bearbeiter list from the sync database, and the article tree from
        /// the main database.
        /// </summary>
        private void RepAuftragForm_Shown(object sender, EventArgs e)
        {
            // These node variables are reused for both trees.
            TreeNode nodeRegelungsbereich;
            TreeNode unternode;
            TreeNode GruppenNode;
            TreeNode artikelnode;
            int i;
            if (usesqlserversync)
            {                
                // Online mode shows the save function and the separate discard button.
                toolStripButton1.Text= "Speichern (F3)";                                              
                labeloffline.Visible = false;
                toolStripButton2.Visible = true;
                speichernToolStripMenuItem.Visible = true;
            }
            else
            {
                toolStripButton1.Text = "Schließen (F10)";
                // The offline label's visibility also acts as the mode flag for the tree and date
                // handlers.
                status.Text = "Daten werden nicht gespeichert!";                
                labeloffline.Visible = true;
                toolStripButton2.Visible = false;
                speichernToolStripMenuItem.Visible = false;
            }
            if (usesqlserversync)
            {
                try
                {
                    // The column order of this SELECT fixes the indexes used below: 0 customer, 1
                    // date, 2 number, 3 closed flag, 4 editor.
                    string sql = "SELECT kundenname,datum,reperaturnummer, abgeschlossen,bearbeiter FROM Reparaturen  ORDER BY datum";
                    // The connection is not opened here. Fill opens and closes it by itself.
                    SqlConnection verbindung = new SqlConnection(verbindungsstrsync);
                    dbAdapterReperatur = new SqlDataAdapter(sql, verbindung);
                    // Clear drops the rows but keeps any existing tables and their columns.
                    dataSetReperatur.Clear();
                    // If Fill fails, the catch only logs, and the tree below is skipped when no
                    // table was ever filled.
                    dbAdapterReperatur.Fill(dataSetReperatur, "Reparatur");
                    SqlCommandBuilder commandBuilderArtikel = new SqlCommandBuilder(dbAdapterReperatur);
                }
                catch (SqlException eRep)
                {
                    // Only SqlException is caught here, and the form opens with an empty repair
                    // tree.
                    SaveError(eRep.Message);
                }
            }           
            if (usesqlserversync && dataSetReperatur.Tables.Count > 0)
            {                
                // With zero rows, the tree is still cleared and left empty.
                int AnzahlEintraegeRep = dataSetReperatur.Tables[0].Rows.Count;
                treeViewrep.Nodes.Clear();
                // Sorted orders nodes by text, so dates sort as strings, not chronologically.
                treeViewrep.Sorted = true;
                if (AnzahlEintraegeRep > 0)
                {
                    // Rows come sorted by date from the query. The tree sorts its nodes by text
                    // anyway.
                    for (i = 0; i < AnzahlEintraegeRep; i++)
                    {
                        // Collects each distinct editor name from all repairs as a choice in the
                        // combo box.
                        if(!bearbeiter.Items.Contains(dataSetReperatur.Tables[0].Rows[i][4].ToString()))
                        {
                            // Contains compares exact strings. An empty editor value is added as
                            // an empty entry too.
                            bearbeiter.Items.Add(dataSetReperatur.Tables[0].Rows[i][4].ToString());
                        }
                        // All-customers tree: customer, then date, then repair number. Otherwise
                        // the tree has date, then repair number, for the current customer only.
                        // The status icon sits on the date node in the first layout and on the
                        // number node in the second.
                        if (allekunden)
                        {
                            // Groups by customer name. The first row of a customer creates that
                            // customer's node in the else branch below.
                            nodeRegelungsbereich = Searchnode(Convert.ToString(dataSetReperatur.Tables[0].Rows[i][0]),treeViewrep);
                            if (nodeRegelungsbereich != null)
                            {
                                // The date node text is the DateTime cell's default ToString,
                                // which includes the time. Two orders of the same day saved at
                                // different times get two separate date nodes.
                                unternode = new TreeNode(dataSetReperatur.Tables[0].Rows[i][1].ToString());
                                // The leaf holds the repair number as text and is the node that
                                // treeViewrep_AfterSelect expects to be selected.
                                GruppenNode = new TreeNode(dataSetReperatur.Tables[0].Rows[i][2].ToString());
                                unternode.Nodes.Add(GruppenNode);
                                nodeRegelungsbereich.Nodes.Add(unternode);
                                // The bit column arrives as bool, whose ToString is "False" or
                                // "True". Red (2) means open, green (1) means closed.
                                if (dataSetReperatur.Tables[0].Rows[i][3].ToString() == "False")
                                {
                                    unternode.ImageIndex = 2;
                                    unternode.SelectedImageIndex = 2;
                                }
                                else
                                {
                                    unternode.ImageIndex = 1;
                                    unternode.SelectedImageIndex = 1;
                                }
                            }
                            else
                            {
                                // Index 3 of the image list is the person icon, used for customer
                                // nodes.
                                nodeRegelungsbereich = new TreeNode(dataSetReperatur.Tables[0].Rows[i][0].ToString());
                                nodeRegelungsbereich.ImageIndex = 3;
                                nodeRegelungsbereich.SelectedImageIndex = 3;
                                unternode = new TreeNode(dataSetReperatur.Tables[0].Rows[i][1].ToString());
                                GruppenNode = new TreeNode(dataSetReperatur.Tables[0].Rows[i][2].ToString());
                                if (dataSetReperatur.Tables[0].Rows[i][3].ToString() == "False")
                                {
                                    unternode.ImageIndex = 2;
                                    unternode.SelectedImageIndex = 2;
                                }
                                else
                                {
                                    unternode.ImageIndex = 1;
                                    unternode.SelectedImageIndex = 1;
                                }
                                unternode.Nodes.Add(GruppenNode);
                                nodeRegelungsbereich.Nodes.Add(unternode);
                                treeViewrep.Nodes.Add(nodeRegelungsbereich);
                            }

                        }
                        else
                        {                            
                            // Outside all-customers mode, only rows of the customer shown in kunde
                            // are put into the tree.
                            if (dataSetReperatur.Tables[0].Rows[i][0].ToString() == kunde.Text)
                            {
                                // Groups by the full date text, including the time. Orders saved
                                // with the same timestamp share a node.
                                nodeRegelungsbereich = Searchnode(Convert.ToString(dataSetReperatur.Tables[0].Rows[i][1]), treeViewrep);
                                if (nodeRegelungsbereich != null)
                                {
                                    GruppenNode = new TreeNode(dataSetReperatur.Tables[0].Rows[i][2].ToString());
                                    if (dataSetReperatur.Tables[0].Rows[i][3].ToString() == "False")
                                    {
                                        GruppenNode.ImageIndex = 2;
                                        GruppenNode.SelectedImageIndex = 2;
                                    }
                                    else
                                    {
                                        GruppenNode.ImageIndex = 1;
                                        GruppenNode.SelectedImageIndex = 1;
                                    }

                                    nodeRegelungsbereich.Nodes.Add(GruppenNode);
                                }
                                else
                                {
                                    // New date node for this customer. It gets no icon of its own,
                                    // so it shows the tree's default image index 0.
                                    nodeRegelungsbereich = new TreeNode(dataSetReperatur.Tables[0].Rows[i][1].ToString());
                                    GruppenNode = new TreeNode(dataSetReperatur.Tables[0].Rows[i][2].ToString());
                                    if (dataSetReperatur.Tables[0].Rows[i][3].ToString() == "False")
                                    {
                                        GruppenNode.ImageIndex = 2;
                                        GruppenNode.SelectedImageIndex = 2;
                                    }
                                    else
                                    {
                                        GruppenNode.ImageIndex = 1;
                                        GruppenNode.SelectedImageIndex = 1;
                                    }
                                    nodeRegelungsbereich.Nodes.Add(GruppenNode);
                                    treeViewrep.Nodes.Add(nodeRegelungsbereich);
                                }
                            }
                        }
                    }
                }    
                // This matches the expand button's initial "Reduzieren" label.
                treeViewrep.ExpandAll();
            }
            // The article tree is loaded in both modes, because it comes from the main database.
            try
            {
                string sql = "SELECT Artikel,Artikelnummer,Kategorie, ID FROM Artikel ORDER BY Artikel";
                // As above, Fill manages opening and closing this connection.
                SqlConnection verbindung = new SqlConnection(verbindungsstr);
                dbAdapterArtikel = new SqlDataAdapter(sql, verbindung);
                // Clear keeps the designer-made columns, so the column indexes stay the same after
                // a reload.
                dataSetArtikel.Clear();
                dbAdapterArtikel.Fill(dataSetArtikel, "Artikel");
                SqlCommandBuilder commandBuilderArtikel = new SqlCommandBuilder(dbAdapterArtikel);
            }
            catch (SqlException eRep)
            {
                // On failure, the loop below finds no rows and the article tree stays empty.
                SaveError(eRep.Message);
            }
            // Articles are grouped under the value of the fourth selected column, and the second
            // column is the leaf text.
            int AnzahlEintraege = dataSetArtikel.Tables[0].Rows.Count;            
            // Nodes are cleared before they are added again, so showing the form a second time
            // does not duplicate groups.
            treeView1.Nodes.Clear();
            treeView1.Sorted = true;
            for (i = 0; i < AnzahlEintraege; i++)
            {
                // Index 3 is Kategorie, as explained at dataSetArtikel. The category text becomes
                // the group node.
                nodeRegelungsbereich = Searchnode(Convert.ToString(dataSetArtikel.Tables[0].Rows[i][3]),treeView1);
                if (nodeRegelungsbereich != null)
                {
                    // Index 1 is the article name. Image 1 is the article icon, while group nodes
                    // keep image 0.
                    artikelnode = new TreeNode(dataSetArtikel.Tables[0].Rows[i][1].ToString());
                    artikelnode.ImageIndex = 1;
                    artikelnode.SelectedImageIndex = 1;
                    nodeRegelungsbereich.Nodes.Add(artikelnode);
                }
                else
                {                    
                    // A new group is created the first time a category appears and is then found
                    // by Searchnode for later rows.
                    nodeRegelungsbereich = new TreeNode(dataSetArtikel.Tables[0].Rows[i][3].ToString());
                    artikelnode = new TreeNode(dataSetArtikel.Tables[0].Rows[i][1].ToString());
                    artikelnode.ImageIndex = 1;
                    artikelnode.SelectedImageIndex = 1;
                    nodeRegelungsbereich.Nodes.Add(artikelnode);
                    treeView1.Nodes.Add(nodeRegelungsbereich);
                }
            }
        }

        /// <summary>
        /// Rebuilds the article tree from the cached dataset without querying again. With search
        /// text, it keeps rows whose second column contains it (case-insensitive) or whose category,
        /// the group key, equals it exactly (case-sensitive). With empty text, it shows everything. The
        /// search box is cleared afterwards, so a second click shows the full list.
        /// </summary>
        private void Artikelsrcbt_Click(object sender, EventArgs e)
        {
            int i;
            string nodetext;
            string categorietext;            
            string searchstring;
            TreeNode nodeRegelungsbereich;
            TreeNode artikelnode;
            // Uses the rows cached by RepAuftragForm_Shown. If no rows were loaded, the tree stays
            // empty.
            int AnzahlEintraege = dataSetArtikel.Tables[0].Rows.Count;
            treeView1.Nodes.Clear();
            treeView1.Sorted = true;
            for (i = 0; i < AnzahlEintraege; i++)
            {
                // Article names are uppercased with the current culture, and so is the search
                // text, so the substring test ignores case.
                nodetext = Convert.ToString(dataSetArtikel.Tables[0].Rows[i][1]).ToUpper();
                categorietext = Convert.ToString(dataSetArtikel.Tables[0].Rows[i][3]);
                searchstring = artikelsrc.Text.ToUpper();
                // Any text, even a single space, switches to filter mode.
                if (artikelsrc.Text.Length > 0)
                {
                    // Example: the search "kabel" becomes "KABEL" and matches an article
                    // "Netzkabel". A category matches only if it is spelled exactly like the typed
                    // text.
                    if (nodetext.Contains(searchstring) || artikelsrc.Text==categorietext)
                    {
                        // Matching articles are grouped the same way as in the full tree, so only
                        // groups with at least one hit appear.
                        nodeRegelungsbereich = Searchnode(Convert.ToString(dataSetArtikel.Tables[0].Rows[i][3]), treeView1);
                        if (nodeRegelungsbereich != null)
                        {
                            artikelnode = new TreeNode(dataSetArtikel.Tables[0].Rows[i][1].ToString());
                            artikelnode.ImageIndex = 1;
                            artikelnode.SelectedImageIndex = 1;
                            nodeRegelungsbereich.Nodes.Add(artikelnode);
                        }
                        else
                        {
                            nodeRegelungsbereich = new TreeNode(dataSetArtikel.Tables[0].Rows[i][3].ToString());
                            artikelnode = new TreeNode(dataSetArtikel.Tables[0].Rows[i][1].ToString());
                            artikelnode.ImageIndex = 1;
                            artikelnode.SelectedImageIndex = 1;
                            nodeRegelungsbereich.Nodes.Add(artikelnode);
                            treeView1.Nodes.Add(nodeRegelungsbereich);
                        }
                    }
                    treeView1.ExpandAll();
                }
                else
                {
                    // Without search text, every row is added just as when the form was first
                    // shown.
                    nodeRegelungsbereich = Searchnode(Convert.ToString(dataSetArtikel.Tables[0].Rows[i][3]), treeView1);
                    if (nodeRegelungsbereich != null)
                    {
                        artikelnode = new TreeNode(dataSetArtikel.Tables[0].Rows[i][1].ToString());
                        artikelnode.ImageIndex = 1;
                        artikelnode.SelectedImageIndex = 1;
                        nodeRegelungsbereich.Nodes.Add(artikelnode);
                    }
                    else
                    {
                        nodeRegelungsbereich = new TreeNode(dataSetArtikel.Tables[0].Rows[i][3].ToString());
                        artikelnode = new TreeNode(dataSetArtikel.Tables[0].Rows[i][1].ToString());
                        artikelnode.ImageIndex = 1;
                        artikelnode.SelectedImageIndex = 1;
                        nodeRegelungsbereich.Nodes.Add(artikelnode);
                        treeView1.Nodes.Add(nodeRegelungsbereich);
                    }
                }
                
            }
            // The full list is left collapsed. A filtered result is expanded so the hits are
            // visible.
            if (artikelsrc.Text.Length > 0)
            {
                treeView1.ExpandAll();
                
            }
            // Clearing the box here is what makes the next click show the full list again.
            artikelsrc.Text = "";
        }

        private void artikelsrc_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the search with the text typed so far.
            if (e.KeyCode == Keys.Return)
            {
                // The key arguments are passed on as plain EventArgs, which the click handler
                // ignores.
                Artikelsrcbt_Click(sender, e);
            }
            // PageDown clears the filter and shows the full catalogue.
            if (e.KeyCode == Keys.PageDown)
            {
                artikelsrc.Text = "";
                Artikelsrcbt_Click(sender, e);
            }  
        }

        /// <summary>
        /// Only leaf nodes (articles, not groups) are copied into the article field. With no
        /// selection, SelectedNode is null, and the exception is logged.
        /// </summary>
        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // SelectedNode is null when nothing is selected, and the NullReferenceException
                // goes to the log.
                string helpstring = treeView1.SelectedNode.Text;
                if (helpstring.Length > 0)
                {
                    // GetNodeCount(true) counts all descendants, so zero means a leaf. A
                    // double-click on a group changes nothing.
                    if (treeView1.SelectedNode.GetNodeCount(true) == 0)
                    {
                        // Only the article name is copied. Manufacturer, version and the other
                        // fields stay as they are.
                        artikelname.Text = helpstring;
                    }
                }
            }
            catch (Exception ex)
            {
                SaveError(ex.Message);
            }
        }

        /// <summary>
        /// A closed order locks every data group. The closed checkbox itself stays enabled so the
        /// order can be reopened.
        /// </summary>
        private void abgeschlossen_CheckedChanged(object sender, EventArgs e)
        {
            // Also fires when loadrep or the New command set the flag. The print preview button
            // and this checkbox sit outside the groups and stay enabled.
            if (abgeschlossen.Checked)
            {
                // groupBox2 also holds the order date and the repair number, so a closed order
                // cannot have its key edited.
                groupBox1.Enabled = false;
                groupBox2.Enabled = false;
                groupBox3.Enabled = false;
                groupBox4.Enabled = false;
            }
            else
            {
                groupBox1.Enabled = true;
                groupBox2.Enabled = true;
                groupBox3.Enabled = true;
                groupBox4.Enabled = true;
            }
        }

        /// <summary>
        /// Repair tree clicks rebuild the same key saverep writes: customer + "_" + date + "_" +
        /// repair number. The selected node is the repair number. Its parent is the date row text,
        /// and its grandparent (all-customers mode only) is the customer. A parent or grandparent
        /// that is missing throws, and the exception is logged.
        /// </summary>
        private void treeViewrep_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string parentnode;
            string gesuchterkunde;
            string gesuchterrep;
            // Offline no data can be loaded, so clicks in the tree are ignored.
            if (labeloffline.Visible == false)
            {
                try
                {
                    if (!allekunden)
                    {
                        // After a selection, SelectedNode is the same node as e.Node, here the
                        // repair-number leaf.
                        gesuchterrep = treeViewrep.SelectedNode.Text;
                        // Selecting a top-level date node has no parent and throws here, so
                        // nothing is loaded.
                        parentnode = e.Node.Parent.Text;
                        // Drops the last 9 characters of the date node text, which is assumed to
                        // end in a time part like " 00:00:00". Example: "05.03.2014 00:00:00"
                        // becomes "05.03.2014", matching the ToString("d") form used when saving.
                        // If the culture's date text has no 9-character time suffix, the key will
                        // not match.
                        parentnode = parentnode.Remove(parentnode.Length - 9);
                        loadrep(kunde.Text + "_" + parentnode + "_" + gesuchterrep);
                    }
                    else
                    {
                        // In this mode gesuchterkunde holds the selected leaf's text, which is the
                        // repair number.
                        gesuchterkunde = treeViewrep.SelectedNode.Text;
                        parentnode = e.Node.Parent.Text;
                        // Selecting a customer node throws at Parent. Selecting a date node fails
                        // at Parent.Parent below, so only number leaves load an order.
                        parentnode = parentnode.Remove(parentnode.Length - 9);
                        // In all-customers mode the customer comes from the grandparent node, not
                        // from the kunde box.
                        loadrep(e.Node.Parent.Parent.Text + "_" + parentnode + "_" + gesuchterkunde);
                    }

                }
                catch (Exception ex)
                {
                    SaveError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Also wired to repnummer.Leave, so leaving the number box or any date change triggers a
        /// database lookup with the whole number. Resetting the form fires it as well.
        /// </summary>
        private void autragsdatum_ValueChanged(object sender, EventArgs e)
        {
            // The Short-format picker text is the culture's short date, the same form
            // ToString("d") writes when saving.
            string date = autragsdatum.Text;
            // Offline, date changes and leaving the number box do not query the database.
            if (labeloffline.Visible == false)
            {
                // Runs on every date change, including while loadrep sets the date. The nested
                // load it starts is described at the date assignment in loadrep.
                loadrep(kunde.Text + "_" + date + "_" + repnummer.Text);
            }
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Closes without saving. Edits since the last save are lost.
            Close();
        }

        /// <summary>
        /// Resets the order fields but keeps the customer data. Setting the date fires
        /// autragsdatum_ValueChanged, which calls loadrep while the other fields are partly
        /// reset; the number is emptied before, so that no order is loaded back into them.
        /// Re-enabling date and number undoes the lock loadrep sets for existing orders.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // The customer and address boxes are not touched, so a new order keeps the current
            // customer.
            hersteller.Text = "";
            artikelname.Text="";
            snummer.Text="";
            version.Text="";
            seriennummer.Text="";
            eindatum.Text="";
            garantieb.Checked=false;
            austauschb.Checked=false;
            leihgeraetb.Checked=false;
            repnlb.Checked=false;
            repszb.Checked=false;
            repherstellerb.Checked=false;
            // Cleared early so the data groups are enabled again before the remaining fields are
            // reset.
            abgeschlossen.Checked = false;
            artikelname.Text = "";
            austauschb.Checked = false;
            repnummer.Text = "";
            // Fires autragsdatum_ValueChanged only if the date actually changes. The number has
            // already been emptied at this point.
            autragsdatum.Value = DateTime.Now;
            // Only the text is cleared. The list of editor names stays in the combo box.
            bearbeiter.Text = "";
            bemerkungen.Text = "";
            // Today's date here is what printing reads as no purchase date entered.
            eindatum.Value = DateTime.Now;
            fehler.Text = "";
            garantieb.Checked = false;
            geraetankunde.Checked = false;
            geraetankundedatum.Value = DateTime.Now;
            geraetinslager.Checked = false;
            hersteller.Text = "";
            kosten.Text = "";
            kundennachricht.Checked = false;
            kundennachrichtdatum.Value = DateTime.Now;
            leigeraettyp.Text = "";
            leihgeraetb.Checked = false;
            leihgeraetzurueck.Checked = false;
            rephersteller.Text = "";
            repherstellerb.Checked = false;
            repnlb.Checked = false;
            repnummer.Text = "";
            repszb.Checked = false;
            seriennummer.Text = "";
            snummer.Text = "";
            versandam.Value = DateTime.Now;
            versandpost.Checked = false;
            versandups.Checked = false;
            verschrottet.Checked = false;
            version.Text = "";
            // Re-enables the key fields that loadrep locks for existing orders.
            autragsdatum.Enabled = true;
            repnummer.Enabled=true;
            fehler.Text = "";
            repnummer.Text = "";
            leigeraettyp.Text = "";
            rephersteller.Text = "";
        }

        private void ReparaturauftragToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The job name is the form title, unlike the preview, which names the job after the
            // customer.
            printReparaturauftrag.DocumentName = this.Text;
            // The dialog's printer choice is stored in the document's PrinterSettings before
            // printing.
            printDialog1.Document = printReparaturauftrag;
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                // Print raises PrintPage for each page, so the printout matches the preview.
                printReparaturauftrag.Print();
            }
        }

        private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form whichever control has focus. F10 closes
        /// without saving.
        /// </summary>
        private void RepAuftragForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys pass through to the focused control unchanged.
            switch(e.KeyCode)
            {
                case Keys.F3:
                    // The handler ignores its EventArgs, so null is passed here.
                    toolStripButton1_Click(sender, null);
                    break;
                case Keys.F10:
                    // Closes without saving, like the discard button.
                    Close();
                    break;                    
            }
        }

        /// <summary>
        /// The button text doubles as the state flag. It shows the action the next click will
        /// perform.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The caption must match exactly. Any other text, including the designer's
            // "Reduzieren", takes the collapse branch.
            if(expandieren.Text=="Expandieren"){
                treeViewrep.ExpandAll();
                expandieren.Text="Reduzieren";
            }
            else
            {
                treeViewrep.CollapseAll();
                expandieren.Text="Expandieren"; 
            }
        }
    }
}

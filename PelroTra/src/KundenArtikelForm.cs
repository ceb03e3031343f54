/*
 * Shows one customer's installed articles in a grid beside a tree of the article catalogue. The
 * user adds rows by dragging or double-clicking catalogue entries, edits them and writes them back
 * to SQL Server, and can print an article list or a delivery note. When the form is shown, the
 * catalogue is read into dataSetArtikel and grouped into the tree, then the customer's rows are
 * read into dataSet2 through dbAdapter, whose command builder later turns grid changes into
 * database writes. The save button's enabled state serves as the unsaved-changes flag: edits,
 * added rows and deletions switch it on, and a successful save or any reload switches it off. The
 * public connection, branch and customer fields are read in Shown and in later handlers, so they
 * must hold values before the form appears.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Drawing;

namespace PelroTra
{
    public partial class KundenArtikelForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created once in the constructor and reused for every opening; toolStripButton3_Click
        /// hands it the server connection string right before showing it modally.
        /// </summary>
        private ArtikelChangeForm artikelchangeform; // Artikeländerungsform

        /// <summary>
        /// Also reused across openings: the right-click handler moves it to the click point, shows
        /// it modally and then copies the start of its calendar selection into the Einbaudatum
        /// cell.
        /// </summary>
        private DatePickForm datepickeinbaudatum; // Datumsauswahlform Einbaudatum

        /// <summary>
        /// Reused for every repair order; reparaturauftragToolStripMenuItem_Click clears its fields
        /// each time before filling in the customer and the selected row.
        /// </summary>
        private RepAuftragForm repauftragform; // Reparaturauftragsform;

        /// <summary>
        /// These five branch fields are copied to the repair form and printed in the delivery
        /// note's header block.
        /// </summary>
        public string niederlassung;
        public string nlort;
        public string nlstrasse;
        public string nltelefon;
        public string nlfax;

        /// <summary>
        /// Server connection for every query this form runs itself: the catalogue load, the
        /// customer article search and the saves through dbAdapter. The repair form receives it as
        /// its sync target.
        /// </summary>
        public string verbindungsstr; // verbindungsstring

        /// <summary>
        /// Not queried here; it is only handed to the repair form as that form's main connection.
        /// </summary>
        public string verbindungsstrlocal; // verbindungsstring
        // Daten aktueller Kunde, von Kundenform übergeben, für EAufträge
        public string kundenname;     // komplette anschrift
        /// <summary>
        /// Together with kundenname these go into the repair form's customer fields, and strasse
        /// and ort are also printed as the delivery note's recipient. kundenname additionally
        /// filters the SELECT and becomes the default Kundenname of new rows.
        /// </summary>
        public string ansprechpartner;
        public string strasse;
        public string ort;
        public string telefon;
        /// <summary>
        /// Only the delivery note handler reads it, as the folder prefix for its background image.
        /// </summary>
        public string appdatadir;     // Ausführungsverzeichnis

        /// <summary>
        /// dbAdapter must be assigned before the save button is used. Saving calls Update on it.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter dbAdapter;              // DataAdapter, muss hier gespeichert werden, da über 2 Methoden benutzt.
        /// <summary>
        /// Rebuilt on every catalogue load, in Shown and after the article dialog closes; in this
        /// form it is used to fill dataSetArtikel.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter dbAdapterArtikel;              // DataAdapter, muss hier gespeichert werden, da über 2 Methoden benutzt.
        /// <summary>
        /// Written by the right-click handler just before it places the date picker, so it holds
        /// the last computed position.
        /// </summary>
        public Point pos;                                               // Element-Position
        /// <summary>
        /// Holds the number of rows the last print page handler printed, capped at 24 for the
        /// delivery note.
        /// </summary>
        public int marketartikelint ; // Markierten Artikel
        /// <summary>
        /// Captured from Text in Shown and restored by each reload and by unchecking "Alle
        /// anzeigen", which undoes the "Artikelliste alle Kunden" title.
        /// </summary>
        public string formname; // Formname für Synch.
        /// <summary>
        /// Decides whether TopMost is switched back on after a print preview closes.
        /// </summary>
        public bool topmost; // ob die Form im Vordergrund ist.
        public bool usesqlserversync; // soll mit SQL-Server Datenbank synchronisiert werden.
        /// <summary>
        /// Its Enabled state is the dirty flag: disabled at start and after every load, and enabled
        /// by cell edits, added rows and navigator deletions. F3 saves only while it is enabled.
        /// </summary>
        private ToolStripButton toolStripSave;
        private DataColumn dataColumn3;
        private DataColumn dataColumn4;
        private DataColumn dataColumn5;
        private DataColumn dataColumn6;
        private DataColumn dataColumn7;
        private DataColumn dataColumn8;
        /// <summary>
        /// Feeds the Artikel combo column with the catalogue, using the Artikel text as both
        /// display and stored value, so a grid row stores the article name and not an ID.
        /// </summary>
        private BindingSource bindingSourceArtikel;
        /// <summary>
        /// Its declared columns are ID, Artikel and Artikelnummer at indexes 0 to 2. Fill matches
        /// the query's columns by name, so those keep their places, and Kategorie, which the table
        /// lacks, is appended as column 3. The tree and the row-adding handlers depend on these
        /// indexes.
        /// </summary>
        public DataSet dataSetArtikel;
        private DataTable dataTable2;
        private DataColumn dataColumn10;
        private DataColumn dataColumn11;
        private DataColumn dataColumn12;
        private DataColumn dataColumn9;
        private ToolStripButton srcsnbt;
        private ToolStripTextBox srcsn;
        private ToolStripButton toolStripButton2;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel status;
        private ToolStripButton toolStripButton3;
        private TreeView treeView1;
        private ImageList imageList1;
        private ToolStripButton expandbt;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton Artikelsrcbt;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripTextBox artikelsrc;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem reparaturauftragToolStripMenuItem;
        private SplitContainer splitContainer1;
        private ToolStripMenuItem alleAnzeigenToolStripMenuItem;
        private DataColumn dataColumn13;
        private DataColumn dataColumn14;
        private ToolStripMenuItem artikellisteDruckenToolStripMenuItem;
        private PrintDocument printArtikelliste;
        private PrintPreviewDialog printPreviewArtikelliste;
        private ToolStripDropDownButton toolStripDropDownButton2;
        private ToolStripMenuItem druckenToolStripMenuItem;
        private PrintDialog printDialog1;
        private ToolStripMenuItem artikellisteToolStripMenuItem;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewComboBoxColumn artikelDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn Artikelnummer;
        private DataGridViewTextBoxColumn Seriennummer;
        private DataGridViewTextBoxColumn Einbaudatum;
        private DataGridViewTextBoxColumn Anzahl;
        private DataGridViewCheckBoxColumn Geändert;
        private DataGridViewTextBoxColumn Aenderungsdatum;
        private DataGridViewTextBoxColumn datetime1;
        private DataGridViewTextBoxColumn var1;
        private ToolStripMenuItem beendenToolStripMenuItem;
        private ToolStripMenuItem lieferscheinDruckenToolStripMenuItem;
        private PrintDocument printlieferschein;
        private PrintPreviewDialog printPreviewDialoglieferschein;
        private ToolStripMenuItem lieferscheinToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Set to 1 by cell edits and added rows, and back to 0 after each reload.
        /// </summary>
        public int geaendert;
        private DataGridView dataGridView1;
        private BindingNavigator bindingNavigator1;
        private ToolStripButton bindingNavigatorAddNewItem;
        private ToolStripLabel bindingNavigatorCountItem;
        private ToolStripButton bindingNavigatorDeleteItem;
        private ToolStripButton bindingNavigatorMoveFirstItem;
        private ToolStripButton bindingNavigatorMovePreviousItem;
        private ToolStripSeparator bindingNavigatorSeparator;
        private ToolStripTextBox bindingNavigatorPositionItem;
        private ToolStripSeparator bindingNavigatorSeparator1;
        private ToolStripButton bindingNavigatorMoveNextItem;
        private ToolStripButton bindingNavigatorMoveLastItem;
        private ToolStripSeparator bindingNavigatorSeparator2;
        /// <summary>
        /// The grid and the navigator both work through this source over the Kundenartikel table,
        /// so navigator add and delete act on the same rows the grid shows.
        /// </summary>
        private BindingSource bindingSource1;
        /// <summary>
        /// Holds only the Kundenartikel table, so Tables[0] and Tables["Kundenartikel"] name the
        /// same table. Its columns are declared up front in the order Kundenname, Artikel,
        /// Artikelnummer, Seriennummer, Einbaudatum, Anzahl, Geändert, ID, Aenderungsdatum,
        /// datetime1, var1. Fill matches the query's columns to them by name, and the SELECT's
        /// alias of geaendert as [Geändert] makes that value land in the Geändert column.
        /// </summary>
        public DataSet dataSet2;
        private DataTable dataTable1;
        private DataColumn dataColumn1;
        private DataColumn dataColumn2;
        private ToolStripButton toolStripButton1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// If InitializeComponent or a child form constructor throws, constructed stays false and
        /// the finally disposes the half-built form. The exception still propagates.
        /// </summary>
        public KundenArtikelForm() // Konstruktor
        {
            // Stays false until every step below has run, so the finally can tell a failed
            // construction from a completed one.
            bool constructed = false;
            try
            {
                this.InitializeComponent();
                // Mono binds these before the data sets' EndInit has added the tables: bind again.
                this.bindingSource1.DataMember = "";
                this.bindingSource1.DataMember = "Kundenartikel";
                this.bindingSourceArtikel.DataMember = "";
                this.bindingSourceArtikel.DataMember = "Artikel";
                // The three child forms are built once here and reused by their handlers, so
                // values left on them carry over unless a handler resets them.
                this.artikelchangeform = new ArtikelChangeForm();
                this.datepickeinbaudatum = new DatePickForm();
                this.repauftragform = new RepAuftragForm();
                // Both adapters stay null until Shown creates them; saving goes through dbAdapter,
                // which the first customer load assigns.
                this.dbAdapter = null;
                this.dbAdapterArtikel = null;
                this.geaendert = 0; // noch nicht geändert.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    base.Dispose(true);
            }
        } // Konstruktor

        /// <summary>
        /// Disposes the designer container and with it the binding sources, the binding navigator
        /// and the image list.
        /// </summary>
        private void pk()
        {
            if (this.components == null)
                return;
            this.components.Dispose();
        }

        /// <summary>
        /// Builds the controls, the two in-memory tables and their bindings. The grid's column
        /// order fixes the cell indexes that the print and repair handlers use: 0 Kundenname, 1 ID
        /// (hidden), 2 Artikel, 3 Artikelnummer, 4 Seriennummer, 5 Einbaudatum, 6 Anzahl, 7
        /// Geändert (hidden), 8 Aenderungsdatum (hidden), 9 datetime1, 10 var1. In the
        /// Kundenartikel table, Artikel may not be null, Anzahl defaults to 1 and Geändert to true,
        /// so a new row needs only an article. The navigator's item list also carries the search
        /// boxes and menus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(KundenArtikelForm));
            this.dataGridView1 = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.ID = new DataGridViewTextBoxColumn();
            this.artikelDataGridViewTextBoxColumn = new DataGridViewComboBoxColumn();
            this.bindingSourceArtikel = new BindingSource(this.components);
            this.dataSetArtikel = new DataSet();
            this.dataTable2 = new DataTable();
            this.dataColumn10 = new DataColumn();
            this.dataColumn11 = new DataColumn();
            this.dataColumn12 = new DataColumn();
            this.Artikelnummer = new DataGridViewTextBoxColumn();
            this.Seriennummer = new DataGridViewTextBoxColumn();
            this.Einbaudatum = new DataGridViewTextBoxColumn();
            this.Anzahl = new DataGridViewTextBoxColumn();
            this.Geändert = new DataGridViewCheckBoxColumn();
            this.Aenderungsdatum = new DataGridViewTextBoxColumn();
            this.datetime1 = new DataGridViewTextBoxColumn();
            this.var1 = new DataGridViewTextBoxColumn();
            this.bindingSource1 = new BindingSource(this.components);
            this.dataSet2 = new DataSet();
            this.dataTable1 = new DataTable();
            this.dataColumn1 = new DataColumn();
            this.dataColumn2 = new DataColumn();
            this.dataColumn3 = new DataColumn();
            this.dataColumn4 = new DataColumn();
            this.dataColumn5 = new DataColumn();
            this.dataColumn6 = new DataColumn();
            this.dataColumn7 = new DataColumn();
            this.dataColumn8 = new DataColumn();
            this.dataColumn9 = new DataColumn();
            this.dataColumn13 = new DataColumn();
            this.dataColumn14 = new DataColumn();
            this.bindingNavigator1 = new BindingNavigator(this.components);
            this.bindingNavigatorAddNewItem = new ToolStripButton();
            this.bindingNavigatorCountItem = new ToolStripLabel();
            this.bindingNavigatorDeleteItem = new ToolStripButton();
            this.toolStripDropDownButton2 = new ToolStripDropDownButton();
            this.toolStripButton1 = new ToolStripButton();
            this.toolStripDropDownButton1 = new ToolStripDropDownButton();
            this.toolStripSave = new ToolStripButton();
            this.srcsn = new ToolStripTextBox();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.Artikelsrcbt = new ToolStripButton();
            this.srcsnbt = new ToolStripButton();
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripButton3 = new ToolStripButton();
            this.bindingNavigatorSeparator1 = new ToolStripSeparator();
            this.bindingNavigatorMoveLastItem = new ToolStripButton();
            this.bindingNavigatorMoveNextItem = new ToolStripButton();
            this.bindingNavigatorPositionItem = new ToolStripTextBox();
            this.bindingNavigatorSeparator = new ToolStripSeparator();
            this.bindingNavigatorMovePreviousItem = new ToolStripButton();
            this.bindingNavigatorMoveFirstItem = new ToolStripButton();
            this.bindingNavigatorSeparator2 = new ToolStripSeparator();
            this.artikelsrc = new ToolStripTextBox();
            this.expandbt = new ToolStripButton();
            this.statusStrip1 = new StatusStrip();
            this.status = new ToolStripStatusLabel();
            this.treeView1 = new TreeView();
            this.imageList1 = new ImageList(this.components);
            this.splitContainer1 = new SplitContainer();
            this.alleAnzeigenToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.reparaturauftragToolStripMenuItem = new ToolStripMenuItem();
            this.artikellisteDruckenToolStripMenuItem = new ToolStripMenuItem();
            this.lieferscheinDruckenToolStripMenuItem = new ToolStripMenuItem();
            this.artikellisteToolStripMenuItem = new ToolStripMenuItem();
            this.lieferscheinToolStripMenuItem = new ToolStripMenuItem();
            this.druckenToolStripMenuItem = new ToolStripMenuItem();
            this.beendenToolStripMenuItem = new ToolStripMenuItem();
            this.printArtikelliste = new PrintDocument();
            this.printPreviewArtikelliste = new PrintPreviewDialog();
            this.printDialog1 = new PrintDialog();
            this.printlieferschein = new PrintDocument();
            this.printPreviewDialoglieferschein = new PrintPreviewDialog();
            ((System.ComponentModel.ISupportInitialize)this.dataGridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSourceArtikel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.dataSetArtikel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.dataTable2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.dataSet2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.dataTable1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingNavigator1).BeginInit();
            this.bindingNavigator1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            this.dataGridView1.AllowDrop = true;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGridViewColumn[] gridColumns = new DataGridViewColumn[11]
      {
        this.Column1,
        this.ID,
        this.artikelDataGridViewTextBoxColumn,
        this.Artikelnummer,
        this.Seriennummer,
        this.Einbaudatum,
        this.Anzahl,
        this.Geändert,
        this.Aenderungsdatum,
        this.datetime1,
        this.var1
      };
            this.dataGridView1.Columns.AddRange(gridColumns);
            this.dataGridView1.DataSource = this.bindingSource1;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 24;
            this.dataGridView1.Size = new Size(752, 699);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.MouseClick += new MouseEventHandler(this.dataGridView1_MouseClick);
            this.dataGridView1.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            this.dataGridView1.DragEnter += new DragEventHandler(this.dataGridView1_DragEnter);
            this.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.DragDrop += new DragEventHandler(this.dataGridView1_DragDrop);
            this.dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.Column1.DataPropertyName = "Kundenname";
            dataGridViewCellStyle1.BackColor = Color.FromArgb(224, 224, 224);
            this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column1.HeaderText = "Kundenname";
            this.Column1.Name = "Column1";
            this.Column1.ToolTipText = "Kundenname";
            this.Column1.Width = 95;
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.ToolTipText = "Datenbank ID";
            this.ID.Visible = false;
            this.artikelDataGridViewTextBoxColumn.DataPropertyName = "Artikel";
            this.artikelDataGridViewTextBoxColumn.DataSource = this.bindingSourceArtikel;
            this.artikelDataGridViewTextBoxColumn.DisplayMember = "Artikel";
            this.artikelDataGridViewTextBoxColumn.HeaderText = "Artikel";
            this.artikelDataGridViewTextBoxColumn.MaxDropDownItems = 50;
            this.artikelDataGridViewTextBoxColumn.Name = "artikelDataGridViewTextBoxColumn";
            this.artikelDataGridViewTextBoxColumn.Resizable = DataGridViewTriState.True;
            this.artikelDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            this.artikelDataGridViewTextBoxColumn.ToolTipText = "Artikelbezeichnung";
            this.artikelDataGridViewTextBoxColumn.ValueMember = "Artikel";
            this.artikelDataGridViewTextBoxColumn.Width = 61;
            this.bindingSourceArtikel.DataMember = "Artikel";
            this.bindingSourceArtikel.DataSource = this.dataSetArtikel;
            this.dataSetArtikel.DataSetName = "NewDataSet";
            this.dataSetArtikel.Tables.AddRange(new DataTable[1]
      {
        this.dataTable2
      });
            this.dataTable2.Columns.AddRange(new DataColumn[3]
      {
        this.dataColumn10,
        this.dataColumn11,
        this.dataColumn12
      });
            this.dataTable2.TableName = "Artikel";
            this.dataColumn10.ColumnName = "ID";
            this.dataColumn10.DataType = typeof(int);
            this.dataColumn11.ColumnName = "Artikel";
            this.dataColumn12.ColumnName = "Artikelnummer";
            this.Artikelnummer.DataPropertyName = "Artikelnummer";
            this.Artikelnummer.HeaderText = "Artikelnummer";
            this.Artikelnummer.Name = "Artikelnummer";
            this.Artikelnummer.ToolTipText = "Artikelnummer";
            this.Artikelnummer.Width = 98;
            this.Seriennummer.DataPropertyName = "Seriennummer";
            this.Seriennummer.HeaderText = "Seriennummer";
            this.Seriennummer.Name = "Seriennummer";
            this.Seriennummer.ToolTipText = "Geräteseriennummer";
            this.Seriennummer.Width = 99;
            this.Einbaudatum.DataPropertyName = "Einbaudatum";
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Einbaudatum.DefaultCellStyle = dataGridViewCellStyle2;
            this.Einbaudatum.HeaderText = "Einbaudatum";
            this.Einbaudatum.Name = "Einbaudatum";
            this.Einbaudatum.Resizable = DataGridViewTriState.True;
            this.Einbaudatum.ToolTipText = "grün= Garantie 1 Jahr, rot= älter 1 Jahr";
            this.Einbaudatum.Width = 94;
            this.Anzahl.DataPropertyName = "Anzahl";
            this.Anzahl.HeaderText = "Anzahl";
            this.Anzahl.Name = "Anzahl";
            this.Anzahl.ToolTipText = "Anzahl";
            this.Anzahl.Width = 64;
            this.Geändert.DataPropertyName = "Geändert";
            this.Geändert.HeaderText = "Geändert";
            this.Geändert.Name = "Geändert";
            this.Geändert.ReadOnly = true;
            this.Geändert.Visible = false;
            this.Aenderungsdatum.DataPropertyName = "Aenderungsdatum";
            this.Aenderungsdatum.HeaderText = "Änderungsdatum";
            this.Aenderungsdatum.Name = "Aenderungsdatum";
            this.Aenderungsdatum.ReadOnly = true;
            this.Aenderungsdatum.Visible = false;
            this.datetime1.DataPropertyName = "datetime1";
            this.datetime1.HeaderText = "Wartungsdatum";
            this.datetime1.Name = "datetime1";
            this.datetime1.ToolTipText = "Nächste Wartung";
            this.var1.DataPropertyName = "var1";
            this.var1.HeaderText = "Bemerkungen";
            this.var1.Name = "var1";
            this.var1.ToolTipText = "Bemerkungen zum Artikel";
            this.var1.Width = 95;
            this.bindingSource1.DataMember = "Kundenartikel";
            this.bindingSource1.DataSource = this.dataSet2;
            this.dataSet2.DataSetName = "NewDataSet";
            this.dataSet2.Tables.AddRange(new DataTable[1]
      {
        this.dataTable1
      });
            this.dataTable1.Columns.AddRange(new DataColumn[11]
      {
        this.dataColumn1,
        this.dataColumn2,
        this.dataColumn3,
        this.dataColumn4,
        this.dataColumn5,
        this.dataColumn6,
        this.dataColumn7,
        this.dataColumn8,
        this.dataColumn9,
        this.dataColumn13,
        this.dataColumn14
      });
            this.dataTable1.TableName = "Kundenartikel";
            this.dataColumn1.ColumnName = "Kundenname";
            this.dataColumn2.AllowDBNull = false;
            this.dataColumn2.ColumnName = "Artikel";
            this.dataColumn3.ColumnName = "Artikelnummer";
            this.dataColumn4.ColumnName = "Seriennummer";
            this.dataColumn5.ColumnName = "Einbaudatum";
            this.dataColumn5.DataType = typeof(DateTime);
            this.dataColumn6.ColumnName = "Anzahl";
            this.dataColumn6.DataType = typeof(int);
            this.dataColumn6.DefaultValue = 1;
            this.dataColumn7.Caption = "geaendert";
            this.dataColumn7.ColumnName = "Geändert";
            this.dataColumn7.DataType = typeof(bool);
            this.dataColumn7.DefaultValue = true;
            this.dataColumn8.ColumnName = "ID";
            this.dataColumn8.DataType = typeof(int);
            this.dataColumn9.ColumnName = "Aenderungsdatum";
            this.dataColumn9.DataType = typeof(DateTime);
            this.dataColumn13.ColumnName = "datetime1";
            this.dataColumn13.DataType = typeof(DateTime);
            this.dataColumn14.ColumnName = "var1";
            this.bindingNavigator1.AddNewItem = this.bindingNavigatorAddNewItem;
            this.bindingNavigator1.BindingSource = this.bindingSource1;
            this.bindingNavigator1.CountItem = this.bindingNavigatorCountItem;
            this.bindingNavigator1.DeleteItem = this.bindingNavigatorDeleteItem;
            ToolStripItem[] navigatorItems = new ToolStripItem[24]
      {
        this.toolStripDropDownButton2,
        this.toolStripButton1,
        this.toolStripDropDownButton1,
        this.toolStripSave,
        this.srcsn,
        this.toolStripSeparator2,
        this.Artikelsrcbt,
        this.srcsnbt,
        this.toolStripButton2,
        this.toolStripSeparator1,
        this.toolStripButton3,
        this.bindingNavigatorSeparator1,
        this.bindingNavigatorDeleteItem,
        this.bindingNavigatorAddNewItem,
        this.bindingNavigatorMoveLastItem,
        this.bindingNavigatorMoveNextItem,
        this.bindingNavigatorCountItem,
        this.bindingNavigatorPositionItem,
        this.bindingNavigatorSeparator,
        this.bindingNavigatorMovePreviousItem,
        this.bindingNavigatorMoveFirstItem,
        this.bindingNavigatorSeparator2,
        this.artikelsrc,
        this.expandbt
      };
            this.bindingNavigator1.Items.AddRange(navigatorItems);
            this.bindingNavigator1.Location = new Point(0, 0);
            this.bindingNavigator1.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bindingNavigator1.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.bindingNavigator1.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.bindingNavigator1.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bindingNavigator1.Name = "bindingNavigator1";
            this.bindingNavigator1.PositionItem = this.bindingNavigatorPositionItem;
            this.bindingNavigator1.Size = new Size(1132, 25);
            this.bindingNavigator1.TabIndex = 1;
            this.bindingNavigator1.Text = "bindingNavigator1";
            this.bindingNavigatorAddNewItem.Alignment = ToolStripItemAlignment.Right;
            this.bindingNavigatorAddNewItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorAddNewItem.Image = (Image)componentResourceManager.GetObject("bindingNavigatorAddNewItem.Image");
            this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            this.bindingNavigatorAddNewItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorAddNewItem.Size = new Size(23, 22);
            this.bindingNavigatorAddNewItem.Text = "Neu hinzufügen";
            this.bindingNavigatorCountItem.Alignment = ToolStripItemAlignment.Right;
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Size = new Size(44, 22);
            this.bindingNavigatorCountItem.Text = "von {0}";
            this.bindingNavigatorCountItem.ToolTipText = "Die Gesamtanzahl der Elemente.";
            this.bindingNavigatorDeleteItem.Alignment = ToolStripItemAlignment.Right;
            this.bindingNavigatorDeleteItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorDeleteItem.Image = (Image)componentResourceManager.GetObject("bindingNavigatorDeleteItem.Image");
            this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            this.bindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorDeleteItem.Size = new Size(23, 22);
            this.bindingNavigatorDeleteItem.Text = "Löschen";
            this.bindingNavigatorDeleteItem.Click += new EventHandler(this.bindingNavigatorDeleteItem_Click);
            this.bindingNavigatorDeleteItem.MouseDown += new MouseEventHandler(this.bindingNavigatorDeleteItem_MouseDown);
            this.toolStripDropDownButton2.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton2.DropDownItems.AddRange(new ToolStripItem[2]
      {
        this.druckenToolStripMenuItem,
        this.beendenToolStripMenuItem
      });
            this.toolStripDropDownButton2.Image = (Image)componentResourceManager.GetObject("toolStripDropDownButton2.Image");
            this.toolStripDropDownButton2.ImageTransparentColor = Color.Magenta;
            this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            this.toolStripDropDownButton2.Size = new Size(47, 22);
            this.toolStripDropDownButton2.Text = "&Datei";
            this.druckenToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[2]
      {
        this.artikellisteToolStripMenuItem,
        this.lieferscheinToolStripMenuItem
      });
            this.druckenToolStripMenuItem.Image = (Image)componentResourceManager.GetObject("druckenToolStripMenuItem.Image");
            this.druckenToolStripMenuItem.Name = "druckenToolStripMenuItem";
            this.druckenToolStripMenuItem.Size = new Size(152, 22);
            this.druckenToolStripMenuItem.Text = "Drucken";
            this.druckenToolStripMenuItem.Click += new EventHandler(this.druckenToolStripMenuItem_Click);
            this.artikellisteToolStripMenuItem.Name = "artikellisteToolStripMenuItem";
            this.artikellisteToolStripMenuItem.Size = new Size(137, 22);
            this.artikellisteToolStripMenuItem.Text = "Artikelliste";
            this.artikellisteToolStripMenuItem.Click += new EventHandler(this.artikellisteToolStripMenuItem_Click);
            this.lieferscheinToolStripMenuItem.Name = "lieferscheinToolStripMenuItem";
            this.lieferscheinToolStripMenuItem.Size = new Size(137, 22);
            this.lieferscheinToolStripMenuItem.Text = "Lieferschein";
            this.lieferscheinToolStripMenuItem.Click += new EventHandler(this.lieferscheinToolStripMenuItem_Click);
            this.beendenToolStripMenuItem.Image = (Image)componentResourceManager.GetObject("beendenToolStripMenuItem.Image");
            this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
            this.beendenToolStripMenuItem.Size = new Size(152, 22);
            this.beendenToolStripMenuItem.Text = "Beenden";
            this.beendenToolStripMenuItem.Click += new EventHandler(this.toolStripButton1_Click);
            this.toolStripButton1.Alignment = ToolStripItemAlignment.Right;
            this.toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = (Image)componentResourceManager.GetObject("toolStripButton1.Image");
            this.toolStripButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new Size(62, 22);
            this.toolStripButton1.Text = "Schließen";
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            this.toolStripDropDownButton1.Alignment = ToolStripItemAlignment.Right;
            this.toolStripDropDownButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[5]
      {
        this.alleAnzeigenToolStripMenuItem,
        this.toolStripSeparator3,
        this.reparaturauftragToolStripMenuItem,
        this.artikellisteDruckenToolStripMenuItem,
        this.lieferscheinDruckenToolStripMenuItem
      });
            this.toolStripDropDownButton1.Image = (Image)componentResourceManager.GetObject("toolStripDropDownButton1.Image");
            this.toolStripDropDownButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new Size(60, 22);
            this.toolStripDropDownButton1.Text = "Ansicht";
            this.alleAnzeigenToolStripMenuItem.CheckOnClick = true;
            this.alleAnzeigenToolStripMenuItem.Name = "alleAnzeigenToolStripMenuItem";
            this.alleAnzeigenToolStripMenuItem.Size = new Size(210, 22);
            this.alleAnzeigenToolStripMenuItem.Text = "Alle anzeigen";
            this.alleAnzeigenToolStripMenuItem.ToolTipText = "Alle Kunden+ Artikel anzeigen";
            this.alleAnzeigenToolStripMenuItem.Click += new EventHandler(this.alleAnzeigenToolStripMenuItem_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(207, 6);
            this.reparaturauftragToolStripMenuItem.Image = (Image)componentResourceManager.GetObject("reparaturauftragToolStripMenuItem.Image");
            this.reparaturauftragToolStripMenuItem.Name = "reparaturauftragToolStripMenuItem";
            this.reparaturauftragToolStripMenuItem.Size = new Size(210, 22);
            this.reparaturauftragToolStripMenuItem.Text = "&Reparaturauftrag erstellen";
            this.reparaturauftragToolStripMenuItem.ToolTipText = "Reparaturauftrag für markierten Artikel";
            this.reparaturauftragToolStripMenuItem.Click += new EventHandler(this.reparaturauftragToolStripMenuItem_Click);
            this.artikellisteDruckenToolStripMenuItem.Image = (Image)componentResourceManager.GetObject("artikellisteDruckenToolStripMenuItem.Image");
            this.artikellisteDruckenToolStripMenuItem.Name = "artikellisteDruckenToolStripMenuItem";
            this.artikellisteDruckenToolStripMenuItem.Size = new Size(210, 22);
            this.artikellisteDruckenToolStripMenuItem.Text = "Vorschau Artikelliste";
            this.artikellisteDruckenToolStripMenuItem.ToolTipText = "Artikelliste Vorschau/drucken";
            this.artikellisteDruckenToolStripMenuItem.Click += new EventHandler(this.artikellisteDruckenToolStripMenuItem_Click);
            this.lieferscheinDruckenToolStripMenuItem.Image = (Image)componentResourceManager.GetObject("lieferscheinDruckenToolStripMenuItem.Image");
            this.lieferscheinDruckenToolStripMenuItem.Name = "lieferscheinDruckenToolStripMenuItem";
            this.lieferscheinDruckenToolStripMenuItem.Size = new Size(210, 22);
            this.lieferscheinDruckenToolStripMenuItem.Text = "Vorschau Lieferschein";
            this.lieferscheinDruckenToolStripMenuItem.ToolTipText = "Lieferschein Vorschau/drucken";
            this.lieferscheinDruckenToolStripMenuItem.Click += new EventHandler(this.lieferscheinDruckenToolStripMenuItem_Click);
            this.toolStripSave.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripSave.Enabled = false;
            this.toolStripSave.Image = (Image)componentResourceManager.GetObject("toolStripSave.Image");
            this.toolStripSave.ImageTransparentColor = Color.Magenta;
            this.toolStripSave.Name = "toolStripSave";
            this.toolStripSave.Size = new Size(23, 22);
            this.toolStripSave.Text = "Speichern (F3)";
            this.toolStripSave.Click += new EventHandler(this.toolStripSave_Click);
            this.srcsn.Alignment = ToolStripItemAlignment.Right;
            this.srcsn.Name = "srcsn";
            this.srcsn.Size = new Size(132, 25);
            this.srcsn.Control.MinimumSize = new Size(132, 0); // Mono sizes the box by its text only
            this.srcsn.ToolTipText = "Seriennummer";
            this.srcsn.KeyDown += new KeyEventHandler(this.srcsn_KeyDown);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            this.Artikelsrcbt.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.Artikelsrcbt.Image = (Image)componentResourceManager.GetObject("Artikelsrcbt.Image");
            this.Artikelsrcbt.ImageTransparentColor = Color.Magenta;
            this.Artikelsrcbt.Name = "Artikelsrcbt";
            this.Artikelsrcbt.Size = new Size(89, 22);
            this.Artikelsrcbt.Text = "Artikel suchen:";
            this.Artikelsrcbt.Click += new EventHandler(this.Artikelsrcbt_Click);
            this.srcsnbt.Alignment = ToolStripItemAlignment.Right;
            this.srcsnbt.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.srcsnbt.Image = (Image)componentResourceManager.GetObject("srcsnbt.Image");
            this.srcsnbt.ImageTransparentColor = Color.Magenta;
            this.srcsnbt.Name = "srcsnbt";
            this.srcsnbt.Size = new Size(133, 22);
            this.srcsnbt.Text = "Seriennummer suchen:";
            this.srcsnbt.Click += new EventHandler(this.srcsnbt_Click);
            this.toolStripButton2.Alignment = ToolStripItemAlignment.Right;
            this.toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            this.toolStripButton2.Image = (Image)componentResourceManager.GetObject("toolStripButton2.Image");
            this.toolStripButton2.ImageTransparentColor = Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new Size(23, 22);
            this.toolStripButton2.Text = "Liste neu einlesen (F5)";
            this.toolStripButton2.ToolTipText = "Liste neu einlesen (F5)";
            this.toolStripButton2.Click += new EventHandler(this.toolStripButton2_Click);
            this.toolStripSeparator1.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            this.toolStripButton3.Alignment = ToolStripItemAlignment.Right;
            this.toolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Image = (Image)componentResourceManager.GetObject("toolStripButton3.Image");
            this.toolStripButton3.ImageTransparentColor = Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new Size(66, 22);
            this.toolStripButton3.Text = "Artikelliste";
            this.toolStripButton3.Click += new EventHandler(this.toolStripButton3_Click);
            this.bindingNavigatorSeparator1.Alignment = ToolStripItemAlignment.Right;
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            this.bindingNavigatorSeparator1.Size = new Size(6, 25);
            this.bindingNavigatorMoveLastItem.Alignment = ToolStripItemAlignment.Right;
            this.bindingNavigatorMoveLastItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveLastItem.Image = (Image)componentResourceManager.GetObject("bindingNavigatorMoveLastItem.Image");
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveLastItem.Size = new Size(23, 22);
            this.bindingNavigatorMoveLastItem.Text = "Letzte verschieben";
            this.bindingNavigatorMoveNextItem.Alignment = ToolStripItemAlignment.Right;
            this.bindingNavigatorMoveNextItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveNextItem.Image = (Image)componentResourceManager.GetObject("bindingNavigatorMoveNextItem.Image");
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveNextItem.Size = new Size(23, 22);
            this.bindingNavigatorMoveNextItem.Text = "Nächste verschieben";
            this.bindingNavigatorPositionItem.AccessibleName = "Position";
            this.bindingNavigatorPositionItem.Alignment = ToolStripItemAlignment.Right;
            this.bindingNavigatorPositionItem.AutoSize = false;
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            this.bindingNavigatorPositionItem.Size = new Size(50, 23);
            this.bindingNavigatorPositionItem.Text = "0";
            this.bindingNavigatorPositionItem.ToolTipText = "Aktuelle Position";
            this.bindingNavigatorSeparator.Alignment = ToolStripItemAlignment.Right;
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new Size(6, 25);
            this.bindingNavigatorMovePreviousItem.Alignment = ToolStripItemAlignment.Right;
            this.bindingNavigatorMovePreviousItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMovePreviousItem.Image = (Image)componentResourceManager.GetObject("bindingNavigatorMovePreviousItem.Image");
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMovePreviousItem.Size = new Size(23, 22);
            this.bindingNavigatorMovePreviousItem.Text = "Vorherige verschieben";
            this.bindingNavigatorMoveFirstItem.Alignment = ToolStripItemAlignment.Right;
            this.bindingNavigatorMoveFirstItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveFirstItem.Image = (Image)componentResourceManager.GetObject("bindingNavigatorMoveFirstItem.Image");
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveFirstItem.Size = new Size(23, 22);
            this.bindingNavigatorMoveFirstItem.Text = "Erste verschieben";
            this.bindingNavigatorSeparator2.Alignment = ToolStripItemAlignment.Right;
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new Size(6, 25);
            this.artikelsrc.Name = "artikelsrc";
            this.artikelsrc.Size = new Size(76, 25);
            this.artikelsrc.Control.MinimumSize = new Size(76, 0); // Mono sizes the box by its text only
            this.artikelsrc.KeyDown += new KeyEventHandler(this.artikelsrc_KeyDown);
            this.expandbt.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.expandbt.Image = (Image)componentResourceManager.GetObject("expandbt.Image");
            this.expandbt.ImageTransparentColor = Color.Magenta;
            this.expandbt.Name = "expandbt";
            this.expandbt.Size = new Size(75, 22);
            this.expandbt.Text = "Expandieren";
            this.expandbt.ToolTipText = "Baum expandieren";
            this.expandbt.Click += new EventHandler(this.expandbt_Click);
            ToolStripItem[] statusItems = new ToolStripItem[1]
      {
        this.status
      };
            this.statusStrip1.Items.AddRange(statusItems);
            this.statusStrip1.Location = new Point(0, 724);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new Size(1132, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            this.status.Name = "status";
            this.status.Size = new Size(37, 17);
            this.status.Text = "Bereit";
            this.treeView1.AllowDrop = true;
            this.treeView1.Dock = DockStyle.Fill;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new Point(0, 0);
            this.treeView1.Margin = new System.Windows.Forms.Padding(4);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new Size(375, 699);
            this.treeView1.TabIndex = 3;
            this.treeView1.DoubleClick += new EventHandler(this.treeView1_DoubleClick);
            this.treeView1.ItemDrag += new ItemDragEventHandler(this.treeView1_ItemDrag);
            this.imageList1.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "gruppe.png");
            this.imageList1.Images.SetKeyName(1, "artikel.jpg");
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 25);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Size = new Size(1132, 699);
            this.splitContainer1.SplitterDistance = 375;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 4;
            //
            // printArtikelliste
            //
            this.printArtikelliste.PrintPage += new PrintPageEventHandler(this.printArtikelliste_PrintPage);
            //
            // printPreviewArtikelliste
            //
            this.printPreviewArtikelliste.AutoScrollMargin = new Size(0, 0);
            this.printPreviewArtikelliste.AutoScrollMinSize = new Size(0, 0);
            this.printPreviewArtikelliste.ClientSize = new Size(400, 300);
            this.printPreviewArtikelliste.Document = this.printArtikelliste;
            this.printPreviewArtikelliste.Enabled = true;
            this.printPreviewArtikelliste.Icon = (Icon)componentResourceManager.GetObject("printPreviewArtikelliste.Icon");
            this.printPreviewArtikelliste.Name = "printPreviewRepAuftrag";
            this.printPreviewArtikelliste.UseAntiAlias = true;
            this.printPreviewArtikelliste.Visible = false;
            this.printDialog1.UseEXDialog = true;
            //
            // printlieferschein
            //
            this.printlieferschein.PrintPage += new PrintPageEventHandler(this.printlieferschein_PrintPage);
            //
            // printPreviewDialoglieferschein
            //
            this.printPreviewDialoglieferschein.AutoScrollMargin = new Size(0, 0);
            this.printPreviewDialoglieferschein.AutoScrollMinSize = new Size(0, 0);
            this.printPreviewDialoglieferschein.ClientSize = new Size(400, 300);
            this.printPreviewDialoglieferschein.Document = this.printlieferschein;
            this.printPreviewDialoglieferschein.Enabled = true;
            this.printPreviewDialoglieferschein.Icon = (Icon)componentResourceManager.GetObject("printPreviewDialoglieferschein.Icon");
            this.printPreviewDialoglieferschein.Name = "printPreviewDialoglieferschein";
            this.printPreviewDialoglieferschein.Visible = false;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1132, 746);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.bindingNavigator1);
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "KundenArtikelForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Kunden Artikel";
            this.TopMost = true;
            this.WindowState = FormWindowState.Maximized;
            this.Shown += new EventHandler(this.KundenArtikelForm_Shown);
            this.KeyDown += new KeyEventHandler(this.KundenArtikelForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)this.dataGridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSourceArtikel).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.dataSetArtikel).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.dataTable2).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.dataSet2).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.dataTable1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingNavigator1).EndInit();
            this.bindingNavigator1.ResumeLayout(false);
            this.bindingNavigator1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Appends one line of date, time and message to ipkonfig.log under
        /// CommonApplicationData\IPKonfig, using the ANSI code page. File errors are ignored.
        /// FileMode.Append creates the file but not the folder.
        /// </summary>
        private void SaveError(string errormsg)	// Fehler in Logfile und EventLog schrieben
        {
            System.IO.StreamWriter sw = null;
            // Taken once so the date and the time on the log line come from the same instant.
            DateTime now = DateTime.Now;
            try
            {
                System.IO.FileStream fs = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\IPKonfig\\ipkonfig.log", FileMode.Append);
                sw = new StreamWriter(fs, Encoding.Default);
                // The short date format follows the current culture.
                sw.WriteLine(now.Date.ToString("d") + " " + now.ToString("HH:mm:ss") + " " + errormsg);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closing the writer also closes the underlying FileStream.
                if (sw != null)
                    sw.Close();
            }
            // Creating an event source needs administrative rights; without them the check or the
            // creation throws, which is swallowed like the writes.
            try
            {
                if (!EventLog.SourceExists("IPKonfig"))
                    EventLog.CreateEventSource("IPKonfig", "IPKonfig");
            }
            catch (Exception)
            {
            }
            // A new EventLog object is made on each call. Any failure of WriteEntry is swallowed,
            // so logging never interrupts the handler that called it.
            System.Diagnostics.EventLog myLog = new EventLog();
            myLog.Source = "IPKonfig";
            try
            {
                myLog.WriteEntry(errormsg);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Both the "Schließen" button and the Datei menu's "Beenden" item are wired to this
        /// handler.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Searches only the top level of the tree and returns the first node whose text matches
        /// exactly, case included. Returns null if none matches.
        /// </summary>
        private TreeNode Searchnode(string nodetext, TreeView trv)
        {
            TreeNode found = null;
            // An explicit enumerator stands in for foreach: the loop stops at the first match, and
            // the finally disposes the enumerator when it is disposable, as foreach would.
            System.Collections.IEnumerator enumerator = trv.Nodes.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TreeNode node = (TreeNode)enumerator.Current;
                    if (node.Text == nodetext)
                    {
                        found = node;
                        break;
                    }
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator as System.IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
            return found;
        }

        private void toolStripSave_Click(object sender, EventArgs e)
        {
            try
            {
                this.bindingSource1.EndEdit();
                // EndEdit must come first, or the row still being edited is not written. dbAdapter
                // has to hold a ready adapter with update commands; if it is null, this throws and
                // falls into the general catch.
                this.dbAdapter.Update(this.dataSet2.Tables["Kundenartikel"]);
                // The save button is disabled only after a successful Update, so failed changes
                // can still be saved again.
                this.toolStripSave.Enabled = false;
                // Shown only briefly, because the reload that follows replaces the status text
                // with the article count, for example "12 Artikel".
                this.status.Text = "Gesichert";
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // SQL errors and all other errors are handled the same way: logged, shown in the
                // status bar, and the reload is skipped.
                this.SaveError(ex.Message);
                this.status.Text = ex.Message;
                return;
            }
            catch (Exception ex)
            {
                this.SaveError(ex.Message);
                this.status.Text = ex.Message;
                return;
            }
            // Reloads the list after a successful save, so the grid shows what the database now
            // holds. A failed save keeps the edits in the grid to be saved again.
            this.toolStripButton2_Click(sender, e);
        }

        /// <summary>
        /// The navigator removes the row through the binding source. The deletion reaches the
        /// database only on save.
        /// </summary>
        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            this.toolStripSave.Enabled = true;
        }

        /// <summary>
        /// The cell being edited is finished before the navigator deletes its row: Mono's grid would
        /// write the edit into the row that follows.
        /// </summary>
        private void bindingNavigatorDeleteItem_MouseDown(object sender, MouseEventArgs e)
        {
            this.dataGridView1.EndEdit();
        }

        /// <summary>
        /// Handling this event stops the grid from showing its own error dialog. The error is only
        /// logged.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only e.Context is logged, which names the operation that failed, for example
            // formatting or committing a cell; the exception text in e.Exception is not written.
            this.SaveError(e.Context.ToString());
        }

        /// <summary>
        /// Resets the title to formname, unchecks "Alle anzeigen", and runs the serial-number
        /// search with an empty term.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            this.Text = this.formname;
            this.alleAnzeigenToolStripMenuItem.Checked = false;
            // With srcsn empty, srcsnbt_Click adds no Seriennummer clause. Unchecking the menu
            // item just before this also restores the customer filter, so the reload lists every
            // article of the current customer.
            this.srcsn.Text = "";
            this.srcsnbt_Click(sender, e);
        }

        /// <summary>
        /// Loads the catalogue with Kategorie (column 3, the tree's group key), builds the tree and
        /// reads the customer's articles. The title Form1 set is kept in formname for the reloads.
        /// </summary>
        private void KundenArtikelForm_Shown(object sender, EventArgs e)
        {
            // InitializeComponent sets TopMost true; here it takes the topmost field's value, so
            // the form stays on top only when that field is set.
            this.TopMost = this.topmost;
            this.formname = this.Text;
            try
            {
                // The connection is not opened here; Fill opens a closed connection itself and
                // closes it again afterwards.
                System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(this.verbindungsstr);
                this.dbAdapterArtikel = new System.Data.SqlClient.SqlDataAdapter("SELECT Artikel,Artikelnummer,Kategorie, ID FROM Artikel ORDER BY Artikel", connection);
                // Clearing removes the old catalogue rows so that Fill does not append a second
                // copy.
                this.dataSetArtikel.Clear();
                this.dbAdapterArtikel.Fill(this.dataSetArtikel, "Artikel");
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                this.SaveError(ex.Message);
                this.status.Text = ex.Message;
            }
            // Fill adds Kategorie only when the query ran; the tree needs it as column 3.
            if (this.dataSetArtikel.Tables["Artikel"].Columns.Count > 3)
                this.Artikelsrcbt_Click(sender, e);
            // Runs even when the catalogue failed to load, so the customer rows still appear.
            this.toolStripButton2_Click(sender, e);
        }

        /// <summary>
        /// Reads the articles of the customer (or of all customers when "Alle anzeigen" is checked),
        /// optionally only those whose Seriennummer contains the search text, and prepares dbAdapter
        /// with a command builder for saving. geaendert is read as the grid's "Geändert" column.
        /// </summary>
        private void srcsnbt_Click(object sender, EventArgs e)
        {
            // WHERE (1 = 1) lets each optional filter be appended as " AND ...". With "Alle
            // anzeigen" unchecked and srcsn "AB", the statement ends in "AND (Kundenname =
            // @kundenname) AND (Seriennummer LIKE @seriennummer) ORDER BY Kundenname, Artikel"
            // with @seriennummer bound to "%AB%".
            string tsqlselect = "SELECT ID, Kundenname, Artikel, Artikelnummer, Seriennummer, Einbaudatum, Anzahl, geaendert AS [Geändert], Aenderungsdatum, datetime1, var1 FROM Kundenartikel WHERE (1 = 1)";
            if (!this.alleAnzeigenToolStripMenuItem.Checked)
                tsqlselect += " AND (Kundenname = @kundenname)";
            if (this.srcsn.Text.Length > 0)
                tsqlselect += " AND (Seriennummer LIKE @seriennummer)";
            tsqlselect += " ORDER BY Kundenname, Artikel";
            try
            {
                System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(this.verbindungsstr);
                this.dbAdapter = new System.Data.SqlClient.SqlDataAdapter(tsqlselect, connection);
                // Both parameters are added every time, whether or not the statement uses them;
                // the values travel as parameters, not as SQL text.
                this.dbAdapter.SelectCommand.Parameters.AddWithValue("@kundenname", this.kundenname ?? "");
                // The surrounding % signs make this a contains match, so "AB" finds "XAB12". A %
                // or _ typed by the user acts as a LIKE wildcard.
                this.dbAdapter.SelectCommand.Parameters.AddWithValue("@seriennummer", "%" + this.srcsn.Text + "%");
                // The builder attaches to dbAdapter and generates its insert, update and delete
                // commands from this SELECT when the save calls Update.
                new System.Data.SqlClient.SqlCommandBuilder(this.dbAdapter);
                // Cancels any pending row edit before the table is emptied below.
                this.bindingSource1.CancelEdit();
                // The grid is bound again after the load, so that it shows the rows Fill added
                // (Mono's grid is not told about them and loses its new line).
                this.dataGridView1.DataSource = null;
                // Clear drops the rows outright and does not mark them deleted, so unsaved changes
                // are discarded and a later save does not write them.
                this.dataSet2.Tables["Kundenartikel"].Clear();
                // New rows (drop, double click, navigator, grid) belong to the current customer.
                this.dataSet2.Tables["Kundenartikel"].Columns["Kundenname"].DefaultValue = this.kundenname ?? "";
                this.dbAdapter.Fill(this.dataSet2, "Kundenartikel");
                // A fresh load has no unsaved changes, so the button and geaendert are reset
                // together.
                this.toolStripSave.Enabled = false;
                this.geaendert = 0;
                this.status.Text = this.dataSet2.Tables["Kundenartikel"].Rows.Count.ToString() + " Artikel";
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                this.SaveError(ex.Message);
                this.status.Text = ex.Message;
            }
            // Rebinds in both cases, so the grid is attached again even when the query failed and
            // the table stayed empty.
            this.dataGridView1.DataSource = this.bindingSource1;
            this.dataGridView1.RefreshEdit(); // Mono's editor on the current cell starts empty after binding
        }

        private void alleAnzeigenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already switched Checked.
            this.Text = this.alleAnzeigenToolStripMenuItem.Checked ? "Artikelliste alle Kunden" : this.formname;
            // Reloads with the new customer filter; the serial-number term in srcsn is kept.
            this.srcsnbt_Click(sender, e);
        }

        /// <summary>
        /// Marks an edited row as changed (Geändert, Aenderungsdatum) and enables saving.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The two columns this handler writes itself are skipped, so marking a row does not
            // count as a further edit. RowIndex -1 is the header row.
            if (e.RowIndex < 0 || e.ColumnIndex == this.Geändert.Index || e.ColumnIndex == this.Aenderungsdatum.Index)
                return;
            // Cells of a row without a DataRowView behind it are not marked.
            DataRowView drv = this.dataGridView1.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (drv == null)
                return;
            drv["Geändert"] = true;
            drv["Aenderungsdatum"] = DateTime.Now;
            this.geaendert = 1;
            this.toolStripSave.Enabled = true;
        }

        /// <summary>
        /// A row added to the table (tree drop, double click) is new and enables saving. Rows read
        /// from the database and the grid's empty new-row line leave the save button as it is.
        /// </summary>
        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Checks each reported row and stops at Rows.Count. For RowIndex 3 and RowCount 2, it
            // looks at rows 3 and 4.
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount && i < this.dataGridView1.Rows.Count; ++i)
            {
                DataRowView drv = this.dataGridView1.Rows[i].DataBoundItem as DataRowView;
                // Rows read by Fill are accepted and counted as Unchanged, so only rows still in
                // the Added state count as new.
                if (drv == null || drv.Row.RowState != DataRowState.Added)
                    continue;
                // An existing change date is kept; only an empty one is filled in.
                if (drv["Aenderungsdatum"] == DBNull.Value)
                    drv["Aenderungsdatum"] = DateTime.Now;
                this.geaendert = 1;
                this.toolStripSave.Enabled = true;
            }
        }

        /// <summary>
        /// Mono's article box in the grid starts on the catalogue's first article, which leaving the
        /// cell would write into the row: it is set to the cell's article.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only the Artikel column uses a combo box, so the other editors are left untouched.
            ComboBox combo = e.Control as ComboBox;
            if (combo != null)
                combo.SelectedValue = Convert.ToString(this.dataGridView1.CurrentCell.Value);
        }

        private void srcsn_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the search with the term as typed.
            if (e.KeyCode == Keys.Return)
                this.srcsnbt_Click(sender, e);
            // Keys.Next is PageDown. It resets the search and reloads the list.
            if (e.KeyCode != Keys.Next)
                return;
            this.toolStripButton2_Click(sender, e);
        }

        private void KundenArtikelForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so the form receives F3 and F5 before the focused control. F3
            // saves only while the save button is enabled.
            if (e.KeyCode == Keys.F3 && this.toolStripSave.Enabled)
                this.toolStripSave_Click(sender, e);
            // F5 resets the filters and reloads, as the refresh button does.
            if (e.KeyCode != Keys.F5)
                return;
            this.toolStripButton2_Click(sender, e);
        }

        private void toolStripButton3_Click(object sender, EventArgs e)	// Artikelform öffnen
        {
            this.artikelchangeform.verbindungsstr = this.verbindungsstr; // verbindungsstring
            // ShowDialog blocks, so the catalogue reload below runs only after the article editor
            // is closed.
            this.artikelchangeform.ShowDialog();
            try
            {
                string tsqlselect = "SELECT Artikel,Artikelnummer,Kategorie, ID FROM Artikel ORDER BY Artikel"; // Kategorie is the tree's group key
                System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(verbindungsstr);
                this.dbAdapterArtikel = new System.Data.SqlClient.SqlDataAdapter(tsqlselect, connection);
                // Fill adds rows to what is already there, so the table is cleared first to avoid
                // listing each article twice.
                this.dataSetArtikel.Clear(); // datenset leeren für inkrementelles Laden.
                this.dbAdapterArtikel.Fill(this.dataSetArtikel, "Artikel");
                // The command builder attaches itself to dbAdapterArtikel and generates its update
                // commands from the SELECT.
                new System.Data.SqlClient.SqlCommandBuilder(this.dbAdapterArtikel);
            }

            catch (System.Data.SqlClient.SqlException ex)
            {
                // The error is only logged; unlike the other loads, the status bar is not changed
                // here.
                this.SaveError(ex.Message);
            }
            // Reloads the customer list because the article editor may have renamed or removed
            // articles.
            this.toolStripButton2_Click(sender, e);
            // Cell 6 is Anzahl. This line needs at least one row in the grid, and it is outside
            // the try.
            this.dataGridView1.Rows[0].Cells[6].Selected = true;
        }

        private void treeView1_ItemDrag(object sender, ItemDragEventArgs e) // Knoteninhalt übergeben.
        {
            string strvar1 = e.Item.ToString();
            // TreeNode.ToString returns "TreeNode: " followed by the node text, so removing the
            // prefix leaves the plain article or group name.
            string strNode = strvar1.Replace("TreeNode: ", "");
            // DoDragDrop returns only when the drag ends, so the grid's DragDrop handler has
            // already run by then. Copy matches the only effect that DragEnter allows.
            this.DoDragDrop(strNode, DragDropEffects.Copy);
        }

        private void dataGridView1_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // The tree handler sends a plain string, which the Text format returns.
                string strvar1 = (string)e.Data.GetData(DataFormats.Text);
                // An empty string adds nothing.
                if (strvar1.Length > 0)
                {
                    DataRow nr = this.dataSet2.Tables[0].NewRow();
                    // The grid and the table number their columns differently. In the
                    // Kundenartikel table, index 1 is Artikel and index 2 is Artikelnummer. In the
                    // grid, index 2 is Artikel and index 3 is Artikelnummer. The LIKE pattern is a
                    // prefix match, and single quotes are doubled so the name is safe in the
                    // Select expression.
                    nr[1] = strvar1;
                    DataRow[] foundRows = this.dataSetArtikel.Tables["Artikel"].Select("Artikel Like '" + nr[1].ToString().Replace("'", "''") + "%'");
                    // Takes Artikelnummer (index 2 of the Artikel table) from the first catalogue
                    // row whose name starts with the dropped text. If nothing matches, foundRows
                    // is empty, this index throws, and the catch shows the message without adding
                    // a row.
                    nr[2] = foundRows[0][2];
                    // A new row gets Anzahl 1 and Geändert true from the column defaults. It
                    // reaches the database only when the save button calls Update.
                    this.dataGridView1.DataSource = null; // Mono's grid shows a row added to the bound table only when bound again
                    this.dataSet2.Tables[0].Rows.Add(nr);
                    this.dataGridView1.DataSource = this.bindingSource1;
                    this.dataGridView1.RefreshEdit(); // Mono's editor on the current cell starts empty after binding
                    this.toolStripSave.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                this.status.Text = ex.Message;
                this.SaveError(ex.Message);
            }
        }

        private void dataGridView1_DragEnter(object sender, DragEventArgs e)
        {
            // Activate brings the form to the front while something is dragged over it from the
            // tree. Only text data is accepted.
            this.Activate();
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void treeView1_DoubleClick(object sender, EventArgs e)  // Einen artikelknopten doppelklicken.
        {
            try
            {
                string strvar1 = this.treeView1.SelectedNode.Text;
                // Only leaf nodes, the articles, add a row. Group nodes have children and are
                // ignored. A null SelectedNode throws and is caught below.
                if (strvar1.Length > 0 && this.treeView1.SelectedNode.GetNodeCount(true) == 0)
                {
                    // Builds the row as the drop handler does: the node text goes to table index 1
                    // (Artikel), and Artikelnummer comes from the first catalogue row starting
                    // with that text. A missing match throws into the catch below.
                    DataRow nr = this.dataSet2.Tables[0].NewRow();
                    nr[1] = strvar1;
                    DataRow[] foundRows = this.dataSetArtikel.Tables["Artikel"].Select("Artikel Like '" + nr[1].ToString().Replace("'", "''") + "%'");
                    nr[2] = foundRows[0][2];
                    this.dataGridView1.DataSource = null; // Mono's grid shows a row added to the bound table only when bound again
                    this.dataSet2.Tables[0].Rows.Add(nr);
                    this.dataGridView1.DataSource = this.bindingSource1;
                    this.dataGridView1.RefreshEdit(); // Mono's editor on the current cell starts empty after binding
                    this.toolStripSave.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                this.status.Text = ex.Message;
                this.SaveError(ex.Message);
            }
        }

        private void dataGridView1_MouseClick(object sender, MouseEventArgs e) // DatePickForm, in AnzeigeTable Element eintragen
        {
            if (e.Button != MouseButtons.Right)
                return;
            // For a top-level form, Location is in screen coordinates, so pos becomes a screen
            // point for placing the picker.
            Point cl = this.Location;
            Point lofi = this.dataGridView1.Location;
            // Adds the form position, the click offset inside the grid and the grid's own
            // location. For example, a form at (100,50), a click at (30,40) and a grid at (0,0)
            // give (130,90). Title bar and panel offsets are not added.
            this.pos.X = cl.X + e.X + lofi.X;
            this.pos.Y = cl.Y + e.Y + this.dataGridView1.Location.Y;
            this.datepickeinbaudatum.Location = this.pos;
            // Modal: the cell is filled only once the picker is closed.
            this.datepickeinbaudatum.ShowDialog();
            try
            {
                // Runs after the picker closes, however it was closed. A null CurrentCell throws
                // here and is only logged.
                if (this.dataGridView1.CurrentCell.RowIndex >= 0)
                {
                    // Start is the first day of the calendar selection, at midnight; with a single
                    // day picked, it is that day.
                    DateTime start = this.datepickeinbaudatum.monthCalendareinbaudatum.SelectionRange.Start;
                    // Cell 5 is Einbaudatum. Setting it raises CellValueChanged.
                    this.dataGridView1.Rows[this.dataGridView1.CurrentCell.RowIndex].Cells[5].Value = start;
                }
            }
            catch (Exception ex)
            {
                this.SaveError(ex.Message);
            }
        }

        private void expandbt_Click(object sender, EventArgs e)
        {
            // The button text doubles as the toggle state. Both literals must match the texts set
            // below, or the toggle stops switching.
            if (this.expandbt.Text == "Expandieren")
            {
                this.treeView1.ExpandAll();
                this.expandbt.Text = "Reduzieren";
                this.expandbt.ToolTipText = "Baum reduzieren";
            }
            else
            {
                this.treeView1.CollapseAll();
                this.expandbt.Text = "Expandieren";
                this.expandbt.ToolTipText = "Baum expandieren";
            }
        }

        private void Artikelsrcbt_Click(object sender, EventArgs e) // Artikelssuche
        {
            TreeNode treenode2;
            int intvar1;
            TreeNode treenode1;
            string strkeyword;
            // The row count is taken once; the catalogue table is not changed while the tree is
            // built.
            int treecount = this.dataSetArtikel.Tables[0].Rows.Count;
            // Emptying the tree first makes each call a complete rebuild from the catalogue.
            this.treeView1.Nodes.Clear();
            // Sorted keeps groups and articles alphabetical no matter what order the catalogue
            // rows come in.
            this.treeView1.Sorted = true;
            for (intvar1 = 0; intvar1 < treecount; ++intvar1)
            {
                // Column 1 is Artikel, upper-cased only for the comparison; the nodes show the
                // original text.
                string strvar = Convert.ToString(this.dataSetArtikel.Tables[0].Rows[intvar1][1]).ToUpper(); // Anzuzeigender Artikel
                // Upper-casing both sides makes the search case-insensitive.
                strkeyword = this.artikelsrc.Text.ToUpper();  // Suchwort
                // An empty term takes the else branch and lists every catalogue row.
                if (this.artikelsrc.Text.Length > 0)
                {
                    if (strvar.Contains(strkeyword))
                    {
                        // Column 3 of the catalogue row is used as the group key and column 1 as
                        // the article text. Groups are found only among top-level nodes.
                        treenode1 = this.Searchnode(Convert.ToString(this.dataSetArtikel.Tables[0].Rows[intvar1][3]), this.treeView1);
                        // An existing group gets the article as one more child; otherwise a new
                        // group node is created with the article as its first child.
                        if (treenode1 != null)
                        {
                            treenode2 = new TreeNode(this.dataSetArtikel.Tables[0].Rows[intvar1][1].ToString());
                            treenode2.ImageIndex = 1;
                            treenode2.SelectedImageIndex = 1;
                            treenode1.Nodes.Add(treenode2);
                        }
                        else
                        {
                            treenode1 = new TreeNode(this.dataSetArtikel.Tables[0].Rows[intvar1][3].ToString());
                            treenode2 = new TreeNode(this.dataSetArtikel.Tables[0].Rows[intvar1][1].ToString());
                            treenode2.ImageIndex = 1;
                            treenode2.SelectedImageIndex = 1;
                            treenode1.Nodes.Add(treenode2);
                            this.treeView1.Nodes.Add(treenode1);
                        }
                    }
                    // Runs once per catalogue row while a search term is set. It expands every
                    // group that now exists.
                    this.treeView1.ExpandAll();
                }
                else // Komplette Liste anzeigen.
                {
                    // Same grouping as the search branch, without the filter. Catalogue rows
                    // ("Pumpe A", Kategorie "Pumpen") and ("Filter X", Kategorie "Filter") give
                    // two groups, Filter and Pumpen, with one article each.
                    treenode1 = this.Searchnode(Convert.ToString(this.dataSetArtikel.Tables[0].Rows[intvar1][3]), this.treeView1);
                    if (treenode1 != null)
                    {
                        treenode2 = new TreeNode(this.dataSetArtikel.Tables[0].Rows[intvar1][1].ToString());
                        treenode2.ImageIndex = 1;
                        treenode2.SelectedImageIndex = 1;
                        treenode1.Nodes.Add(treenode2);
                    }
                    else
                    {
                        treenode1 = new TreeNode(this.dataSetArtikel.Tables[0].Rows[intvar1][3].ToString());
                        treenode2 = new TreeNode(this.dataSetArtikel.Tables[0].Rows[intvar1][1].ToString());
                        treenode2.ImageIndex = 1;
                        treenode2.SelectedImageIndex = 1;
                        treenode1.Nodes.Add(treenode2);
                        this.treeView1.Nodes.Add(treenode1);
                    }
                }
            }
            // Clearing the term makes the next click rebuild the full tree.
            this.artikelsrc.Text = "";
        }

        private void artikelsrc_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter applies the term typed in artikelsrc.
            if (e.KeyCode == Keys.Return)
                this.Artikelsrcbt_Click(sender, e);
            // PageDown clears the term and rebuilds the full tree.
            if (e.KeyCode != Keys.Next)
                return;
            // Clearing first makes the rebuild take the full-list branch.
            this.artikelsrc.Text = "";
            this.Artikelsrcbt_Click(sender, e);
        }

        private void reparaturauftragToolStripMenuItem_Click(object sender, EventArgs e)    //  ToolstripMenu
        {
            // The value set here is only stored on the repair form; its TopMost is forced on
            // below.
            if (this.topmost)
                this.repauftragform.topmost = true;
            else
                this.repauftragform.topmost = false;
            // The repair form always opens on top. Its topmost field mirrors this form's own
            // setting.
            this.repauftragform.TopMost = true;
            this.repauftragform.niederlassung = this.niederlassung;
            this.repauftragform.nlfax = this.nlfax;
            this.repauftragform.nlort = this.nlort;
            this.repauftragform.nlstrasse = this.nlstrasse;
            this.repauftragform.nltelefon = this.nltelefon;
            this.repauftragform.allekunden = false;
            this.repauftragform.hersteller.Text = "";
            this.repauftragform.artikelname.Text = "";
            this.repauftragform.snummer.Text = "";
            this.repauftragform.version.Text = "";
            this.repauftragform.seriennummer.Text = "";
            this.repauftragform.eindatum.Text = "";
            this.repauftragform.garantieb.Checked = false;
            this.repauftragform.austauschb.Checked = false;
            this.repauftragform.leihgeraetb.Checked = false;
            this.repauftragform.repnlb.Checked = false;
            this.repauftragform.repszb.Checked = false;
            this.repauftragform.repherstellerb.Checked = false;
            this.repauftragform.fehler.Text = "";
            this.repauftragform.repnummer.Text = "";
            this.repauftragform.leigeraettyp.Text = "";
            this.repauftragform.rephersteller.Text = "";
            // The customer block comes from this form's own customer fields, not from the selected
            // row's Kundenname.
            this.repauftragform.kunde.Text = this.kundenname;
            this.repauftragform.strasse.Text = this.strasse;
            this.repauftragform.ort.Text = this.ort;
            this.repauftragform.ansprechpartner.Text = this.ansprechpartner;
            this.repauftragform.telefon.Text = this.telefon;
            this.repauftragform.abgeschlossen.Checked = false;
            this.repauftragform.artikelname.Text = "";
            this.repauftragform.austauschb.Checked = false;
            // Every field is reset before the customer data and the selected row are filled in, so
            // nothing carries over from the last order.
            this.repauftragform.autragsdatum.Value = DateTime.Now;
            this.repauftragform.bearbeiter.Text = "";
            this.repauftragform.bemerkungen.Text = "";
            this.repauftragform.eindatum.Value = DateTime.Now;
            this.repauftragform.fehler.Text = "";
            this.repauftragform.garantieb.Checked = false;
            this.repauftragform.geraetankunde.Checked = false;
            this.repauftragform.geraetankundedatum.Value = DateTime.Now;
            this.repauftragform.geraetinslager.Checked = false;
            this.repauftragform.hersteller.Text = "";
            this.repauftragform.kosten.Text = "";
            this.repauftragform.kundennachricht.Checked = false;
            this.repauftragform.kundennachrichtdatum.Value = DateTime.Now;
            this.repauftragform.leigeraettyp.Text = "";
            this.repauftragform.leihgeraetb.Checked = false;
            this.repauftragform.leihgeraetzurueck.Checked = false;
            this.repauftragform.rephersteller.Text = "";
            this.repauftragform.repherstellerb.Checked = false;
            this.repauftragform.repnlb.Checked = false;
            this.repauftragform.repnummer.Text = "";
            this.repauftragform.repszb.Checked = false;
            this.repauftragform.seriennummer.Text = "";
            this.repauftragform.snummer.Text = "";
            this.repauftragform.versandam.Value = DateTime.Now;
            this.repauftragform.versandpost.Checked = false;
            this.repauftragform.versandups.Checked = false;
            this.repauftragform.verschrottet.Checked = false;
            this.repauftragform.version.Text = "";
            // The order date is re-enabled each time, so it can be edited on a new order.
            this.repauftragform.autragsdatum.Enabled = true;
            // Takes Artikel, Seriennummer and Einbaudatum (grid cells 2, 4, 5) from the first
            // selected row. Setting eindatum.Text here overrides the Now set above.
            if (this.dataGridView1.Rows.GetRowCount(DataGridViewElementStates.Selected) > 0)
            {
                // SelectedRows[0] is the first entry of the selection collection; cells 2 and 4
                // are Artikel and Seriennummer.
                this.repauftragform.artikelname.Text = this.dataGridView1.Rows[this.dataGridView1.SelectedRows[0].Index].Cells[2].Value.ToString();
                this.repauftragform.seriennummer.Text = this.dataGridView1.Rows[this.dataGridView1.SelectedRows[0].Index].Cells[4].Value.ToString();
                // As short date: Mono's DateTimePicker takes only its own format as Text.
                this.repauftragform.eindatum.Text = string.Format("{0:d}", this.dataGridView1.Rows[this.dataGridView1.SelectedRows[0].Index].Cells[5].Value);
            }
            // The repair form gets the local connection as its main one and this form's server
            // connection as the sync target.
            this.repauftragform.verbindungsstr = this.verbindungsstrlocal;
            this.repauftragform.verbindungsstrsync = this.verbindungsstr;
            this.repauftragform.usesqlserversync = true; // immer synchronisieren.
            // Modal: the handler returns only after the repair form closes.
            this.repauftragform.ShowDialog();
        }

        private void artikellisteDruckenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The form's TopMost is switched off so the preview window is not hidden behind it.
            // TopMost comes back only when the topmost field is set.
            this.TopMost = false;
            // A null printer name selects the system default printer (under Mono, Module1.vorschau names it).
            this.printArtikelliste.PrinterSettings.PrinterName = null;
            // The form title becomes the print job's name, so the preview and the spooler show
            // either the customer title or "Artikelliste alle Kunden".
            this.printArtikelliste.DocumentName = this.Text;
            // The preview opens maximized; its document is printArtikelliste, which is drawn by
            // printArtikelliste_PrintPage.
            this.printPreviewArtikelliste.WindowState = FormWindowState.Maximized;
            Module1.vorschau(this.printPreviewArtikelliste);
            if (!this.topmost)
                return;
            this.TopMost = true;
        }

        private void printArtikelliste_PrintPage(object sender, PrintPageEventArgs e)
        {
            Module1.druckseite(sender, e);
            int intvar;
            // Rows start at y = 92 and move down 15 points each, so row n is drawn at 92 + 15n
            // (the tenth row at 227). Only one page is produced.
            int intlines = 92;
            bool selrows = true;
            // Selected rows take priority; displayed rows are used only when nothing is selected.
            this.marketartikelint = this.dataGridView1.Rows.GetRowCount(DataGridViewElementStates.Selected); // Anzahl markierter Rows
            if (this.marketartikelint < 1)
            {
                // With no selection, the displayed row count minus one is printed from row 0 down.
                // If the grid is scrolled, these are still the top rows, not the visible ones.
                this.marketartikelint = this.dataGridView1.Rows.GetRowCount(DataGridViewElementStates.Displayed) - 1; // 1ZA
                selrows = false;
            }
            // The fonts are created for each page and disposed at the end of the handler.
            Font fontTabellenz = new Font("Arial", 11f);
            Font fontTabellenk = new Font("Arial", 11f, FontStyle.Bold);
            Font fonttextk = new Font("Arial", 5f);
            Font fonttextg = new Font("Arial", 17f);
            // Draws the form title in red at the top and four column headings at y = 70. The row
            // values below use the same x positions: 25, 425, 545 and 720.
            e.Graphics.DrawString(this.Text, fonttextg, Brushes.Red, 125f, 10f); // Titel
            e.Graphics.DrawString("Artikelbezeichnung", fontTabellenk, Brushes.Black, 25f, 70f);     // Spaltenüberschriften
            e.Graphics.DrawString("Artikelnummer", fontTabellenk, Brushes.Black, 425f, 70f);
            e.Graphics.DrawString("Seriennummer", fontTabellenk, Brushes.Black, 545f, 70f);
            e.Graphics.DrawString("Liefertermin", fontTabellenk, Brushes.Black, 720f, 70f);
            if (selrows)
            { // Markierte Rows
                // Goes through SelectedRows in that collection's own order.
                for (intvar = 0; intvar < this.marketartikelint; ++intvar)
                {
                    // Value.ToString throws if a selected cell holds no value, for example on the
                    // blank new row.
                    e.Graphics.DrawString(this.dataGridView1.Rows[this.dataGridView1.SelectedRows[intvar].Index].Cells[2].Value.ToString(), fontTabellenz, Brushes.Black, 25f, intlines);
                    // Cell 3 is Artikelnummer, cell 4 Seriennummer and cell 5 Einbaudatum, each
                    // printed under its matching heading.
                    e.Graphics.DrawString(this.dataGridView1.Rows[this.dataGridView1.SelectedRows[intvar].Index].Cells[3].Value.ToString(), fontTabellenz, Brushes.Black, 425f, intlines);
                    e.Graphics.DrawString(this.dataGridView1.Rows[this.dataGridView1.SelectedRows[intvar].Index].Cells[4].Value.ToString(), fontTabellenz, Brushes.Black, 545f, intlines);
                    // Removes the midnight time text so a date stored without a time prints as the
                    // date alone. Values with any other time keep their time part.
                    e.Graphics.DrawString(this.dataGridView1.Rows[this.dataGridView1.SelectedRows[intvar].Index].Cells[5].Value.ToString().Replace(" 00:00:00", ""), fontTabellenz, Brushes.Black, 720f, intlines);
                    intlines += 15;
                }
            }
            else
            {
                // Prints the first marketartikelint grid rows, starting at row 0, in the grid's
                // current order.
                for (intvar = 0; intvar < this.marketartikelint; ++intvar)
                {
                    e.Graphics.DrawString(this.dataGridView1.Rows[intvar].Cells[2].Value.ToString(), fontTabellenz, Brushes.Black, 25f, intlines);
                    e.Graphics.DrawString(this.dataGridView1.Rows[intvar].Cells[3].Value.ToString(), fontTabellenz, Brushes.Black, 425f, intlines);
                    e.Graphics.DrawString(this.dataGridView1.Rows[intvar].Cells[4].Value.ToString(), fontTabellenz, Brushes.Black, 545f, intlines);
                    e.Graphics.DrawString(this.dataGridView1.Rows[intvar].Cells[5].Value.ToString().Replace(" 00:00:00", ""), fontTabellenz, Brushes.Black, 720f, intlines);
                    intlines += 15;
                }
            }
            fontTabellenz.Dispose(); fontTabellenk.Dispose(); fonttextk.Dispose(); fonttextg.Dispose();
        }

        private void druckenToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void artikellisteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the preview, this path sends the page straight to the printer chosen in the
            // dialog and leaves TopMost unchanged.
            this.printArtikelliste.DocumentName = this.Text;
            this.printDialog1.Document = this.printArtikelliste;
            if (this.printDialog1.ShowDialog() != DialogResult.OK)
                return;
            // Print raises PrintPage, so the same handler draws the page as in the preview.
            this.printArtikelliste.Print();
        }

        private void lieferscheinDruckenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TopMost is handled as for the article list preview: off while the preview is open,
            // and back on only when the topmost field is set.
            this.TopMost = false;
            this.printlieferschein.PrinterSettings.PrinterName = null;
            // The delivery note title is the form title without its "Artikelliste " prefix.
            this.printlieferschein.DocumentName = this.Text.Replace("Artikelliste ", "");
            this.printPreviewDialoglieferschein.WindowState = FormWindowState.Maximized;
            Module1.vorschau(this.printPreviewDialoglieferschein);
            if (!this.topmost)
                return;
            this.TopMost = true;
        }

        private void printlieferschein_PrintPage(object sender, PrintPageEventArgs e)
        {
            Module1.druckseite(sender, e);
            int intlines; // Ausgabezeile
            int introwcount; // Zeilenanzahl.
            bool selrows;
            string strvar;
            // appdatadir must end with a path separator, because the file name is appended
            // directly. A missing image throws here, and nothing in this method catches it.
            Image imgLieferschein = Image.FromFile(this.appdatadir + "lieferscheinkunde.jpg");
            System.Drawing.Point point = new System.Drawing.Point(0, 0);
            // The image is drawn at the page origin at its own size as the page background, and
            // all text is drawn over it. It is loaded fresh for each page and disposed at once.
            e.Graphics.DrawImage(imgLieferschein, point);
            imgLieferschein.Dispose();
            // Article rows begin at y = 400, below the recipient and title block.
            intlines = 400; // Startzeile
            selrows = true;
            this.marketartikelint = this.dataGridView1.Rows.GetRowCount(DataGridViewElementStates.Selected);
            if (this.marketartikelint < 1)
            {
                // With no selection, the count is the displayed rows minus one, printed from row
                // 0.
                this.marketartikelint = this.dataGridView1.Rows.GetRowCount(DataGridViewElementStates.Displayed) - 1; // 1ZA
                selrows = false;
            }
            // The delivery note has a fixed single layout. HasMorePages is never set, so only one
            // page is ever produced. This message box appears every time the page is rendered, in
            // preview and in print.
            if (this.marketartikelint > 24)	// Bei mehr wie 24 Zeilen wird nur erste Seite gedruckt.
            {
                MessageBox.Show("Mehr wie 24 Artikel.\nEs werden nur die ersten 24 dargestellt", "Achtung!", MessageBoxButtons.OK,
                  MessageBoxIcon.Asterisk);
                this.marketartikelint = 24;
            }
            // Schriftarten für Druck setzen
            Font fontTabellenz = new Font("Arial", 11f);
            Font fontTabellenk = new Font("Arial", 11f, FontStyle.Bold);
            Font fonttextk = new Font("Arial", 5f);
            Font fonttextg = new Font("Arial", 17f);
            // Schriften für Druck setzen
            e.Graphics.DrawString("Niederlassung " + this.niederlassung, fonttextk, Brushes.Black, 76f, 60f); // Kopfzeilen Niederlassung
            e.Graphics.DrawString(this.nlstrasse, fonttextk, Brushes.Black, 76f, 70f);
            e.Graphics.DrawString(this.nlort, fonttextk, Brushes.Black, 76f, 80f);
            e.Graphics.DrawString("Fon: " + this.nltelefon, fonttextk, Brushes.Black, 76f, 90f);
            e.Graphics.DrawString("Fax: " + this.nlfax, fonttextk, Brushes.Black, 76f, 100f);
            // The title uses the same prefix removal as DocumentName, so both read the same. The
            // street sits at y = 230, above the place at 290.
            e.Graphics.DrawString(this.Text.Replace("Artikelliste ", ""), fonttextg, Brushes.Black, 300f, 180f); // Titel auf Lieferschein
            e.Graphics.DrawString(this.ort, fontTabellenk, Brushes.Black, 300f, 290f); // Empfängerort
            e.Graphics.DrawString(this.strasse, fontTabellenk, Brushes.Black, 300f, 230f); // Straße
            if (selrows)
            {
                for (introwcount = 0; introwcount < this.marketartikelint; ++introwcount)
                {
                    // Names longer than 34 characters are cut to 30. Names of 31 to 34 characters
                    // stay whole. For example, a 40-character name prints as 30 characters and a
                    // 33-character name prints unchanged.
                    strvar = this.dataGridView1.Rows[this.dataGridView1.SelectedRows[introwcount].Index].Cells[2].Value.ToString();	// Artikelbez. kürzen bis 30 Zeichen
                    if (strvar.Length > 34)
                        strvar = strvar.Remove(30, strvar.Length - 30);
                    // On the delivery note, the columns run name (x 125), count (400), serial
                    // number (475) and article number (645), which is a different order from the
                    // grid's.
                    e.Graphics.DrawString(strvar, fontTabellenz, Brushes.Black, 125f, intlines); // Artikelbez.
                    e.Graphics.DrawString(this.dataGridView1.Rows[this.dataGridView1.SelectedRows[introwcount].Index].Cells[3].Value.ToString(), fontTabellenz, Brushes.Black, 645f, intlines); // Artikelnr.
                    e.Graphics.DrawString(this.dataGridView1.Rows[this.dataGridView1.SelectedRows[introwcount].Index].Cells[4].Value.ToString(), fontTabellenz, Brushes.Black, 475f, intlines); // Seriennr.
                    // The count column always prints 1. The row's Anzahl value is not read.
                    e.Graphics.DrawString(@"1", fontTabellenz, Brushes.Black, 400f, intlines); // Anzahl
                    intlines = intlines + 22;
                    // Adds 5 extra points after the twelfth row, so rows 0 to 11 sit at 400 to 642
                    // and row 12 at 400 + 12*22 + 5 = 669. Row 23, the last allowed, lands at 911.
                    if (introwcount == 11)
                        intlines += 5;
                }
            }
            else
            {
                // Same layout as the selected-row branch, taken from grid rows 0 upward.
                for (introwcount = 0; introwcount < this.marketartikelint; ++introwcount)
                {
                    strvar = this.dataGridView1.Rows[introwcount].Cells[2].Value.ToString();	// Artikelbez. kürzen bis 30 Zeichen
                    if (strvar.Length > 34)
                        strvar = strvar.Remove(30, strvar.Length - 30);
                    e.Graphics.DrawString(strvar, fontTabellenz, Brushes.Black, 125f, intlines); // Artikelbez.
                    e.Graphics.DrawString(this.dataGridView1.Rows[introwcount].Cells[3].Value.ToString(), fontTabellenz, Brushes.Black, 645f, intlines); // Artikelnr.
                    e.Graphics.DrawString(this.dataGridView1.Rows[introwcount].Cells[4].Value.ToString(), fontTabellenz, Brushes.Black, 475f, intlines); // Seriennr.
                    e.Graphics.DrawString(@"1", fontTabellenz, Brushes.Black, 400f, intlines); // Anzahl
                    // Here the extra 5 points are added before the 22, yet the positions match the
                    // selected branch: row 12 lands at 400 + 11*22 + 5 + 22 = 669.
                    if (introwcount == 11)
                        intlines += 5;
                    intlines += 22;
                }
            }
            fontTabellenz.Dispose(); fontTabellenk.Dispose(); fonttextk.Dispose(); fonttextg.Dispose();
        }

        private void lieferscheinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Dialog path for the delivery note, with the same document name as the preview.
            this.printlieferschein.DocumentName = this.Text.Replace("Artikelliste ", "");
            this.printDialog1.Document = this.printlieferschein;
            if (this.printDialog1.ShowDialog() != DialogResult.OK)
                return;
            // Print raises PrintPage and draws the same page, including the 24-row message when
            // the count exceeds it.
            this.printlieferschein.Print();
        }

        /// <summary>
        /// Disposes the designer components first. The finally makes sure base.Dispose runs even if
        /// that fails.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components are released only when disposing is true; the finalizer path goes
            // straight to the base.
            if (disposing)
            {
                try
                {
                    this.pk();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }

}

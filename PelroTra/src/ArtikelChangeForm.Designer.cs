namespace PelroTra
{
    partial class ArtikelChangeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.label1 = new System.Windows.Forms.Label();
            this.suchtext = new System.Windows.Forms.TextBox();
            this.suchen = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnArtikel = new System.Windows.Forms.ColumnHeader();
            this.columnArtikelnummer = new System.Windows.Forms.ColumnHeader();
            this.columnKategorie = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.artikel = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.artikelnummer = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.kategorie = new System.Windows.Forms.ComboBox();
            this.neu = new System.Windows.Forms.Button();
            this.hinzufuegen = new System.Windows.Forms.Button();
            this.aendern = new System.Windows.Forms.Button();
            this.loeschen = new System.Windows.Forms.Button();
            this.schliessen = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Suchen:";
            // 
            // suchtext
            // 
            this.suchtext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.suchtext.Location = new System.Drawing.Point(110, 12);
            this.suchtext.Name = "suchtext";
            this.suchtext.Size = new System.Drawing.Size(412, 20);
            this.suchtext.TabIndex = 1;
            this.suchtext.KeyDown += new System.Windows.Forms.KeyEventHandler(this.suchtext_KeyDown);
            // 
            // suchen
            // 
            this.suchen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.suchen.Location = new System.Drawing.Point(528, 10);
            this.suchen.Name = "suchen";
            this.suchen.Size = new System.Drawing.Size(100, 24);
            this.suchen.TabIndex = 2;
            this.suchen.Text = "Suchen";
            this.suchen.Click += new System.EventHandler(this.suchen_Click);
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnArtikel,
            this.columnArtikelnummer,
            this.columnKategorie});
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(12, 40);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(616, 260);
            this.listView1.TabIndex = 3;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnArtikel
            // 
            this.columnArtikel.Text = "Artikel";
            this.columnArtikel.Width = 300;
            // 
            // columnArtikelnummer
            // 
            this.columnArtikelnummer.Text = "Artikelnummer";
            this.columnArtikelnummer.Width = 130;
            // 
            // columnKategorie
            // 
            this.columnKategorie.Text = "Kategorie";
            this.columnKategorie.Width = 160;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 312);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Artikel:";
            // 
            // artikel
            // 
            this.artikel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.artikel.Location = new System.Drawing.Point(110, 309);
            this.artikel.Name = "artikel";
            this.artikel.Size = new System.Drawing.Size(518, 20);
            this.artikel.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 338);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Artikelnummer:";
            // 
            // artikelnummer
            // 
            this.artikelnummer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.artikelnummer.Location = new System.Drawing.Point(110, 335);
            this.artikelnummer.Name = "artikelnummer";
            this.artikelnummer.Size = new System.Drawing.Size(200, 20);
            this.artikelnummer.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 364);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Kategorie:";
            // 
            // kategorie
            // 
            this.kategorie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.kategorie.FormattingEnabled = true;
            this.kategorie.Location = new System.Drawing.Point(110, 361);
            this.kategorie.Name = "kategorie";
            this.kategorie.Size = new System.Drawing.Size(200, 21);
            this.kategorie.Sorted = true;
            this.kategorie.TabIndex = 9;
            // 
            // neu
            // 
            this.neu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.neu.Location = new System.Drawing.Point(12, 395);
            this.neu.Name = "neu";
            this.neu.Size = new System.Drawing.Size(100, 25);
            this.neu.TabIndex = 10;
            this.neu.Text = "Neu";
            this.neu.Click += new System.EventHandler(this.neu_Click);
            // 
            // hinzufuegen
            // 
            this.hinzufuegen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.hinzufuegen.Location = new System.Drawing.Point(118, 395);
            this.hinzufuegen.Name = "hinzufuegen";
            this.hinzufuegen.Size = new System.Drawing.Size(100, 25);
            this.hinzufuegen.TabIndex = 11;
            this.hinzufuegen.Text = "Hinzufügen";
            this.hinzufuegen.Click += new System.EventHandler(this.hinzufuegen_Click);
            // 
            // aendern
            // 
            this.aendern.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.aendern.Location = new System.Drawing.Point(224, 395);
            this.aendern.Name = "aendern";
            this.aendern.Size = new System.Drawing.Size(100, 25);
            this.aendern.TabIndex = 12;
            this.aendern.Text = "Ändern";
            this.aendern.Click += new System.EventHandler(this.aendern_Click);
            // 
            // loeschen
            // 
            this.loeschen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.loeschen.Location = new System.Drawing.Point(330, 395);
            this.loeschen.Name = "loeschen";
            this.loeschen.Size = new System.Drawing.Size(100, 25);
            this.loeschen.TabIndex = 13;
            this.loeschen.Text = "Löschen";
            this.loeschen.Click += new System.EventHandler(this.loeschen_Click);
            // 
            // schliessen
            // 
            this.schliessen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.schliessen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.schliessen.Location = new System.Drawing.Point(528, 395);
            this.schliessen.Name = "schliessen";
            this.schliessen.Size = new System.Drawing.Size(100, 25);
            this.schliessen.TabIndex = 14;
            this.schliessen.Text = "Schließen";
            // 
            // status
            // 
            this.status.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.status.AutoEllipsis = true;
            this.status.Location = new System.Drawing.Point(12, 428);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(616, 16);
            this.status.TabIndex = 15;
            // 
            // ArtikelChangeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.schliessen;
            this.ClientSize = new System.Drawing.Size(640, 450);
            this.Controls.Add(this.status);
            this.Controls.Add(this.schliessen);
            this.Controls.Add(this.loeschen);
            this.Controls.Add(this.aendern);
            this.Controls.Add(this.hinzufuegen);
            this.Controls.Add(this.neu);
            this.Controls.Add(this.kategorie);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.artikelnummer);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.artikel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.suchen);
            this.Controls.Add(this.suchtext);
            this.Controls.Add(this.label1);
            this.MinimizeBox = false;
            this.Name = "ArtikelChangeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Artikelliste bearbeiten (online)";
            this.Shown += new System.EventHandler(this.ArtikelChangeForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox suchtext;
        private System.Windows.Forms.Button suchen;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnArtikel;
        private System.Windows.Forms.ColumnHeader columnArtikelnummer;
        private System.Windows.Forms.ColumnHeader columnKategorie;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox artikel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox artikelnummer;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox kategorie;
        private System.Windows.Forms.Button neu;
        private System.Windows.Forms.Button hinzufuegen;
        private System.Windows.Forms.Button aendern;
        private System.Windows.Forms.Button loeschen;
        private System.Windows.Forms.Button schliessen;
        private System.Windows.Forms.Label status;
    }
}

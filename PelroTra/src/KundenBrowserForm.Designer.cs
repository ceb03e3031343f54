namespace PelroTra
{
    partial class KundenBrowserForm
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
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnKunde = new System.Windows.Forms.ColumnHeader();
            this.columnKdnr = new System.Windows.Forms.ColumnHeader();
            this.columnPlz = new System.Windows.Forms.ColumnHeader();
            this.columnOrt = new System.Windows.Forms.ColumnHeader();
            this.columnAnsprechpartner = new System.Windows.Forms.ColumnHeader();
            this.anzahl = new System.Windows.Forms.Label();
            this.ok = new System.Windows.Forms.Button();
            this.abbrechen = new System.Windows.Forms.Button();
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
            this.suchtext.Location = new System.Drawing.Point(70, 12);
            this.suchtext.Name = "suchtext";
            this.suchtext.Size = new System.Drawing.Size(552, 20);
            this.suchtext.TabIndex = 1;
            this.suchtext.TextChanged += new System.EventHandler(this.suchtext_TextChanged);
            this.suchtext.KeyDown += new System.Windows.Forms.KeyEventHandler(this.suchtext_KeyDown);
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnKunde,
            this.columnKdnr,
            this.columnPlz,
            this.columnOrt,
            this.columnAnsprechpartner});
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(12, 40);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(610, 330);
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.ok_Click);
            // 
            // columnKunde
            // 
            this.columnKunde.Text = "Kunde";
            this.columnKunde.Width = 220;
            // 
            // columnKdnr
            // 
            this.columnKdnr.Text = "Kd.-Nr.";
            this.columnKdnr.Width = 70;
            // 
            // columnPlz
            // 
            this.columnPlz.Text = "PLZ";
            this.columnPlz.Width = 50;
            // 
            // columnOrt
            // 
            this.columnOrt.Text = "Ort";
            this.columnOrt.Width = 120;
            // 
            // columnAnsprechpartner
            // 
            this.columnAnsprechpartner.Text = "Ansprechpartner";
            this.columnAnsprechpartner.Width = 130;
            // 
            // anzahl
            // 
            this.anzahl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.anzahl.AutoSize = true;
            this.anzahl.Location = new System.Drawing.Point(12, 384);
            this.anzahl.Name = "anzahl";
            this.anzahl.Size = new System.Drawing.Size(0, 13);
            this.anzahl.TabIndex = 3;
            // 
            // ok
            // 
            this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ok.Location = new System.Drawing.Point(416, 378);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(100, 25);
            this.ok.TabIndex = 4;
            this.ok.Text = "Übernehmen";
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // abbrechen
            // 
            this.abbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.abbrechen.Location = new System.Drawing.Point(522, 378);
            this.abbrechen.Name = "abbrechen";
            this.abbrechen.Size = new System.Drawing.Size(100, 25);
            this.abbrechen.TabIndex = 5;
            this.abbrechen.Text = "Abbrechen";
            this.abbrechen.Click += new System.EventHandler(this.abbrechen_Click);
            // 
            // KundenBrowserForm
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.abbrechen;
            this.ClientSize = new System.Drawing.Size(634, 412);
            this.Controls.Add(this.abbrechen);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.anzahl);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.suchtext);
            this.Controls.Add(this.label1);
            this.MinimizeBox = false;
            this.Name = "KundenBrowserForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kunden";
            this.Shown += new System.EventHandler(this.KundenBrowserForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox suchtext;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnKunde;
        private System.Windows.Forms.ColumnHeader columnKdnr;
        private System.Windows.Forms.ColumnHeader columnPlz;
        private System.Windows.Forms.ColumnHeader columnOrt;
        private System.Windows.Forms.ColumnHeader columnAnsprechpartner;
        private System.Windows.Forms.Label anzahl;
        private System.Windows.Forms.Button ok;
        private System.Windows.Forms.Button abbrechen;
    }
}

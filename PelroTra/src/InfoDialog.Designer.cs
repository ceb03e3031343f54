namespace PelroTra
{
    partial class InfoDialog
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
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.versionsinfo = new System.Windows.Forms.TextBox();
            this.srvver = new System.Windows.Forms.TextBox();
            this.lizenzkey = new System.Windows.Forms.TextBox();
            this.lockids = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.changelog = new System.Windows.Forms.TextBox();
            this.news = new System.Windows.Forms.TextBox();
            this.buttonok = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Version:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Version auf Server:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Lizenz:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Locking-ID:";
            // 
            // versionsinfo
            // 
            this.versionsinfo.Location = new System.Drawing.Point(120, 12);
            this.versionsinfo.Name = "versionsinfo";
            this.versionsinfo.ReadOnly = true;
            this.versionsinfo.Size = new System.Drawing.Size(352, 20);
            this.versionsinfo.TabIndex = 1;
            // 
            // srvver
            // 
            this.srvver.Location = new System.Drawing.Point(120, 38);
            this.srvver.Name = "srvver";
            this.srvver.ReadOnly = true;
            this.srvver.Size = new System.Drawing.Size(352, 20);
            this.srvver.TabIndex = 3;
            // 
            // lizenzkey
            // 
            this.lizenzkey.Location = new System.Drawing.Point(120, 64);
            this.lizenzkey.Name = "lizenzkey";
            this.lizenzkey.Size = new System.Drawing.Size(352, 20);
            this.lizenzkey.TabIndex = 5;
            // 
            // lockids
            // 
            this.lockids.Location = new System.Drawing.Point(120, 90);
            this.lockids.Name = "lockids";
            this.lockids.ReadOnly = true;
            this.lockids.Size = new System.Drawing.Size(352, 20);
            this.lockids.TabIndex = 7;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 120);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(460, 250);
            this.tabControl1.TabIndex = 8;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.changelog);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(452, 224);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Änderungen";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.news);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(452, 224);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "News";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // changelog
            // 
            this.changelog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.changelog.Multiline = true;
            this.changelog.Name = "changelog";
            this.changelog.ReadOnly = true;
            this.changelog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.changelog.TabIndex = 0;
            this.changelog.WordWrap = false;
            // 
            // news
            // 
            this.news.Dock = System.Windows.Forms.DockStyle.Fill;
            this.news.Multiline = true;
            this.news.Name = "news";
            this.news.ReadOnly = true;
            this.news.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.news.TabIndex = 0;
            // 
            // buttonok
            // 
            this.buttonok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonok.Location = new System.Drawing.Point(397, 378);
            this.buttonok.Name = "buttonok";
            this.buttonok.Size = new System.Drawing.Size(75, 23);
            this.buttonok.TabIndex = 9;
            this.buttonok.Text = "OK";
            this.buttonok.UseVisualStyleBackColor = true;
            this.buttonok.Click += new System.EventHandler(this.buttonok_Click);
            // 
            // InfoDialog
            // 
            this.AcceptButton = this.buttonok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonok;
            this.ClientSize = new System.Drawing.Size(484, 411);
            this.Controls.Add(this.buttonok);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.lockids);
            this.Controls.Add(this.lizenzkey);
            this.Controls.Add(this.srvver);
            this.Controls.Add(this.versionsinfo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InfoDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Info";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InfoDialog_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button buttonok;
    }
}

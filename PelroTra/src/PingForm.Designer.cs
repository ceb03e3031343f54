namespace PelroTra
{
    partial class PingForm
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
            this.components = new System.ComponentModel.Container();
            this.antworten = new System.Windows.Forms.ListBox();
            this.statistik = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // antworten
            // 
            this.antworten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.antworten.FormattingEnabled = true;
            this.antworten.IntegralHeight = false;
            this.antworten.Location = new System.Drawing.Point(0, 0);
            this.antworten.Name = "antworten";
            this.antworten.Size = new System.Drawing.Size(384, 188);
            this.antworten.TabIndex = 0;
            // 
            // statistik
            // 
            this.statistik.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statistik.Location = new System.Drawing.Point(0, 188);
            this.statistik.Name = "statistik";
            this.statistik.Size = new System.Drawing.Size(384, 18);
            this.statistik.TabIndex = 1;
            this.statistik.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // PingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 206);
            this.Controls.Add(this.antworten);
            this.Controls.Add(this.statistik);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "PingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Ping";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PingForm_FormClosed);
            this.Shown += new System.EventHandler(this.PingForm_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox antworten;
        private System.Windows.Forms.Label statistik;
        private System.Windows.Forms.Timer timer1;
    }
}

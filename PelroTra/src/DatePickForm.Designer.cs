namespace PelroTra
{
    partial class DatePickForm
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
            this.monthCalendareinbaudatum = new System.Windows.Forms.MonthCalendar();
            this.SuspendLayout();
            // 
            // monthCalendareinbaudatum
            // 
            // Arial: unter Mono zeichnet MonthCalendar mit der Standardschrift (DejaVu) keine Tage.
            this.monthCalendareinbaudatum.Font = new System.Drawing.Font("Arial", 8.25F);
            this.monthCalendareinbaudatum.Location = new System.Drawing.Point(0, 0);
            this.monthCalendareinbaudatum.MaxSelectionCount = 1;
            this.monthCalendareinbaudatum.Name = "monthCalendareinbaudatum";
            this.monthCalendareinbaudatum.TabIndex = 0;
            this.monthCalendareinbaudatum.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendareinbaudatum_DateSelected);
            // 
            // DatePickForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(227, 162);
            this.Controls.Add(this.monthCalendareinbaudatum);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatePickForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Einbaudatum";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DatePickForm_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

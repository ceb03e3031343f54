using System;
using System.Windows.Forms;

namespace PelroTra
{
    /// <summary>
    /// Mailvorschau und Empfänger. OK = senden (das Senden macht Form1).
    /// </summary>
    public partial class emailform : System.Windows.Forms.Form
    {
        public string htmlcode;   // Mailtext als HTML
        public bool ontop;

        public emailform()
        {
            InitializeComponent();
        }

        private void emailform_Shown(object sender, EventArgs e)
        {
            this.TopMost = ontop;
            if (KundendatenDrucken.browserok())
            {
                textanzeige.Visible = false;
                webBrowser1.Visible = true;
                webBrowser1.DocumentText = htmlcode;
            }
            else
            {
                webBrowser1.Visible = false;
                textanzeige.Visible = true;
                textanzeige.Text = KundendatenDrucken.htmlzutext(htmlcode);
            }
            emailadr.Focus();
        }
    }
}

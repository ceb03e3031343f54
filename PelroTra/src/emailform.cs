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
            KundendatenDrucken.zeigehtml(webBrowser1, textanzeige, htmlcode);
            emailadr.Focus();
        }
    }
}

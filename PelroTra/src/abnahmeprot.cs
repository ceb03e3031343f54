using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace PelroTra
{
    /// <summary>
    /// Abnahmeprotokoll für den aktuellen Kunden ausfüllen und drucken.
    /// Liegt APPdataIPKonfig + "abnahmeprotokoll.jpg" vor, wird es als Seitenhintergrund gedruckt.
    /// </summary>
    public partial class abnahmeprot : System.Windows.Forms.Form
    {
        public string APPdataIPKonfig;  // Ausführungsverzeichnis (Vorlage)
        public string Kundenname;
        public string strasse;
        public string ort;              // PLZ und Ort
        public string ansprechpartner;
        public string telefon;
        public string niederlassung;
        public string bearbeiter;       // Techniker

        private string letzterkunde;

        public abnahmeprot()
        {
            InitializeComponent();
        }

        private void abnahmeprot_Shown(object sender, EventArgs e)
        {
            // Haken und Bemerkungen bleiben nur für denselben Kunden stehen.
            if (Kundenname != letzterkunde)
            {
                for (int i = 0; i < pruefpunkte.Items.Count; i++) pruefpunkte.SetItemChecked(i, false);
                bemerkungen.Text = "";
                anlage.Text = "";
                datum.Value = DateTime.Today;
                letzterkunde = Kundenname;
            }
            kunde.Text = Kundenname;
            strassetext.Text = strasse;
            orttext.Text = ort;
            ansprechpartnertext.Text = ansprechpartner;
            telefontext.Text = telefon;
            niederlassungtext.Text = niederlassung;
            bearbeitertext.Text = bearbeiter;
            status.Text = "";
        }

        private void druckvorschau_Click(object sender, EventArgs e)
        {
            bool top = this.TopMost;
            this.TopMost = false;
            printDocument1.DocumentName = "Abnahmeprotokoll " + kunde.Text;
            printPreviewDialog1.WindowState = FormWindowState.Maximized;
            Module1.vorschau(printPreviewDialog1);
            this.TopMost = top;
        }

        private void drucken_Click(object sender, EventArgs e)
        {
            printDocument1.DocumentName = "Abnahmeprotokoll " + kunde.Text;
            printDialog1.Document = printDocument1;
            if (printDialog1.ShowDialog() != DialogResult.OK) return;
            try
            {
                printDocument1.Print();
                status.Text = "Gedruckt";
            }
            catch (Exception ex)
            {
                status.Text = ex.Message;
                Module1.log("Abnahmeprotokoll drucken: " + ex.Message);
            }
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            Module1.druckseite(sender, e);
            Graphics g = e.Graphics;
            string vorlage = (APPdataIPKonfig ?? "") + "abnahmeprotokoll.jpg";
            if (APPdataIPKonfig != null && File.Exists(vorlage))
            {
                using (Image bild = Image.FromFile(vorlage))
                    g.DrawImage(bild, e.PageBounds);
            }
            Font ftitel = new Font("Arial", 18f, FontStyle.Bold);
            Font fk = new Font("Arial", 10f, FontStyle.Bold);
            Font fz = new Font("Arial", 10f);
            float l = e.MarginBounds.Left, r = e.MarginBounds.Right, w = e.MarginBounds.Width;
            float y = e.MarginBounds.Top, h = fz.GetHeight(g) + 4;
            g.DrawString("Abnahmeprotokoll", ftitel, Brushes.Black, l, y);
            StringFormat rechts = new StringFormat();
            rechts.Alignment = StringAlignment.Far;
            g.DrawString(niederlassungtext.Text, fk, Brushes.Black, r, y, rechts);
            y += ftitel.GetHeight(g) + 20;
            string[,] felder = {
                { "Kunde:", kunde.Text }, { "Straße:", strassetext.Text }, { "Ort:", orttext.Text },
                { "Ansprechpartner:", ansprechpartnertext.Text }, { "Telefon:", telefontext.Text },
                { "Anlage:", anlage.Text }, { "Techniker:", bearbeitertext.Text }, { "Datum:", datum.Value.ToString("dd.MM.yyyy") } };
            for (int i = 0; i < felder.GetLength(0); i++)
            {
                g.DrawString(felder[i, 0], fk, Brushes.Black, l, y);
                g.DrawString(felder[i, 1], fz, Brushes.Black, l + 140, y);
                y += h;
            }
            y += 15;
            g.DrawString("Prüfpunkte", fk, Brushes.Black, l, y);
            y += h + 4;
            for (int i = 0; i < pruefpunkte.Items.Count; i++)
            {
                g.DrawRectangle(Pens.Black, l, y + 2, 11, 11);
                if (pruefpunkte.GetItemChecked(i))
                {
                    g.DrawLine(Pens.Black, l, y + 2, l + 11, y + 13);
                    g.DrawLine(Pens.Black, l + 11, y + 2, l, y + 13);
                }
                g.DrawString(pruefpunkte.Items[i].ToString(), fz, Brushes.Black, l + 20, y);
                y += h + 2;
            }
            y += 15;
            g.DrawString("Bemerkungen", fk, Brushes.Black, l, y);
            y += h + 2;
            float unten = e.MarginBounds.Bottom - 70;
            g.DrawRectangle(Pens.Black, l, y, w, Math.Max(40f, unten - y - 20));
            g.DrawString(bemerkungen.Text, fz, Brushes.Black, new RectangleF(l + 4, y + 4, w - 8, Math.Max(30f, unten - y - 28)));
            g.DrawString("Die Anlage wurde wie oben beschrieben übergeben und abgenommen.", fz, Brushes.Black, l, unten);
            float sy = e.MarginBounds.Bottom - 15;
            float sw = (w - 40) / 3;
            string[] unterschriften = { "Ort, Datum", "Unterschrift Kunde", "Unterschrift Techniker" };
            for (int i = 0; i < 3; i++)
            {
                float sx = l + i * (sw + 20);
                g.DrawLine(Pens.Black, sx, sy, sx + sw, sy);
                g.DrawString(unterschriften[i], fz, Brushes.Black, sx, sy + 2);
            }
            ftitel.Dispose();
            fk.Dispose();
            fz.Dispose();
            e.HasMorePages = false;
        }
    }
}

/*
 * Shows a customer data sheet held as HTML, saves it as a UTF-8 file and prints it as plain text.
 * Shown reads the public fields htmlcode, htmldatei and ontop, then renders the HTML either in the
 * web browser or, under Mono, as text produced by htmlzutext. Printing converts the same HTML with
 * htmlzutext into lines at BeginPrint and hands them to druckeseite page by page. The shared
 * druckzeile index carries the position from one page to the next. Save-as briefly swaps htmldatei
 * so that the save handler writes to the chosen file.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PelroTra
{
    /// <summary>
    /// Kundendatenblatt anzeigen, drucken, als HTML speichern und Mailempfänger wählen.
    /// OK = per Mail senden (das Senden macht Form1).
    /// </summary>
    public partial class KundendatenDrucken : System.Windows.Forms.Form
    {
        public string htmldatei;   // Speicherort des Datenblatts
        public string htmlcode;    // Datenblatt als HTML
        public bool ontop;

        /// <summary>
        /// Print lines are rebuilt at each BeginPrint, and druckzeile is the index of the next line
        /// to print, advanced across PrintPage calls.
        /// </summary>
        private string[] druckzeilen;
        private int druckzeile;

        public KundendatenDrucken()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Mono hat keine Browser-Engine, dort zeigt das Textfeld den Inhalt als Text.
        /// </summary>
        internal static bool browserok()
        {
            // The type Mono.Runtime only resolves under Mono, so this is false there and true on
            // other runtimes.
            return Type.GetType("Mono.Runtime") == null;
        }

        /// <summary>
        /// Zeigt das HTML im Browser, unter Mono (ohne Browser-Engine) als Text in der TextBox.
        /// </summary>
        internal static void zeigehtml(WebBrowser browser, TextBox text, string html)
        {
            browser.Visible = browserok();
            text.Visible = !browser.Visible;
            if (browser.Visible)
                browser.DocumentText = html;
            else
                text.Text = htmlzutext(html);
        }

        /// <summary>
        /// HTML in lesbaren Text: Zeilen bei br/p/tr/h, Tabulator zwischen Tabellenzellen.
        /// </summary>
        internal static string htmlzutext(string html)
        {
            if (html == null) return "";
            // Order matters: head, script and style blocks are removed with their content first,
            // then source line breaks collapse to spaces so that only tags decide where the text
            // breaks.
            string t = Regex.Replace(html, @"<(head|script|style)[^>]*>.*?</\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            t = Regex.Replace(t, @"\s*\r?\n\s*", " ");
            t = Regex.Replace(t, @"<br\s*/?>|</p>|</tr>|</h\d>|</div>|</li>|</table>", "\r\n", RegexOptions.IgnoreCase);
            t = Regex.Replace(t, @"<h\d[^>]*>|<p[^>]*>", "\r\n", RegexOptions.IgnoreCase);
            // Links become text plus address, e.g. <a href="x.html">Info</a> gives "Info
            // (x.html)", and this must run before the general tag removal below, which would drop
            // the address.
            t = Regex.Replace(t, @"<a\s[^>]*href=""([^""]*)""[^>]*>(.*?)</a>", "$2 ($1)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // Closing cell tags become tabs, which line up with the tab stop that druckeseite
            // sets.
            t = Regex.Replace(t, @"</t[dh]>", "\t", RegexOptions.IgnoreCase);
            t = Regex.Replace(t, @"<[^>]*>", "");
            // Entities are decoded only after the tags are stripped, so a decoded &lt; cannot be
            // taken for a tag.
            t = WebUtility.HtmlDecode(t);
            t = Regex.Replace(t, @"[ \t]+\r\n", "\r\n");
            // Runs of three or more line breaks shrink to a single empty line.
            return Regex.Replace(t, @"(\r\n){3,}", "\r\n\r\n").Trim();
        }

        /// <summary>
        /// Druckt Textzeilen seitenweise; zeile = nächste zu druckende Zeile.
        /// </summary>
        internal static void druckeseite(PrintPageEventArgs e, string titel, string[] zeilen, ref int zeile)
        {
            Font ftitel = new Font("Arial", 14f, FontStyle.Bold);
            Font ftext = new Font("Arial", 10f);
            StringFormat sf = new StringFormat();
            // A single tab stop 220 units from the left edge aligns the cell that htmlzutext
            // placed after a tab.
            sf.SetTabStops(0f, new float[] { 220f });
            float y = e.MarginBounds.Top;
            e.Graphics.DrawString(titel, ftitel, Brushes.Black, e.MarginBounds.Left, y);
            y += ftitel.GetHeight(e.Graphics) * 2;
            float h = ftext.GetHeight(e.Graphics);
            // The loop runs while lines remain and at least one text line height still fits above
            // the bottom margin.
            while (zeile < zeilen.Length && y + h <= e.MarginBounds.Bottom)
            {
                SizeF s = e.Graphics.MeasureString(zeilen[zeile], ftext, e.MarginBounds.Width, sf);
                // A line taller than the remaining space moves to the next page, but only once y
                // lies more than three text heights below the top margin; otherwise a line too
                // tall for any page would never advance and HasMorePages would stay true forever.
                if (s.Height > e.MarginBounds.Bottom - y && y > e.MarginBounds.Top + h * 3)
                    break;
                // Die Box reicht bis zum Seitenende: libgdiplus lässt eine Zeile in einer nur textgroßen Box weg.
                e.Graphics.DrawString(zeilen[zeile], ftext, Brushes.Black, new RectangleF(e.MarginBounds.Left, y, e.MarginBounds.Width, e.MarginBounds.Bottom - y), sf);
                // The loop advances by at least one line height, so an empty line still takes
                // space.
                y += Math.Max(s.Height, h);
                zeile++;
            }
            // While lines remain, another PrintPage call follows, and because zeile is passed by
            // ref that call continues where this page stopped.
            e.HasMorePages = zeile < zeilen.Length;
            ftitel.Dispose();
            ftext.Dispose();
        }

        private void KundendatenDrucken_Shown(object sender, EventArgs e)
        {
            // TopMost is applied from ontop here, at show time.
            this.TopMost = ontop;
            status.Text = htmldatei;
            zeigehtml(webBrowser1, textanzeige, htmlcode);
        }

        private void speichern_Click(object sender, EventArgs e)
        {
            string datei = htmldatei;
            // Without a stored file name the save dialog asks for one, and cancelling returns
            // without writing anything.
            if (datei == null || datei.Length == 0)
            {
                if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
                datei = saveFileDialog1.FileName;
            }
            try
            {
                // A missing parent folder is created first; i > 0 skips names without a separator
                // or with one only at index 0.
                int i = datei.LastIndexOfAny(new char[] { '\\', '/' });
                if (i > 0 && !Directory.Exists(datei.Substring(0, i)))
                    Directory.CreateDirectory(datei.Substring(0, i));
                File.WriteAllText(datei, htmlcode, System.Text.Encoding.UTF8);
                status.Text = "Gespeichert: " + datei;
            }
            catch (Exception ex)
            {
                // Errors go to the status bar and the log and are not rethrown.
                status.Text = ex.Message;
                Module1.log("Kundendaten speichern: " + ex.Message);
            }
        }

        private void speichernunter_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
            // htmldatei is restored afterwards, so a later plain Save still writes to the original
            // place.
            string alt = htmldatei;
            htmldatei = saveFileDialog1.FileName;
            speichern_Click(sender, e);
            htmldatei = alt;
        }

        private void druckvorschau_Click(object sender, EventArgs e)
        {
            // TopMost is switched off so that the modal preview is not hidden behind this form,
            // and it is restored after the preview closes.
            this.TopMost = false;
            printPreviewDialog1.WindowState = FormWindowState.Maximized;
            Module1.vorschau(printPreviewDialog1);
            this.TopMost = ontop;
        }

        private void drucken_Click(object sender, EventArgs e)
        {
            printDialog1.Document = printDocument1;
            if (printDialog1.ShowDialog() != DialogResult.OK) return;
            try
            {
                printDocument1.Print();
            }
            catch (Exception ex)
            {
                status.Text = ex.Message;
                Module1.log("Kundendaten drucken: " + ex.Message);
            }
        }

        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            // The text is split and the index reset at the start of each print job, so a preview
            // and a later print both begin at the first line.
            druckzeilen = htmlzutext(htmlcode).Replace("\r\n", "\n").Split('\n');
            druckzeile = 0;
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            druckeseite(e, "Kundendaten", druckzeilen, ref druckzeile);
        }
    }
}

using System;
using System.Data.SqlClient;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace PelroTra
{
    /// <summary>
    /// Artikelliste und Bestellung per Mail an die Bestelladresse.
    /// </summary>
    public partial class ArtikelForm : System.Windows.Forms.Form
    {
        public string niederlassung;
        public string bestellabsender;   // Absender der Bestellmail
        public string mailserver;
        public string signatur;
        public string kunde;             // aktueller Kunde (Profil)
        public string bestelladresse;    // Empfänger der Bestellung
        public string verbindungsstr;    // ipkonfig (lokale Kopie des Katalogs)
        public string verbindungsstrsync; // ipkonfigsync (Katalog)
        public bool ontop;

        public ArtikelForm()
        {
            InitializeComponent();
        }

        private void ArtikelForm_Shown(object sender, EventArgs e)
        {
            this.TopMost = ontop;
            kundetext.Text = kunde;
            empfaenger.Text = "An: " + bestelladresse;
            laden();
        }

        /// <summary>
        /// Katalog als Baum Kategorie → Artikel. Erst ipkonfigsync, ohne Verbindung die lokale Kopie.
        /// </summary>
        private void laden()
        {
            string fehler = "";
            foreach (string cs in new string[] { verbindungsstrsync, verbindungsstr })
            {
                if (cs == null || cs.Length == 0) continue;
                SqlConnection sql = null;
                try
                {
                    sql = new SqlConnection(cs);
                    sql.Open();
                    SqlCommand cmd = sql.CreateCommand();
                    cmd.CommandText = "SELECT Artikel,Artikelnummer,Kategorie FROM Artikel WHERE (bit1=0) ORDER BY Artikel";
                    SqlDataReader rd = cmd.ExecuteReader();
                    treeView1.BeginUpdate();
                    treeView1.Nodes.Clear();
                    int n = 0;
                    while (rd.Read())
                    {
                        string kat = rd[2].ToString().Length > 0 ? rd[2].ToString() : "Sonstige";
                        TreeNode k = treeView1.Nodes[kat];
                        if (k == null) k = treeView1.Nodes.Add(kat, kat);
                        TreeNode a = k.Nodes.Add(rd[0].ToString() + (rd[1].ToString().Length > 0 ? " (" + rd[1].ToString() + ")" : ""));
                        a.Tag = new string[] { rd[0].ToString(), rd[1].ToString() };
                        n++;
                    }
                    rd.Close();
                    treeView1.Sort();
                    treeView1.EndUpdate();
                    status.Text = n + " Artikel";
                    return;
                }
                catch (Exception ex)
                {
                    fehler = ex.Message;
                    Module1.log("Artikelliste: " + ex.Message);
                }
                finally
                {
                    if (sql != null) sql.Close();
                }
            }
            status.Text = fehler;
        }

        private void suchen_Click(object sender, EventArgs e)
        {
            // Nächsten Artikel nach dem markierten suchen, der den Suchtext enthält.
            string s = artikelsrc.Text.Trim().ToUpperInvariant();
            if (s.Length == 0) return;
            bool weiter = treeView1.SelectedNode == null || treeView1.SelectedNode.Tag == null;
            for (int durchlauf = 0; durchlauf < 2; durchlauf++)
            {
                foreach (TreeNode k in treeView1.Nodes)
                    foreach (TreeNode a in k.Nodes)
                    {
                        if (!weiter) { weiter = a == treeView1.SelectedNode; continue; }
                        if (a.Text.ToUpperInvariant().Contains(s))
                        {
                            treeView1.SelectedNode = a;
                            a.EnsureVisible();
                            treeView1.Focus();
                            return;
                        }
                    }
                weiter = true;
            }
            status.Text = "Kein Artikel mit \"" + artikelsrc.Text + "\"";
        }

        private void artikelsrc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { suchen_Click(sender, e); e.Handled = true; e.SuppressKeyPress = true; }
        }

        private void hinzufuegen_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null || treeView1.SelectedNode.Tag == null) return;
            string[] a = (string[])treeView1.SelectedNode.Tag;
            foreach (DataGridViewRow r in bestellung.Rows)
            {
                if ((string)r.Cells[1].Value == a[0] && (string)r.Cells[2].Value == a[1])
                {
                    int n;
                    int.TryParse(Convert.ToString(r.Cells[0].Value), out n);
                    r.Cells[0].Value = (n + 1).ToString();
                    return;
                }
            }
            bestellung.Rows.Add("1", a[0], a[1]);
        }

        private void entfernen_Click(object sender, EventArgs e)
        {
            if (bestellung.CurrentRow != null) bestellung.Rows.Remove(bestellung.CurrentRow);
        }

        private void bestellen_Click(object sender, EventArgs e)
        {
            bestellung.EndEdit();
            if (bestellung.Rows.Count == 0) { status.Text = "Keine Artikel in der Bestellung"; return; }
            if (bestelladresse == null || bestelladresse.IndexOf("@") <= 0) { status.Text = "Keine Bestelladresse in den Einstellungen"; return; }
            StringBuilder h = new StringBuilder();
            h.Append("<html><head><title>Bestellung</title></head><body><h2>Bestellung</h2><p>");
            h.Append("Niederlassung: " + WebUtility.HtmlEncode(niederlassung) + "<br/>");
            if (kundetext.Text.Trim().Length > 0) h.Append("Kunde: " + WebUtility.HtmlEncode(kundetext.Text.Trim()) + "<br/>");
            h.Append("Datum: " + DateTime.Now.ToString("dd.MM.yyyy HH:mm") + "</p>");
            h.Append("<table border=\"1\" style=\"border-collapse:collapse\"><tr><th>Anzahl</th><th>Artikel</th><th>Artikelnummer</th></tr>");
            foreach (DataGridViewRow r in bestellung.Rows)
                h.Append("<tr><td>" + WebUtility.HtmlEncode(Convert.ToString(r.Cells[0].Value)) + "</td><td>" + WebUtility.HtmlEncode(Convert.ToString(r.Cells[1].Value)) +
                    "</td><td>" + WebUtility.HtmlEncode(Convert.ToString(r.Cells[2].Value)) + "</td></tr>");
            h.Append("</table>");
            if (bemerkung.Text.Trim().Length > 0) h.Append("<p>" + WebUtility.HtmlEncode(bemerkung.Text.Trim()).Replace("\n", "<br/>") + "</p>");
            h.Append("<br/>" + signatur + "</body></html>");
            string betreff = "Bestellung " + niederlassung + (kundetext.Text.Trim().Length > 0 ? " für " + kundetext.Text.Trim() : "");
            try
            {
                Module1.htmlmail(h.ToString(), betreff, bestelladresse, bestellabsender, mailserver);
                status.Text = "Bestellung an " + bestelladresse + " verschickt";
            }
            catch (Exception ex)
            {
                status.Text = ex.Message;
                Module1.log("Bestellung: " + ex.Message);
            }
        }
    }
}

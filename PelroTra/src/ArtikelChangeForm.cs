using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace PelroTra
{
    /// <summary>
    /// Artikelkatalog (Tabelle Artikel in ipkonfigsync) bearbeiten: anlegen, ändern, löschen.
    /// </summary>
    public partial class ArtikelChangeForm : System.Windows.Forms.Form
    {
        public string verbindungsstr; // verbindungsstring ipkonfigsync

        public ArtikelChangeForm()
        {
            InitializeComponent();
        }

        private void ArtikelChangeForm_Shown(object sender, EventArgs e)
        {
            laden();
        }

        /// <summary>
        /// Führt einen Befehl mit Parametern (Name, Wert, Name, Wert, ...) aus.
        /// </summary>
        private bool ausfuehren(string befehl, params object[] werte)
        {
            SqlConnection sql = null;
            try
            {
                sql = new SqlConnection(verbindungsstr);
                sql.Open();
                SqlCommand cmd = sql.CreateCommand();
                cmd.CommandText = befehl;
                for (int i = 0; i + 1 < werte.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)werte[i], werte[i + 1]);
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                Module1.log("Artikel bearbeiten: " + ex.Message);
                MessageBox.Show(ex.Message, "Artikel", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (sql != null) sql.Close();
            }
        }

        /// <summary>
        /// Liest den Katalog neu ein; die Kategorien kommen in die Auswahl.
        /// </summary>
        private void laden()
        {
            SqlConnection sql = null;
            string filter = suchtext.Text.Trim().ToUpperInvariant();
            listView1.BeginUpdate();
            listView1.Items.Clear();
            kategorie.Items.Clear();
            try
            {
                sql = new SqlConnection(verbindungsstr);
                sql.Open();
                SqlCommand cmd = sql.CreateCommand();
                cmd.CommandText = "SELECT ID,Artikel,Artikelnummer,Kategorie FROM Artikel ORDER BY Artikel";
                SqlDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    ListViewItem it = new ListViewItem(new string[] { rd[1].ToString(), rd[2].ToString(), rd[3].ToString() });
                    it.Tag = rd.GetInt32(0);
                    if (rd[3].ToString().Length > 0 && !kategorie.Items.Contains(rd[3].ToString()))
                        kategorie.Items.Add(rd[3].ToString());
                    if (filter.Length == 0 || (it.SubItems[0].Text + "\n" + it.SubItems[1].Text + "\n" + it.SubItems[2].Text).ToUpperInvariant().Contains(filter))
                        listView1.Items.Add(it);
                }
                rd.Close();
                status.Text = listView1.Items.Count + " Artikel";
            }
            catch (Exception ex)
            {
                status.Text = ex.Message;
                Module1.log("Artikel laden: " + ex.Message);
            }
            finally
            {
                if (sql != null) sql.Close();
                listView1.EndUpdate();
            }
        }

        private int gewaehlteid()
        {
            return listView1.SelectedItems.Count > 0 ? (int)listView1.SelectedItems[0].Tag : -1;
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0) return;
            ListViewItem it = listView1.SelectedItems[0];
            artikel.Text = it.SubItems[0].Text;
            artikelnummer.Text = it.SubItems[1].Text;
            kategorie.Text = it.SubItems[2].Text;
        }

        private void neu_Click(object sender, EventArgs e)
        {
            listView1.SelectedItems.Clear();
            artikel.Text = "";
            artikelnummer.Text = "";
            artikel.Focus();
        }

        private void hinzufuegen_Click(object sender, EventArgs e)
        {
            if (artikel.Text.Trim().Length == 0) { status.Text = "Bitte eine Artikelbezeichnung eingeben"; return; }
            if (ausfuehren("INSERT INTO Artikel (Artikel,Artikelnummer,Kategorie) VALUES (@artikel,@artikelnummer,@kategorie)",
                "@artikel", artikel.Text.Trim(), "@artikelnummer", artikelnummer.Text.Trim(), "@kategorie", kategorie.Text.Trim()))
            {
                laden();
                status.Text = artikel.Text.Trim() + " angelegt";
            }
        }

        private void aendern_Click(object sender, EventArgs e)
        {
            int id = gewaehlteid();
            if (id < 0) { status.Text = "Bitte einen Artikel auswählen"; return; }
            if (artikel.Text.Trim().Length == 0) { status.Text = "Bitte eine Artikelbezeichnung eingeben"; return; }
            if (ausfuehren("UPDATE Artikel SET Artikel=@artikel,Artikelnummer=@artikelnummer,Kategorie=@kategorie WHERE (ID=@id)",
                "@artikel", artikel.Text.Trim(), "@artikelnummer", artikelnummer.Text.Trim(), "@kategorie", kategorie.Text.Trim(), "@id", id))
            {
                laden();
                status.Text = artikel.Text.Trim() + " geändert";
            }
        }

        private void loeschen_Click(object sender, EventArgs e)
        {
            int id = gewaehlteid();
            if (id < 0) { status.Text = "Bitte einen Artikel auswählen"; return; }
            if (MessageBox.Show("Artikel \"" + listView1.SelectedItems[0].Text + "\" löschen?", "Artikel", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            if (ausfuehren("DELETE FROM Artikel WHERE (ID=@id)", "@id", id))
            {
                laden();
                neu_Click(sender, e);
                status.Text = "Artikel gelöscht";
            }
        }

        private void suchtext_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { laden(); e.Handled = true; e.SuppressKeyPress = true; }
        }

        private void suchen_Click(object sender, EventArgs e)
        {
            laden();
        }
    }
}

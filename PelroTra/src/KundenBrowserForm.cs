using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace PelroTra
{
    /// <summary>
    /// Kundenauswahl aus ipkonfig. kunde = gewählter Kundenname, "" bei Abbruch.
    /// </summary>
    public partial class KundenBrowserForm : System.Windows.Forms.Form
    {
        public string verbindungsstr; // verbindungsstring ipkonfig
        public string kunde = "";     // gewählter Kunde

        private List<string[]> kundenliste = new List<string[]>();

        public KundenBrowserForm()
        {
            InitializeComponent();
        }

        private void KundenBrowserForm_Shown(object sender, EventArgs e)
        {
            kunde = "";
            kundenliste.Clear();
            SqlConnection sql = null;
            try
            {
                sql = new SqlConnection(verbindungsstr);
                sql.Open();
                SqlCommand cmd = sql.CreateCommand();
                cmd.CommandText = "SELECT Kundenname,kdnr,plz,ort,Ansprechpartner FROM Kunden WHERE (geloescht=0) ORDER BY Kundenname";
                SqlDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    string[] z = new string[5];
                    for (int i = 0; i < 5; i++) z[i] = rd[i].ToString();
                    kundenliste.Add(z);
                }
                rd.Close();
            }
            catch (Exception ex)
            {
                Module1.log("Kundenbrowser: " + ex.Message);
                MessageBox.Show(ex.Message, "Kundenbrowser", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (sql != null) sql.Close();
            }
            anzeigen();
            suchtext.Focus();
        }

        /// <summary>
        /// Zeigt die Kunden, deren Name, Kd.-Nr., Ort oder Ansprechpartner den Suchtext enthält.
        /// </summary>
        private void anzeigen()
        {
            string s = suchtext.Text.Trim().ToUpperInvariant();
            listView1.BeginUpdate();
            listView1.Items.Clear();
            foreach (string[] z in kundenliste)
            {
                if (s.Length == 0 || string.Join("\n", z).ToUpperInvariant().Contains(s))
                    listView1.Items.Add(new ListViewItem(z));
            }
            listView1.EndUpdate();
            if (listView1.Items.Count > 0) listView1.Items[0].Selected = true;
            anzahl.Text = listView1.Items.Count + " von " + kundenliste.Count + " Kunden";
        }

        private void suchtext_TextChanged(object sender, EventArgs e)
        {
            anzeigen();
        }

        private void suchtext_KeyDown(object sender, KeyEventArgs e)
        {
            // Pfeiltasten blättern in der Liste, Enter übernimmt.
            if ((e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) && listView1.Items.Count > 0)
            {
                int i = listView1.SelectedIndices.Count > 0 ? listView1.SelectedIndices[0] : 0;
                i = Math.Max(0, Math.Min(listView1.Items.Count - 1, i + (e.KeyCode == Keys.Down ? 1 : -1)));
                listView1.Items[i].Selected = true;
                listView1.EnsureVisible(i);
                e.Handled = true;
            }
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0) return;
            kunde = listView1.SelectedItems[0].Text;
            this.DialogResult = DialogResult.OK;
        }

        private void abbrechen_Click(object sender, EventArgs e)
        {
            kunde = "";
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

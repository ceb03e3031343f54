/*
 * Lists the customers in the Kunden table that are not marked deleted, shown in a grid where the
 * address and contact columns can be edited. It also creates new customers, revives deleted ones
 * and marks customers as deleted. Each write sets geeandert and geeandertdate to now. Each action
 * opens its own SqlConnection from verbindungsstr and closes it in finally. laden refills the
 * table after adding or deleting and switches the save button off; editing a cell switches it on.
 * uebernehmen has to run before row states are read, so that a cell still being edited counts.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace PelroTra
{
    /// <summary>
    /// Datenbankformular auf ipkonfig: Kundentabelle ansehen und bearbeiten, Kunden anlegen und löschen.
    /// Geänderte Kunden werden wie in savedata mit geeandert/geeandertdate markiert, damit der Abgleich
    /// sie hochlädt; Löschen setzt geloescht.
    /// </summary>
    public partial class DBForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must be set by whoever creates the form before it is shown, because DBForm_Shown loads
        /// at once with it.
        /// </summary>
        public string verbindungsstr; // verbindungsstring ipkonfig

        /// <summary>
        /// Replaced with a new table on every laden, so the grid and BindingContext always refer to
        /// the latest one.
        /// </summary>
        private DataTable kunden = new DataTable("Kunden");
        // Spalten, die im Raster bearbeitet werden (Kundenname nur lesen, Umbenennen macht Form1).
        private static readonly string[] spalten = { "kdnr", "strasse", "plz", "ort", "Ansprechpartner", "Durchwahl", "fax", "email" };

        public DBForm()
        {
            InitializeComponent();
        }

        private void DBForm_Shown(object sender, EventArgs e)
        {
            laden();
            addkunde.Focus();
        }

        private SqlCommand befehl(SqlConnection sql, string text)
        {
            SqlCommand cmd = sql.CreateCommand();
            cmd.CommandText = text;
            return cmd;
        }

        private void laden()
        {
            SqlConnection sql = null;
            try
            {
                sql = new SqlConnection(verbindungsstr);
                // The adapter opens and closes the connection itself during Fill. With the columns
                // from spalten the query reads "SELECT
                // ID,Kundenname,kdnr,strasse,plz,ort,...,email FROM Kunden ...".
                SqlDataAdapter da = new SqlDataAdapter("SELECT ID,Kundenname," + string.Join(",", spalten) + " FROM Kunden WHERE (geloescht=0) ORDER BY Kundenname", sql);
                kunden = new DataTable("Kunden");
                da.Fill(kunden);
                dataGridView1.DataSource = kunden;
                status.Text = kunden.Rows.Count + " Kunden";
            }
            catch (Exception ex)
            {
                status.Text = ex.Message;
                Module1.log("Datenbankformular: " + ex.Message);
            }
            finally
            {
                if (sql != null) sql.Close();
            }
            // Runs even after a failed load, so there is nothing to save until the next cell edit.
            speichern.Enabled = false;
        }

        private void anlegen_Click(object sender, EventArgs e)
        {
            string name = addkunde.Text.Trim();
            if (name.Length == 0) { status.Text = "Bitte einen Kundennamen eingeben"; return; }
            SqlConnection sql = null;
            try
            {
                sql = new SqlConnection(verbindungsstr);
                sql.Open();
                SqlCommand cmd = befehl(sql, "SELECT Kundenname,geloescht FROM Kunden WHERE (Kundenname = @kunde)");
                cmd.Parameters.AddWithValue("@kunde", name);
                bool vorhanden = false, geloescht = false;
                SqlDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    vorhanden = true;
                    // A NULL geloescht reads as DBNull, not bool, and so counts as not deleted.
                    geloescht = rd[1] is bool && (bool)rd[1];
                }
                rd.Close();
                // The name exists and is not deleted, so the customer is refused. A deleted row
                // with the same name falls through and is revived below.
                if (vorhanden && !geloescht)
                {
                    status.Text = "Kunde " + name + " ist schon vorhanden";
                    return;
                }
                // Ein gelöschter Kunde gleichen Namens wird wieder aktiviert, sonst neu angelegt.
                cmd = befehl(sql, vorhanden
                    ? "UPDATE Kunden SET geloescht=@geloescht,geeandert=@geeandert,geeandertdate=@geeandertdate WHERE (Kundenname = @kunde)"
                    : "INSERT INTO Kunden (Kundenname,Gateway,geeandert,geeandertdate,geloescht) VALUES (@kunde,@gateway,@geeandert,@geeandertdate,@geloescht)");
                // Both statements get the same five parameters; the UPDATE simply does not use
                // @gateway.
                cmd.Parameters.AddWithValue("@kunde", name);
                cmd.Parameters.AddWithValue("@gateway", "");
                cmd.Parameters.AddWithValue("@geeandert", true);
                cmd.Parameters.AddWithValue("@geeandertdate", DateTime.Now);
                cmd.Parameters.AddWithValue("@geloescht", false);
                cmd.ExecuteNonQuery();
                Module1.log("Kunde " + name + " angelegt (Datenbankformular)");
                addkunde.Text = "";
            }
            catch (Exception ex)
            {
                status.Text = ex.Message;
                Module1.log("Kunde anlegen: " + ex.Message);
                // Returns before laden, so the status line keeps the error message.
                return;
            }
            finally
            {
                if (sql != null) sql.Close();
            }
            laden();
            // Set after laden, which has just written the customer count into the same label.
            status.Text = "Kunde " + name + " angelegt";
        }

        /// <summary>
        /// Übernimmt die laufende Zelländerung in die DataTable (sonst bleibt die Zeile unverändert).
        /// </summary>
        private void uebernehmen()
        {
            dataGridView1.EndEdit();
            // Commits the binding's current row edit, so the changed row reaches the DataTable and
            // its RowState becomes Modified.
            this.BindingContext[kunden].EndCurrentEdit();
        }

        private void speichern_Click(object sender, EventArgs e)
        {
            uebernehmen();
            SqlConnection sql = null;
            int anzahl = 0;
            try
            {
                sql = new SqlConnection(verbindungsstr);
                sql.Open();
                string set = "";
                // Builds "kdnr=@kdnr,strasse=@strasse,...,email=@email,". The trailing comma is
                // followed by the geeandert assignments in the UPDATE.
                foreach (string s in spalten) set += s + "=@" + s + ",";
                foreach (DataRow r in kunden.Rows)
                {
                    // Only changed rows are written, matched by ID. Kundenname is never part of
                    // the SET.
                    if (r.RowState != DataRowState.Modified) continue;
                    SqlCommand cmd = befehl(sql, "UPDATE Kunden SET " + set + "geeandert=@geeandert,geeandertdate=@geeandertdate WHERE (ID=@id)");
                    // Every column is sent as text. A DBNull cell becomes an empty string through
                    // ToString.
                    foreach (string s in spalten) cmd.Parameters.AddWithValue("@" + s, r[s].ToString());
                    cmd.Parameters.AddWithValue("@geeandert", true);
                    cmd.Parameters.AddWithValue("@geeandertdate", DateTime.Now);
                    cmd.Parameters.AddWithValue("@id", (int)r["ID"]);
                    cmd.ExecuteNonQuery();
                    anzahl++;
                }
                // Resets every row to Unchanged, so a second save or the check on closing finds
                // nothing left. If an update throws, this is skipped and the rows stay Modified.
                kunden.AcceptChanges();
                speichern.Enabled = false;
                status.Text = anzahl + " Kunden gespeichert";
            }
            catch (Exception ex)
            {
                status.Text = ex.Message;
                Module1.log("Datenbankformular speichern: " + ex.Message);
            }
            finally
            {
                if (sql != null) sql.Close();
            }
        }

        private void loeschen_Click(object sender, EventArgs e)
        {
            // Returns when there is no current row or the row is not bound to a DataRowView.
            if (dataGridView1.CurrentRow == null || !(dataGridView1.CurrentRow.DataBoundItem is DataRowView)) return;
            DataRow r = ((DataRowView)dataGridView1.CurrentRow.DataBoundItem).Row;
            string name = r["Kundenname"].ToString();
            if (MessageBox.Show("Kunde \"" + name + "\" löschen?", "Datenbankformular", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            SqlConnection sql = null;
            try
            {
                sql = new SqlConnection(verbindungsstr);
                sql.Open();
                // Only marks the row. laden's filter geloescht=0 hides it, and anlegen_Click can
                // revive it by name.
                SqlCommand cmd = befehl(sql, "UPDATE Kunden SET geloescht=@geloescht,geeandert=@geeandert,geeandertdate=@geeandertdate WHERE (ID=@id)");
                cmd.Parameters.AddWithValue("@geloescht", true);
                cmd.Parameters.AddWithValue("@geeandert", true);
                cmd.Parameters.AddWithValue("@geeandertdate", DateTime.Now);
                cmd.Parameters.AddWithValue("@id", (int)r["ID"]);
                cmd.ExecuteNonQuery();
                Module1.log("Kunde " + name + " gelöscht (Datenbankformular)");
            }
            catch (Exception ex)
            {
                status.Text = ex.Message;
                Module1.log("Kunde löschen: " + ex.Message);
                return;
            }
            finally
            {
                if (sql != null) sql.Close();
            }
            laden();
            status.Text = "Kunde " + name + " gelöscht";
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header row, so changes there are ignored.
            if (e.RowIndex >= 0) speichern.Enabled = true;
        }

        private void DBForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            uebernehmen();
            // GetChanges returns null when no row is changed, so the question is only asked when
            // there are changes. A failed save shows only in the status line and does not stop the
            // closing.
            if (kunden.GetChanges() != null &&
                MessageBox.Show("Änderungen speichern?", "Datenbankformular", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                speichern_Click(sender, e);
        }
    }
}

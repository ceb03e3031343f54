/*
 * Fills a read-only window from positional command-line arguments and reads SQL Server connection
 * settings from the current user's registry, under an optional profile subkey. It then writes the
 * customer to the Kunden table of the ipkonfigsync catalog. All of the work runs in Form1_Load.
 * The customer is looked up by exact name; one or more matches lead to UPDATE statements, no match
 * leads to one INSERT, and a failed lookup writes nothing. Whatever the outcome, Load ends by
 * starting timerclose, whose tick closes the window about three seconds later, so the status and
 * label texts stay visible that long.
 */
namespace LNtoIPKonfig {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form {
        /// <summary>
        /// Shows the kname= argument; its text is both the lookup key and the WHERE value of every
        /// UPDATE, and it must be at least two characters long or the database is not touched at
        /// all.
        /// </summary>
        private System.Windows.Forms.TextBox kundenname;
        /// <summary>
        /// Shows the kdnr= argument (slot 10), which is written to the kdnr column.
        /// </summary>
        private System.Windows.Forms.TextBox tmgnummer;
        /// <summary>
        /// The designer sets a 3000 ms interval but leaves the timer disabled; only the last step
        /// of Form1_Load starts it, and its first tick closes the form.
        /// </summary>
        private System.Windows.Forms.Timer timerclose;
        private System.Windows.Forms.TextBox ort;
        private System.Windows.Forms.TextBox plz;
        private System.Windows.Forms.TextBox strasse;
        private System.Windows.Forms.TextBox durchwahl;
        private System.Windows.Forms.TextBox fax;
        private System.Windows.Forms.TextBox email;
        private System.Windows.Forms.TextBox ansprechpartner;
        /// <summary>
        /// Shows the befehl= argument (slot 9) for display only; none of the SQL statements below
        /// uses it.
        /// </summary>
        private System.Windows.Forms.TextBox befehl;
        /// <summary>
        /// Shows the server name read from the registry; the same text also goes into the
        /// connection string and decides whether any database work happens.
        /// </summary>
        private System.Windows.Forms.TextBox sqlserver;
        /// <summary>
        /// Starts as "Bereit" and is overwritten with a message when the server setting is missing
        /// or a database step throws.
        /// </summary>
        private System.Windows.Forms.Label status;
        /// <summary>
        /// The profile name is appended at load time, followed by " UPDATE " and the contract id,
        /// or by " INSERT", depending on which write path runs.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// ContractNo and vertragtext stay empty unless exactly twelve arguments are passed and
        /// slot 11 starts with one of the known contract prefixes.
        /// </summary>
        private System.Windows.Forms.TextBox ContractNo;
        private System.Windows.Forms.TextBox vertragtext;
        private Label label3;
        /// <summary>
        /// Owns the timer, because it was created with this container, so disposing the container
        /// also disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the Form1 class.
        /// </summary>
        public Form1() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // disposing is true only on an explicit Dispose call, so the components are released
            // on that path and not on the finalizer path.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.kundenname = new System.Windows.Forms.TextBox();
            this.tmgnummer = new System.Windows.Forms.TextBox();
            this.timerclose = new System.Windows.Forms.Timer(this.components);
            this.ort = new System.Windows.Forms.TextBox();
            this.plz = new System.Windows.Forms.TextBox();
            this.strasse = new System.Windows.Forms.TextBox();
            this.durchwahl = new System.Windows.Forms.TextBox();
            this.fax = new System.Windows.Forms.TextBox();
            this.email = new System.Windows.Forms.TextBox();
            this.ansprechpartner = new System.Windows.Forms.TextBox();
            this.befehl = new System.Windows.Forms.TextBox();
            this.sqlserver = new System.Windows.Forms.TextBox();
            this.status = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ContractNo = new System.Windows.Forms.TextBox();
            this.vertragtext = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // kundenname
            // 
            this.kundenname.Location = new System.Drawing.Point(3, 5);
            this.kundenname.Name = "kundenname";
            this.kundenname.ReadOnly = true;
            this.kundenname.Size = new System.Drawing.Size(314, 20);
            this.kundenname.TabIndex = 0;
            // 
            // tmgnummer
            // 
            this.tmgnummer.Location = new System.Drawing.Point(3, 239);
            this.tmgnummer.Name = "tmgnummer";
            this.tmgnummer.ReadOnly = true;
            this.tmgnummer.Size = new System.Drawing.Size(314, 20);
            this.tmgnummer.TabIndex = 1;
            // 
            // timerclose
            // 
            this.timerclose.Interval = 3000;
            this.timerclose.Tick += new System.EventHandler(this.timerclose_Tick);
            // 
            // ort
            // 
            this.ort.Location = new System.Drawing.Point(3, 31);
            this.ort.Name = "ort";
            this.ort.ReadOnly = true;
            this.ort.Size = new System.Drawing.Size(314, 20);
            this.ort.TabIndex = 2;
            // 
            // plz
            // 
            this.plz.Location = new System.Drawing.Point(3, 57);
            this.plz.Name = "plz";
            this.plz.ReadOnly = true;
            this.plz.Size = new System.Drawing.Size(314, 20);
            this.plz.TabIndex = 3;
            // 
            // strasse
            // 
            this.strasse.Location = new System.Drawing.Point(3, 83);
            this.strasse.Name = "strasse";
            this.strasse.ReadOnly = true;
            this.strasse.Size = new System.Drawing.Size(314, 20);
            this.strasse.TabIndex = 4;
            // 
            // durchwahl
            // 
            this.durchwahl.Location = new System.Drawing.Point(3, 109);
            this.durchwahl.Name = "durchwahl";
            this.durchwahl.ReadOnly = true;
            this.durchwahl.Size = new System.Drawing.Size(314, 20);
            this.durchwahl.TabIndex = 5;
            // 
            // fax
            // 
            this.fax.Location = new System.Drawing.Point(3, 135);
            this.fax.Name = "fax";
            this.fax.ReadOnly = true;
            this.fax.Size = new System.Drawing.Size(314, 20);
            this.fax.TabIndex = 6;
            // 
            // email
            // 
            this.email.Location = new System.Drawing.Point(3, 161);
            this.email.Name = "email";
            this.email.ReadOnly = true;
            this.email.Size = new System.Drawing.Size(314, 20);
            this.email.TabIndex = 7;
            // 
            // ansprechpartner
            // 
            this.ansprechpartner.Location = new System.Drawing.Point(3, 187);
            this.ansprechpartner.Name = "ansprechpartner";
            this.ansprechpartner.ReadOnly = true;
            this.ansprechpartner.Size = new System.Drawing.Size(314, 20);
            this.ansprechpartner.TabIndex = 8;
            // 
            // befehl
            // 
            this.befehl.Location = new System.Drawing.Point(3, 213);
            this.befehl.Name = "befehl";
            this.befehl.ReadOnly = true;
            this.befehl.Size = new System.Drawing.Size(314, 20);
            this.befehl.TabIndex = 9;
            // 
            // sqlserver
            // 
            this.sqlserver.Location = new System.Drawing.Point(3, 350);
            this.sqlserver.Name = "sqlserver";
            this.sqlserver.ReadOnly = true;
            this.sqlserver.Size = new System.Drawing.Size(314, 20);
            this.sqlserver.TabIndex = 10;
            // 
            // status
            // 
            this.status.AutoSize = true;
            this.status.Location = new System.Drawing.Point(1, 390);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(34, 13);
            this.status.TabIndex = 11;
            this.status.Text = "Bereit";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 310);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "in Datenbank angelegt Profil:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1, 334);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "auf:";
            // 
            // ContractNo
            // 
            this.ContractNo.Location = new System.Drawing.Point(3, 263);
            this.ContractNo.Name = "ContractNo";
            this.ContractNo.ReadOnly = true;
            this.ContractNo.Size = new System.Drawing.Size(314, 20);
            this.ContractNo.TabIndex = 14;
            // 
            // vertragtext
            // 
            this.vertragtext.Location = new System.Drawing.Point(3, 287);
            this.vertragtext.Name = "vertragtext";
            this.vertragtext.ReadOnly = true;
            this.vertragtext.Size = new System.Drawing.Size(314, 20);
            this.vertragtext.TabIndex = 15;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1, 373);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "V3.1.113.11";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(323, 412);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.vertragtext);
            this.Controls.Add(this.ContractNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.status);
            this.Controls.Add(this.sqlserver);
            this.Controls.Add(this.befehl);
            this.Controls.Add(this.ansprechpartner);
            this.Controls.Add(this.email);
            this.Controls.Add(this.fax);
            this.Controls.Add(this.durchwahl);
            this.Controls.Add(this.strasse);
            this.Controls.Add(this.plz);
            this.Controls.Add(this.ort);
            this.Controls.Add(this.tmgnummer);
            this.Controls.Add(this.kundenname);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "LNtoIPKonfig";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// Runs the whole job: parse the arguments, read the registry settings, look up the
        /// customer, then update or insert, and finally start the close timer. Exceptions from SQL
        /// are caught and shown in status; the argument parsing and registry reads have no handler
        /// here.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e) {
            SqlCommand command;
            int contractId = 0;
            // The array has fixed slots, and every one is preset to an empty string. A missing
            // trailing argument therefore reads as "" instead of failing, and the Replace calls
            // below can run unconditionally. Arguments beyond slot 19 are not copied.
            string[] args = new string[20];
            // Element 0 is the program path, so the user's arguments start at index 1, which is
            // why both loops and all slot numbers below begin there.
            string[] commandLineArgs = System.Environment.GetCommandLineArgs();
            for (int i = 0; i <= 19; ++i) {
                args[i] = "";
            }
            // Copies indices 1 through min(Length - 1, 19); with no arguments the loop body never
            // runs and all slots stay empty.
            for (int i = 1; i <= commandLineArgs.Length - 1 && i <= 19; ++i) {
                args[i] = commandLineArgs[i];
            }
            // Slots are positional, and Replace removes every occurrence of the prefix, not only a
            // leading one. For example, "kname=Muster" gives "Muster". An argument placed in the
            // wrong slot keeps its own prefix, because only the slot's expected prefix is removed.
            kundenname.Text = args[1].Replace("kname=", "");
            ort.Text = args[2].Replace("ort=", "");
            plz.Text = args[3].Replace("plz=", "");
            strasse.Text = args[4].Replace("strasse=", "");
            durchwahl.Text = args[5].Replace("durchwahl=", "");
            fax.Text = args[6].Replace("fax=", "");
            email.Text = args[7].Replace("email=", "");
            ansprechpartner.Text = args[8].Replace("ansprechpartner=", "");
            befehl.Text = args[9].Replace("befehl=", "");
            tmgnummer.Text = args[10].Replace("kdnr=", "");
            // A Length of 13 means the program path plus exactly twelve arguments. Any other count
            // leaves contractId at 0, so the later switches take their default branches.
            if (commandLineArgs.Length == 13) {
                // IndexOf == 0 acts as a starts-with test, and the first matching branch wins.
                // contractId 1 selects the Vertrag/vertragtext columns, and 2..7 select
                // serververtragN/serververtragtextN with N = contractId - 1. For example,
                // "ContractNoSystem3=..." gives contractId 4 and then serververtrag3. If no prefix
                // matches, contractId stays 0 and both fields stay empty.
                if (args[11].IndexOf("ContractNoTK-Anlage") == 0) {
                    ContractNo.Text = args[11].Replace("ContractNoTK-Anlage=", "");
                    // Slot 12 is expected to carry the vt prefix that matches slot 11; if it
                    // carries a different one, that prefix stays in the text.
                    vertragtext.Text = args[12].Replace("vtTK-Anlage=", "");
                    contractId = 1;
                }
                else if (args[11].IndexOf("ContractNoSystem1") == 0) {
                    ContractNo.Text = args[11].Replace("ContractNoSystem1=", "");
                    vertragtext.Text = args[12].Replace("vtSystem1=", "");
                    contractId = 2;
                }
                else if (args[11].IndexOf("ContractNoSystem2") == 0) {
                    ContractNo.Text = args[11].Replace("ContractNoSystem2=", "");
                    vertragtext.Text = args[12].Replace("vtSystem2=", "");
                    contractId = 3;
                }
                else if (args[11].IndexOf("ContractNoSystem3") == 0) {
                    ContractNo.Text = args[11].Replace("ContractNoSystem3=", "");
                    vertragtext.Text = args[12].Replace("vtSystem3=", "");
                    contractId = 4;
                }
                else if (args[11].IndexOf("ContractNoSystem4") == 0) {
                    ContractNo.Text = args[11].Replace("ContractNoSystem4=", "");
                    vertragtext.Text = args[12].Replace("vtSystem4=", "");
                    contractId = 5;
                }
                else if (args[11].IndexOf("ContractNoSystem5") == 0) {
                    ContractNo.Text = args[11].Replace("ContractNoSystem5=", "");
                    vertragtext.Text = args[12].Replace("vtSystem5=", "");
                    contractId = 6;
                }
                else if (args[11].IndexOf("ContractNoSystem6") == 0) {
                    ContractNo.Text = args[11].Replace("ContractNoSystem6=", "");
                    vertragtext.Text = args[12].Replace("vtSystem6=", "");
                    contractId = 7;
                }
            }
            // CreateSubKey opens the key, or creates it if it does not exist. GetValue then
            // returns "Default" when userprofil is not set, so a first run without settings still
            // reads the base key.
            RegistryKey settingsKey = Registry.CurrentUser.CreateSubKey("Software\\tallevio\\ipkonfig31\\CurrentVersion\\Settings");
            string localuserprofil = settingsKey.GetValue("userprofil", "Default").ToString();
            settingsKey.Close();
            label1.Text = label1.Text + " " + localuserprofil;
            // With the "Default" profile the values come straight from Settings; any other name
            // selects a subkey of that name, for example "Filiale2" gives Settings\Filiale2.
            if (localuserprofil == "Default") {
                settingsKey = Registry.CurrentUser.CreateSubKey("Software\\tallevio\\ipkonfig31\\CurrentVersion\\Settings");
            }
            else {
                settingsKey = Registry.CurrentUser.CreateSubKey("Software\\tallevio\\ipkonfig31\\CurrentVersion\\Settings\\" + localuserprofil);
            }
            string val;
            string sauser = null;
            string sapass = null;
            string windowsoderSQLAuth = null;
            // Values are expected to be strings, since the cast does not convert other registry
            // types. An empty or absent value leaves the variable null.
            val = (string)settingsKey.GetValue("sauser", "");
            if (val.Length > 0) {
                sauser = val;
            }
            val = (string)settingsKey.GetValue("sapass", "");
            if (val.Length > 0) {
                sapass = val;
            }
            val = (string)settingsKey.GetValue("sqlserversyncauth", "");
            if (val.Length > 0) {
                windowsoderSQLAuth = val;
            }
            val = (string)settingsKey.GetValue("sqlserversync", "");
            if (val.Length > 0) {
                sqlserver.Text = val;
            }
            else {
                // Close is requested, but Load continues. sqlserver.Text stays empty, so the
                // database block below is skipped and only the timer is started.
                status.Text = "Kein SQL Server konfiguriert!";
                Close();
            }
            settingsKey.Close();
            // Both conditions must hold: a configured server and a customer name of at least two
            // characters. A one-character or missing kname= argument skips every read and write.
            if (sqlserver.Text.Length > 0 && kundenname.Text.Length > 1) {
                string myConnectionString = null;
                // The setting must equal one of these two texts exactly. Otherwise the connection
                // string stays null, opening the connection throws inside the lookup's try, anzahl
                // becomes -2 and nothing is written.
                if (windowsoderSQLAuth == "Windows-Authentifizierung") {
                    myConnectionString = "Data Source=" + sqlserver.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=30";
                }
                else if (windowsoderSQLAuth == "SQL Server-Authentifizierung") {
                    myConnectionString = "Data Source=" + sqlserver.Text + ";Initial Catalog=ipkonfigsync;User ID=" + sauser + ";Password=" + sapass + ";Connect Timeout=30";
                }
                SqlConnection myConnection = null;
                SqlDataReader dbReader = null;
                // anzahl holds the index of the last row read, so -1 means that no customer
                // matched, and two matches leave it at 1. If the lookup fails, it is set to -2, so
                // neither the updates nor the insert run.
                int anzahl = -1;
                // dbId and dbKName grow together, so the same index refers to the same row in
                // both.
                int[] dbId = new int[10];
                string[] dbKName = new string[10];
                try {
                    myConnection = new SqlConnection(myConnectionString);
                    myConnection.Open();
                    command = myConnection.CreateCommand();
                    // Kundenname is compared for equality under the column's collation, so %, _
                    // and brackets in a name are plain characters, not wildcards.
                    command.CommandText = "SELECT ID, Kundenname FROM Kunden WHERE (Kundenname = @kunde)";
                    command.Parameters.AddWithValue("@kunde", kundenname.Text);
                    dbReader = command.ExecuteReader();
                    while (dbReader.Read()) {
                        anzahl = anzahl + 1;
                        // Example: the eleventh row raises anzahl to 10, which equals the length
                        // of 10, so both arrays grow to 20 before index 10 is written.
                        if (anzahl == dbId.Length) {
                            Array.Resize(ref dbId, anzahl * 2);
                            Array.Resize(ref dbKName, anzahl * 2);
                        }
                        // ID must be an int column; a type mismatch throws, lands in a catch
                        // below, and sets anzahl to -2.
                        dbId[anzahl] = dbReader.GetInt32(0);
                        dbKName[anzahl] = dbReader.GetString(1);
                    }
                }
                catch (SqlException ex) {
                    status.Text = "Datenbankfehler (vorhanden ?) " + ex.Message;
                    anzahl = -2;
                }
                catch (Exception ex) {
                    status.Text = "Datenbankfehler (vorhanden ?) " + ex.Message;
                    anzahl = -2;
                }
                finally {
                    // The null checks are needed because the connection or the reader may never
                    // have been created if the constructor, Open or ExecuteReader threw.
                    dbReader?.Close();
                    myConnection?.Close();
                }
                // Any match leads to updates. Since every UPDATE below filters with the same
                // equality, all rows of this name are changed, not just the first one.
                if (anzahl > -1) {
                    // An id of 0 here means the default branch below, which updates the contact
                    // and address fields rather than any contract columns.
                    label1.Text = label1.Text + " UPDATE " + contractId;

                    // A new connection is opened because the lookup's connection was closed in its
                    // finally block.
                    try {
                        myConnection = new SqlConnection(myConnectionString);
                        myConnection.Open();
                        command = myConnection.CreateCommand();
                        // Every parameter is added once, and the statements below reuse this
                        // command and change only CommandText. A statement that does not reference
                        // a parameter simply ignores it.
                        command.Parameters.AddWithValue("@kunde", kundenname.Text);
                        // A single timestamp is taken, so every statement in this run writes the
                        // same geeandertdate.
                        DateTime geeandertdatum = DateTime.Now;
                        command.Parameters.AddWithValue("@geeandertdate", geeandertdatum);
                        command.Parameters.AddWithValue("@vertrag", ContractNo.Text);
                        command.Parameters.AddWithValue("@vertragtext", vertragtext.Text);
                        command.Parameters.AddWithValue("@anspartner", ansprechpartner.Text);
                        command.Parameters.AddWithValue("@durchwahl", durchwahl.Text);
                        command.Parameters.AddWithValue("@kdnr", tmgnummer.Text);
                        command.Parameters.AddWithValue("@strasse", strasse.Text);
                        command.Parameters.AddWithValue("@plz", plz.Text);
                        command.Parameters.AddWithValue("@ort", ort.Text);
                        command.Parameters.AddWithValue("@fax", fax.Text);
                        command.Parameters.AddWithValue("@email", email.Text);
                        command.Parameters.AddWithValue("@geloescht", false);
                      // A known contract id writes only its column pair; the contact and address
                      // arguments are not written for an existing customer in that case. Only
                      // contractId 0 updates the contact fields.
                      switch (contractId)
                        {
                            // The T-SQL IF skips an UPDATE whose value is empty, so an empty
                            // argument never blanks a column. For example, with vertrag "" and
                            // vertragtext "X" only the second statement changes rows. Each
                            // statement that runs also sets geeandertdate and clears geloescht.
                            case 1: command.CommandText = "if @vertrag !=''  UPDATE Kunden SET geeandertdate=@geeandertdate,geloescht=@geloescht,Vertrag=@vertrag WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                command.CommandText = "if @vertragtext !=''  UPDATE Kunden SET geeandertdate=@geeandertdate,geloescht=@geloescht,vertragtext=@vertragtext WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                break;
                            case 2: command.CommandText = "if @vertrag !='' UPDATE Kunden SET geeandertdate=@geeandertdate,geloescht=@geloescht,serververtrag1=@vertrag WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                command.CommandText = "if @vertragtext !='' UPDATE Kunden SET geeandertdate=@geeandertdate,geloescht=@geloescht,serververtragtext1=@vertragtext WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                break;
                            case 3: command.CommandText = "if @vertrag !='' UPDATE Kunden SET geeandertdate=@geeandertdate,geloescht=@geloescht,serververtrag2=@vertrag WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                command.CommandText = "if @vertragtext !='' UPDATE Kunden SET geeandertdate=@geeandertdate,geloescht=@geloescht,serververtragtext2=@vertragtext WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                break;
                            case 4: command.CommandText = "if @vertrag !='' UPDATE Kunden SET geeandertdate=@geeandertdate,geloescht=@geloescht,serververtrag3=@vertrag WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                command.CommandText = "if @vertragtext !='' UPDATE Kunden SET geeandertdate=@geeandertdate,geloescht=@geloescht,serververtragtext3=@vertragtext WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                break;
                            case 5: command.CommandText = "if @vertrag !='' UPDATE Kunden SET geeandertdate=@geeandertdate,geloescht=@geloescht,serververtrag4=@vertrag WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                command.CommandText = "if @vertragtext !='' UPDATE Kunden SET geeandertdate=@geeandertdate,geloescht=@geloescht,serververtragtext4=@vertragtext WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                break;
                            case 6: command.CommandText = "if @vertrag !='' UPDATE Kunden SET geeandertdate=@geeandertdate,geloescht=@geloescht,serververtrag5=@vertrag WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                command.CommandText = "if @vertragtext !='' UPDATE Kunden SET geeandertdate=@geeandertdate,geloescht=@geloescht,serververtragtext5=@vertragtext WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                break;
                            case 7: command.CommandText = "if @vertrag !='' UPDATE Kunden SET geeandertdate=@geeandertdate,geloescht=@geloescht,serververtrag6=@vertrag WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                command.CommandText = "if @vertragtext !='' UPDATE Kunden SET geeandertdate=@geeandertdate,geloescht=@geloescht,serververtragtext6=@vertragtext WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                break;
                            default:
                                // These are eight separate statements with no transaction. If one
                                // throws, the earlier ones stay applied, the later ones are
                                // skipped, and the catch reports the error.
                                command.CommandText = "if @anspartner !='' UPDATE Kunden SET Ansprechpartner= @anspartner,geeandertdate=@geeandertdate,geloescht=@geloescht WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                command.CommandText = "if @durchwahl !='' UPDATE Kunden SET Durchwahl= @durchwahl,geeandertdate=@geeandertdate,geloescht=@geloescht WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                command.CommandText = "if @kdnr !='' UPDATE Kunden SET kdnr= @kdnr,geeandertdate=@geeandertdate,geloescht=@geloescht WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                command.CommandText = "if @strasse !='' UPDATE Kunden SET strasse= @strasse,geeandertdate=@geeandertdate,geloescht=@geloescht WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                command.CommandText = "if @plz !='' UPDATE Kunden SET plz= @plz,geeandertdate=@geeandertdate,geloescht=@geloescht WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                command.CommandText = "if @ort !='' UPDATE Kunden SET ort= @ort,geeandertdate=@geeandertdate,geloescht=@geloescht WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                command.CommandText = "if @fax !='' UPDATE Kunden SET fax= @fax,geeandertdate=@geeandertdate,geloescht=@geloescht WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                command.CommandText = "if @email !='' UPDATE Kunden SET email= @email,geeandertdate=@geeandertdate,geloescht=@geloescht WHERE (Kundenname = @kunde)";
                                command.ExecuteNonQuery();
                                break;
                           
                        }                      
                        
                    }
                    catch (SqlException ex) {
                        status.Text = "Datenbankfehler (vorhanden) " + ex.Message;
                    }
                    catch (Exception ex) {
                        status.Text = "Datenbankfehler (vorhanden) " + ex.Message;
                    }
                    finally {
                        myConnection?.Close();
                        
                    }
                } else if (anzahl == -1) {
                    label1.Text = label1.Text + " INSERT";
                    try
                    {
                        myConnection = new SqlConnection(myConnectionString);
                        myConnection.Open();
                        command = myConnection.CreateCommand();
                        command.Parameters.AddWithValue("@kunde", kundenname.Text);
                        DateTime geeandertdatum = DateTime.Now;
                        command.Parameters.AddWithValue("@geeandertdate", geeandertdatum);
                        command.Parameters.AddWithValue("@vertrag", ContractNo.Text);
                        command.Parameters.AddWithValue("@vertragtext", vertragtext.Text);

                        // New rows always get an empty Gateway and geeandert set to true; neither
                        // value is ever set by the UPDATE path.
                        command.Parameters.AddWithValue("@gateway", "");
                        command.Parameters.AddWithValue("@geeandert", true);
                        command.Parameters.AddWithValue("@anspartner", ansprechpartner.Text);
                        command.Parameters.AddWithValue("@durchwahl", durchwahl.Text);
                        command.Parameters.AddWithValue("@kdnr", tmgnummer.Text);
                        command.Parameters.AddWithValue("@strasse", strasse.Text);
                        command.Parameters.AddWithValue("@plz", plz.Text);
                        command.Parameters.AddWithValue("@ort", ort.Text);
                        command.Parameters.AddWithValue("@fax", fax.Text);
                        command.Parameters.AddWithValue("@email", email.Text);
                        command.Parameters.AddWithValue("@geloescht", false);
                        // The column list depends on contractId, and 0 inserts no contract
                        // columns. Unlike the UPDATE path, empty contract or contact values are
                        // inserted as empty strings and are not skipped.
                        switch (contractId)
                        {
                            case 1:
                                command.CommandText = "INSERT INTO Kunden (Kundenname,Ansprechpartner,Durchwahl,kdnr,strasse,plz,ort,fax,email,Gateway,geeandert,geeandertdate,geloescht,Vertrag,vertragtext) VALUES (@kunde,@anspartner,@durchwahl,@kdnr,@strasse,@plz,@ort,@fax,@email,@gateway,@geeandert,@geeandertdate,@geloescht,@vertrag,@vertragtext)";
                                break;
                            case 2:
                                command.CommandText = "INSERT INTO Kunden (Kundenname,Ansprechpartner,Durchwahl,kdnr,strasse,plz,ort,fax,email,Gateway,geeandert,geeandertdate,geloescht,serververtrag1,serververtragtext1) VALUES (@kunde,@anspartner,@durchwahl,@kdnr,@strasse,@plz,@ort,@fax,@email,@gateway,@geeandert,@geeandertdate,@geloescht,@vertrag,@vertragtext)";
                                break;
                            case 3:
                                command.CommandText = "INSERT INTO Kunden (Kundenname,Ansprechpartner,Durchwahl,kdnr,strasse,plz,ort,fax,email,Gateway,geeandert,geeandertdate,geloescht,serververtrag2,serververtragtext2) VALUES (@kunde,@anspartner,@durchwahl,@kdnr,@strasse,@plz,@ort,@fax,@email,@gateway,@geeandert,@geeandertdate,@geloescht,@vertrag,@vertragtext)";
                                break;
                            case 4:
                                command.CommandText = "INSERT INTO Kunden (Kundenname,Ansprechpartner,Durchwahl,kdnr,strasse,plz,ort,fax,email,Gateway,geeandert,geeandertdate,geloescht,serververtrag3,serververtragtext3) VALUES (@kunde,@anspartner,@durchwahl,@kdnr,@strasse,@plz,@ort,@fax,@email,@gateway,@geeandert,@geeandertdate,@geloescht,@vertrag,@vertragtext)";
                                break;
                            case 5:
                                command.CommandText = "INSERT INTO Kunden (Kundenname,Ansprechpartner,Durchwahl,kdnr,strasse,plz,ort,fax,email,Gateway,geeandert,geeandertdate,geloescht,serververtrag4,serververtragtext4) VALUES (@kunde,@anspartner,@durchwahl,@kdnr,@strasse,@plz,@ort,@fax,@email,@gateway,@geeandert,@geeandertdate,@geloescht,@vertrag,@vertragtext)";
                                break;
                            case 6:
                                command.CommandText = "INSERT INTO Kunden (Kundenname,Ansprechpartner,Durchwahl,kdnr,strasse,plz,ort,fax,email,Gateway,geeandert,geeandertdate,geloescht,serververtrag5,serververtragtext5) VALUES (@kunde,@anspartner,@durchwahl,@kdnr,@strasse,@plz,@ort,@fax,@email,@gateway,@geeandert,@geeandertdate,@geloescht,@vertrag,@vertragtext)";
                                break;
                            case 7:
                                command.CommandText = "INSERT INTO Kunden (Kundenname,Ansprechpartner,Durchwahl,kdnr,strasse,plz,ort,fax,email,Gateway,geeandert,geeandertdate,geloescht,serververtrag6,serververtragtext6) VALUES (@kunde,@anspartner,@durchwahl,@kdnr,@strasse,@plz,@ort,@fax,@email,@gateway,@geeandert,@geeandertdate,@geloescht,@vertrag,@vertragtext)";
                                break;
                            default:
                                command.CommandText = "INSERT INTO Kunden (Kundenname,Ansprechpartner,Durchwahl,kdnr,strasse,plz,ort,fax,email,Gateway,geeandert,geeandertdate,geloescht) VALUES (@kunde,@anspartner,@durchwahl,@kdnr,@strasse,@plz,@ort,@fax,@email,@gateway,@geeandert,@geeandertdate,@geloescht)";
                                break;
                        }
                        command.ExecuteNonQuery();
                    }
                    catch (SqlException ex)
                    {
                        status.Text = "Datenbankfehler (neu) " + ex.Message;
                    }
                    catch (Exception ex)
                    {
                        status.Text = "Datenbankfehler (neu) " + ex.Message;
                    }
                    finally
                    {
                        myConnection?.Close();
                    }
                }
            }
            // The timer is started on every path through Load, including after errors, so the
            // window always closes after the interval once Load has finished.
            timerclose.Enabled = true;
        }



        /// <summary>
        /// Close runs on the first tick; the timer is released through components when the form is
        /// disposed.
        /// </summary>
        private void timerclose_Tick(object sender, System.EventArgs e) {
            Close();
        }
    }
}

/*
 * Backs the tools and paths pages of the settings dialog: it keeps a Tools table in the ipkonfig
 * SQL Server database in step with the tool edit fields, switches dependent controls on and off,
 * and fills path boxes from file and folder pickers. Each database method builds its connection
 * string from the sqlserver text box with Windows integrated security and closes its connection in
 * a finally block. Errors go through SaveError to a log file and the event log, show
 * "Datenbankfehler" in the status control, and in some handlers clear bsqlserver, which the other
 * database code checks before touching the server. Selecting an installed tool loads its row into
 * the edit fields, whose change handlers enable saving and adding; saving runs savetooldb, which
 * picks UPDATE or INSERT, and deleting or adding ends with ToolsEinlesen reloading the list.
 * Version data for downloadable tools comes from toolver.txt, read when the dialog is shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;

using System.Data;
using System.Data.SqlClient;

using System.Timers;

using System.Diagnostics;


using System.DirectoryServices;
using System.Security.Principal;



namespace PelroTra
{
    public partial class EinstellungenDialog : Form
    {
        /// <summary>
        /// Records a message in two places and never lets an exception out: a line appended to
        /// ipkonfig.log under the common application data folder, then an event log entry. Each
        /// stage has its own try, so a failed file write does not stop the event log attempt, and
        /// the reverse.
        /// </summary>
        void SaveError(string errormsg) 
        {
            // Declared outside the try so the finally block can close it; it stays null when the
            // FileStream cannot be opened, for instance when the IPKonfig folder is missing.
            StreamWriter w = null;

            // Read once, so the date and the time in the line come from the same instant.
            DateTime aktdatzeit = System.DateTime.Now;

            try
            {
                System.IO.FileStream fh;
                // Append creates the file when it is missing and puts writes at its end, so
                // earlier lines are kept; the IPKonfig folder itself must already exist.
                fh = new FileStream(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\IPKonfig\\ipkonfig.log", System.IO.FileMode.Append);
                
                w = new StreamWriter(fh,System.Text.Encoding.Default);

                DateTime aktdat = aktdatzeit.Date;

                // Line layout: the short date in the current culture's pattern, a space, the
                // 24-hour time, a space, then the message.
                w.WriteLine(aktdat.ToString("d") + " " + aktdatzeit.ToString("HH:mm:ss") + " " + errormsg);
            }
            catch (Exception)
            {
            }

            finally
            {

                if (w != null)
                {
                    // Closing the writer also closes the FileStream under it and flushes the line
                    // to the file.
                    w.Close();
                }

            }


            try
            {
                // The source check and the write below sit in separate tries, so the entry is
                // still attempted when the check fails.
                if (!EventLog.SourceExists("IPKonfig"))
                {
                    // Registers the source in a custom log also named IPKonfig. Creating an event
                    // source needs administrative rights; without them the check or the creation
                    // throws, which is swallowed like the writes.
                    EventLog.CreateEventSource("IPKonfig", "IPKonfig");
                }
            }
            catch (Exception)
            {
            }


            // Source has to be set before WriteEntry; the single-argument WriteEntry writes an
            // Information entry.
            EventLog el = new EventLog();
            el.Source = "IPKonfig";


            try
            {
                el.WriteEntry(errormsg);

            }
            catch (Exception)
            {
            }

        }


        /// <summary>
        /// Deletes the Tools row of that name. Uses a 5 s connect timeout, where the lookups wait
        /// 30 s.
        /// </summary>
        public void deltooldb(string tooltodel)
        {
            // Null until constructed, so the finally block can tell whether there is a connection
            // to close.
            SqlConnection connection = null;
            SqlCommand command;

            //  Parameter für das SQL-Statement bzw. den SQL-Server setzen
            var sqlConn = "Data Source=" + sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=5";
       
                // The server name is used exactly as typed into the sqlserver box; the catalog is
                // always ipkonfig and the login is the Windows account of the running user.
                try
                {
                    connection = new SqlConnection(sqlConn);
                    connection.Open();


                    command = connection.CreateCommand();
                    // The name goes in as a parameter, so quotes or other SQL characters in a tool
                    // name are matched literally. A name with no row deletes zero rows and raises
                    // no error.
                    command.Parameters.AddWithValue("@Toolname", tooltodel);
                    command.CommandText = "DELETE FROM Tools WHERE (Toolname = @Toolname)";
                    command.ExecuteNonQuery();

                }
                catch (SqlException mysqlerr)
                {
                    // A SqlException here, from Open or from the DELETE, is handled as a missing
                    // server: the database option is switched off so later handlers skip the
                    // database, and the user sees an error box.
                    status.Text = "Datenbankfehler";

                    this.SaveError("Datenbankfehler (Tool vorhanden?) " + mysqlerr.Message);

                    // Datenbankfehler -> SQL-Server nicht installiert

                    bsqlserver.Checked = false;
                        
                    MessageBox.Show("Es ist kein SQL-Server verfügbar\nDatenbankanbindung wurde deaktiviert!\nBitte MS-SQL 2005/2008 oder 2012 installieren oder manuell\nin den Einstellungen angeben\nZ.B: LOCALHOST\\SQLEXPRESS"
, "Fehler!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // The finally block still runs on this return, so the connection is closed
                    // before the method leaves.
                    return;

                    }                            


                catch (Exception mydberr)
                {
                    // Any other exception is only logged and shown in the status line; the
                    // database option stays on.
                    status.Text = "Datenbankfehler";
                    this.SaveError("Datenbankfehler (Tool vorhanden?) " + mydberr.Message);
                    
                }

            finally
                {
                if (sqlleser != null) {sqlleser.Close(); }
                // Reached on every path, including the early return from the SqlException handler.
                if (connection != null) { connection.Close() ; }


            }


        }


        /// <summary>
        /// Returns true when a Tools row has that name. Any database error also yields false, the
        /// same result as "not present".
        /// </summary>
        public bool ToolVorhanden(string toolfind)
        {
            SqlDataReader reader = null;
           SqlConnection connection = null;
            SqlCommand command;

            // Only the read loop sets this, so no matching row leaves it false.
            bool ret = false;

              string ipdat;

            //  Parameter für das SQL-Statement bzw. den SQL-Server setzen
                var sqlConn1 = "Data Source=" + sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";
              
                        // Called from toolnameadd_TextChanged on each edit of the name while both
                        // the name and the tool field are filled.
                        try
              {
                  connection = new SqlConnection(sqlConn1);
                  connection.Open();

                                    
                  command = connection.CreateCommand();
                  command.Parameters.AddWithValue("@Toolname", toolfind);
                  command.CommandText = "SELECT Toolname FROM Tools WHERE (Toolname = @Toolname)";

                  reader = command.ExecuteReader();

                     // Toolname is matched by equality, so the loop sees no row or, with duplicate
                     // names, several; the last row read decides. A stored empty name gives false.
                     while (reader.Read())
                  {
                      ipdat = reader.GetString(0);
                      if (ipdat.Length > 0) { ret = true; }
                      else { ret = false; }
                  }


              }
              catch (SqlException mysqlerr)
              {
                  // Unlike deltooldb, a SqlException here leaves the database option on and shows
                  // no message box.
                  status.Text = "Datenbankfehler";
                  this.SaveError("Datenbankfehler (Tool vorhanden?) "  + mysqlerr.Message);
                  
              }


              catch (Exception mydberr)
              {
                  status.Text = "Datenbankfehler";
                  this.SaveError("Datenbankfehler (Tool vorhanden?) "+ mydberr.Message);
                
              }

              finally
                
              {if (reader != null) {reader.Close(); }
              if (connection != null) {connection.Close();}

              }
            return ret;

        }




        /// <summary>
        /// Replaces the contents of toolslistinst with all tool names from the database, sorted by
        /// name; with the database option off it does nothing and the list keeps what it had. The
        /// list is cleared only after the query has run, so a failed connect or query keeps the
        /// previous entries.
        /// </summary>
        public void ToolsEinlesen()
        {
            SqlDataReader reader = null;
            SqlConnection connection = null;
            SqlCommand command;
            
            string ipdat;


                if (bsqlserver.Checked)
                {

                    string sqlConn1 = "Data Source=" + sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";

                    try
                    {
                        connection = new SqlConnection(sqlConn1);
                        connection.Open();


                        command = connection.CreateCommand();
                        command.CommandText = "SELECT Toolname FROM Tools ORDER BY Toolname";

                        reader = command.ExecuteReader();

                        toolslistinst.Items.Clear();


                        while (reader.Read())
                        {
                            // GetString throws on a NULL Toolname; that lands in the general catch
                            // and leaves the list filled only up to the row before it.
                            ipdat = reader.GetString(0);

                            toolslistinst.Items.Add(ipdat);

                        }
                    }

                    catch (SqlException mysqlerr)
                    {
                        status.Text = "Datenbankfehler";
                        this.SaveError("Datenbankfehler (Alle Tools einlesen) " + mysqlerr.Message);
                        
                            // After this, ToolsEinlesen and the other database handlers skip the
                            // server until the user ticks the option again.
                            bsqlserver.Checked = false;
                        
                    }


                    catch (Exception mydberr)
                    {
                        status.Text = "Datenbankfehler";
                        this.SaveError("Datenbankfehler (Alle Tools einlesen) " + mydberr.Message);
                        
                    }

                finally

                    {
                        if (reader != null) {reader.Close();}
                        if (connection != null) {connection.Close();}

                    }

            }


        }





        /// <summary>
        /// Saves the tool edit fields under the given name: a lookup first counts matching rows,
        /// then a second connection runs an UPDATE when any were found and an INSERT otherwise. A
        /// SqlException in the lookup clears the database option and returns, so no write follows
        /// it.
        /// </summary>
        public void savetooldb(string tooltosave)
        {
            SqlDataReader reader = null;
            SqlConnection connection = null;
            SqlCommand command;
            

            // Index of the last name read; -1 means no matching row and leads to the INSERT
            // branch.
            int count1 = -1;

            // Room for ten matching names; only count1 is used afterwards. An eleventh row would
            // index past the end, that exception goes to the general catch, and with count1 at 9
            // the UPDATE branch runs.
            string[] names1 = new string[10];

            // Same 5 s connect timeout as deltooldb, used for the lookup and for the write.
            var sqlConn = "Data Source=" + sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=5";

                try
                {
                    connection = new SqlConnection(sqlConn);
                    connection.Open();


                    command = connection.CreateCommand();
                    command.Parameters.AddWithValue("@Toolname", tooltosave);
                    command.CommandText = "SELECT Toolname FROM Tools WHERE (Toolname = @Toolname)";

                    reader = command.ExecuteReader();
                    

                    while (reader.Read())
                    {
                        count1 = count1 + 1;
                        names1[count1] = reader.GetString(0);


                    }

                }


                catch (SqlException mysqlerr)
                {
                    status.Text = "Datenbankfehler";
                    this.SaveError("Datenbankfehler (Tool vorhanden?) " + mysqlerr.Message);

                    // Datenbankfehler -> SQL-Server nicht installiert

                    bsqlserver.Checked = false;


                    MessageBox.Show("Es ist kein SQL-Server verfügbar\nDatenbankanbindung wurde deaktiviert!\nBitte MS-SQL 2005/2008 oder 2012 installieren oder manuell\nin den Einstellungen angeben\nZ.B: LOCALHOST\\SQLEXPRESS"
, "Fehler!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // Skips both writes; the finally block still closes the lookup connection.
                    return;

                }


                catch (Exception mydberr)
                {
                    // Other lookup errors keep count1 as far as it got and leave the option on, so
                    // the method goes on: with count1 still -1 it tries an INSERT.
                    status.Text = "Datenbankfehler";
                    this.SaveError("Datenbankfehler (Tool vorhanden?) " + mydberr.Message);
                   
                }

            finally
                {
                  
                if (reader != null) {reader.Close(); }
                if (connection != null) {connection.Close();}

                }

                // The lookup connection is closed by now, and each branch opens its own. Worked
                // case: one matching row makes count1 0 and this UPDATE branch runs; no row leaves
                // -1 and the INSERT branch runs.
                if (count1 > -1 && bsqlserver.Checked)
                {

                    try
                    {
                        connection = new SqlConnection(sqlConn);
                        connection.Open();


                        command = connection.CreateCommand();

                        command.Parameters.AddWithValue("@Toolname", tooltosave);
                        command.Parameters.AddWithValue("@Tool", tool.Text);
                        command.Parameters.AddWithValue("@Pfad", toolpath.Text);
                        command.Parameters.AddWithValue("@Parameter1", wert1.Text);
                        command.Parameters.AddWithValue("@Parameter2", wert2.Text);
                        command.Parameters.AddWithValue("@Parameter3", wert3.Text);
                        command.Parameters.AddWithValue("@INI1", befehl1.Text);
                        command.Parameters.AddWithValue("@INI2", befehl2.Text);
                        command.Parameters.AddWithValue("@INI3", befehl3.Text);
                        command.Parameters.AddWithValue("@Version", toolverinst.Text);

                        // b1 takes the state of parameterdefault as a boolean value.
                        if (parameterdefault.Checked)
                        {
                            command.Parameters.AddWithValue("@b1", true);
                        }
                        else
                        {
                            command.Parameters.AddWithValue("@b1", false);
                        }


                        // Toolname is set and matched by the same parameter, so the name itself
                        // never changes, and every row with that name gets the same values; t1
                        // receives the version text.
                        command.CommandText = "UPDATE Tools SET Toolname = @Toolname, Tool = @Tool, Pfad = @Pfad, Parameter1 = @Parameter1, Parameter2 = @Parameter2, Parameter3 = @Parameter3, INI1= @INI1, INI2= @INI2, INI3= @INI3, b1=@b1,t1=@Version WHERE (Toolname = @Toolname)";
                        command.ExecuteNonQuery();

                    }

                    catch (SqlException mysqlerr)
                    {
                        // Write errors only log and set the status; the database option stays on.
                        status.Text = "Datenbankfehler";
                        this.SaveError("Datenbankfehler (Tool vorhanden) " + mysqlerr.Message);
                       
                    }


                    catch (Exception mydberr)
                    {
                        status.Text = "Datenbankfehler";
                        this.SaveError("Datenbankfehler (Tool vorhanden) "+ mydberr.Message);
                        
                    }

                finally

                    {
                        if (connection != null) {connection.Close();}


                    }



                }
                else if (bsqlserver.Checked)
                {

                    try
                    {
                        connection = new SqlConnection(sqlConn);
                        connection.Open();



                        command = connection.CreateCommand();


                        command.Parameters.AddWithValue("@Toolname", tooltosave);
                        command.Parameters.AddWithValue("@Tool", tool.Text);
                        command.Parameters.AddWithValue("@Pfad", toolpath.Text);
                        command.Parameters.AddWithValue("@Parameter1", wert1.Text);
                        command.Parameters.AddWithValue("@Parameter2", wert2.Text);
                        command.Parameters.AddWithValue("@Parameter3", wert3.Text);
                        command.Parameters.AddWithValue("@INI1", befehl1.Text);
                        command.Parameters.AddWithValue("@INI2", befehl2.Text);
                        command.Parameters.AddWithValue("@INI3", befehl3.Text);
                        command.Parameters.AddWithValue("@Version", toolverinst.Text);


                        if (parameterdefault.Checked)
                        {
                            command.Parameters.AddWithValue("@b1", true);
                        }
                        else
                        {
                            command.Parameters.AddWithValue("@b1",false);
                        }


                        // Same columns and parameters as the UPDATE, with the version in t1 and
                        // the default flag in b1; failures are logged with the "Tool neu" prefix,
                        // which tells insert errors apart from update errors in the log.
                        command.CommandText = "INSERT INTO Tools (Toolname, Tool, Pfad, Parameter1, Parameter2, Parameter3,INI1,INI2,INI3,b1,t1) VALUES (@Toolname,@Tool,@Pfad,@Parameter1,@Parameter2,@Parameter3,@INI1,@INI2,@INI3,@b1,@Version)";
                        command.ExecuteNonQuery();

                    }

                    catch (SqlException mysqlerr)
                    {
                        status.Text = "Datenbankfehler";
                        this.SaveError("Datenbankfehler (Tool neu) " + mysqlerr.Message);
                        

                    }


                    catch (Exception mydberr)
                    {
                        status.Text = "Datenbankfehler";
                        this.SaveError("Datenbankfehler (Tool neu) " + mydberr.Message);
                       
                    }

                finally

                    {
                        if (connection != null) {connection.Close();}

                    }

                }

        }



        void buttonsynchpfad_Click(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Keeps the amtprefix box editable only while its check box is ticked; its text is kept
        /// when disabled.
        /// </summary>
        void amtprefixb_CheckedChanged(object sender, EventArgs e)
        {
            if (amtprefixb.Checked)
            {
                amtprefix.Enabled = true;
            }
            else
            { amtprefix.Enabled = false; }
        }
        
        
       

        
        /// <summary>
        /// Switches a Tapi32.dll on or off by renaming it between Tapi32.dll and Tapi32.dll.tmp,
        /// with the check box put back to match when the file to rename is absent. The names are
        /// relative and resolve against the process's current directory, which tooldel_Click and
        /// selkundendatenpfad_Click set to progpfad.
        /// </summary>
        void vtapi_CheckedChanged(object sender, EventArgs e)
        {
                // When both names exist the active file is removed first, since File.Move throws
                // when the target name is already taken.
                if (System.IO.File.Exists("Tapi32.dll") && System.IO.File.Exists("Tapi32.dll.tmp"))
                {

                    System.IO.File.Delete("Tapi32.dll");
                }


                if (vtapi.Checked)
                {

                    if (System.IO.File.Exists("Tapi32.dll.tmp"))
                    {
                        System.IO.File.Move("Tapi32.dll.tmp", "Tapi32.dll");
                    }
                    else
                    {
                        // The handler is wired to Click, so setting Checked does not raise it
                        // again.
                        vtapi.Checked = false;
                    }
                }
                else
                {
                    // Worked case: clearing the box while both files exist deletes Tapi32.dll
                    // above, this check then finds nothing to move, and the else branch sets the
                    // box back on with only the .tmp left.
                    if (System.IO.File.Exists("Tapi32.dll"))
                    {
                        System.IO.File.Move("Tapi32.dll", "Tapi32.dll.tmp");
                    }
                    else
                    {
                        // The handler is wired to Click, so setting Checked does not raise it
                        // again.
                        vtapi.Checked = true;
                    }

                }

        }

        /// <summary>
        /// Same rule as amtprefixb_CheckedChanged, for the amtprefixcapi box.
        /// </summary>
        void amtprefixcapib_CheckedChanged(object sender, EventArgs e)
        {
            if (amtprefixcapib.Checked)
            {
                amtprefixcapi.Enabled = true;
            }
            else
            { amtprefixcapi.Enabled = false; }
        }
        
        
        /// <summary>
        /// The picker starts at the current path and writes the choice back only on OK, so
        /// cancelling leaves tvpfad unchanged.
        /// </summary>
        void tvpfadsel_Click(object sender, EventArgs e)
        {
            tvBrowserDialog.FileName = tvpfad.Text;
            tvBrowserDialog.Filter = "Anwendungen(*.exe)|*.exe";
            if (tvBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                tvpfad.Text = tvBrowserDialog.FileName;
            }

        }
        
        
        
        
        /// <summary>
        /// Same pattern as tvpfadsel_Click, for vncpfad.
        /// </summary>
        void vncpfadsel_Click(object sender, EventArgs e)
        {
            openFileDialogvnc.Filter = "Anwendungen(*.exe)|*.exe";
            openFileDialogvnc.FileName = vncpfad.Text;
           if  (openFileDialogvnc.ShowDialog() == DialogResult.OK)
            {
                vncpfad.Text = openFileDialogvnc.FileName;
            }
        }
        /// <summary>
        /// Hands the bare host name to Process.Start.
        /// </summary>
        void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("www.teamviewer.de");
        }
        void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("www.uvnc.com");
        }

        /// <summary>
        /// toolversionenar holds three fields per tool, so list position i uses element i*3+2 as
        /// the file part of the download address; SelectedIndex 2 reads element 8. button2 is
        /// enabled by toolslist_SelectedIndexChanged once a tool is selected.
        /// </summary>
        void button2_Click(object sender, EventArgs e)
        {
            Module1.oeffnen("http://tools.example/ipkonfig/tools/"+toolversionenar[(toolslist.SelectedIndex*3)+2]);
        }

        /// <summary>
        /// Index -1 means no selection and changes nothing. The version, element index*3+1, is
        /// shown only when toolver.txt exists, since toolversionenar is filled from that file in
        /// EinstellungenDialog_Shown. Copying the name into toolnameadd fires
        /// toolnameadd_TextChanged and so the ToolVorhanden lookup.
        /// </summary>
        void toolslist_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (toolslist.SelectedIndex > -1)
            {
                button2.Enabled = true;

                if (System.IO.File.Exists(APPdataIPKonfig.Text + "toolver.txt"))
                {
                    toolver.Text=toolversionenar[toolslist.SelectedIndex *3+1];
                }
                toolnameadd.Text = toolslist.Text;


            }
        }
        /// <summary>
        /// Resets the tool edit fields, loads toolver.txt into toolversionenar and disables delete,
        /// save and add. The resets can fire tool_TextChanged and parameterdefault_CheckedChanged,
        /// which enable buttons, so the disabling comes last to override them.
        /// </summary>
        void EinstellungenDialog_Shown(object sender, EventArgs e)
        {
            string fileversion;


            tool.Text = "";
            toolpath.Text = "";
            befehl1.Text = "kein";
            befehl2.Text = "kein";
            befehl3.Text = "kein";
            wert1.Text = "kein";
            wert2.Text = "kein";
            wert3.Text = "kein";
            toolverinst.Text = "";
            parameterdefault.Checked = false;


                    if (System.IO.File.Exists(APPdataIPKonfig.Text+"toolver.txt"))
                    {
                        System.IO.StreamReader d = new StreamReader(APPdataIPKonfig.Text + "toolver.txt", System.Text.Encoding.Default);
                        try
                        {
                            // Splitting on both ';' and '\n' flattens the file into one array:
                            // each line a;b;c gives three elements, so tool k's fields sit at k*3
                            // to k*3+2. A '\r' before the newline stays on the third field of its
                            // line, and a final newline adds one empty element at the end.
                            char[] myDelimiter = new char[2];
                            myDelimiter[0] = ';';
                            myDelimiter[1] = '\n';

                            fileversion = d.ReadToEnd();
                            toolversionenar = fileversion.Split(myDelimiter);

                        }
                        finally
                        {
                            if (d != null)
                            { d.Close(); }



                        }
                    }


                    tooldel.Enabled = false;
                    toolsave.Enabled = false;
                    tooladd.Enabled = false;

        }
        /// <summary>
        /// Clears the edit fields, then, with the database option on, fills them from the Tools row
        /// named by the selection. Columns are read by position from SELECT *, so the table must
        /// keep the tool in column 1, the path in 2, the values in 3 to 5, the commands in 9 to 11,
        /// the version in 15 and the default flag as a bit in 21.
        /// </summary>
        void toolslistinst_SelectedIndexChanged(object sender, EventArgs e)
        {
            SqlDataReader reader = null;
            SqlConnection connection = null;
            SqlCommand command;


            var sqlConn = "Data Source=" + sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";

            // Enabled as soon as an entry is selected, even if its row then fails to load.
            tooldel.Enabled = true;

            tool.Text = "";
            toolpath.Text = "";
            befehl1.Text = "";
            befehl2.Text = "";
            befehl3.Text = "";
            wert1.Text = "";
            wert2.Text = "";
            wert3.Text = "";
            toolverinst.Text = "";
            toolnameadd.Text = "";
            parameterdefault.Checked = false;
            toolnameadd.Text = "";


            if (bsqlserver.Checked)
            {

                try
                {
                    connection = new SqlConnection(sqlConn);
                    connection.Open();


                    command = connection.CreateCommand();

                    command.Parameters.AddWithValue("@Toolname", toolslistinst.Text);
                    command.CommandText = "SELECT * FROM Tools WHERE Toolname = @Toolname";
                    reader = command.ExecuteReader();


                    // With duplicate names the last row read wins. A NULL in any read column makes
                    // GetString or GetBoolean throw; the general catch logs it and the fields keep
                    // what was set before that column.
                    while (reader.Read())
                    {
                        tool.Text = reader.GetString(1);
                        toolpath.Text = reader.GetString(2);
                        wert1.Text = reader.GetString(3);
                        wert2.Text = reader.GetString(4);
                        wert3.Text = reader.GetString(5);
                        befehl1.Text = reader.GetString(9);
                        befehl2.Text = reader.GetString(10);
                        befehl3.Text = reader.GetString(11);
                        toolverinst.Text = reader.GetString(15);
                        parameterdefault.Checked = reader.GetBoolean(21);

                    }

                }


                catch (SqlException mysqlerr)
                {
                    status.Text = "Datenbankfehler";
                    this.SaveError("Datenbankfehler (Tool ausgeben) " + mysqlerr.Message);
                    
                        bsqlserver.Checked = false;

                }


                catch (Exception mydberr)
                {
                    status.Text = "Datenbankfehler";
                    this.SaveError("Datenbankfehler (Tool ausgeben) " + mydberr.Message);

                }

                finally

                {
                    if (reader != null) {reader.Close();}
                    if (connection != null) {connection.Close();}


                }
            
            }

            // Filling the fields above fires tool_TextChanged and parameterdefault_CheckedChanged,
            // which enable saving; disabling it here means only edits made after the load enable
            // it.
            toolsave.Enabled = false;



        }
        
        void tooldel_Click(object sender, EventArgs e)
        {
            // Puts the process's current directory back to progpfad before touching the database.
            System.IO.Directory.SetCurrentDirectory(progpfad.Text); 
            

       
            
            if (bsqlserver.Checked)
            {
                deltooldb(toolslistinst.Text);
            }

            // ToolsEinlesen reloads the list only while the database option is checked.
            ToolsEinlesen();

        }
        
       
       
        
        void toolsave_Click(object sender, EventArgs e)
        {
            // Saves under the selected entry's name, so that row receives the current field
            // values.
            if (bsqlserver.Checked && toolslistinst.Text.Length > 0)
            {
                savetooldb(toolslistinst.Text);
                // Disabled after the call whatever the outcome, since savetooldb reports errors
                // only through the status line and the log.
                toolsave.Enabled = false;
            }
        }
        
        /// <summary>
        /// Any edit of the tool enables saving; adding needs both a name and a tool. Unlike
        /// toolnameadd_TextChanged, this path enables adding without looking the name up in the
        /// database.
        /// </summary>
        void tool_TextChanged(object sender, EventArgs e)
        {
            toolsave.Enabled=true;
            if (toolnameadd.Text.Length > 0 && tool.Text.Length > 0  )
            {
                tooladd.Enabled = true;
            }
            else { tooladd.Enabled = false; }

             // Clearing the tool also clears its folder.
             if (tool.Text.Length == 0) { toolpath.Text = ""; }
        }
        
        
        
         void toolnameadd_TextChanged(object sender, EventArgs e)
        {
            // && stops at the first false operand, so ToolVorhanden runs only when both fields are
            // filled. A name found in the table disables adding; a database error counts as not
            // found and allows it.
            if (toolnameadd.Text.Length > 0 && tool.Text.Length > 0 && ToolVorhanden(toolnameadd.Text) == false )
            {
                tooladd.Enabled = true;
            }
            else { tooladd.Enabled = false; }
            
        }
        
        
        
        
       
        
        
        
        void tooladd_Click(object sender, EventArgs e)
        {
            // If a row with the new name already exists, savetooldb updates it rather than adding
            // a second one.
            if (bsqlserver.Checked && toolnameadd.Text.Length > 0)
            {
                savetooldb(toolnameadd.Text);
                toolsave.Enabled = false;
            }


            // The name is added locally even when the database option is off. ToolsEinlesen then
            // reloads from the database and replaces it, but the name stays if the option is off
            // or the reload fails before the clear.
            toolslistinst.Items.Add(toolnameadd.Text);
            tooladd.Enabled = false;
            // Clearing the name fires toolnameadd_TextChanged, which leaves tooladd disabled
            // because the name is now empty.
            toolnameadd.Text = "";

            ToolsEinlesen();

        }
        
        
        /// <summary>
        /// Splits the chosen file into tool, the full path, and toolpath, its folder with the
        /// trailing separator, by removing the file name from the full path: C:\Tools\app.exe gives
        /// C:\Tools\. Replace removes every occurrence of the file name, so a folder part holding
        /// the same text is cut as well. Setting tool fires tool_TextChanged, which enables saving.
        /// </summary>
        void toolbrowser_Click(object sender, EventArgs e)
        {

            openFileDialogtool.Filter = "Anwendungen(*.exe)|*.exe";
            openFileDialogtool.FileName = tool.Text;
            if (openFileDialogtool.ShowDialog() == DialogResult.OK)
            {
                tool.Text = openFileDialogtool.FileName;
                System.Text.StringBuilder toolpfad = new System.Text.StringBuilder(tool.Text);
                string safetool = openFileDialogtool.SafeFileName;
                toolpfad.Replace(safetool, "");

                toolpath.Text = toolpfad.ToString();

            }

        }

        /// <summary>
        /// Repeats the button logic of tool_TextChanged, so toggling the default flag also enables
        /// saving.
        /// </summary>
        void parameterdefault_CheckedChanged(object sender, EventArgs e)
        {
        
            toolsave.Enabled=true;
            if (toolnameadd.Text.Length > 0 && tool.Text.Length > 0  )
            {
                tooladd.Enabled = true;
            }
            else { tooladd.Enabled = false; }

             if (tool.Text.Length == 0) { toolpath.Text = ""; }
        }
        
        /// <summary>
        /// Same pattern as tvpfadsel_Click, for vpnpfad.
        /// </summary>
        void vpnpfadsel_Click(object sender, EventArgs e)
        {
            openFileDialogvpn.Filter = "Anwendungen(*.exe)|*.exe";
            openFileDialogvpn.FileName = vpnpfad.Text;
            if (openFileDialogvpn.ShowDialog() == DialogResult.OK)
            {
                vpnpfad.Text = openFileDialogvpn.FileName;
            }

        }
        
         void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Module1.oeffnen("http://www.shamrock.de/tools.htm");
        }
        

        void seldatenpfad_Click(object sender, EventArgs e)
        {

        }
        
        
        void sqlserversyncauth_SelectedIndexChanged(object sender, EventArgs e)

        {

            if (sqlserversyncauth.Text == "SQL Server-Authentifizierung")
            {
                sauser.Enabled = true;
                sapass.ReadOnly = false;
                windowsuser.Visible = false;
            }
            else if (sqlserversyncauth.Text == "Windows-Authentifizierung")
            {
                sauser.Enabled = false;
                sapass.ReadOnly = true;
                // For a local account UserDomainName is the machine name.
                windowsuser.Text = System.Environment.UserDomainName + "\\" + System.Environment.UserName;
                windowsuser.Visible = true;
            }


        }
        
        
        
       



        /// <summary>
        /// Only enables or disables the server name box. Error handlers that clear bsqlserver also
        /// raise this event, so the server box is disabled along with the option.
        /// </summary>
        void bsqlserver_CheckedChanged(object sender, EventArgs e)
        {
            if (bsqlserver.Checked)
            {
                sqlserver.Enabled = true;
            }
            else
            { sqlserver.Enabled = false; }

        }

        void bfilesync_CheckedChanged(object sender, EventArgs e)
        {


        }



        /// <summary>
        /// Unlocks the master password box and moves the focus into it; nothing here locks it
        /// again.
        /// </summary>
        void btpw_Click(object sender, EventArgs e)
        {
            masterpw.Enabled = true;
            masterpw.Focus();

        }

        void selkundendatenpfad_Click(object sender, EventArgs e)
        {


            // Starts the folder picker at the current customer data path.
            datenfolderBrowserDialog.SelectedPath = kundendatenpfad.Text;
            if (datenfolderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // Adds a trailing backslash unless the choice is a drive root such as C:\, which
                // has length 3 and already ends in one. The local customer path is kept equal to
                // the result.
                if (datenfolderBrowserDialog.SelectedPath.Length > 3)
                {

                    kundendatenpfad.Text = datenfolderBrowserDialog.SelectedPath + "\\";
                    localkunden.Text = kundendatenpfad.Text;
                }
                else { kundendatenpfad.Text = datenfolderBrowserDialog.SelectedPath; localkunden.Text = kundendatenpfad.Text; }

            }

            // Runs whether or not a folder was chosen, putting the current directory back to
            // progpfad.
            System.IO.Directory.SetCurrentDirectory(progpfad.Text); 
        }
        void button3_Click(object sender, EventArgs e)
        {


            // Same trailing-backslash rule as selkundendatenpfad_Click, for localkunden only; the
            // shared foldersynch dialog starts at the field's current value.
            foldersynch.SelectedPath = localkunden.Text;
            if (foldersynch.ShowDialog() == DialogResult.OK)
            {
                if (foldersynch.SelectedPath.Length > 3)
                {

                    localkunden.Text = foldersynch.SelectedPath + "\\";
                }
                else { localkunden.Text = foldersynch.SelectedPath; }

            }
        }
        void browsremotekunden_Click(object sender, EventArgs e)
        {
            // Same rule for remotekunden, through the shared foldersynch dialog.
            foldersynch.SelectedPath = remotekunden.Text;
            if (foldersynch.ShowDialog() == DialogResult.OK)
            {
                if (foldersynch.SelectedPath.Length > 3)
                {

                    remotekunden.Text = foldersynch.SelectedPath + "\\";
                }
                else { remotekunden.Text = foldersynch.SelectedPath; }

            }
        }
        void browselocaldoku_Click(object sender, EventArgs e)
        {
            // Same rule for localdoku.
            foldersynch.SelectedPath = localdoku.Text;
            if (foldersynch.ShowDialog() == DialogResult.OK)
            {
                if (foldersynch.SelectedPath.Length > 3)
                {
                    localdoku.Text = foldersynch.SelectedPath + "\\";
                }
                else { localdoku.Text = foldersynch.SelectedPath; }

            }
        }
        void browselocalfirmware_Click(object sender, EventArgs e)
        {
            // Same rule for localfirmware.
            foldersynch.SelectedPath = localfirmware.Text;
            if (foldersynch.ShowDialog() == DialogResult.OK)
            {
                if (foldersynch.SelectedPath.Length > 3)
                {
                    localfirmware.Text = foldersynch.SelectedPath + "\\";
                }
                else { localfirmware.Text = foldersynch.SelectedPath; }

            }
        }
        void browseremotedocu_Click(object sender, EventArgs e)
        {
            // Same rule for remotedoku.
            foldersynch.SelectedPath = remotedoku.Text;
            if (foldersynch.ShowDialog() == DialogResult.OK)
            {
                if (foldersynch.SelectedPath.Length > 3)
                {
                    remotedoku.Text = foldersynch.SelectedPath + "\\";
                }
                else { remotedoku.Text = foldersynch.SelectedPath; }

            }
        }
        void browseremotefirmware_Click(object sender, EventArgs e)
        {
            // Same rule for remotefirmware.
            foldersynch.SelectedPath = remotefirmware.Text;
            if (foldersynch.ShowDialog() == DialogResult.OK)
            {
                if (foldersynch.SelectedPath.Length > 3)
                {
                    remotefirmware.Text =foldersynch.SelectedPath+"\\";
                }
                else { remotefirmware.Text = foldersynch.SelectedPath; }

            }
        }
        void dellocalkunden_Click(object sender, EventArgs e)
        {
            // Clears the field to an empty string; no default path is put back.
            localkunden.Text = "";
        }
        void dellocaldoku_Click(object sender, EventArgs e)
        {
            localdoku.Text = "";
        }
        void dellocalfirmware_Click(object sender, EventArgs e)
        {
            localfirmware.Text = "";
        }
        void delremotekunden_Click(object sender, EventArgs e)
        {
            remotekunden.Text = "";
        }
        void delremotedoku_Click(object sender, EventArgs e)
        {
            remotedoku.Text = "";
        }
        void delremotefirmware_Click(object sender, EventArgs e)
        {
            remotefirmware.Text = "";
        }
        void browselocalkonfigtools_Click(object sender, EventArgs e)
        {
            // Same trailing-backslash rule for localtools, through the shared foldersynch dialog.
            foldersynch.SelectedPath = localtools.Text;
            if (foldersynch.ShowDialog() == DialogResult.OK)
            {
                if (foldersynch.SelectedPath.Length > 3)
                {

                    localtools.Text = foldersynch.SelectedPath + "\\";
                }
                else { localtools.Text = foldersynch.SelectedPath; }

            }
        }
       void browselocalsonsttools_Click(object sender, EventArgs e)
        {
            // Same rule for localsonsttools.
            foldersynch.SelectedPath = localsonsttools.Text;
            if (foldersynch.ShowDialog() == DialogResult.OK)
            {
                if (foldersynch.SelectedPath.Length > 3)
                {

                    localsonsttools.Text = foldersynch.SelectedPath + "\\";
                }
                else { localsonsttools.Text = foldersynch.SelectedPath; }

            }
        }
        void browseremotetools_Click(object sender, EventArgs e)
        {
            // Same rule for remotetools.
            foldersynch.SelectedPath = remotetools.Text;
            if (foldersynch.ShowDialog() == DialogResult.OK)
            {
                if (foldersynch.SelectedPath.Length > 3)
                {

                    remotetools.Text = foldersynch.SelectedPath + "\\";
                }
                else { remotetools.Text = foldersynch.SelectedPath; }

            }
        }
        void browseremotesonsttools_Click(object sender, EventArgs e)
        {
            // Same rule for remotesonsttools.
            foldersynch.SelectedPath = remotesonsttools.Text;
            if (foldersynch.ShowDialog() == DialogResult.OK)
            {
                if (foldersynch.SelectedPath.Length > 3)
                {

                    remotesonsttools.Text = foldersynch.SelectedPath + "\\";
                }
                else { remotesonsttools.Text = foldersynch.SelectedPath; }

            }
        }
        void browselokalself_Click(object sender, EventArgs e)
        {
            // Same rule for lokalself.
            foldersynch.SelectedPath = lokalself.Text;
            if (foldersynch.ShowDialog() == DialogResult.OK)
            {
                if (foldersynch.SelectedPath.Length > 3)
                {
                    lokalself.Text = foldersynch.SelectedPath + "\\";
                }
                else { lokalself.Text = foldersynch.SelectedPath; }

            }
        }
        void browseremoteself_Click(object sender, EventArgs e)
        {
            // Same rule for remoteself.
            foldersynch.SelectedPath = remoteself.Text;
            if (foldersynch.ShowDialog() == DialogResult.OK)
            {
                if (foldersynch.SelectedPath.Length > 3)
                {
                    remoteself.Text = foldersynch.SelectedPath + "\\";
                }
                else { remoteself.Text = foldersynch.SelectedPath; }

            }
        }
        void dellokalself_Click(object sender, EventArgs e)
        {
            // Like the other delete handlers, leaves the field empty.
            lokalself.Text = "";
        }
        void delremoteself_Click(object sender, EventArgs e)
        {
            remoteself.Text = "";
        }
        void dellocaltools_Click(object sender, EventArgs e)
        {
            localtools.Text = "";
        }
        void delremotetools_Click(object sender, EventArgs e)
        {
            remotetools.Text = "";
        }
        void dellocalsonsttools_Click(object sender, EventArgs e)
        {
            localsonsttools.Text = "";
        }
        void delremotesonsttools_Click(object sender, EventArgs e)
        {
            remotesonsttools.Text = "";
        }
    }
}

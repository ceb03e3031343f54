/*
 * Sends mail over SMTP, searches the Kunden table of the ipkonfig database to fill three customer
 * lists and a tree view, reads dial-up entry names from the user's RAS phonebook, and sets up and
 * places TAPI calls. Both database searches check Module1.sqllokal first. A SqlException in either
 * one sets it to 0, so one failed query switches off database use for later searches. tapiini
 * stores the TAPI address whose name equals the text of einstellungendialog.tapiltg in tapiaddr,
 * and tapidialer creates its call on that address and keeps it in currCall, so tapiini has to find
 * an address before a call can be created.
 */
namespace PelroTra
{
    using JulMar.Tapi3;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds a message with one sender and one recipient from plain strings and sends it
        /// through the named SMTP host. An empty att means no attachment, and an empty user means
        /// no credentials; pass is read only when user is set. att and user must not be null,
        /// because both are read through .Length. An address string that MailAddress cannot parse
        /// throws a FormatException before anything is sent.
        /// </summary>
        private void Sendmail(string toadr, string fromadr, string sub, string messagetxt,string server,string user, string pass,string att)
        {
            System.Net.Mail.MailMessage mail = null;
            System.Net.Mail.SmtpClient smtp = null;
            System.Net.Mail.Attachment attach = null;
            System.Net.Mail.MailAddress from = null;
            System.Net.Mail.MailAddress to = null;




            from = new System.Net.Mail.MailAddress(fromadr);
            to = new System.Net.Mail.MailAddress(toadr);
            mail = new System.Net.Mail.MailMessage(from, to);
 
            if (att.Length > 0)
            {
                // The file at the path in att is read for the attachment, so a missing or
                // unreadable path throws here, before any connection is made.
                attach = new System.Net.Mail.Attachment(att);
                mail.Attachments.Add(attach);
            }
            mail.Subject = sub;
            mail.Body = messagetxt;
            // Only the host comes from server; port and encryption are the client's defaults.
            smtp = new System.Net.Mail.SmtpClient(server);
            // A non-empty user switches from anonymous sending to an explicit user name and
            // password.
            if (user.Length > 0) {   smtp.Credentials = new System.Net.NetworkCredential(user, pass); }
            // Send blocks the calling thread until the server accepts or rejects the message. Its
            // exceptions reach the caller; the message (and so the attachment file) is released
            // either way.
            try { smtp.Send(mail); }
            finally { mail.Dispose(); smtp.Dispose(); }
        }

        /// <summary>
        /// Returns the name of a non-deleted customer whose kdnr contains find. It returns an empty
        /// string when nothing matches, when a query fails, or when sqllokal is not 1.
        /// </summary>
        private String findkundetmg(string find)
        {
            SqlDataReader dbReader = null;
            SqlConnection dbVerb = null;
            SqlCommand dbCommand = null;
            string kdname = null;
            string mgkunde = null;
            int anzahl = 0;

            // sqllokal == 1 means the SQL server is in use. Any SQL error below sets it to 0, so later
            // searches skip the database until it is turned on again.
            if (Module1.sqllokal == 1)
            {
                anzahl = 0;
               

                string epcquery;
                // Windows authentication against the ipkonfig catalog on the server typed into the
                // settings dialog; each call builds and opens its own connection.
                mgkunde = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";
                try
                {
                    dbVerb = new System.Data.SqlClient.SqlConnection(mgkunde);
                    dbVerb.Open();
                    dbCommand = dbVerb.CreateCommand();
                    epcquery = "SELECT     Kunden.Kundenname FROM Kunden WHERE (geloescht=0) AND (kdnr LIKE @find)";
                    dbCommand.CommandText = epcquery;
                    // The text is wrapped in % and passed as a parameter, so find = "123" also
                    // matches a kdnr such as "A1234"; a % or _ inside find still acts as a LIKE
                    // wildcard.
                    dbCommand.Parameters.AddWithValue("@find", "%" + find + "%");
                    dbReader = dbCommand.ExecuteReader();
                    while (dbReader.Read())
                    {
                        anzahl = anzahl + 1;
                        // With several matches, only the name from the last row read is kept, and
                        // without ORDER BY the server fixes no row order.
                        kdname = dbReader.GetString(0);
                    }
                }
                catch (System.Data.SqlClient.SqlException excsql)
                {
                    // Only SqlException switches database use off and unchecks both server
                    // toggles. Other exceptions are only logged and sqllokal is left unchanged.
                    status.Text = "Datenbankfehler";
 

                    Module1.log("Datenbankfehler (TMG finden) " + excsql.Message);
                    Module1.sqllokal = 0;
                    einstellungendialog.bsqlserver.Checked = false;
                    toolStripButtonlocalsql.Checked = false;
                    Profile.Enabled = false;
                }
                catch (System.Exception exc)
                {
                    status.Text = "Datenbankfehler";
 

                    Module1.log("Datenbankfehler (TMG finden) " + exc.Message);
                }
                finally
                {
                    if (dbReader != null)
                    {
                        dbReader.Close();
                    }
                    if (dbVerb != null)
                    {
                        dbVerb.Close();
                    }
                }
                // anzahl counts rows actually read, so a query that fails before its first row
                // gives an empty string, while a failure after some rows still returns the last
                // name read.
                if (anzahl > 0)
                {
                    kdname = kdname;
                }
                else
                {
                    kdname = "";
                }
            }
            else
            {
                // With the database switched off, the profile list is disabled, the same state a
                // SqlException leaves behind.
                Profile.Enabled = false;
                kdname = "";
            }
            return kdname;
        }

        /// <summary>
        /// Runs two queries with the same pattern. A reader pass fills Profile, msprofile and
        /// svasdialog.kunde with customer names, then a data-adapter pass refills dataSet2 and
        /// rebuilds treeView1 from it. Only the exact name query also searches server4bem to
        /// server6bem, and the tree query leaves out Vertrag and the serververtrag columns, so the
        /// tree can hold fewer customers than the lists.
        /// </summary>
        private void finddatasql(string find, bool genau)
        {
            int kt;
            int i;

            string n;
            TreeNode Node;
            string mgkunde;
            string epcquery;
            string findpattern;
            SqlDataReader dbReader = null;
            SqlConnection dbVerb = null;
            SqlCommand dbCommand = null;
            string Kundenname;
            string zzzquery;
            SqlConnection dbConn;
            SqlCommandBuilder  cb;
            TreeNode nr;

          



            if (Module1.sqllokal == 1)
            {



                mgkunde = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";
                if (genau)
                {
                    // With genau the text is used as it is, so LIKE matches only whole values
                    // unless find holds its own wildcards; a null find becomes an empty pattern,
                    // which matches only empty values.
                    findpattern = find ?? "";
                }
                else
                {
                    // Concatenation treats null as empty, so find = null gives "%%", which matches
                    // every non-null value, and find = "Berg" gives "%Berg%".
                    findpattern = "%" + find + "%";
                }
                // All three lists are cleared before the query, so a failed query leaves them
                // empty.
                Profile.Items.Clear();
                msprofile.Items.Clear();
                svasdialog.kunde.Items.Clear();
                try
                {
                    dbVerb = new System.Data.SqlClient.SqlConnection(mgkunde);
                    dbVerb.Open();
                    dbCommand = dbVerb.CreateCommand();
                    if (genau)
                    {
                        epcquery = "SELECT     Kunden.Kundenname FROM Kunden WHERE (geloescht=0) AND ((BemerkungenAlg LIKE @find) OR (server1bem LIKE @find) OR (server2bem LIKE @find) OR (server3bem LIKE @find) OR (server4bem LIKE @find)OR (server5bem LIKE @find)OR (server6bem LIKE @find) OR (Kundenname LIKE @find) OR (Typ LIKE @find) OR (server1bez LIKE @find) OR (server2bez LIKE @find) OR (server3bez LIKE @find)OR (server4bez LIKE @find)OR (server5bez LIKE @find)OR (server6bez LIKE @find)OR (kdnr LIKE @find)OR (Vertrag LIKE @find)OR (serververtrag1 LIKE @find) OR (serververtrag2 LIKE @find)OR (serververtrag3 LIKE @find)OR (serververtrag4 LIKE @find)OR (serververtrag5 LIKE @find)OR (serververtrag6 LIKE @find)OR (Durchwahl LIKE @find))";
                    }
                    else
                    {
                        epcquery = "SELECT     Kunden.Kundenname FROM Kunden WHERE (geloescht=0) AND ((BemerkungenAlg LIKE @find) OR (server1bem LIKE @find) OR (server2bem LIKE @find) OR (server3bem LIKE @find) OR (Kundenname LIKE @find) OR (Typ LIKE @find) OR (server1bez LIKE @find) OR (server2bez LIKE @find) OR (server3bez LIKE @find)OR (server4bez LIKE @find)OR (server5bez LIKE @find)OR (server6bez LIKE @find)OR (kdnr LIKE @find)OR (Vertrag LIKE @find)OR (serververtrag1 LIKE @find)OR (serververtrag2 LIKE @find)OR (serververtrag3 LIKE @find)OR (serververtrag4 LIKE @find)OR (serververtrag5 LIKE @find)OR (serververtrag6 LIKE @find) OR (Durchwahl LIKE @find))";
                    }
                     
                    dbCommand.CommandText = epcquery;
                    dbCommand.Parameters.AddWithValue("@find", findpattern);
                    dbReader = dbCommand.ExecuteReader();
                    // kundenanzahl counts every returned row, including rows with an empty name that are not
                    // added to the lists.
                    Module1.kundenanzahl = 0;
                    while (dbReader.Read())
                    {
                        Module1.kundenanzahl = Module1.kundenanzahl + 1;
                        
                        
                       // A NULL Kundenname makes GetString throw; the general catch then ends the
                       // loop, and the names added so far stay in the lists.
                       Kundenname  = dbReader.GetString(0);
                        if (Kundenname.Length > 0)
                        {
                            Profile.Items.Add(Kundenname);
                            msprofile.Items.Add(Kundenname);
                            svasdialog.kunde.Items.Add(Kundenname);
                        }
                    }
                }
                catch (System.Data.SqlClient.SqlException excsql)
                {
                    status.Text = "Datenbankfehler";


                    Module1.log("Datenbankfehler (Alle einlesen) " + excsql.Message);
                    Module1.sqllokal = 0;
                    einstellungendialog.bsqlserver.Checked = false;
                    toolStripButtonlocalsql.Checked = false;
                    Profile.Enabled = false;
                }
                catch (System.Exception exc)
                {
                    status.Text = "Datenbankfehler";


                    Module1.log("Datenbankfehler (Alle einlesen) " + exc.Message);
                }
                finally
                {
                    if (dbReader != null)
                    {
                        dbReader.Close();
                    }
                    if (dbVerb != null)
                    {
                        dbVerb.Close();
                    }
                }
                // Only SqlException is caught here; any other exception from building or filling
                // the adapter goes to the caller, and the tree is not rebuilt.
                try
                {
                    dbAdapter = null;
                    if (genau)
                    {
                        zzzquery = "SELECT ID,Kundenname,ort,geloescht,geeandert,plz,strasse,Ansprechpartner,Durchwahl,kdnr FROM Kunden WHERE (geloescht=0) AND ((BemerkungenAlg LIKE @find) OR (server1bem LIKE @find) OR (server2bem LIKE @find) OR (server3bem LIKE @find) OR (Kundenname LIKE @find) OR (Typ LIKE @find) OR (server1bez LIKE @find) OR (server2bez LIKE @find) OR (server3bez LIKE @find)OR (server4bez LIKE @find)OR (server5bez LIKE @find)OR (server6bez LIKE @find)OR (kdnr LIKE @find) OR (Durchwahl LIKE @find))";
                    }
                    else
                    {
                        zzzquery = "SELECT ID,Kundenname,ort,geloescht,geeandert,plz,strasse,Ansprechpartner,Durchwahl,kdnr FROM Kunden WHERE (geloescht=0) AND ((BemerkungenAlg LIKE @find) OR (server1bem LIKE @find) OR (server2bem LIKE @find) OR (server3bem LIKE @find) OR (Kundenname LIKE @find) OR (Typ LIKE @find) OR (server1bez LIKE @find) OR (server2bez LIKE @find) OR (server3bez LIKE @find)OR (server4bez LIKE @find)OR (server5bez LIKE @find)OR (server6bez LIKE @find)OR (kdnr LIKE @find) OR (Durchwahl LIKE @find))";
                    }
                    // Fill opens and closes dbConn by itself, so the connection needs no explicit
                    // Open or Close.
                    dbConn = new System.Data.SqlClient.SqlConnection(mgkunde);
                    dbAdapter = new System.Data.SqlClient.SqlDataAdapter(zzzquery, dbConn);
                    dbAdapter.SelectCommand.Parameters.AddWithValue("@find", findpattern);
                    // Clear removes the rows of the previous search, so Fill does not append to
                    // them; after a SqlException in Fill the table stays empty and the tree below
                    // ends up empty.
                    dataSet2.Clear();
                    dbAdapter.Fill(dataSet2,"Kunden");
                    // The builder attaches to dbAdapter and derives insert, update and delete
                    // commands from its select, for when the adapter later writes changes to
                    // Kunden.
                    cb = new System.Data.SqlClient.SqlCommandBuilder(dbAdapter);
                 }
                catch (System.Data.SqlClient.SqlException mysqlerror)
                {
                    Module1.log(mysqlerror.Message);
                }
                // The rows follow the select list, so column 0 is ID and column 1 is Kundenname.
                kt = dataSet2.Tables[0].Rows.Count;
                treeView1.Nodes.Clear();
                // With Sorted on, the tree orders nodes by their text as they are added.
                treeView1.Sorted = true;
                i = 0;
                while (i < kt)
                {
                    // An empty Kundenname is grouped under the fixed label "! Keine Ortsangabe".
                    if (this.dataSet2.Tables[0].Rows[i][1].ToString() == "")
                    {
                        n = "! Keine Ortsangabe";
                    }
                    else
                    {
                        n = this.dataSet2.Tables[0].Rows[i][1].ToString();
                    }
                    // When knoten returns a node, the row is added under it. Such child nodes get no
                    // image index of their own.
                    Node = Module1.knoten(n, this.treeView1);
                    if (Node != null)
                    {
                       

                        // The child node text is the row's ID, not the name.
                        nr = new TreeNode(this.dataSet2.Tables[0].Rows[i][0].ToString());
                        Node.Nodes.Add(nr);


                    }
                    else
                    {
                        if (this.dataSet2.Tables[0].Rows[i][1].ToString() == "")
                        {
                            n = "! Keine Ortsangabe";
                        }
                        else
                        {
                            n = this.dataSet2.Tables[0].Rows[i][1].ToString();
                        }
                        Node = new TreeNode(n);
                        // Image index 1 marks a named group and 2 the label group, and the ID
                        // child of a new group gets index 0.
                        if (n != "! Keine Ortsangabe")
                        {
                            Node.ImageIndex = 1;
                            Node.SelectedImageIndex = 1;
                        }
                        else
                        {
                            Node.ImageIndex = 2;
                            Node.SelectedImageIndex = 2;
                        }


                        nr = new TreeNode(this.dataSet2.Tables[0].Rows[i][0].ToString());
                        nr.ImageIndex = 0;
                        nr.SelectedImageIndex = 0;

                        Node.Nodes.Add(nr);
                        // Only new groups are added at the top level; rows handled above go under
                        // the node knoten returned.
                        this.treeView1.Nodes.Add(Node);

                    }


                    i = i + 1;
                }


                
            }
            else
            {
                Profile.Enabled = false;
            }
                // Runs even when sqllokal is not 1, so the list drops down empty after a skipped search.
                Profile.DroppedDown = true;
            // button2 turns red after every call, including one where the database was switched
            // off.
            this.button2.ForeColor = System.Drawing.Color.Red;
            this.status.Text = "Suche nach: " + find;


        }




        /// <summary>
        /// Fills dfuecon with the entry names of the rasphone.pbk phonebook under the folder in
        /// einstellungendialog.APPdata. Each line that starts with "[" is a section header whose
        /// brackets are removed, so "[Office VPN]" becomes "Office VPN".
        /// </summary>
        private void RASEinlesen()
        {
            StreamReader str;
            string ras;
            StringBuilder sbraspfad = null;
            str = null;
            string zeile = null;
            System.IO.FileStream fstream = null;
            ras = null;
            // The relative part is appended without a separator, so the text in APPdata must end
            // with a backslash; for example "C:\Users\Name\AppData\Roaming\" gives
            // "...\Roaming\Microsoft\Network\Connections\Pbk\rasphone.pbk".
            sbraspfad = new StringBuilder(einstellungendialog.APPdata.Text);
            sbraspfad.Append("Microsoft\\Network\\Connections\\Pbk\\rasphone.pbk");
            try
            {


            // If the file does not exist, dfuecon keeps its earlier entries, because it is cleared
            // only after the file is found.
            if (File.Exists(sbraspfad.ToString()))
            {
                try
                {
                    dfuecon.Items.Clear();
                    // FileStream opened with only a mode requests read and write access, so a file
                    // that cannot be opened for writing throws, and the outer catch reports the
                    // error.
                    fstream = new System.IO.FileStream(sbraspfad.ToString(), System.IO.FileMode.Open);
                    // Encoding.Default reads the phonebook in the system's default code page.
                    str = new StreamReader(fstream, Encoding.Default);
                    while (str.Peek() != -1)
                    {
                        ras = str.ReadLine();
                        if (ras.IndexOf("[") == 0)
                        {
                            // Replace removes every bracket in the line, not only the outer pair,
                            // so "[a[b]]" becomes "ab".
                            zeile = ras.Replace("[", "");
                            this.dfuecon.Items.Add(zeile.Replace("]", ""));
                        }
                    }
                }
                finally
                {
                    if (str != null)
                    {
                        // Closing the reader also closes fstream.
                        str.Close();
                    }
                }
                }
            }
            catch (System.Exception)
            {
                // Any error, also one in the middle of the file, keeps the entries added before it
                // and only sets the status text and the log.
                status.Text = "RAS Verbindungen auslesen nicht möglich";
                Module1.log("RAS Verbindungen auslesen nicht möglich");
            }
        }

        /// <summary>
        /// Initializes the TAPI object, lists every address in einstellungendialog.tapiltg and
        /// opens the chosen one for audio. Each of the three steps has its own catch and only logs,
        /// so a failed Initialize still lets the address list be tried.
        /// </summary>
        private void tapiini()
        {
            JulMar.Tapi3.TAddress[] tao;
            int i;
            JulMar.Tapi3.TAddress ta;

            tao= null;
            ta = null;

            einstellungendialog.tapiltg.Items.Clear();
            JulMar.Tapi3.TAPIMEDIATYPES mt = TAPIMEDIATYPES.AUDIO;

            try
            {
                tapi.Initialize();
            }
            catch (System.Exception exc)
            {

                 Module1.log("Tapi ini: " + exc.Message);

            }
                    try
                    {
                        tao = tapi.Addresses;
                        i = 0;
                        while (i < tao.Length)
                        {
                            ta = tao[i];
                            einstellungendialog.tapiltg.Items.Add(ta);
                            // The name must equal the list text exactly; if several addresses
                            // match, the last one wins, and if none matches, tapiaddr keeps
                            // whatever it held before.
                            if (ta.AddressName == einstellungendialog.tapiltg.Text)
                            {
                                tapiaddr = ta;

                                Module1.log("Tapi Addresse gefunden: " + tapiaddr.AddressName);
                            }
                            i = i + 1;
                        }
                    }
                    catch (System.Exception exc)
                    {

                        Module1.log("Tapi einlesen: " + exc.Message);
                    }

            try
            {


                if (tapiaddr != null)
                {

                        // The address is opened for audio; only TapiException is caught here, so
                        // other exceptions go to the caller.
                        tapiaddr.Open(mt);
                }
            }
            catch (JulMar.Tapi3.TapiException exttapi)
            {

                
                Module1.log("Tapi Open: " + exttapi.Message);
            }
        }



        /// <summary>
        /// Creates a phone-number call to nummer on tapiaddr, keeps it in currCall, asks the call
        /// for a file playback terminal and then connects it.
        /// </summary>
        private void tapidialer(string nummer)
        {
            JulMar.Tapi3.TTerminal fileterm = null;
            JulMar.Tapi3.LINEADDRESSTYPES at = LINEADDRESSTYPES.PhoneNumber;
            JulMar.Tapi3.TAPIMEDIATYPES mt = TAPIMEDIATYPES.AUDIO;


            try
            {
                // If tapiaddr is null or the number is rejected, the exception is only logged and
                // the steps below depend on what currCall then holds.
                currCall = tapiaddr.CreateCall(nummer, at, mt);
            }
            catch (System.Exception exc)
            {
                  Module1.log("Tapi CreateCall: " + exc.Message);
            }

            if (currCall != null)
            {
                try
                {
                    fileterm = currCall.RequestTerminal(TTerminal.FilePlaybackTerminal, TAPIMEDIATYPES.AUDIO, TERMINAL_DIRECTION.TD_CAPTURE);
                    // A missing playback terminal is only logged; the call is still connected
                    // below.
                    if (fileterm == null)
                    {
                        Module1.log("Tapi: Failed to retrieve playback terminal.");
                    }
                }
                catch (JulMar.Tapi3.TapiException exttapi)
                {
                   
                    Module1.log("Tapi Playback: " + exttapi.Message);
                }

                try
                {

                    // false asks TAPI to connect without waiting, so this returns before the call
                    // is answered.
                    currCall.Connect(false);
                }
                catch (JulMar.Tapi3.TapiException exp)
                {
                        Module1.log("Tapi: " + exp.Message);
                }
 
            }
        }
    }
}

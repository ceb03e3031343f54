/*
 * Copies every row of the local Kunden table (database ipkonfig) into the Kunden table of the sync
 * database (ipkonfigsync). If every row was written, it then clears the local change flags. The
 * file also holds the progress and completion handlers of the background workers that drive the
 * sync, a worker that refreshes the local Artikel table from the sync server, and menu handlers
 * that open dialogs. backgroundsqlsendall_DoWork keeps one local reader open for its whole loop
 * and opens fresh sync-server connections for each row. backgroundsqlsync_RunWorkerCompleted
 * chains the next steps: it reloads the customer list, sizes the progress bar and starts the
 * Artikel and change-sync workers. Each method rebuilds its connection strings from text fields of
 * einstellungendialog.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using LotusNotesIntegrator;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Net.Sockets;
#region Namespaces
using System.Security.Principal;
using System.Security;
using System.Data.SqlClient;

#endregion

namespace PelroTra
{
    public partial class Form1 : System.Windows.Forms.Form
    {

        #region SQL Server

        /// <summary>
        /// Runs on the backgroundsqlsendall worker and does nothing unless Module1.syncerreichbar
        /// is 1. For each local customer it does three things: it looks the customer up by name on
        /// the sync server, upserts the full row there, and reports one progress step. Afterwards
        /// the local geeandert flags are reset, but only if gesendet survived the loop.
        /// </summary>
        private void backgroundsqlsendall_DoWork(object sender, DoWorkEventArgs e)
        {

            SqlCommand command = null;
            SqlConnection connection = null;

            SqlCommand command1 = null;
            SqlConnection connection1 = null;

            SqlCommand command2 = null;
            SqlConnection connection2 = null;

            SqlDataReader reader = null;
            SqlDataReader datareader = null;

            // Index of the last filled slot in id and kundenname. A value of -1 means the lookup
            // found no match for the current customer yet.
            int k = -1;
            // The local change flags are cleared only when every customer reached the sync server.
            bool gesendet = true;
            // Slots for the sync-server rows whose Kundenname equals the current local name. The
            // lookup fills them in order, starting at slot 0 for each customer.
            int[] id = new int[10];
            string[] kundenname = new string[10];

            // Connection string for the local database: Windows authentication and a 30-second
            // timeout. It is used both for reading and for the later flag reset.
            string datastring = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";


            // The sync connection string depends on the exact text of the authentication combobox.
            // The Windows variant uses integrated security. The SQL Server variant puts the user
            // and password from the settings dialog into the string.
            string syncsqlstr = null;
            if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
            { syncsqlstr = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=30"; }
            else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
            { syncsqlstr = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" + einstellungendialog.sauser.Text + ";Password=" + einstellungendialog.sapass.Text + ";Connect Timeout=30"; }



            // sql daten lesen

            if (Module1.syncerreichbar == 1)
            {

    // text es kunden und alle senden
    try
    {
        // This connection carries the outer reader for the whole loop. The per-row lookup and
        // upsert therefore use their own connections (connection1, connection2) instead of this
        // one.
        connection = new SqlConnection(datastring);
        connection.Open();
        command = connection.CreateCommand();
        // Every later read uses a column ordinal rather than a column name. The column order of
        // the local Kunden table must therefore match the numbers used below, for example 1 for
        // the customer name and 95 for the change date.
        command.CommandText = @"SELECT     Kunden.* FROM Kunden";


        reader = command.ExecuteReader();


        while (reader.Read())
        {

            // One step per local row. backgroundsqlsendall_ProgressChanged turns each report into
            // ProgressBarsql.PerformStep().
            backgroundsqlsendall.ReportProgress(1);


            //test ob vorhanden



            k = -1;

            try
            {
                // Each row opens a new sync connection, and the finally block below closes it
                // again. The same happens with connection2 for the upsert.
                connection1 = new SqlConnection(syncsqlstr);
                connection1.Open();
                command1 = connection1.CreateCommand();
                // The name is compared exactly, here and in the update/insert statement below.
                command1.CommandText = @"SELECT ID, Kundenname FROM Kunden WHERE (Kundenname = @kunde)";
                // Ordinal 1 serves as the customer name everywhere in this loop: in the lookup, as
                // the upsert key and in the status text.
                command1.Parameters.AddWithValue("@kunde", reader.GetString(1));
                datareader = command1.ExecuteReader();


                // Each matching sync row goes into the next slot. For two matches, k ends at 1,
                // with the rows in id[0..1] and kundenname[0..1].
                while (datareader.Read())
                {
                    k = k + 1;
                    id[k] = datareader.GetInt32(0);
                    kundenname[k] = datareader.GetString(1);


                }

            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // A failed lookup is only logged and shown. gesendet stays unchanged, and the
                // upsert below is still attempted for this customer.
                status.Text = "Datenbankfehler";
                Module1.log("Datenbankfehler (Alle senden vorhanden?) " + ex.Message);


            }
            catch (Exception ex)
            {

                status.Text = "Datenbankfehler";
                Module1.log("Datenbankfehler (Alle senden vorhanden?) " + ex.Message);
               

            }
            finally
            {
                // The reader is closed before its connection. Both checks allow for an exception
                // thrown before the object was assigned.
                if (datareader != null)
                {
                    datareader.Close();
                }
                if (connection1 != null)
                {
                    connection1.Close();


                }
            }




            try
            {
                // A separate connection for the upsert batch. It opens after the lookup connection
                // has already been closed.
                connection2 = new SqlConnection(syncsqlstr);
                connection2.Open();
                command2 = connection2.CreateCommand();



                command2.Parameters.AddWithValue("@kunde", reader.GetString(1));
                // The copy on the sync server is always written with geeandert = false, whatever
                // the local flag says.
                command2.Parameters.AddWithValue("@geeandert", false);

                // GetDateTime, GetString, GetBoolean and GetInt32 throw when a column holds NULL
                // or has a different type. Any such column makes this customer's upsert fail in
                // the catch blocks below, which sets gesendet to false.
                DateTime geeandert = reader.GetDateTime(95);
                command2.Parameters.AddWithValue("@geeandertdate", geeandert);

                command2.Parameters.AddWithValue("@pcip", reader.GetString(3));
                command2.Parameters.AddWithValue("@netmask", reader.GetString(4));

                command2.Parameters.AddWithValue("@gateway", reader.GetString(5));
                command2.Parameters.AddWithValue("@Bemerkungen", reader.GetString(87));
                command2.Parameters.AddWithValue("@dns", reader.GetString(6));
                command2.Parameters.AddWithValue("@wins", reader.GetString(7));
                command2.Parameters.AddWithValue("@fwnr", reader.GetString(8));
                command2.Parameters.AddWithValue("@iptk", reader.GetString(9));
                command2.Parameters.AddWithValue("@anlnr", reader.GetString(10));
                command2.Parameters.AddWithValue("@vertrag", reader.GetString(11));
                command2.Parameters.AddWithValue("@TKtool", reader.GetString(12));
                command2.Parameters.AddWithValue("@tkversion", reader.GetString(13));
                command2.Parameters.AddWithValue("@anspartner", reader.GetString(14));
                command2.Parameters.AddWithValue("@durchwahl", reader.GetString(15));
                command2.Parameters.AddWithValue("@tkuser", reader.GetString(16));
                command2.Parameters.AddWithValue("@tkpasswort", reader.GetString(17));
                command2.Parameters.AddWithValue("@proxyadr", reader.GetString(18));
                command2.Parameters.AddWithValue("@fz", reader.GetString(19));
                command2.Parameters.AddWithValue("@km", reader.GetString(20));
                command2.Parameters.AddWithValue("@pincode", reader.GetString(21));
                command2.Parameters.AddWithValue("@ipmgw", reader.GetString(22));
                // The value at ordinal 104 is stored in the sync column text7 (see the
                // UPDATE/INSERT text). Parameter names and column names do not always match.
                command2.Parameters.AddWithValue("@rasnr", reader.GetString(104));
                command2.Parameters.AddWithValue("@server1bez", reader.GetString(24));
                command2.Parameters.AddWithValue("@server2bez", reader.GetString(25));
                command2.Parameters.AddWithValue("@server3bez", reader.GetString(26));
                command2.Parameters.AddWithValue("@server4bez", reader.GetString(27));
                command2.Parameters.AddWithValue("@server5bez", reader.GetString(28));
                command2.Parameters.AddWithValue("@server6bez", reader.GetString(29));
                command2.Parameters.AddWithValue("@twid1", reader.GetString(30));
                command2.Parameters.AddWithValue("@twid2", reader.GetString(31));
                command2.Parameters.AddWithValue("@twid3", reader.GetString(32));
                command2.Parameters.AddWithValue("@twid4", reader.GetString(33));
                command2.Parameters.AddWithValue("@twid5", reader.GetString(34));
                command2.Parameters.AddWithValue("@twid6", reader.GetString(35));
                // twpw1-3 come from ordinals 98-100 and are stored in text1-text3. twpw4-6 come
                // from 139-141 and are stored in the columns twpw4-twpw6.
                command2.Parameters.AddWithValue("@twpw1", reader.GetString(98));
                command2.Parameters.AddWithValue("@twpw2", reader.GetString(99));
                command2.Parameters.AddWithValue("@twpw3", reader.GetString(100));
                command2.Parameters.AddWithValue("@twpw4", reader.GetString(139));
                command2.Parameters.AddWithValue("@twpw5", reader.GetString(140));
                command2.Parameters.AddWithValue("@twpw6", reader.GetString(141));
                command2.Parameters.AddWithValue("@vncpass1", reader.GetString(36));
                command2.Parameters.AddWithValue("@vncpass2", reader.GetString(37));
                command2.Parameters.AddWithValue("@vncpass3", reader.GetString(38));
                command2.Parameters.AddWithValue("@vncpass4", reader.GetString(39));
                command2.Parameters.AddWithValue("@vncpass5", reader.GetString(40));
                command2.Parameters.AddWithValue("@vncpass6", reader.GetString(41));
                command2.Parameters.AddWithValue("@serverip1", reader.GetString(42));
                command2.Parameters.AddWithValue("@serverip2", reader.GetString(43));
                command2.Parameters.AddWithValue("@serverip3", reader.GetString(44));
                command2.Parameters.AddWithValue("@serverip4", reader.GetString(45));
                command2.Parameters.AddWithValue("@serverip5", reader.GetString(46));
                command2.Parameters.AddWithValue("@serverip6", reader.GetString(47));
                command2.Parameters.AddWithValue("@serverbn1", reader.GetString(48));
                command2.Parameters.AddWithValue("@serverbn2", reader.GetString(49));
                command2.Parameters.AddWithValue("@serverbn3", reader.GetString(50));
                command2.Parameters.AddWithValue("@serverbn4", reader.GetString(51));
                command2.Parameters.AddWithValue("@serverbn5", reader.GetString(52));
                command2.Parameters.AddWithValue("@serverbn6", reader.GetString(53));
                // serverpw1-3 (ordinals 101-103) are written to text4-text6 on the sync server.
                // serverpw4-6 go to the columns of the same name.
                command2.Parameters.AddWithValue("@serverpw1", reader.GetString(101));
                command2.Parameters.AddWithValue("@serverpw2", reader.GetString(102));
                command2.Parameters.AddWithValue("@serverpw3", reader.GetString(103));
                command2.Parameters.AddWithValue("@serverpw4", reader.GetString(142));
                command2.Parameters.AddWithValue("@serverpw5", reader.GetString(143));
                command2.Parameters.AddWithValue("@serverpw6", reader.GetString(144));
                command2.Parameters.AddWithValue("@serververtrag1", reader.GetString(145));
                command2.Parameters.AddWithValue("@serververtrag2", reader.GetString(146));
                command2.Parameters.AddWithValue("@serververtrag3", reader.GetString(147));
                command2.Parameters.AddWithValue("@serververtrag4", reader.GetString(148));
                command2.Parameters.AddWithValue("@serververtrag5", reader.GetString(149));
                command2.Parameters.AddWithValue("@serververtrag6", reader.GetString(150));
                command2.Parameters.AddWithValue("@serververtragtext1", reader.GetString(151));
                command2.Parameters.AddWithValue("@serververtragtext2", reader.GetString(152));
                command2.Parameters.AddWithValue("@serververtragtext3", reader.GetString(153));
                command2.Parameters.AddWithValue("@serververtragtext4", reader.GetString(154));
                command2.Parameters.AddWithValue("@serververtragtext5", reader.GetString(155));
                command2.Parameters.AddWithValue("@serververtragtext6", reader.GetString(156));
                command2.Parameters.AddWithValue("@vertragtext", reader.GetString(157));

                command2.Parameters.AddWithValue("@kdnr", reader.GetString(54));
                command2.Parameters.AddWithValue("@strasse", reader.GetString(55));
                command2.Parameters.AddWithValue("@plz", reader.GetString(56));
                command2.Parameters.AddWithValue("@ort", reader.GetString(57));
                command2.Parameters.AddWithValue("@fax", reader.GetString(58));
                command2.Parameters.AddWithValue("@email", reader.GetString(59));
                command2.Parameters.AddWithValue("@destnetmypc", reader.GetString(60));
                command2.Parameters.AddWithValue("@routegwmypc", reader.GetString(62));
                command2.Parameters.AddWithValue("@dfuecon", reader.GetString(63));
                command2.Parameters.AddWithValue("@dfueuser", reader.GetString(64));
                command2.Parameters.AddWithValue("@dfuepass", reader.GetString(65));
                command2.Parameters.AddWithValue("@destmaskmypc", reader.GetString(61));

                // These are read with typed getters. The local columns must therefore be bit or
                // int exactly; no conversion from other types takes place.
                command2.Parameters.AddWithValue("@dfuernr", reader.GetBoolean(66));
                command2.Parameters.AddWithValue("@routepermmypc", reader.GetBoolean(67));
                command2.Parameters.AddWithValue("@callback", reader.GetBoolean(68));
                command2.Parameters.AddWithValue("@isdn", reader.GetBoolean(69));
                command2.Parameters.AddWithValue("@analog", reader.GetBoolean(70));
                // The counts at ordinals 71-74 and 81-85 are passed on as ints. The sync columns
                // receive them unchanged.
                command2.Parameters.AddWithValue("@s2manz", reader.GetInt32(71));
                command2.Parameters.AddWithValue("@ppanz", reader.GetInt32(72));
                command2.Parameters.AddWithValue("@pmpanz", reader.GetInt32(73));
                command2.Parameters.AddWithValue("@sonstanz", reader.GetInt32(74));
                command2.Parameters.AddWithValue("@s2mnr", reader.GetString(75));
                command2.Parameters.AddWithValue("@ppnr", reader.GetString(76));
                command2.Parameters.AddWithValue("@pmpnr", reader.GetString(77));
                command2.Parameters.AddWithValue("@sonstnr", reader.GetString(78));
                command2.Parameters.AddWithValue("@netprovider", reader.GetString(79));
                command2.Parameters.AddWithValue("@nrplan", reader.GetString(80));
                command2.Parameters.AddWithValue("@S0int", reader.GetInt32(81));
                command2.Parameters.AddWithValue("@digint", reader.GetInt32(82));
                command2.Parameters.AddWithValue("@anint", reader.GetInt32(83));
                command2.Parameters.AddWithValue("@IPint", reader.GetInt32(84));
                command2.Parameters.AddWithValue("@mobilint", reader.GetInt32(85));
                DateTime eindatum;
                eindatum = reader.GetDateTime(86);
                command2.Parameters.AddWithValue("@eindatum", eindatum);
                command2.Parameters.AddWithValue("@serverbem1", reader.GetString(88));
                command2.Parameters.AddWithValue("@serverbem2", reader.GetString(89));
                command2.Parameters.AddWithValue("@serverbem3", reader.GetString(90));
                command2.Parameters.AddWithValue("@serverbem4", reader.GetString(91));
                command2.Parameters.AddWithValue("@serverbem5", reader.GetString(92));
                command2.Parameters.AddWithValue("@serverbem6", reader.GetString(93));





                command2.Parameters.AddWithValue("@proxychk", reader.GetBoolean(94));

                command2.Parameters.AddWithValue("@dhcp", reader.GetBoolean(97));

                // The deleted flag is copied like any other value. A locally flagged customer
                // therefore stays on the sync server as a row with geloescht set; it is not
                // removed.
                command2.Parameters.AddWithValue("@geloescht", reader.GetBoolean(118));


                // One batch: if any sync row has this Kundenname, all such rows are updated;
                // otherwise a new row is inserted. Kundenname itself is never changed by the
                // UPDATE. Parameters are bound by name, so the order of the AddWithValue calls
                // does not matter. The text is concatenated from verbatim pieces, and one break
                // falls inside a token ("@serve" + "r2bez"). Edits must keep the pieces joining
                // into valid SQL.
                command2.CommandText = @"if(select count(Kundenname) from Kunden WHERE (Kundenname = @kunde))>0 UPDATE Kunden SET vertragtext=@vertragtext, serververtragtext6=@serververtragtext6, serververtragtext5=@serververtragtext5, serververtragtext4=@serververtragtext4, serververtragtext3=@serververtragtext3, serververtragtext2=@serververtragtext2, serververtragtext1=@serververtragtext1,serververtrag6=@serververtrag6,serververtrag5=@serververtrag5,serververtrag4=@serververtrag4,serververtrag3=@serververtrag3,serververtrag2=@serververtrag2,serververtrag1=@serververtrag1,server4bem=@serverbem4,server5bem=@serverbem5,server6bem=@serverbem6,twpw4=@twpw4,twpw5=@twpw5,twpw6=@twpw6,serverpw4=@serverpw4,serverpw5=@serverpw5,serverpw6=@serverpw6,server4benutzer=@serverbn4,server5benutzer=@serverbn5,server6benutzer=@serverbn6,server4tvid=@twid4,server5tvid=@twid5,server6tvid=@twid6,server4vncpw=@vncpass4,server5vncpw=@vncpass5,server6vncpw=@vncpass6,server4ip=@serverip4,server5ip=@serverip5,server6ip=@serverip6,server4bez=@server4bez,server5bez=@server5bez,server6bez=@server6bez, IPAdresse = @pcip, Netzmaske = @netmask, Gateway =" + 
                @" @gateway, BemerkungenAlg = @Bemerkungen, DNS = @dns, WINS= @wins, Fernwartungsnummer= @fwnr, IPTK= @iptk, Anlagennummer= @anlnr, Vertrag= @vertrag, Typ= @TKtool, Version=@tkversion, Ansprechpartner= @anspartner, Durchwahl= @durchwahl, Benutzer= @tkuser, Passwort=@tkpasswort, Proxy= @proxyadr, fz= @fz, km=@km, pincode=@pincode, mgw=@ipmgw,  geeandert= @geeandert, geeandertdate=@geeandertdate, text7=@rasnr," +
                @"server1bez=@server1bez, server2bez=@server2bez,server3bez=@server3bez,server1tvid=@twid1,server2tvid=@twid2,server3tvid=@twid3,text1=@twpw1,text2=@twpw2,text3=@twpw3,server1vncpw=@vncpass1,server2vncpw=@vncpass2,server3vncpw=@vncpass3,server1ip=@serverip1,server2ip=@serverip2,server3ip=@serverip3,server1benutzer=@serverbn1,server2benutzer=@serverbn2,server3benutzer=@serverbn3,text4=@serverpw1,text5=@serverpw2,text6=@serverpw3,kdnr=@kdnr,strasse=@strasse,plz=@plz,ort=@ort,fax=@fax,email=@email,destnetmypc=@destnetmypc,destmaskmypc=@destmaskmypc,routegwmypc=@routegwmypc,dfuecon=@dfuecon,dfueuser=@dfueuser,dfuepass=@dfuepass,dfuernr=@dfuernr,routepermmypc=@routepermmypc,callback=@callback,isdn=@isdn,analog=@analog,s2manz=@s2manz,ppanz=@ppanz,pmpanz=@pmpanz,sonstanz=@sonstanz,s2mnr=@s2mnr,ppnr=@ppnr,pmpnr=@pmpnr,sonstnr=@sonstnr,netprovider=@netprovider,nrplan=@nrplan,S0int=@S0int,digint=@digint,anint=@anint,IPint=@IPint,mobilint=@mobilint,eindatum=@eindatum,server1bem=@serverbem1,server2bem=@serverbem2,server3bem=@serverbem3,BProxy=@proxychk,BDHCP=@dhcp,geloescht=@geloescht WHERE (Kundenname =" +
                @" @kunde) else INSERT INTO Kunden (Kundenname,  IPAdresse, Netzmaske, Gateway, BemerkungenAlg,geeandert,DNS,WINS,Fernwartungsnummer,IPTK,Anlagennummer,Vertrag,Typ,Version,Ansprechpartner,Durchwahl,Benutzer,Passwort,Proxy,fz,km,pincode,mgw,text7,server1bez,server2bez,server3bez,server1tvid,server2tvid,server3tvid,text1,text2,text3,server1vncpw,server2vncpw,server3vncpw,server1ip,server2ip,server3ip,server1benutzer,server2benutzer,server3benutzer,text4,text5,text6,kdnr,strasse,plz,ort,fax,email,destnetmypc,destmaskmypc,routegwmypc,dfuecon,dfueuser,dfuepass,dfuernr,routepermmypc,callback,isdn,analog,s2manz,ppanz,pmpanz,sonstanz,s2mnr,ppnr,pmpnr,sonstnr,netprovider,nrplan,S0int,digint,anint,IPint,mobilint,eindatum,server1bem,server2bem,server3bem,BProxy,BDHCP,geeandertdate,geloescht,server4bez,server5bez,server6bez,server4ip,server5ip,server6ip,server4vncpw,server5vncpw,server6vncpw,server4tvid,server5tvid,server6tvid,server4benutzer,server5benutzer,server6benutzer,serverpw4,serverpw5,serverpw6,twpw4,twpw5,twpw6,server4bem,server5bem,server6bem,serververtrag1,serververtrag2,serververtrag3,serververtrag4,serververtrag5,serververtrag6,serververtragtext1,serververtragtext2,serververtragtext3,serververtragtext4,serververtragtext5,serververtragtext6,vertragtext) VALUES (@kunde,@pcip,@netmask,@gateway,@Bemerkungen,@geeandert,@dns,@wins,@fwnr,@iptk,@anlnr,@vertrag,@TKtool,@tkversion,@anspartner,@durchwahl,@tkuser,@tkpasswort,@proxyadr,@fz,@km,@pincode,@ipmgw,@rasnr,@server1bez,@serve" +
                @"r2bez,@server3bez,@twid1,@twid2,@twid3,@twpw1,@twpw2,@twpw3,@vncpass1,@vncpass2,@vncpass3,@serverip1,@serverip2,@serverip3,@serverbn1,@serverbn2,@serverbn3,@serverpw1,@serverpw2,@serverpw3,@kdnr,@strasse,@plz,@ort,@fax,@email,@destnetmypc,@destmaskmypc,@routegwmypc,@dfuecon,@dfueuser,@dfuepass,@dfuernr,@routepermmypc,@callback,@isdn,@analog,@s2manz,@ppanz,@pmpanz,@sonstanz,@s2mnr,@ppnr,@pmpnr,@sonstnr,@netprovider,@nrplan,@S0int,@digint,@anint,@IPint,@mobilint,@eindatum,@serverbem1,@serverbem2,@serverbem3,@proxychk,@dhcp,@geeandertdate,@geloescht,@server4bez,@server5bez,@server6bez,@serverip4,@serverip5,@serverip6,@vncpass4,@vncpass5,@vncpass6,@twid4,@twid5,@twid6,@serverbn4,@serverbn5,@serverbn6,@serverpw4,@serverpw5,@serverpw6,@twpw4,@twpw5,@twpw6,@serverbem4,@serverbem5,@serverbem6,@serververtrag1,@serververtrag2,@serververtrag3,@serververtrag4,@serververtrag5,@serververtrag6,@serververtragtext1,@serververtragtext2,@serververtragtext3,@serververtragtext4,@serververtragtext5,@serververtragtext6,@vertragtext)";

                // The row count is not checked. Success here only means that the batch ran without
                // an exception.
                command2.ExecuteNonQuery();
                // Per-customer success message, both shown and logged. The next row's message
                // overwrites the shown text.
                status.Text = reader.GetString(1) + " auf Sicherungsserver geändert";
                Module1.log(reader.GetString(1) + " auf Sicherungsserver geändert");

            }

            catch (System.Data.SqlClient.SqlException ex)
            {
                // A failed upsert blocks the local flag reset after the loop. Without it, changes
                // that never reached the sync server would lose their geeandert marker.
                gesendet = false;
                status.Text = "Datenbankfehler";
                Module1.log("Datenbankfehler (Alle senden vorhanden) " + ex.Message);
                
            }
            catch (Exception ex)
            {

                gesendet = false;
                status.Text = "Datenbankfehler";
                Module1.log("Datenbankfehler (Alle senden vorhanden) " + ex.Message);
               

            }
            finally
            {
                // The upsert connection is closed after each row whether or not the batch
                // succeeded.
                if (connection2 != null)
                {
                    connection2.Close();


                }
            }


        }

        }
    catch (System.Data.SqlClient.SqlException ex)
        {
            // Reached when opening or reading the local table fails. The flag reset is then
            // skipped as well.
            gesendet = false;
            status.Text = "Datenbankfehler";
            Module1.log("Datenbankfehler (Alle senden) " + ex.Message);
            

        }

        catch (Exception ex)
        {
            gesendet = false;
            status.Text = "Datenbankfehler";
            Module1.log("Datenbankfehler (Alle senden) " + ex.Message);
            

        }

        finally
        {
            if (reader != null)
            {
                reader.Close();
            }
            if (connection != null)
            {
                // The local connection is closed before the flag reset, which opens a new one
                // under the same variable.
                connection.Close();
                // The beep depends only on the connection object existing; the status text
                // only when every customer was sent.
                if (gesendet) status.Text = ("Alle Kunden gesendet");
                // The beep sounds only when toolStripButtonloud is visible.
                if (this.toolStripButtonloud.Visible)
                {
                    Console.Beep();
                }


            }
        }

    
//--------ende lesen


    if (gesendet) try
        {
            // The flag reset runs after the send loop only when no customer failed.
            connection = new SqlConnection(datastring);
            // A fresh local connection is opened, because the one used for reading was closed in
            // the finally block above.
            connection.Open();
            command = connection.CreateCommand();
            // Only rows still flagged are touched, so the affected-row count equals the number of
            // customers that had pending changes.
            command.CommandText = "UPDATE Kunden SET geeandert = 0 WHERE (geeandert = 1)";
            // ExecuteNonQuery returns the number of affected rows. The log entry is written only
            // when at least one flag was cleared.
            if (command.ExecuteNonQuery() > 0)
            {
                Module1.log("Alle lokalen Kunden auf nicht geändert gesetzt");
            }
        }


        catch (System.Data.SqlClient.SqlException ex)
        {
            status.Text = "Datenbankfehler";
            Module1.log("Datenbankfehler (geändert=0) " + ex.Message);
          

        }
        catch (Exception ex)
        {
            status.Text = "Datenbankfehler";
            Module1.log("Datenbankfehler (geändert=0) " + ex.Message);
            
        }

        finally
        {
           
            if (connection != null)
            {
                connection.Close();


            }
            // This runs in finally, so the change counter label shows 0 whenever this block was
            // entered, even if the UPDATE threw.
            toolStripStatusLabelchanges.Text = "0";
        }


    }


}

/// <summary>
/// Opens the database form against the local ipkonfig database only when Module1.sqllokal is 1.
/// addkunde is blanked first, and the customer list is reloaded with KundenEinlesen("") after the
/// modal dialog closes, so edits made in the form appear in the main window.
/// </summary>
private void datenbankFormularToolStripMenuItem_Click(object sender, EventArgs e)
{

    if (Module1.sqllokal == 1)
    {

        dbform.verbindungsstr = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";

        dbform.addkunde.Text = "";
        dbform.ShowDialog();
        KundenEinlesen("");




    }







}
/// <summary>
/// Each ReportProgress of the sync worker advances ProgressBarsql by one step; the ProgressChanged
/// event is delivered on the UI thread.
/// </summary>
private void backgroundsqlsync_ProgressChanged(object sender, ProgressChangedEventArgs e)
{
   

    ProgressBarsql.PerformStep();
}

/// <summary>
/// Runs after the sync worker finishes. It sets Module1.syncsekunden to 3600, resets the bar and
/// beeps if loud mode is visible. It reloads the customer list and the open profile, then starts
/// the follow-up workers if a sync server is configured.
/// </summary>
private void backgroundsqlsync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
{
    Module1.syncsekunden = 3600;
    ProgressBarsql.Value = 0;

    if (this.toolStripButtonloud.Visible)
    {
        Console.Beep();
    }

    KundenEinlesen("");


    // An empty Profile.Text means no customer is open, so nothing is reloaded.
    if (Profile.Text.Length > 0)
    {
        loaddata(Profile.Text, true);
    }

  
    if (einstellungendialog.sqlserversync.Text.Length > 0)
    {
        ProgressBarsql.Value = 0;
        // The bar is sized to Module1.artikelanzahl before the follow-up workers start stepping it.
        ProgressBarsql.Maximum = Module1.artikelanzahl;
        // RunWorkerAsync throws InvalidOperationException on a worker that is still running. The
        // IsBusy checks let a worker already in progress simply continue.
        if (!backgroundWorkerArtikelneuEinlesen.IsBusy)
        {
            backgroundWorkerArtikelneuEinlesen.RunWorkerAsync();
        }

       
        if (!backgroundWorkersqlsrvsynckdchange.IsBusy)
        {
            backgroundWorkersqlsrvsynckdchange.RunWorkerAsync();
        }

       




        backgroundsqlsyncartikel.RunWorkerAsync();


    }
    else
    {
        // Without a sync server name no follow-up worker is started, and the user is told with an
        // error box.
        MessageBox.Show("Kein SQL Server für Synchronisation angegeben!", "Bitte Synchronisations SQL-Server prüfen!", MessageBoxButtons.OK,
                       MessageBoxIcon.Error);
    }



}


private void backgroundsqlsendall_ProgressChanged(object sender, ProgressChangedEventArgs e)
{

    ProgressBarsql.PerformStep();
}

/// <summary>
/// The send-all worker only resets the bar when it finishes; status text and beep are handled
/// inside its DoWork.
/// </summary>
private void backgroundsqlsendall_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
{

    ProgressBarsql.Value = 0;

}



#endregion
/// <summary>
/// Searches with the text of TKtool through finddatasql. An empty field does nothing.
/// </summary>
private void typSuchenToolStripMenuItem_Click(object sender, EventArgs e)
{
    if (this.TKtool.Text.Length > 0)
    {
        finddatasql(this.TKtool.Text, true);
    }






}

private void rasrenew_Click(object sender, EventArgs e)
{
    RASEinlesen();

}
/// <summary>
/// Calls checkdatabasesync(false, true) first. It then gives kundenartikelform both connection
/// strings, the branch details from the settings and the open customer's name, address and contact.
/// The dialog opens only if Module1.syncerreichbar is 1 after that call.
/// </summary>
private void artikelListeToolStripMenuItem_Click(object sender, EventArgs e)
{
    checkdatabasesync(false, true);


    if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
    {
        // The sync string is chosen by the same two authentication texts as in
        // backgroundsqlsendall_DoWork.
        kundenartikelform.verbindungsstr = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";
    }
    else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
    {
        kundenartikelform.verbindungsstr = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" + einstellungendialog.sauser.Text + ";Password=" + einstellungendialog.sapass.Text + ";Connect Timeout=30";
    }


    // Local connection for the form, with a shorter 5-second timeout than the 30 seconds used
    // elsewhere in this file.
    kundenartikelform.verbindungsstrlocal = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=5";


    kundenartikelform.appdatadir = einstellungendialog.APPdataIPKonfig.Text;
    kundenartikelform.niederlassung = einstellungendialog.niederlassung.Text;

    kundenartikelform.nlfax = einstellungendialog.nlfax.Text;
    kundenartikelform.nlort = einstellungendialog.nlort.Text;
    kundenartikelform.nlstrasse = einstellungendialog.nlstrasse.Text;
    kundenartikelform.nltelefon = einstellungendialog.nltelefon.Text;
    kundenartikelform.Text = "Artikelliste " + Profile.Text;
    kundenartikelform.kundenname = Profile.Text;
    kundenartikelform.strasse = strasse.Text;        
       
    // The postal code and place are joined with a space when a code exists. For example, plz
    // "12345" and ort "Musterstadt" give "12345 Musterstadt". Without a code only ort is used.
    if (plz.Text.Length > 0) { kundenartikelform.ort = plz.Text + " " + ort.Text; }
    else { kundenartikelform.ort = ort.Text; }
    

    kundenartikelform.ansprechpartner = anspartner.Text;

    kundenartikelform.telefon = durchwahl.Text;


    // The form's topmost setting copies the allwaysOnTop menu check.
    if (this.allwaysOnTop.Checked)
    { kundenartikelform.topmost = true; }
    else
    { kundenartikelform.topmost = false; }
    
    
    
    
    if (Module1.syncerreichbar == 1)
    { kundenartikelform.ShowDialog(); }

}
/// <summary>
/// Replaces the local Artikel table with the sync server's Artikel rows. The local SQL Server reads
/// them through a four-part name, so the sync server must be reachable from it as a linked server.
/// The columns Artikel, Artikelnummer and Kategorie are copied.
/// </summary>
private void backgroundsqlsyncartikel_DoWork(object sender, DoWorkEventArgs e)
{

    // No Initial Catalog is set, so both statements name their tables with database and schema
    // prefixes.
    string connstring="Data Source=" + einstellungendialog.sqlserver.Text + ";Integrated Security=True;Connect Timeout=5";
    SqlConnection sql = null;
    SqlCommand command;
    SqlDataReader reader = null;
    try
    {
        
           
            sql = new SqlConnection(connstring);
            sql.Open();

            command = sql.CreateCommand();
            // TRUNCATE and INSERT run in one transaction. If the INSERT fails, it is not committed and
            // sql.Close() below rolls it back, so the local Artikel table keeps its rows.
            command.Transaction = sql.BeginTransaction();
            command.CommandText = "TRUNCATE TABLE ipkonfig.dbo.Artikel";
            command.ExecuteNonQuery();

            // Inside a bracketed identifier a closing bracket is written as "]]". The Replace
            // keeps a server name that contains "]" as a single identifier.
            command.CommandText = @"INSERT INTO ipkonfig.dbo.Artikel (Artikel,Artikelnummer,Kategorie) SELECT Artikel,Artikelnummer,Kategorie FROM [" + einstellungendialog.sqlserversync.Text.Replace("]", "]]") + @"].ipkonfigsync.dbo.Artikel";
              command.ExecuteNonQuery();
              command.Transaction.Commit();

    }
     catch (System.Data.SqlClient.SqlException ez)
        {

            // SQL errors are logged. Any other exception is caught without logging, and the worker
            // ends normally.
            Module1.log(ez.Message);



        }
        catch (Exception)
        {

        }
        finally
        {
            if (reader != null)
            {
                reader.Close();
            }
            // Closing the connection also ends an uncommitted transaction, which is what keeps the
            // local Artikel rows after a failed INSERT.
            if (sql != null)
            {
                sql.Close();

            }


        }
    }



    /// <summary>
    /// Steps ProgressBarsql, whose Maximum backgroundsqlsync_RunWorkerCompleted set to
    /// Module1.artikelanzahl before starting this worker.
    /// </summary>
    private void backgroundsqlsyncartikel_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        ProgressBarsql.PerformStep();

    }




        }
    }

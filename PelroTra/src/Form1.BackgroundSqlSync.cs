/*
 * Synchronises the rows of the Kunden table between the local database ipkonfig and the backup
 * database ipkonfigsync, on a BackgroundWorker thread. The handler runs five steps in a fixed
 * order, each only while Module1.syncerreichbar is 1. It flags old deleted rows on the backup
 * through b2, uploads every locally flagged row (geeandert = 1), and clears the local flags if no
 * upload failed. It then pulls down every backup row with b2 = 0 that is missing locally or newer
 * there, and purges old deleted local rows. The steps share the connection variables, the match
 * buffers and the hochgeladen flag, and each one catches and logs its own errors, so a failed step
 * does not stop the later ones. Upload runs before download, so the backup already carries the
 * local change dates when rows are compared.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using System.Data.Sql;
using System.Data.SqlClient;
using LotusNotesIntegrator;
using System.DirectoryServices;

namespace PelroTra
{
    partial class Form1
    {
        /// <summary>
        /// DoWork handler of the backgroundsqlsync worker. It reads server names, the
        /// authentication choice and credentials from the settings dialog's controls, and
        /// Module1.syncerreichbar decides whether each step runs; nothing in this method sets that
        /// value. The event arguments are not used and no Result is set, so completion carries no
        /// outcome. Progress is reported once per downloaded backup row. Errors show up only as the
        /// status text "Datenbankfehler" and as lines written through Module1.log.
        /// </summary>
        private void backgroundsqlsync_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
                // These connection, command and reader variables are reused across all steps. Each
                // step assigns a fresh instance and closes it in its own finally block, so no
                // object survives from one step to the next. The only exception is a reader
                // variable that keeps pointing at an already closed reader, and closing that
                // reader again is harmless.
                SqlConnection sqlcon = null;
                SqlConnection sqlcon2 = null;
                SqlConnection sqlcon3 = null;
                SqlDataReader sqlreader = null;
                SqlCommand sqlcmd3 = null;
                SqlCommand sqlcmd = null;
                SqlDataReader sqlreader2 = null;
                // Buffers for the IDs and names of rows found by a name lookup. They hold at most
                // 10 matches (slots 0 to 9). An eleventh match makes the assignment throw
                // IndexOutOfRangeException, which the lookup's catch(Exception) logs. By then
                // kzsql has already been raised to 10, so later code still sees the row as
                // existing.
                int[] idsql = new int[10];
                string[] kundesql = new string[10];
                // Index of the last filled buffer slot. It is reset to -1 before each row, so -1
                // means no match, 0 means one match and 1 means two. For example, two local rows
                // with the same name leave kzsql at 1 and fill slots 0 and 1.
                int kzsql;
                // Stays true only while every locally changed row reached the backup server; the
                // change flags are cleared only then, so a failed row is sent again next time.
                bool hochgeladen = true;
                // Holds the geeandertdate of the local row found in the download lookup. It is not
                // reset between rows, so its value only means something after the current row's
                // lookup has read a match, which is what a kzsql above -1 signals.
                DateTime earchzeit = default(DateTime);
                // Stays null unless the authentication text matches one of the two values below.
                // In that case every step that opens the backup connection fails at Open, is
                // logged by its catch(Exception) branch, and in the upload step clears hochgeladen
                // so no flags are reset.
                string sql_string_ipsync = null;
                // The local database always uses Windows integrated security with the server name
                // typed into the settings dialog. Connect Timeout is in seconds, so an unreachable
                // server makes each Open wait up to 30 seconds before the step's catch handles it.
                string sql_string_ip = "Data Source=" + einstellungendialog.sqlserver.Text + ";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";
                // The choice is matched against the exact display text of the authentication
                // selector. A different wording or language in that control leaves the backup
                // connection string null.
                if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
                {
                    sql_string_ipsync = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=30";
                }
                else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
                {
                    // SQL Server authentication builds the login name and password from the
                    // dialog's text boxes directly into the connection string for the backup
                    // database.
                    sql_string_ipsync = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" + einstellungendialog.sauser.Text + ";Password=" + einstellungendialog.sapass.Text + ";Connect Timeout=30";
                }
                /////////SQL Sync///////////////
                if (Module1.syncerreichbar ==1){try
                {//von hier SQL Sync
                    sqlcon3 = new SqlConnection(sql_string_ipsync);
                    sqlcon3.Open();
                    sqlcmd3 = sqlcon3.CreateCommand();
                    // Worked example: a row deleted with geeandertdate 400 days ago gives 400 -
                    // 365 = 35 days ago, which is before GETDATE(), so b2 becomes 1. A row changed
                    // 300 days ago gives 65 days in the future and stays at b2 = 0. The b2 = 0
                    // condition keeps rows that are already archived out of the count.
                    sqlcmd3.CommandText = "UPDATE Kunden SET b2 = 1 WHERE (geeandertdate+365<GETDATE())and ( geloescht = 1) and (b2=0)";
                    // ExecuteNonQuery returns the number of rows changed, so the log line appears
                    // only when at least one row was archived.
                    if (sqlcmd3.ExecuteNonQuery() > 0)
                    {
                        Module1.log("Es wurden Kunden archiviert");
                    }
                }
                catch (SqlException x)
                {
                    // A failure here only ends the archive step. Because the exception is caught,
                    // the upload and the later steps still run. Rows that would have been archived
                    // simply stay at b2 = 0 and are seen by the download step.
                    status.Text = "Datenbankfehler";
                    Module1.log("Datenbankfehler (archiviert(b2)=1) " + x.Message);
                }
                catch (Exception x)
                {
                    status.Text = "Datenbankfehler";
                    Module1.log("Datenbankfehler (archiviert(b2)=1) " + x.Message);
                }
                finally
                {
                    // sqlcon3 is already constructed when Open fails, so it is closed here even in
                    // that case.
                    if (sqlcon3 != null)
                    {
                        sqlcon3.Close();
                    }
                }
                }
                // Upload step. It reads the local table and writes each flagged row to the backup.
                // Its outcome decides, through hochgeladen, whether the clearing step may run.
                if (Module1.syncerreichbar == 1)
                {
                try
                {//von hier SQL Sync
                    sqlcon3 = new SqlConnection(sql_string_ip);
                    sqlcon3.Open();
                    sqlcmd3 = sqlcon3.CreateCommand();
                    // Every value below is taken by column ordinal from this SELECT *. The local
                    // Kunden table must therefore keep the column order those ordinals expect, or
                    // values land in the wrong parameters or fail the type checks of the Get
                    // calls.
                    sqlcmd3.CommandText = @"SELECT     Kunden.* FROM Kunden WHERE(geeandert = 1)";
                    // This reader stays open for the whole loop and keeps sqlcon3 busy, because a
                    // SqlConnection without MARS allows only one active reader. For that reason
                    // every per-row lookup and write opens its own connection to the backup.
                    sqlreader2 = sqlcmd3.ExecuteReader();
                    while (sqlreader2.Read())
                    {
                        // Reset per row, so matches from the previous customer are not counted for
                        // this one.
                        kzsql = -1;
                        try
                        {
                            // A separate connection to the backup is opened and closed for each
                            // flagged row, only for this lookup.
                            sqlcon = new SqlConnection(sql_string_ipsync);
                            sqlcon.Open();
                            sqlcmd = sqlcon.CreateCommand();
                            // The name is compared exactly (% and _ are no wildcards). The matches
                            // are collected here but the upload below does not use them.
                            sqlcmd.CommandText = "SELECT ID, Kundenname FROM Kunden WHERE (Kundenname = @kunde)";
                            // Ordinal 1 is the column used as the customer's name throughout the
                            // sync. GetString throws SqlNullValueException when that column is
                            // NULL, and the catch below then logs the failure.
                            sqlcmd.Parameters.AddWithValue("@kunde", sqlreader2.GetString(1));
                            sqlreader = sqlcmd.ExecuteReader();
                            // Each match raises kzsql before filling the slot, so the first match
                            // goes into slot 0.
                            while (sqlreader.Read())
                            {
                                kzsql = kzsql + 1;
                                idsql[kzsql] = sqlreader.GetInt32(0);
                                kundesql[kzsql] = sqlreader.GetString(1);
                            }

                        }
                        catch (SqlException x)
                        {
                            // A failed lookup is only logged and does not touch hochgeladen. The
                            // write below does not depend on the lookup, so it is still attempted
                            // for this row.
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Sync vorhanden?) " + x.Message);
                        }
                        catch (Exception x)
                        {
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Sync vorhanden?) " + x.Message);
                        }
                        finally
                        {
                            // The reader is closed before its connection. Both checks are needed
                            // because either object may be null when the lookup failed early.
                            if (sqlreader != null)
                            {
                                sqlreader.Close();
                            }
                            if (sqlcon != null)
                            {
                                sqlcon.Close();
                            }
                        }

                        try
                        {
                            // A new backup connection for the write, since the lookup connection
                            // was closed in the finally above.
                            sqlcon = new SqlConnection(sql_string_ipsync);
                            sqlcon.Open();
                            sqlcmd = sqlcon.CreateCommand();
                            // Each parameter below reads a fixed ordinal of the current local row.
                            // GetString, GetBoolean, GetInt32 and GetDateTime throw on a NULL
                            // value or on a column of another type. Any such throw aborts this
                            // row's upload before the command runs, and the catch below clears
                            // hochgeladen.
                            sqlcmd.Parameters.AddWithValue("@kunde", sqlreader2.GetString(1));
                            // The copy on the backup is stored as not changed, so the flag is
                            // meaningful only on the local side.
                            sqlcmd.Parameters.AddWithValue("@geeandert", false);
                            // The local change date is copied unchanged. After the upload, both
                            // sides hold the same geeandertdate for this customer, so the download
                            // step's date comparison finds nothing newer and leaves the local row
                            // alone.
                            sqlcmd.Parameters.AddWithValue("@geeandertdate", sqlreader2.GetDateTime(95));
                            sqlcmd.Parameters.AddWithValue("@pcip", sqlreader2.GetString(3));
                            sqlcmd.Parameters.AddWithValue("@netmask", sqlreader2.GetString(4));
                            sqlcmd.Parameters.AddWithValue("@gateway", sqlreader2.GetString(5));
                            sqlcmd.Parameters.AddWithValue("@Bemerkungen", sqlreader2.GetString(87));
                            sqlcmd.Parameters.AddWithValue("@dns", sqlreader2.GetString(6));
                            sqlcmd.Parameters.AddWithValue("@wins", sqlreader2.GetString(7));
                            sqlcmd.Parameters.AddWithValue("@fwnr", sqlreader2.GetString(8));
                            sqlcmd.Parameters.AddWithValue("@iptk", sqlreader2.GetString(9));
                            sqlcmd.Parameters.AddWithValue("@anlnr", sqlreader2.GetString(10));
                            sqlcmd.Parameters.AddWithValue("@vertrag", sqlreader2.GetString(11));
                            sqlcmd.Parameters.AddWithValue("@TKtool", sqlreader2.GetString(12));
                            sqlcmd.Parameters.AddWithValue("@tkversion", sqlreader2.GetString(13));
                            sqlcmd.Parameters.AddWithValue("@anspartner", sqlreader2.GetString(14));
                            sqlcmd.Parameters.AddWithValue("@durchwahl", sqlreader2.GetString(15));
                            sqlcmd.Parameters.AddWithValue("@tkuser", sqlreader2.GetString(16));
                            sqlcmd.Parameters.AddWithValue("@tkpasswort", sqlreader2.GetString(17));
                            sqlcmd.Parameters.AddWithValue("@proxyadr", sqlreader2.GetString(18));
                            sqlcmd.Parameters.AddWithValue("@fz", sqlreader2.GetString(19));
                            sqlcmd.Parameters.AddWithValue("@km", sqlreader2.GetString(20));
                            sqlcmd.Parameters.AddWithValue("@pincode", sqlreader2.GetString(21));
                            sqlcmd.Parameters.AddWithValue("@ipmgw", sqlreader2.GetString(22));
                            sqlcmd.Parameters.AddWithValue("@rasnr", sqlreader2.GetString(104));
                            sqlcmd.Parameters.AddWithValue("@server1bez", sqlreader2.GetString(24));
                            sqlcmd.Parameters.AddWithValue("@server2bez", sqlreader2.GetString(25));
                            sqlcmd.Parameters.AddWithValue("@server3bez", sqlreader2.GetString(26));
                            sqlcmd.Parameters.AddWithValue("@server4bez", sqlreader2.GetString(27));
                            sqlcmd.Parameters.AddWithValue("@server5bez", sqlreader2.GetString(28));
                            sqlcmd.Parameters.AddWithValue("@server6bez", sqlreader2.GetString(29));
                            sqlcmd.Parameters.AddWithValue("@twid1", sqlreader2.GetString(30));
                            sqlcmd.Parameters.AddWithValue("@twid2", sqlreader2.GetString(31));
                            sqlcmd.Parameters.AddWithValue("@twid3", sqlreader2.GetString(32));
                            sqlcmd.Parameters.AddWithValue("@twid4", sqlreader2.GetString(33));
                            sqlcmd.Parameters.AddWithValue("@twid5", sqlreader2.GetString(34));
                            sqlcmd.Parameters.AddWithValue("@twid6", sqlreader2.GetString(35));
                            // The ordinals jump (98 to 100, then 139 to 141) because they follow
                            // the table's column positions, not the numbering in the parameter
                            // names. A column inserted into the table shifts these positions.
                            sqlcmd.Parameters.AddWithValue("@twpw1", sqlreader2.GetString(98));
                            sqlcmd.Parameters.AddWithValue("@twpw2", sqlreader2.GetString(99));
                            sqlcmd.Parameters.AddWithValue("@twpw3", sqlreader2.GetString(100));
                            sqlcmd.Parameters.AddWithValue("@twpw4", sqlreader2.GetString(139));
                            sqlcmd.Parameters.AddWithValue("@twpw5", sqlreader2.GetString(140));
                            sqlcmd.Parameters.AddWithValue("@twpw6", sqlreader2.GetString(141));
                            sqlcmd.Parameters.AddWithValue("@vncpass1", sqlreader2.GetString(36));
                            sqlcmd.Parameters.AddWithValue("@vncpass2", sqlreader2.GetString(37));
                            sqlcmd.Parameters.AddWithValue("@vncpass3", sqlreader2.GetString(38));
                            sqlcmd.Parameters.AddWithValue("@vncpass4", sqlreader2.GetString(39));
                            sqlcmd.Parameters.AddWithValue("@vncpass5", sqlreader2.GetString(40));
                            sqlcmd.Parameters.AddWithValue("@vncpass6", sqlreader2.GetString(41));
                            sqlcmd.Parameters.AddWithValue("@serverip1", sqlreader2.GetString(42));
                            sqlcmd.Parameters.AddWithValue("@serverip2", sqlreader2.GetString(43));
                            sqlcmd.Parameters.AddWithValue("@serverip3", sqlreader2.GetString(44));
                            sqlcmd.Parameters.AddWithValue("@serverip4", sqlreader2.GetString(45));
                            sqlcmd.Parameters.AddWithValue("@serverip5", sqlreader2.GetString(46));
                            sqlcmd.Parameters.AddWithValue("@serverip6", sqlreader2.GetString(47));
                            sqlcmd.Parameters.AddWithValue("@serverbn1", sqlreader2.GetString(48));
                            sqlcmd.Parameters.AddWithValue("@serverbn2", sqlreader2.GetString(49));
                            sqlcmd.Parameters.AddWithValue("@serverbn3", sqlreader2.GetString(50));
                            sqlcmd.Parameters.AddWithValue("@serverbn4", sqlreader2.GetString(51));
                            sqlcmd.Parameters.AddWithValue("@serverbn5", sqlreader2.GetString(52));
                            sqlcmd.Parameters.AddWithValue("@serverbn6", sqlreader2.GetString(53));
                            sqlcmd.Parameters.AddWithValue("@serverpw1", sqlreader2.GetString(101));
                            sqlcmd.Parameters.AddWithValue("@serverpw2", sqlreader2.GetString(102));
                            sqlcmd.Parameters.AddWithValue("@serverpw3", sqlreader2.GetString(103));
                            sqlcmd.Parameters.AddWithValue("@serverpw4", sqlreader2.GetString(142));
                            sqlcmd.Parameters.AddWithValue("@serverpw5", sqlreader2.GetString(143));
                            sqlcmd.Parameters.AddWithValue("@serverpw6", sqlreader2.GetString(144));
                            sqlcmd.Parameters.AddWithValue("@serververtrag1", sqlreader2.GetString(145));
                            sqlcmd.Parameters.AddWithValue("@serververtrag2", sqlreader2.GetString(146));
                            sqlcmd.Parameters.AddWithValue("@serververtrag3", sqlreader2.GetString(147));
                            sqlcmd.Parameters.AddWithValue("@serververtrag4", sqlreader2.GetString(148));
                            sqlcmd.Parameters.AddWithValue("@serververtrag5", sqlreader2.GetString(149));
                            sqlcmd.Parameters.AddWithValue("@serververtrag6", sqlreader2.GetString(150));
                            sqlcmd.Parameters.AddWithValue("@serververtragtext1", sqlreader2.GetString(151));
                            sqlcmd.Parameters.AddWithValue("@serververtragtext2", sqlreader2.GetString(152));
                            sqlcmd.Parameters.AddWithValue("@serververtragtext3", sqlreader2.GetString(153));
                            sqlcmd.Parameters.AddWithValue("@serververtragtext4", sqlreader2.GetString(154));
                            sqlcmd.Parameters.AddWithValue("@serververtragtext5", sqlreader2.GetString(155));
                            sqlcmd.Parameters.AddWithValue("@serververtragtext6", sqlreader2.GetString(156));
                            sqlcmd.Parameters.AddWithValue("@vertragtext", sqlreader2.GetString(157));

                            // The second group carries the address and dial-up fields, plus the
                            // integer counters and flags that follow. All of them are again read
                            // by fixed ordinal from the same local row.
                            sqlcmd.Parameters.AddWithValue("@kdnr", sqlreader2.GetString(54));
                            sqlcmd.Parameters.AddWithValue("@strasse", sqlreader2.GetString(55));
                            sqlcmd.Parameters.AddWithValue("@plz", sqlreader2.GetString(56));
                            sqlcmd.Parameters.AddWithValue("@ort", sqlreader2.GetString(57));
                            sqlcmd.Parameters.AddWithValue("@fax", sqlreader2.GetString(58));
                            sqlcmd.Parameters.AddWithValue("@email", sqlreader2.GetString(59));
                            sqlcmd.Parameters.AddWithValue("@destnetmypc", sqlreader2.GetString(60));
                            sqlcmd.Parameters.AddWithValue("@routegwmypc", sqlreader2.GetString(62));
                            sqlcmd.Parameters.AddWithValue("@dfuecon", sqlreader2.GetString(63));
                            sqlcmd.Parameters.AddWithValue("@dfueuser", sqlreader2.GetString(64));
                            sqlcmd.Parameters.AddWithValue("@dfuepass", sqlreader2.GetString(65));
                            // Added out of ordinal order (61 after 65). SqlClient binds named
                            // parameters by name, so their position in the collection has no
                            // effect on the statement.
                            sqlcmd.Parameters.AddWithValue("@destmaskmypc", sqlreader2.GetString(61));
                            // These columns must be bit or int on the local side. A column of
                            // another type makes GetBoolean or GetInt32 throw
                            // InvalidCastException, which the catch(Exception) branch below
                            // handles as a failed upload.
                            sqlcmd.Parameters.AddWithValue("@dfuernr", sqlreader2.GetBoolean(66));
                            sqlcmd.Parameters.AddWithValue("@routepermmypc", sqlreader2.GetBoolean(67));
                            sqlcmd.Parameters.AddWithValue("@callback", sqlreader2.GetBoolean(68));
                            sqlcmd.Parameters.AddWithValue("@isdn", sqlreader2.GetBoolean(69));
                            sqlcmd.Parameters.AddWithValue("@analog", sqlreader2.GetBoolean(70));
                            sqlcmd.Parameters.AddWithValue("@s2manz", sqlreader2.GetInt32(71));
                            sqlcmd.Parameters.AddWithValue("@ppanz", sqlreader2.GetInt32(72));
                            sqlcmd.Parameters.AddWithValue("@pmpanz", sqlreader2.GetInt32(73));
                            sqlcmd.Parameters.AddWithValue("@sonstanz", sqlreader2.GetInt32(74));
                            sqlcmd.Parameters.AddWithValue("@s2mnr", sqlreader2.GetString(75));
                            sqlcmd.Parameters.AddWithValue("@ppnr", sqlreader2.GetString(76));
                            sqlcmd.Parameters.AddWithValue("@pmpnr", sqlreader2.GetString(77));
                            sqlcmd.Parameters.AddWithValue("@sonstnr", sqlreader2.GetString(78));
                            sqlcmd.Parameters.AddWithValue("@netprovider", sqlreader2.GetString(79));
                            sqlcmd.Parameters.AddWithValue("@nrplan", sqlreader2.GetString(80));
                            sqlcmd.Parameters.AddWithValue("@S0int", sqlreader2.GetInt32(81));
                            sqlcmd.Parameters.AddWithValue("@digint", sqlreader2.GetInt32(82));
                            sqlcmd.Parameters.AddWithValue("@anint", sqlreader2.GetInt32(83));
                            sqlcmd.Parameters.AddWithValue("@IPint", sqlreader2.GetInt32(84));
                            sqlcmd.Parameters.AddWithValue("@mobilint", sqlreader2.GetInt32(85));
                            // ordinal 86 is read as a date and copied as-is; a NULL here fails the
                            // row like any other NULL column.
                            sqlcmd.Parameters.AddWithValue("@eindatum", sqlreader2.GetDateTime(86));
                            sqlcmd.Parameters.AddWithValue("@serverbem1", sqlreader2.GetString(88));
                            sqlcmd.Parameters.AddWithValue("@serverbem2", sqlreader2.GetString(89));
                            sqlcmd.Parameters.AddWithValue("@serverbem3", sqlreader2.GetString(90));
                            sqlcmd.Parameters.AddWithValue("@serverbem4", sqlreader2.GetString(91));
                            sqlcmd.Parameters.AddWithValue("@serverbem5", sqlreader2.GetString(92));
                            sqlcmd.Parameters.AddWithValue("@serverbem6", sqlreader2.GetString(93));
                            sqlcmd.Parameters.AddWithValue("@proxychk", sqlreader2.GetBoolean(94));
                            sqlcmd.Parameters.AddWithValue("@dhcp", sqlreader2.GetBoolean(97));
                            // The deletion mark is copied, so a customer deleted locally becomes a
                            // deleted row on the backup. After enough time the archive step can
                            // then set b2 on it.
                            sqlcmd.Parameters.AddWithValue("@geloescht", sqlreader2.GetBoolean(118));
                            // One batch decides between UPDATE and INSERT on the server. If the
                            // name matches exactly, that row is overwritten; otherwise a
                            // new row is inserted. b2 is not set here, so an updated row keeps its
                            // archive flag and an inserted row gets the column default.
                            sqlcmd.CommandText = "if(select count(Kundenname) from Kunden WHERE (Kundenname = @kunde))>0 UPDATE Kunden SET vertragtext=@vertragtext, serververtragtext6=@serververtragtext6, serververtragtext5=@serververtragtext5, serververtragtext4=@serververtragtext4, serververtragtext3=@serververtragtext3, serververtragtext2=@serververtragtext2, serververtragtext1=@serververtragtext1,serververtrag6=@serververtrag6,serververtrag5=@serververtrag5,serververtrag4=@serververtrag4,serververtrag3=@serververtrag3,serververtrag2=@serververtrag2,serververtrag1=@serververtrag1,server4bem=@serverbem4,server5bem=@serverbem5,server6bem=@serverbem6,twpw4=@twpw4,twpw5=@twpw5,twpw6=@twpw6,serverpw4=@serverpw4,serverpw5=@serverpw5,serverpw6=@serverpw6,server4benutzer=@serverbn4,server5benutzer=@serverbn5,server6benutzer=@serverbn6,server4tvid=@twid4,server5tvid=@twid5,server6tvid=@twid6,server4vncpw=@vncpass4,server5vncpw=@vncpass5,server6vncpw=@vncpass6,server4ip=@serverip4,server5ip=@serverip5,server6ip=@serverip6,server4bez=@server4bez,server5bez=@server5bez,server6bez=@server6bez, IPAdresse = @pcip, Netzmaske = @netmask, Gateway = @gateway, BemerkungenAlg = @Bemerkungen, DNS = @dns, WINS= @wins, Fernwartungsnummer= @fwnr, IPTK= @iptk, Anlagennummer= @anlnr, Vertrag= @vertrag, Typ= @TKtool, Version=@tkversion, Ansprechpartner= @anspartner, Durchwahl= @durchwahl, Benutzer= @tkuser, Passwort=@tkpasswort, Proxy= @proxyadr, fz= @fz, km=@km, pincode=@pincode, mgw=@ipmgw, geeandert= @geeandert, geeandertdate=@geeandertdate, text7=@rasnr,server1bez=@server1bez, server2bez=@server2bez,server3bez=@server3bez,server1tvid=@twid1,server2tvid=@twid2,server3tvid=@twid3,text1=@twpw1,text2=@twpw2,text3=@twpw3,server1vncpw=@vncpass1,server2vncpw=@vncpass2,server3vncpw=@vncpass3,server1ip=@serverip1,server2ip=@serverip2,server3ip=@serverip3,server1benutzer=@serverbn1,server2benutzer=@serverbn2,server3benutzer=@serverbn3,text4=@serverpw1,text5=@serverpw2,text6=@serverpw3,kdnr=@kdnr,strasse=@strasse,plz=@plz,ort=@ort,fax=@fax,email=@email,destnetmypc=@destnetmypc,destmaskmypc=@destmaskmypc,routegwmypc=@routegwmypc,dfuecon=@dfuecon,dfueuser=@dfueuser,dfuepass=@dfuepass,dfuernr=@dfuernr,routepermmypc=@routepermmypc,callback=@callback,isdn=@isdn,analog=@analog,s2manz=@s2manz,ppanz=@ppanz,pmpanz=@pmpanz,sonstanz=@sonstanz,s2mnr=@s2mnr,ppnr=@ppnr,pmpnr=@pmpnr,sonstnr=@sonstnr,netprovider=@netprovider,nrplan=@nrplan,S0int=@S0int,digint=@digint,anint=@anint,IPint=@IPint,mobilint=@mobilint,eindatum=@eindatum,server1bem=@serverbem1,server2bem=@serverbem2,server3bem=@serverbem3,BProxy=@proxychk,BDHCP=@dhcp,geloescht=@geloescht WHERE (Kundenname = @kunde) else INSERT INTO Kunden (Kundenname,  IPAdresse, Netzmaske, Gateway, BemerkungenAlg,geeandert,DNS,WINS,Fernwartungsnummer,IPTK,Anlagennummer,Vertrag,Typ,Version,Ansprechpartner,Durchwahl,Benutzer,Passwort,Proxy,fz,km,pincode,mgw,text7,server1bez,server2bez,server3bez,server1tvid,server2tvid,server3tvid,text1,text2,text3,server1vncpw,server2vncpw,server3vncpw,server1ip,server2ip,server3ip,server1benutzer,server2benutzer,server3benutzer,text4,text5,text6,kdnr,strasse,plz,ort,fax,email,destnetmypc,destmaskmypc,routegwmypc,dfuecon,dfueuser,dfuepass,dfuernr,routepermmypc,callback,isdn,analog,s2manz,ppanz,pmpanz,sonstanz,s2mnr,ppnr,pmpnr,sonstnr,netprovider,nrplan,S0int,digint,anint,IPint,mobilint,eindatum,server1bem,server2bem,server3bem,BProxy,BDHCP,geeandertdate,geloescht,server4bez,server5bez,server6bez,server4ip,server5ip,server6ip,server4vncpw,server5vncpw,server6vncpw,server4tvid,server5tvid,server6tvid,server4benutzer,server5benutzer,server6benutzer,serverpw4,serverpw5,serverpw6,twpw4,twpw5,twpw6,server4bem,server5bem,server6bem,serververtrag1,serververtrag2,serververtrag3,serververtrag4,serververtrag5,serververtrag6,serververtragtext1,serververtragtext2,serververtragtext3,serververtragtext4,serververtragtext5,serververtragtext6,vertragtext) VALUES (@kunde,@pcip,@netmask,@gateway,@Bemerkungen,@geeandert,@dns,@wins,@fwnr,@iptk,@anlnr,@vertrag,@TKtool,@tkversion,@anspartner,@durchwahl,@tkuser,@tkpasswort,@proxyadr,@fz,@km,@pincode,@ipmgw,@rasnr,@server1bez,@server2bez,@server3bez,@twid1,@twid2,@twid3,@twpw1,@twpw2,@twpw3,@vncpass1,@vncpass2,@vncpass3,@serverip1,@serverip2,@serverip3,@serverbn1,@serverbn2,@serverbn3,@serverpw1,@serverpw2,@serverpw3,@kdnr,@strasse,@plz,@ort,@fax,@email,@destnetmypc,@destmaskmypc,@routegwmypc,@dfuecon,@dfueuser,@dfuepass,@dfuernr,@routepermmypc,@callback,@isdn,@analog,@s2manz,@ppanz,@pmpanz,@sonstanz,@s2mnr,@ppnr,@pmpnr,@sonstnr,@netprovider,@nrplan,@S0int,@digint,@anint,@IPint,@mobilint,@eindatum,@serverbem1,@serverbem2,@serverbem3,@proxychk,@dhcp,@geeandertdate,@geloescht,@server4bez,@server5bez,@server6bez,@serverip4,@serverip5,@serverip6,@vncpass4,@vncpass5,@vncpass6,@twid4,@twid5,@twid6,@serverbn4,@serverbn5,@serverbn6,@serverpw4,@serverpw5,@serverpw6,@twpw4,@twpw5,@twpw6,@serverbem4,@serverbem5,@serverbem6,@serververtrag1,@serververtrag2,@serververtrag3,@serververtrag4,@serververtrag5,@serververtrag6,@serververtragtext1,@serververtragtext2,@serververtragtext3,@serververtragtext4,@serververtragtext5,@serververtragtext6,@vertragtext) ";
                            // Runs the whole IF/UPDATE/ELSE INSERT batch in one round trip, so the
                            // existence check and the write happen within the same command.
                            sqlcmd.ExecuteNonQuery();
                            // The status text and the log entry both use the customer name at
                            // ordinal 1.
                            status.Text =sqlreader2.GetString(1) + " auf Sicherungsserver geändert /angelegt";
                            Module1.log(sqlreader2.GetString(1) + " auf Sicherungsserver geändert /angelegt");
                        }
                        catch (SqlException x)
                        {
                            // A single failed row is enough to keep all local change flags,
                            // because the clearing step resets every flagged row at once and
                            // cannot tell which rows succeeded.
                            hochgeladen = false;
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Sync vorhanden) " + x.Message);
                        }
                        catch (Exception x)
                        {
                            hochgeladen = false;
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Sync vorhanden) " + x.Message);

                        }
                        finally
                        {
                            // Only the connection needs closing here, because the write opens no
                            // reader on it.
                            if (sqlcon != null)
                            {
                                sqlcon.Close();
                            }
                        }

                    }

                }
                catch (SqlException x)
                {
                    // An error outside the per-row handling, such as the local database being
                    // unreachable or the read loop failing, means not every flagged row was sent.
                    // Clearing hochgeladen blocks the clearing step.
                    hochgeladen = false;
                    status.Text = "Datenbankfehler";
                    Module1.log("Datenbankfehler (Sync) " + x.Message);
                }
                catch (Exception x)
                {
                    hochgeladen = false;
                    status.Text = "Datenbankfehler";
                    Module1.log("Datenbankfehler (Sync) " + x.Message);
                }
                finally
                {
                    // The outer reader is closed before the local connection it was reading from.
                    if (sqlreader2 != null)
                    {
                        sqlreader2.Close();
                    }
                    if (sqlcon3 != null)
                    {
                        sqlcon3.Close();
                    }
                 }
                }
                // Runs only if the upload step set no failure. If the upload step did not run at
                // all, hochgeladen is still true from its initial value, but syncerreichbar is
                // then not 1, so this step is skipped as well.
                if (Module1.syncerreichbar == 1 && hochgeladen)
                {try
                {
                    // Clearing step. It runs only after the whole upload loop has ended without a
                    // failed upload and resets every flagged row in one statement.
                    sqlcon3 = new SqlConnection(sql_string_ip);
                    sqlcon3.Open();
                    sqlcmd3 = sqlcon3.CreateCommand();
                    sqlcmd3.CommandText = "UPDATE Kunden SET geeandert = 0 WHERE (geeandert = 1)";
                    // The log line appears only when at least one row was reset. When nothing was
                    // flagged, the statement succeeds silently.
                    if (sqlcmd3.ExecuteNonQuery() > 0)
                    {
                        Module1.log("Alle lokalen Kunden auf nicht geändert gesetzt");
                    }
                }
                catch (SqlException x)
                {
                    // If the reset fails, the flags stay set and the same rows are uploaded again
                    // on the next run. The upload overwrites the backup row by name, so repeating
                    // it only rewrites the same data.
                    status.Text = "Datenbankfehler";
                    Module1.log("Datenbankfehler (geändert=0) " + x.Message);
                }
                catch (Exception x)
                {
                    status.Text = "Datenbankfehler";
                    Module1.log("Datenbankfehler (geändert=0) " + x.Message);
                }
                finally
                {
                    if (sqlcon3 != null)
                    {
                        sqlcon3.Close();
                    }
                    // Sets the pending-changes counter label to 0 in finally, so this happens
                    // whether or not the reset itself succeeded. It is reached only when this step
                    // runs.
                    toolStripStatusLabelchanges.Text = "0";
                }
                }
                // Download step. It runs whenever syncerreichbar is 1, even when the upload failed
                // and the local flags were kept.
                if (Module1.syncerreichbar == 1)
                {
                try
            {
                    // The backup connection carries the outer reader for the whole download loop.
                    sqlcon2 = new SqlConnection(sql_string_ipsync);
                    sqlcon2.Open();
                    sqlcmd3 = sqlcon2.CreateCommand();
                    // Only rows with b2 = 0 are pulled down. Rows the archive step marked with b2
                    // = 1 are skipped and never recreated or overwritten locally.
                    sqlcmd3.CommandText = @"SELECT     Kunden.* FROM Kunden where (b2=0)";
                    // As in the upload step, this reader keeps sqlcon2 busy until the loop ends,
                    // so every local lookup and write below opens its own connection.
                    sqlreader2 = sqlcmd3.ExecuteReader();
                    while (sqlreader2.Read())
                    {
                        // Raises ProgressChanged with percentage 1 for every backup row. It needs
                        // WorkerReportsProgress set on backgroundsqlsync; otherwise ReportProgress
                        // throws InvalidOperationException, and the outer catch ends the whole
                        // download step on the first row.
                        backgroundsqlsync.ReportProgress(1);
                        kzsql = -1;
                        try
                        {
                            // A fresh local connection for the lookup. sqlcmd3 is reassigned here,
                            // which does not affect the outer reader that the previous command
                            // produced.
                            sqlcon3 = new SqlConnection(sql_string_ip);
                            sqlcon3.Open();
                            sqlcmd3 = sqlcon3.CreateCommand();
                            // The name is compared exactly, so only the customer's own row
                            // matches. earchzeit holds its date, and that date drives the update
                            // decision.
                            sqlcmd3.CommandText = "SELECT ID, Kundenname,geeandertdate FROM Kunden WHERE (Kundenname = @kunde)";
                            // The backup row's name at ordinal 1 is looked up in the local table.
                            // A NULL name throws, and the lookup's catch logs it.
                            sqlcmd3.Parameters.AddWithValue("@kunde", sqlreader2.GetString(1));
                            sqlreader = sqlcmd3.ExecuteReader();

                            while (sqlreader.Read())
                            {
                                kzsql = kzsql + 1;
                                idsql[kzsql] = sqlreader.GetInt32(0);
                                kundesql[kzsql] = sqlreader.GetString(1);
                                // With several local matches, earchzeit ends up holding the date
                                // of the last row read. That date alone decides the update below.
                                earchzeit = sqlreader.GetDateTime(2);
                            }

                        }
                        catch (SqlException x)
                        {
                            // A failed lookup is only logged, and the write block below still runs
                            // with whatever kzsql the lookup reached.
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Alle empfangen schon vorhanden?) " + x.Message);
                        }
                        catch (Exception x)
                        {
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Alle empfangen schon vorhanden?) " + x.Message);
                        }
                        finally
                        {
                            // Both checks are needed because the reader or the connection may be
                            // null if the lookup failed before creating them.
                            if (sqlreader != null)
                            {
                                sqlreader.Close();
                            }
                            if (sqlcon3 != null)
                            {
                                sqlcon3.Close();
                            }
                        }
                        try
                        {
                            // A second local connection for the write, since the lookup connection
                            // was closed in the finally above.
                            sqlcon3 = new SqlConnection(sql_string_ip);
                            sqlcon3.Open();
                            sqlcmd3 = sqlcon3.CreateCommand();
                            sqlcmd3.Parameters.AddWithValue("@kunde", sqlreader2.GetString(1));
                            // Downloaded rows are stored locally as not changed, so the next run's
                            // upload step does not send them straight back to the backup.
                            sqlcmd3.Parameters.AddWithValue("@geeandert", false);
                            // The backup's change date is copied into the local row. On the next
                            // run the two dates are equal, so the same row is not written again
                            // unless the backup changes it.
                            sqlcmd3.Parameters.AddWithValue("@geeandertdate", sqlreader2.GetDateTime(95));
                            sqlcmd3.Parameters.AddWithValue("@pcip", sqlreader2.GetString(3));
                            sqlcmd3.Parameters.AddWithValue("@netmask", sqlreader2.GetString(4));
                            sqlcmd3.Parameters.AddWithValue("@gateway", sqlreader2.GetString(5));
                            sqlcmd3.Parameters.AddWithValue("@Bemerkungen", sqlreader2.GetString(87));
                            sqlcmd3.Parameters.AddWithValue("@dns", sqlreader2.GetString(6));
                            sqlcmd3.Parameters.AddWithValue("@wins", sqlreader2.GetString(7));
                            sqlcmd3.Parameters.AddWithValue("@fwnr", sqlreader2.GetString(8));
                            sqlcmd3.Parameters.AddWithValue("@iptk", sqlreader2.GetString(9));
                            sqlcmd3.Parameters.AddWithValue("@anlnr", sqlreader2.GetString(10));
                            sqlcmd3.Parameters.AddWithValue("@vertrag", sqlreader2.GetString(11));
                            sqlcmd3.Parameters.AddWithValue("@TKtool", sqlreader2.GetString(12));
                            sqlcmd3.Parameters.AddWithValue("@tkversion", sqlreader2.GetString(13));
                            sqlcmd3.Parameters.AddWithValue("@anspartner", sqlreader2.GetString(14));
                            sqlcmd3.Parameters.AddWithValue("@durchwahl", sqlreader2.GetString(15));
                            sqlcmd3.Parameters.AddWithValue("@tkuser", sqlreader2.GetString(16));
                            sqlcmd3.Parameters.AddWithValue("@tkpasswort", sqlreader2.GetString(17));
                            sqlcmd3.Parameters.AddWithValue("@proxyadr", sqlreader2.GetString(18));
                            sqlcmd3.Parameters.AddWithValue("@fz", sqlreader2.GetString(19));
                            sqlcmd3.Parameters.AddWithValue("@km", sqlreader2.GetString(20));
                            sqlcmd3.Parameters.AddWithValue("@pincode", sqlreader2.GetString(21));
                            sqlcmd3.Parameters.AddWithValue("@ipmgw", sqlreader2.GetString(22));
                            sqlcmd3.Parameters.AddWithValue("@rasnr", sqlreader2.GetString(104));
                            sqlcmd3.Parameters.AddWithValue("@server1bez", sqlreader2.GetString(24));
                            sqlcmd3.Parameters.AddWithValue("@server2bez", sqlreader2.GetString(25));
                            sqlcmd3.Parameters.AddWithValue("@server3bez", sqlreader2.GetString(26));
                            sqlcmd3.Parameters.AddWithValue("@server4bez", sqlreader2.GetString(27));
                            sqlcmd3.Parameters.AddWithValue("@server5bez", sqlreader2.GetString(28));
                            sqlcmd3.Parameters.AddWithValue("@server6bez", sqlreader2.GetString(29));
                            sqlcmd3.Parameters.AddWithValue("@twid1", sqlreader2.GetString(30));
                            sqlcmd3.Parameters.AddWithValue("@twid2", sqlreader2.GetString(31));
                            sqlcmd3.Parameters.AddWithValue("@twid3", sqlreader2.GetString(32));
                            sqlcmd3.Parameters.AddWithValue("@twid4", sqlreader2.GetString(33));
                            sqlcmd3.Parameters.AddWithValue("@twid5", sqlreader2.GetString(34));
                            sqlcmd3.Parameters.AddWithValue("@twid6", sqlreader2.GetString(35));
                            sqlcmd3.Parameters.AddWithValue("@twpw1", sqlreader2.GetString(98));
                            sqlcmd3.Parameters.AddWithValue("@twpw2", sqlreader2.GetString(99));
                            sqlcmd3.Parameters.AddWithValue("@twpw3", sqlreader2.GetString(100));
                            sqlcmd3.Parameters.AddWithValue("@twpw4", sqlreader2.GetString(139));
                            sqlcmd3.Parameters.AddWithValue("@twpw5", sqlreader2.GetString(140));
                            sqlcmd3.Parameters.AddWithValue("@twpw6", sqlreader2.GetString(141));
                            sqlcmd3.Parameters.AddWithValue("@vncpass1", sqlreader2.GetString(36));
                            sqlcmd3.Parameters.AddWithValue("@vncpass2", sqlreader2.GetString(37));
                            sqlcmd3.Parameters.AddWithValue("@vncpass3", sqlreader2.GetString(38));
                            sqlcmd3.Parameters.AddWithValue("@vncpass4", sqlreader2.GetString(39));
                            sqlcmd3.Parameters.AddWithValue("@vncpass5", sqlreader2.GetString(40));
                            sqlcmd3.Parameters.AddWithValue("@vncpass6", sqlreader2.GetString(41));
                            sqlcmd3.Parameters.AddWithValue("@serverip1", sqlreader2.GetString(42));
                            sqlcmd3.Parameters.AddWithValue("@serverip2", sqlreader2.GetString(43));
                            sqlcmd3.Parameters.AddWithValue("@serverip3", sqlreader2.GetString(44));
                            sqlcmd3.Parameters.AddWithValue("@serverip4", sqlreader2.GetString(45));
                            sqlcmd3.Parameters.AddWithValue("@serverip5", sqlreader2.GetString(46));
                            sqlcmd3.Parameters.AddWithValue("@serverip6", sqlreader2.GetString(47));
                            sqlcmd3.Parameters.AddWithValue("@serverbn1", sqlreader2.GetString(48));
                            sqlcmd3.Parameters.AddWithValue("@serverbn2", sqlreader2.GetString(49));
                            sqlcmd3.Parameters.AddWithValue("@serverbn3", sqlreader2.GetString(50));
                            sqlcmd3.Parameters.AddWithValue("@serverbn4", sqlreader2.GetString(51));
                            sqlcmd3.Parameters.AddWithValue("@serverbn5", sqlreader2.GetString(52));
                            sqlcmd3.Parameters.AddWithValue("@serverbn6", sqlreader2.GetString(53));
                            sqlcmd3.Parameters.AddWithValue("@serverpw1", sqlreader2.GetString(101));
                            sqlcmd3.Parameters.AddWithValue("@serverpw2", sqlreader2.GetString(102));
                            sqlcmd3.Parameters.AddWithValue("@serverpw3", sqlreader2.GetString(103));
                            sqlcmd3.Parameters.AddWithValue("@serverpw4", sqlreader2.GetString(142));
                            sqlcmd3.Parameters.AddWithValue("@serverpw5", sqlreader2.GetString(143));
                            sqlcmd3.Parameters.AddWithValue("@serverpw6", sqlreader2.GetString(144));
                            sqlcmd3.Parameters.AddWithValue("@serververtrag1", sqlreader2.GetString(145));
                            sqlcmd3.Parameters.AddWithValue("@serververtrag2", sqlreader2.GetString(146));
                            sqlcmd3.Parameters.AddWithValue("@serververtrag3", sqlreader2.GetString(147));
                            sqlcmd3.Parameters.AddWithValue("@serververtrag4", sqlreader2.GetString(148));
                            sqlcmd3.Parameters.AddWithValue("@serververtrag5", sqlreader2.GetString(149));
                            sqlcmd3.Parameters.AddWithValue("@serververtrag6", sqlreader2.GetString(150));
                            sqlcmd3.Parameters.AddWithValue("@serververtragtext1", sqlreader2.GetString(151));
                            sqlcmd3.Parameters.AddWithValue("@serververtragtext2", sqlreader2.GetString(152));
                            sqlcmd3.Parameters.AddWithValue("@serververtragtext3", sqlreader2.GetString(153));
                            sqlcmd3.Parameters.AddWithValue("@serververtragtext4", sqlreader2.GetString(154));
                            sqlcmd3.Parameters.AddWithValue("@serververtragtext5", sqlreader2.GetString(155));
                            sqlcmd3.Parameters.AddWithValue("@serververtragtext6", sqlreader2.GetString(156));
                            sqlcmd3.Parameters.AddWithValue("@vertragtext", sqlreader2.GetString(157));

                            sqlcmd3.Parameters.AddWithValue("@kdnr", sqlreader2.GetString(54));
                            sqlcmd3.Parameters.AddWithValue("@strasse", sqlreader2.GetString(55));
                            sqlcmd3.Parameters.AddWithValue("@plz", sqlreader2.GetString(56));
                            sqlcmd3.Parameters.AddWithValue("@ort", sqlreader2.GetString(57));
                            sqlcmd3.Parameters.AddWithValue("@fax", sqlreader2.GetString(58));
                            sqlcmd3.Parameters.AddWithValue("@email", sqlreader2.GetString(59));
                            sqlcmd3.Parameters.AddWithValue("@destnetmypc", sqlreader2.GetString(60));
                            sqlcmd3.Parameters.AddWithValue("@routegwmypc", sqlreader2.GetString(62));
                            sqlcmd3.Parameters.AddWithValue("@dfuecon", sqlreader2.GetString(63));
                            sqlcmd3.Parameters.AddWithValue("@dfueuser", sqlreader2.GetString(64));
                            sqlcmd3.Parameters.AddWithValue("@dfuepass", sqlreader2.GetString(65));
                            sqlcmd3.Parameters.AddWithValue("@destmaskmypc", sqlreader2.GetString(61));
                            sqlcmd3.Parameters.AddWithValue("@dfuernr", sqlreader2.GetBoolean(66));
                            sqlcmd3.Parameters.AddWithValue("@routepermmypc", sqlreader2.GetBoolean(67));
                            sqlcmd3.Parameters.AddWithValue("@callback", sqlreader2.GetBoolean(68));
                            sqlcmd3.Parameters.AddWithValue("@isdn", sqlreader2.GetBoolean(69));
                            sqlcmd3.Parameters.AddWithValue("@analog", sqlreader2.GetBoolean(70));
                            sqlcmd3.Parameters.AddWithValue("@s2manz", sqlreader2.GetInt32(71));
                            sqlcmd3.Parameters.AddWithValue("@ppanz", sqlreader2.GetInt32(72));
                            sqlcmd3.Parameters.AddWithValue("@pmpanz", sqlreader2.GetInt32(73));
                            sqlcmd3.Parameters.AddWithValue("@sonstanz", sqlreader2.GetInt32(74));
                            sqlcmd3.Parameters.AddWithValue("@s2mnr", sqlreader2.GetString(75));
                            sqlcmd3.Parameters.AddWithValue("@ppnr", sqlreader2.GetString(76));
                            sqlcmd3.Parameters.AddWithValue("@pmpnr", sqlreader2.GetString(77));
                            sqlcmd3.Parameters.AddWithValue("@sonstnr", sqlreader2.GetString(78));
                            sqlcmd3.Parameters.AddWithValue("@netprovider", sqlreader2.GetString(79));
                            sqlcmd3.Parameters.AddWithValue("@nrplan", sqlreader2.GetString(80));
                            sqlcmd3.Parameters.AddWithValue("@S0int", sqlreader2.GetInt32(81));
                            sqlcmd3.Parameters.AddWithValue("@digint", sqlreader2.GetInt32(82));
                            sqlcmd3.Parameters.AddWithValue("@anint", sqlreader2.GetInt32(83));
                            sqlcmd3.Parameters.AddWithValue("@IPint", sqlreader2.GetInt32(84));
                            sqlcmd3.Parameters.AddWithValue("@mobilint", sqlreader2.GetInt32(85));
                            sqlcmd3.Parameters.AddWithValue("@eindatum", sqlreader2.GetDateTime(86));
                            sqlcmd3.Parameters.AddWithValue("@serverbem1", sqlreader2.GetString(88));
                            sqlcmd3.Parameters.AddWithValue("@serverbem2", sqlreader2.GetString(89));
                            sqlcmd3.Parameters.AddWithValue("@serverbem3", sqlreader2.GetString(90));
                            sqlcmd3.Parameters.AddWithValue("@serverbem4", sqlreader2.GetString(91));
                            sqlcmd3.Parameters.AddWithValue("@serverbem5", sqlreader2.GetString(92));
                            sqlcmd3.Parameters.AddWithValue("@serverbem6", sqlreader2.GetString(93));
                            sqlcmd3.Parameters.AddWithValue("@proxychk", sqlreader2.GetBoolean(94));
                            sqlcmd3.Parameters.AddWithValue("@dhcp", sqlreader2.GetBoolean(97));
                            sqlcmd3.Parameters.AddWithValue("@geloescht", sqlreader2.GetBoolean(118));
                            // Only this step sends b2. Locally updated or inserted rows take the
                            // backup's archive flag, while the upload step never writes b2 to the
                            // backup.
                            sqlcmd3.Parameters.AddWithValue("@b2", sqlreader2.GetBoolean(119));
                            // kzsql above -1 means the lookup found at least one local row with
                            // this name. Otherwise the row is new on this side and is inserted.
                            if (kzsql > -1)
                            {
                                // Worked example: a local date of 10:00 and a backup date of 11:00
                                // give 10:00 < 11:00, so the local row is replaced. Equal dates,
                                // as left by this run's upload, or a newer local date write
                                // nothing, and the local row stays as it is.
                                if (earchzeit < sqlreader2.GetDateTime(95))
                                {
                                    // The local row with exactly this name is overwritten.
                                    sqlcmd3.CommandText = "UPDATE Kunden SET vertragtext=@vertragtext,serververtragtext6=@serververtragtext6,serververtragtext5=@serververtragtext5,serververtragtext4=@serververtragtext4,serververtragtext3=@serververtragtext3,serververtragtext2=@serververtragtext2,serververtragtext1=@serververtragtext1,serververtrag6=@serververtrag6,serververtrag5=@serververtrag5,serververtrag4=@serververtrag4,serververtrag3=@serververtrag3,serververtrag2=@serververtrag2,serververtrag1=@serververtrag1,server4bem=@serverbem4,server5bem=@serverbem5,server6bem=@serverbem6,twpw4=@twpw4,twpw5=@twpw5,twpw6=@twpw6,serverpw4=@serverpw4,serverpw5=@serverpw5,serverpw6=@serverpw6,server4benutzer=@serverbn4,server5benutzer=@serverbn5,server6benutzer=@serverbn6,server4tvid=@twid4,server5tvid=@twid5,server6tvid=@twid6,server4vncpw=@vncpass4,server5vncpw=@vncpass5,server6vncpw=@vncpass6,server4ip=@serverip4,server5ip=@serverip5,server6ip=@serverip6,server4bez=@server4bez,server5bez=@server5bez,server6bez=@server6bez, IPAdresse = @pcip, Netzmaske = @netmask, Gateway = @gateway, BemerkungenAlg = @Bemerkungen, DNS = @dns, WINS= @wins, Fernwartungsnummer= @fwnr, IPTK= @iptk, Anlagennummer= @anlnr, Vertrag= @vertrag, Typ= @TKtool, Version=@tkversion, Ansprechpartner= @anspartner, Durchwahl= @durchwahl, Benutzer= @tkuser, Passwort=@tkpasswort, Proxy= @proxyadr, fz= @fz, km=@km, pincode=@pincode, mgw=@ipmgw, geeandert= @geeandert, geeandertdate=@geeandertdate, text7=@rasnr,server1bez=@server1bez, server2bez=@server2bez,server3bez=@server3bez,server1tvid=@twid1,server2tvid=@twid2,server3tvid=@twid3,text1=@twpw1,text2=@twpw2,text3=@twpw3,server1vncpw=@vncpass1,server2vncpw=@vncpass2,server3vncpw=@vncpass3,server1ip=@serverip1,server2ip=@serverip2,server3ip=@serverip3,server1benutzer=@serverbn1,server2benutzer=@serverbn2,server3benutzer=@serverbn3,text4=@serverpw1,text5=@serverpw2,text6=@serverpw3,kdnr=@kdnr,strasse=@strasse,plz=@plz,ort=@ort,fax=@fax,email=@email,destnetmypc=@destnetmypc,destmaskmypc=@destmaskmypc,routegwmypc=@routegwmypc,dfuecon=@dfuecon,dfueuser=@dfueuser,dfuepass=@dfuepass,dfuernr=@dfuernr,routepermmypc=@routepermmypc,callback=@callback,isdn=@isdn,analog=@analog,s2manz=@s2manz,ppanz=@ppanz,pmpanz=@pmpanz,sonstanz=@sonstanz,s2mnr=@s2mnr,ppnr=@ppnr,pmpnr=@pmpnr,sonstnr=@sonstnr,netprovider=@netprovider,nrplan=@nrplan,S0int=@S0int,digint=@digint,anint=@anint,IPint=@IPint,mobilint=@mobilint,eindatum=@eindatum,server1bem=@serverbem1,server2bem=@serverbem2,server3bem=@serverbem3,BProxy=@proxychk,BDHCP=@dhcp,geloescht=@geloescht,b2=@b2 WHERE (Kundenname = @kunde)";
                                    sqlcmd3.ExecuteNonQuery();
                                    Module1.log(sqlreader2.GetString(1) + " empfangen und lokal geändert");
                                    status.Text = sqlreader2.GetString(1) + " empfangen und lokal geändert";
                                }
                            }
                            else if (kzsql == -1)
                            {//ansonsten einfügen
                                // The new local row takes every copied column, including the
                                // deletion mark, the change date and b2 from the backup row.
                                sqlcmd3.CommandText = "INSERT INTO Kunden (Kundenname, IPAdresse, Netzmaske, Gateway, BemerkungenAlg,geeandert,DNS,WINS,Fernwartungsnummer,IPTK,Anlagennummer,Vertrag,Typ,Version,Ansprechpartner,Durchwahl,Benutzer,Passwort,Proxy,fz,km,pincode,mgw,text7,server1bez,server2bez,server3bez,server1tvid,server2tvid,server3tvid,text1,text2,text3,server1vncpw,server2vncpw,server3vncpw,server1ip,server2ip,server3ip,server1benutzer,server2benutzer,server3benutzer,text4,text5,text6,kdnr,strasse,plz,ort,fax,email,destnetmypc,destmaskmypc,routegwmypc,dfuecon,dfueuser,dfuepass,dfuernr,routepermmypc,callback,isdn,analog,s2manz,ppanz,pmpanz,sonstanz,s2mnr,ppnr,pmpnr,sonstnr,netprovider,nrplan,S0int,digint,anint,IPint,mobilint,eindatum,server1bem,server2bem,server3bem,BProxy,BDHCP,geeandertdate,geloescht,server4bez,server5bez,server6bez,server4ip,server5ip,server6ip,server4vncpw,server5vncpw,server6vncpw,server4tvid,server5tvid,server6tvid,server4benutzer,server5benutzer,server6benutzer,serverpw4,serverpw5,serverpw6,twpw4,twpw5,twpw6,server4bem,server5bem,server6bem,serververtrag1,serververtrag2,serververtrag3,serververtrag4,serververtrag5,serververtrag6,b2,serververtragtext1,serververtragtext2,serververtragtext3,serververtragtext4,serververtragtext5,serververtragtext6,vertragtext) VALUES (@kunde,@pcip,@netmask,@gateway,@Bemerkungen,@geeandert,@dns,@wins,@fwnr,@iptk,@anlnr,@vertrag,@TKtool,@tkversion,@anspartner,@durchwahl,@tkuser,@tkpasswort,@proxyadr,@fz,@km,@pincode,@ipmgw,@rasnr,@server1bez,@server2bez,@server3bez,@twid1,@twid2,@twid3,@twpw1,@twpw2,@twpw3,@vncpass1,@vncpass2,@vncpass3,@serverip1,@serverip2,@serverip3,@serverbn1,@serverbn2,@serverbn3,@serverpw1,@serverpw2,@serverpw3,@kdnr,@strasse,@plz,@ort,@fax,@email,@destnetmypc,@destmaskmypc,@routegwmypc,@dfuecon,@dfueuser,@dfuepass,@dfuernr,@routepermmypc,@callback,@isdn,@analog,@s2manz,@ppanz,@pmpanz,@sonstanz,@s2mnr,@ppnr,@pmpnr,@sonstnr,@netprovider,@nrplan,@S0int,@digint,@anint,@IPint,@mobilint,@eindatum,@serverbem1,@serverbem2,@serverbem3,@proxychk,@dhcp,@geeandertdate,@geloescht,@server4bez,@server5bez,@server6bez,@serverip4,@serverip5,@serverip6,@vncpass4,@vncpass5,@vncpass6,@twid4,@twid5,@twid6,@serverbn4,@serverbn5,@serverbn6,@serverpw4,@serverpw5,@serverpw6,@twpw4,@twpw5,@twpw6,@serverbem4,@serverbem5,@serverbem6,@serververtrag1,@serververtrag2,@serververtrag3,@serververtrag4,@serververtrag5,@serververtrag6,@b2,@serververtragtext1,@serververtragtext2,@serververtragtext3,@serververtragtext4,@serververtragtext5,@serververtragtext6,@vertragtext)";
                                sqlcmd3.ExecuteNonQuery();
                                Module1.log(sqlreader2.GetString(1) + " empfangen und lokal angelegt");
                                status.Text = sqlreader2.GetString(1) + " empfangen und lokal angelegt";
                            }
                        }
                        catch (SqlException x)
                        {
                            // A failed write is only logged and affects just this row. The loop
                            // moves on to the next backup row, and the row is tried again on the
                            // next run because nothing marks it as done.
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Alle empfangen) " + x.Message);
                        }
                        catch (Exception x)
                        {
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Alle empfangen) " + x.Message);
                        }
                        finally
                        {
                            // Closing here frees the local connection before the next iteration
                            // opens new ones for the following row.
                            if (sqlcon3 != null)
                            {
                                sqlcon3.Close();
                            }
                        }
                    }
                    // Reached only when the whole backup table was read without an error escaping
                    // the per-row handlers. An outer failure skips this message and goes to the
                    // catch below.
                    status.Text = "Alle geänderten empfangen";
                    Module1.log("Alle geänderten empfangen");

                }
                catch (SqlException x)
                {
                    // Failures outside the per-row handlers, such as an unreachable backup server
                    // or a ReportProgress error, end the download step here. Rows not yet read are
                    // left for the next run.
                    status.Text = "Datenbankfehler";
                    Module1.log("Datenbankfehler (Alle empfangen) " + x.Message);
                }
                catch (Exception x)
                {
                    status.Text = "Datenbankfehler";
                    Module1.log("Datenbankfehler (Alle empfangen) " + x.Message);
                }
                finally
                {
                    // The outer reader is closed before the backup connection that carries it.
                    if (sqlreader2 != null)
                    {
                        sqlreader2.Close();
                    }
                    if (sqlcon2 != null)
                    {
                        sqlcon2.Close();
                    }
                }
                }
                if (Module1.syncerreichbar == 1)
                {
                    try
                    {
                        // Purge step. It removes local rows that are marked deleted and were last
                        // changed more than 365 days ago, the age at which the archive step above
                        // has set b2 on the backup server, so the download step does not restore
                        // them.
                        sqlcon3 = new SqlConnection(sql_string_ip);
                        sqlcon3.Open();
                        sqlcmd3 = sqlcon3.CreateCommand();
                        // GetDate()-365 subtracts days.
                        sqlcmd3.CommandText = "DELETE FROM Kunden WHERE (geeandertdate<GetDate()-365)and (geloescht=1)";
                        // The log line appears only when at least one local row was deleted.
                        if (sqlcmd3.ExecuteNonQuery() > 0)
                        {
                            Module1.log("Alte gelöschte Kunden lokal gelöscht");
                        }
                    }
                    catch (SqlException x)
                    {
                        // If the purge fails, the old deleted rows simply stay in the local table
                        // until a later run removes them.
                        status.Text = "Datenbankfehler";
                        Module1.log("Datenbankfehler (Alte gelöschte Kunden lokal löschen) " + x.Message);
                    }
                    catch (Exception x)
                    {
                        status.Text = "Datenbankfehler";
                        Module1.log("Datenbankfehler (Alte gelöschte Kunden lokal löschen) " + x.Message);
                    }
                    finally
                    {
                        if (sqlcon3 != null)
                        {
                            sqlcon3.Close();
                        }
                    }
                }
                // This final text replaces any earlier "Datenbankfehler" status, so failures in
                // single steps remain visible only in the log, not in the status line.
                if (Module1.syncerreichbar == 1)
                {
                    status.Text = "SQL Synchronisation abgeschlossen";
                }
                else
                {
                    // Shown when syncerreichbar was not 1 at this check, in which case none of the
                    // steps ran.
                    status.Text = "SQL Synchronisation nicht durchgeführt";
                }
            }
}
}

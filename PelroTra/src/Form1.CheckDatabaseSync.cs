/*
 * Checks whether the central sync SQL Server answers and, if it does, prepares the ipkonfigsync
 * database there, then colours the sync menus and toolbar to match. After a short connection
 * probe, a chain of separate blocks runs in a fixed order: list databases, register the sync
 * server as a linked server on the local server, create the database, list and create SQL logins,
 * list tables, then create each missing table or upgrade an existing Kunden table. Each block
 * opens and closes its own connection and only logs its errors, so the blocks after a failed one
 * still run. The blocks share the local flags dbok, dbokarchiv and the per-table found flags. They
 * also share the Module1 fields checkdatabasesynclaeuft, syncerreichbar and verbindungsserver,
 * which keep their values after the call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

using System.Threading;
using System.Media;
using System.Runtime.InteropServices.ComTypes;
using System.ServiceProcess;
using System.Data.SqlClient;
using System.DirectoryServices;


using System.Net.NetworkInformation;



namespace PelroTra
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Checks that the central sync server can be reached and, if so, creates or updates the
        /// ipkonfigsync database, its login and its tables, then colours the sync menus. Returns
        /// true only when Module1.syncerreichbar is 1 at the end. When silent is true, the message boxes are
        /// not shown, and neither is the status text in the blocks that test it.
        /// </summary>
		private bool checkdatabasesync(bool deldbartikel, bool silent)
		{
            // One command variable serves every block. Each block gets it from CreateCommand on
            // the connection it has just opened, then replaces CommandText statement by statement.
            // That is how a single command object runs a whole sequence of DDL on one session.
            SqlCommand cmd;
            // Each block stores its connection here and closes it in its own finally. Most blocks
            // reset it to null before use. That matters most for the database-create block, whose
            // finally treats any non-null value as success.
            SqlConnection con;
            // The reader is filled only by the three listing queries: databases, SQL logins and
            // tables. Each finally closes it when it is set. The DDL blocks run everything through
            // ExecuteNonQuery and never assign it.
            SqlDataReader rdr;
            // Rebuilt before the blocks from the auth choice, the server entry and the
            // credentials. The timeout and the Initial Catalog differ from stage to stage, so each
            // block builds the string it needs right before it opens.
            String connectionString;
            // dbok marks that ipkonfigsync can be used. dbokarchiv marks that the probe succeeded.
            // Each flag ending in pglok marks that the table of that name showed up in the table
            // listing. They are plain locals, so every call learns the state of the server afresh
            // instead of trusting an earlier call.
            bool dbok, dbokarchiv, kundenpglok, toolspglok, kundenartikelpglok, artikelpglok, reparaturenpglok, versionpglok;
            // The null start lets the probe compile. connectionString is assigned only inside the
            // two auth branches, and C# rejects reading a local that might still be unassigned
            // when the connection is built.
            connectionString = null;
            // Cuts the instance name off the server entry so the host part can be checked on its
            // own. For example, "SRV01\SQLEXPRESS" gives index 5 and srvname becomes "SRV01". With no
            // backslash, IndexOf returns -1 and the full text is kept.
            int vtz = einstellungendialog.sqlserversync.Text.IndexOf("\\");
            // srvname is used only for the reachability check. Every connection string below uses
            // the full entry, instance part included, because a named instance is addressed
            // through that full name in Data Source.
            String srvname = vtz >= 0 ? einstellungendialog.sqlserversync.Text.Remove(vtz) : einstellungendialog.sqlserversync.Text;
            // The whole set-up runs only while Module1.checkdatabasesynclaeuft is false. It is set to true right away
            // and cleared before every return inside this branch, so a nested call skips straight
            // to the final colouring. That call then reports whatever Module1.syncerreichbar already holds.
            if (Module1.checkdatabasesynclaeuft == false)
            {
                // The host part goes through Module1.erreichbar, and the full entry must not be empty. If
                // either test fails, the else branch at the end only marks everything red and
                // shows no server error.
                if (Module1.erreichbar(srvname) && einstellungendialog.sqlserversync.Text.Length > 0)
                {
                    // Set only once both pre-checks pass, so the else branch at the end never
                    // raises it. Every path out of this branch either returns after clearing it or
                    // falls through to the last lines of the method, which clear it as well.
                    Module1.checkdatabasesynclaeuft = true;
                    // If the auth box holds neither of the two exact labels, connectionString
                    // stays null here and for every later connection in this call.
                    if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
                    {
                        // Example: with sqlserversync set to SRV01\SQLEXPRESS, this gives Data
                        // Source=SRV01\SQLEXPRESS;Integrated Security=True;Connect Timeout=5. The
                        // probe therefore connects as the Windows account running the program and
                        // gives up after five seconds.
                        connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Integrated Security=True;Connect Timeout=5";
                    }
                    else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
                    {
                        // The user name and password are copied exactly as typed in sauser and
                        // sapass. Every later SQL-authentication string in this method uses the
                        // same pair, so changing the account in the dialog changes it for every
                        // stage of the set-up.
                        connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";User ID=" + einstellungendialog.sauser.Text + ";Password=" + einstellungendialog.sapass.Text + ";Connect Timeout=5";
                    }
                    // Resets all flags for this run. dbokarchiv starts as true and is cleared only
                    // when the first connection attempt fails. Module1.syncerreichbar starts
                    // at 1 and is lowered only by that same failure.
                    con = null; cmd = null; rdr = null;
                    // These locals get no value where they are declared, so they must be assigned
                    // here before any block reads them. The table flags start false, so a table
                    // counts as present only once the listing has found it.
                    dbok = false; dbokarchiv = true; kundenpglok = false;
                    versionpglok = false; toolspglok = false; kundenartikelpglok = false; artikelpglok = false; reparaturenpglok = false;
                    // Green is set before the probe. If Open throws, the catch below overwrites it
                    // with red, and the final colouring of the method sets it once more to match
                    // Module1.syncerreichbar.
                    Module1.syncerreichbar = 1; statuscountdown.ForeColor = Color.Green;

                    // This is a quick reachability probe with a 5 second timeout. It opens no
                    // database and runs no query; it only tests whether a connection can be
                    // opened.
                    try
                    {
                        //Alle da??
                        // Mono's SqlClient hands out pooled connections without checking them, so
                        // with the server gone Open would still succeed here.
                        SqlConnection.ClearAllPools();
                        // The connection is built inside the try, so a malformed connection string
                        // is caught and handled just like an unreachable server: the same red
                        // menus, the same log entry and the same early return.
                        con = new SqlConnection(connectionString);
                        // Open is the actual test. Any exception from it, whether a timeout, an
                        // unknown host or a rejected login, lands in the single catch below and
                        // counts as the server being unreachable. No distinction is made between
                        // these causes.
                        con.Open();
                    }
                    catch (Exception ex)
                    {
                        // The dialog adds the driver's own message after a fixed hint text, so the
                        // user sees both the expected server format and the concrete reason. With
                        // silent set, that reason reaches only the log.
                        if (!silent) MessageBox.Show("Zentraler Datenbankserver nicht verfügbar\nBitte in den Einstellungen angeben oder ändern!\nZ.B: SERVERNAME\\SQLEXPRESS\n\nOder Netzwerkverbindung prüfen\n\n" + ex.Message, "Fehler!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // A failed open turns every server-dependent menu item red, swaps the sync
                        // toolbar buttons and disables renaming. The check after the finally block
                        // then returns early.
                        dbokarchiv = false;
                        Module1.syncerreichbar = 0; statuscountdown.ForeColor = Color.Red; artikelListeToolStripMenuItem.ForeColor = Color.Red; artikelListeBearbeitenonlineToolStripMenuItem.ForeColor = Color.Red; datenSendenToolStripMenuItem.ForeColor = Color.Red; änderungenToolStripMenuItem.ForeColor = Color.Red; alleKundenZumAufSQLServerSichernToolStripMenuItem.ForeColor = Color.Red; datenbankSyncF9ToolStripMenuItem.ForeColor = Color.Red; toolStripButtonsync.Visible = false; toolStripButtonsyncnok.Visible = true; umbenennenToolStripMenuItem.Enabled = false; umbenennenToolStripMenuItem.ToolTipText = "Umbenennen nur mit Verbindung zum Server"; toolStripMenuItem50.ForeColor = Color.Red;
                        // Logged whether or not silent is set, so background checks still record
                        // why the server counted as unavailable.
                        Module1.log(ex.Message);
                    }
                    finally
                    {
                        // rdr is always null at this point. The close is kept so that every block
                        // follows the same cleanup pattern.
                        if (rdr != null) rdr.Close();
                        // Closing here releases the probe connection before the next block opens a
                        // fresh one. No block keeps a connection open while another block runs.
                        if (con != null) con.Close();
                    }

                    // Early exit after a failed probe. Module1.checkdatabasesynclaeuft is cleared so the next call can
                    // try again from the start.
                    if (Module1.syncerreichbar == 0) { statuscountdown.ForeColor = Color.Red; artikelListeToolStripMenuItem.ForeColor = Color.Red; artikelListeBearbeitenonlineToolStripMenuItem.ForeColor = Color.Red; datenSendenToolStripMenuItem.ForeColor = Color.Red; änderungenToolStripMenuItem.ForeColor = Color.Red; alleKundenZumAufSQLServerSichernToolStripMenuItem.ForeColor = Color.Red; datenbankSyncF9ToolStripMenuItem.ForeColor = Color.Red; toolStripButtonsync.Visible = false; toolStripButtonsyncnok.Visible = true; umbenennenToolStripMenuItem.Enabled = false; umbenennenToolStripMenuItem.ToolTipText = "Umbenennen nur mit Verbindung zum Server"; toolStripMenuItem50.ForeColor = Color.Red; Module1.checkdatabasesynclaeuft = false; return false; }


                    // At this point dbokarchiv is true. The only place that clears it also sets
                    // Module1.syncerreichbar to 0, and that triggers the return just above. Each
                    // later block still tests it along with its other conditions.
                    if (dbokarchiv)
                    {
                        try
                        {
                            //DB Name??
                            con = new SqlConnection(connectionString);
                            // Opened without an Initial Catalog, so the query runs in the login's
                            // default database. sys.databases is a server-wide view and returns
                            // the same list from any database.
                            con.Open();
                            // The command is bound to this connection. Its single query is read
                            // row by row through rdr, and the finally closes the reader before the
                            // connection.
                            cmd = con.CreateCommand();
                            // Lists every database on the sync server. dbok becomes true only on
                            // an exact, case-sensitive match of the name "ipkonfigsync".
                            cmd.CommandText = "SELECT name FROM sys.databases ;";
                            // The reader walks every row with no early break. A match anywhere in
                            // the list sets dbok, and a later row that does not match cannot clear
                            // it again.
                            rdr = cmd.ExecuteReader();
                            while (rdr.Read())
                            {
                                // GetString reads column 0, the name column. If the listing
                                // throws, dbok stays false and the create block below goes on to
                                // try CREATE DATABASE. That block logs the failure if the database
                                // already exists.
                                if (rdr.GetString(0) == "ipkonfigsync") dbok = true;
                            }
                        }
                        catch (SqlException sqlEx)
                        {
                            // A failed listing is only logged. dbok stays false and the method
                            // carries on into the linked-server and create blocks instead of
                            // stopping here.
                            Module1.log(sqlEx.Message);
                        }
                        catch (Exception ex)
                        {
                            Module1.log(ex.Message);
                        }
                        finally
                        {
                            if (rdr != null) rdr.Close();
                            if (con != null) con.Close();
                        }
                    }



                    // Registers the sync server as a linked server on the local server from
                    // einstellungendialog.sqlserver, always using Windows authentication. This
                    // runs only while Module1.verbindungsserver is false. Because it is set in the finally block,
                    // a failed attempt is not repeated either.
                    if ((dbokarchiv) && !Module1.verbindungsserver)
                    {
                        try
                        {
                            // This overwrites the sync connection string with one for the local
                            // server named in sqlserver. The later blocks assign their own strings
                            // for the sync server when the auth label matches one of the two known
                            // values.
                            connectionString = "Data Source=" + einstellungendialog.sqlserver.Text + ";Integrated Security=True;Connect Timeout=5";
                            con = new SqlConnection(connectionString);
                            // The connection uses Windows authentication whatever the sync auth
                            // setting is. The account running the program therefore needs the
                            // right to add linked servers on the local server. Without it, the
                            // first EXEC throws and the error is only logged.
                            con.Open();
                            cmd = con.CreateCommand();
                            // The @srv parameter stays attached to cmd and is reused by every
                            // following EXEC in this block. The linked server name is the full
                            // sync entry, including any instance part.
                            cmd.Parameters.AddWithValue("@srv", einstellungendialog.sqlserversync.Text);
                            // When @srvproduct is SQL Server, the @server name is also the network
                            // name used to reach the remote server. That is why the full sync
                            // entry, instance part included, is passed as the linked server name.
                            cmd.CommandText = "EXEC master.dbo.sp_addlinkedserver @server = @srv, @srvproduct=N'SQL Server'";
                            // This must succeed before any login mapping or option can be set,
                            // because those statements name the linked server. The statements
                            // therefore run strictly in this order on one command.
                            cmd.ExecuteNonQuery();
                            // With Windows authentication, the linked server connects as the
                            // calling login. Otherwise it maps every local login to the SQL
                            // account and password from the settings dialog.
                            if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
                            {
                                // @locallogin NULL applies this rule to every local login instead
                                // of a single one. The remote user and password stay NULL because
                                // they are not used when @useself is True.
                                cmd.CommandText = "EXEC master.dbo.sp_addlinkedsrvlogin @rmtsrvname=@srv,@useself=N'True',@locallogin=NULL,@rmtuser=NULL,@rmtpassword=NULL";
                            }
                            else
                            {
                                // @rmtuser and @rmtpassword are added only in this branch. The
                                // Windows-auth command text does not reference them.
                                cmd.Parameters.AddWithValue("@rmtuser", einstellungendialog.sauser.Text);
                                // Parameters are bound by name. The @srv value added earlier stays
                                // on the command and serves this statement together with the two
                                // new parameters.
                                cmd.Parameters.AddWithValue("@rmtpassword", einstellungendialog.sapass.Text);
                                // Example: with sauser set to sync and sapass set to pw, every
                                // local login reaches the linked server as sync with password pw,
                                // whoever is logged on locally.
                                cmd.CommandText = "EXEC master.dbo.sp_addlinkedsrvlogin @rmtsrvname=@srv,@useself=N'False',@locallogin=NULL,@rmtuser=@rmtuser,@rmtpassword=@rmtpassword";
                            }
                            // If the linked server already exists, sp_addlinkedserver throws
                            // first. The login mapping and all options below are then skipped, and
                            // the error is only logged.
                            cmd.ExecuteNonQuery();
                            // These options enable data access only, leaving rpc, rpc out,
                            // publication and distribution off. Connect and query timeouts are set
                            // to 0, and the remote collation is used.
                            cmd.CommandText = "EXEC master.dbo.sp_serveroption @server=@srv, @optname=N'collation compatible', @optvalue=N'false'";
                            // Each option is a separate call to sp_serveroption. A failure on any
                            // of them skips the rest of this list. Because
                            // Module1.verbindungsserver is set in the finally, the remaining
                            // options are not tried again while the process runs.
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "EXEC master.dbo.sp_serveroption @server=@srv, @optname=N'data access', @optvalue=N'true'";
                            // Setting data access to true is what allows distributed queries, such
                            // as four-part names or OPENQUERY, to read through this linked server.
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "EXEC master.dbo.sp_serveroption @server=@srv, @optname=N'dist', @optvalue=N'false'";
                            cmd.ExecuteNonQuery();
                            // The replication roles of publisher, subscriber and distributor stay
                            // switched off for the link. Only plain queries are meant to pass
                            // through it.
                            cmd.CommandText = "EXEC master.dbo.sp_serveroption @server=@srv, @optname=N'pub', @optvalue=N'false'";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "EXEC master.dbo.sp_serveroption @server=@srv, @optname=N'rpc', @optvalue=N'false'";
                            // With rpc and rpc out both false, stored procedures on the sync
                            // server cannot be executed through this link. Only queries can use
                            // it.
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "EXEC master.dbo.sp_serveroption @server=@srv, @optname=N'rpc out', @optvalue=N'false'";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "EXEC master.dbo.sp_serveroption @server=@srv, @optname=N'sub', @optvalue=N'false'";
                            cmd.ExecuteNonQuery();
                            // A value of 0 here makes the linked server use the server-wide
                            // setting instead of a fixed number of seconds. The query timeout set
                            // to 0 below works the same way.
                            cmd.CommandText = "EXEC master.dbo.sp_serveroption @server=@srv, @optname=N'connect timeout', @optvalue=N'0'";
                            cmd.ExecuteNonQuery();
                            // A NULL collation name sets no fixed collation for the link. Together
                            // with use remote collation set to true, string comparisons follow the
                            // collations of the remote columns.
                            cmd.CommandText = "EXEC master.dbo.sp_serveroption @server=@srv, @optname=N'collation name', @optvalue=null";
                            cmd.ExecuteNonQuery();
                            // With lazy schema validation off, the schemas of remote tables are
                            // checked when a query is compiled rather than at execution time.
                            cmd.CommandText = "EXEC master.dbo.sp_serveroption @server=@srv, @optname=N'lazy schema validation', @optvalue=N'false'";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "EXEC master.dbo.sp_serveroption @server=@srv, @optname=N'query timeout', @optvalue=N'0'";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "EXEC master.dbo.sp_serveroption @server=@srv, @optname=N'use remote collation', @optvalue=N'true'";
                            cmd.ExecuteNonQuery();
                        }
                        catch (SqlException sqlEx)
                        {

                            // Logged only. The linked-server step does not affect dbok, so the
                            // database and table set-up below runs whether or not the link was
                            // created.
                            Module1.log(sqlEx.Message);
                        }
                        catch (Exception ex)
                        {
                            Module1.log(ex.Message);
                        }
                        finally
                        {
                            if (rdr != null) rdr.Close();
                            if (con != null) con.Close();
                            // This is set even on failure, so the linked server set-up runs at
                            // most once per process.
                            Module1.verbindungsserver = true;
                        }
                    }


                    //DB anlegen
                    if (dbok == false && dbokarchiv)
                    {
                        // Database creation uses a 30 second timeout instead of 5, because CREATE
                        // DATABASE and the option changes can take longer than the probe.
                        if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
                        {
                            // Persist Security Info controls whether security values stay readable
                            // in the connection string after it is opened. With integrated
                            // security the string holds no password.
                            connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Integrated Security=True;Connect Timeout=30;Persist Security Info=True";
                        }
                        else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
                        {
                            connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";User ID=" + einstellungendialog.sauser.Text + ";Password=" + einstellungendialog.sapass.Text + ";Connect Timeout=30";
                        }

                        // The reset matters more here than anywhere else. The finally below sets
                        // dbok to true whenever con is not null, so a leftover connection from the
                        // linked-server block would otherwise count as this block's success.
                        con = null;
                        cmd = null;
                        rdr = null;
                        try
                        {
                            //DB anlegen

                            con = new SqlConnection(connectionString);
                            // If Open throws, con is already assigned, so the finally still sets
                            // dbok. The table steps then try their own connections and log their
                            // failures if the database is not there.
                            con.Open();
                            cmd = con.CreateCommand();
                            // Switches to master first, because the database cannot be created
                            // from inside itself.
                            cmd.CommandText = "USE [master]";
                            // The session may start in another database, and the CREATE DATABASE
                            // below needs no particular database. Switching to master here gives
                            // the statements that follow a fixed starting point.
                            cmd.ExecuteNonQuery();
                            // If the database already exists this throws. Every ALTER below is
                            // then skipped, so options changed by hand on the server are left as
                            // they are.
                            cmd.CommandText = "CREATE DATABASE [ipkonfigsync]";
                            cmd.ExecuteNonQuery();
                            // Level 90 fixes the T-SQL behaviour of the new database regardless of
                            // the server version it is created on.
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET COMPATIBILITY_LEVEL = 90";
                            // Newer servers no longer know level 90; the options below are set all the same.
                            try { cmd.ExecuteNonQuery(); } catch (SqlException levelEx) { Module1.log(levelEx.Message); }
                            //FULLTEXT aktivieren
                            cmd.CommandText = "IF (1 = FULLTEXTSERVICEPROPERTY('IsFullTextInstalled')) begin EXEC [ipkonfigsync].[dbo].[sp_fulltext_database] @action = 'enable' end";
                            // FULLTEXTSERVICEPROPERTY returns 1 only when full-text search is
                            // installed. On servers without it, this statement does nothing
                            // instead of failing and skipping the settings below.
                            cmd.ExecuteNonQuery();
                            //settings
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET ANSI_NULL_DEFAULT OFF";
                            // All of the ALTER DATABASE statements share this try block. If one
                            // fails, the chain stops and the options after it keep the server's
                            // defaults for a new database.
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET ANSI_NULLS OFF";
                            // These ANSI settings are only database-level defaults. The table
                            // blocks below send explicit SET statements for their own sessions,
                            // and session settings override these defaults.
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET ANSI_PADDING OFF";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET ANSI_WARNINGS OFF";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET ARITHABORT OFF";
                            cmd.ExecuteNonQuery();
                            // AUTO_CLOSE and AUTO_SHRINK are switched on. The database is closed
                            // when no user is connected and is shrunk automatically.
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET AUTO_CLOSE ON";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET AUTO_CREATE_STATISTICS ON";
                            // With automatic creation and updating of statistics, the optimizer
                            // keeps its estimates current without manual maintenance jobs on the
                            // sync database.
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET AUTO_SHRINK ON";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET AUTO_UPDATE_STATISTICS ON";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET CURSOR_CLOSE_ON_COMMIT OFF";
                            cmd.ExecuteNonQuery();
                            // With CURSOR_DEFAULT GLOBAL, a cursor declared without LOCAL or
                            // GLOBAL is visible to the whole connection instead of only the batch
                            // that declared it.
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET CURSOR_DEFAULT  GLOBAL";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET CONCAT_NULL_YIELDS_NULL OFF";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET NUMERIC_ROUNDABORT OFF";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET QUOTED_IDENTIFIER OFF";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET RECURSIVE_TRIGGERS OFF";
                            cmd.ExecuteNonQuery();
                            // Service Broker is switched off for the database, so its message
                            // queueing features cannot be used in ipkonfigsync.
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET  DISABLE_BROKER";
                            cmd.ExecuteNonQuery();
                            // With asynchronous statistics updates off, a query that finds
                            // outdated statistics waits for them to be refreshed before it
                            // compiles.
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET AUTO_UPDATE_STATISTICS_ASYNC OFF";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET DATE_CORRELATION_OPTIMIZATION OFF";
                            cmd.ExecuteNonQuery();
                            // TRUSTWORTHY OFF keeps code that runs under impersonation inside this
                            // database from reaching resources outside it.
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET TRUSTWORTHY OFF";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET ALLOW_SNAPSHOT_ISOLATION OFF";
                            cmd.ExecuteNonQuery();
                            // PARAMETERIZATION SIMPLE lets the server parameterize only simple
                            // queries. Other statements that contain literals are compiled as they
                            // are written.
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET PARAMETERIZATION SIMPLE";
                            cmd.ExecuteNonQuery();
                            // With both snapshot options off, readers at the default read
                            // committed level take shared locks instead of reading row versions.
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET READ_COMMITTED_SNAPSHOT OFF";
                            cmd.ExecuteNonQuery();
                            // READ_WRITE and MULTI_USER put the database into its normal state,
                            // open for changes by any number of connections.
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET  READ_WRITE";
                            cmd.ExecuteNonQuery();
                            // With simple recovery, no log backups are needed to keep the
                            // transaction log from growing.
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET RECOVERY SIMPLE";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET  MULTI_USER";
                            cmd.ExecuteNonQuery();
                            // PAGE_VERIFY CHECKSUM writes a checksum into each page and checks it
                            // when the page is read, so damaged pages are reported when they are
                            // loaded.
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET PAGE_VERIFY CHECKSUM";
                            cmd.ExecuteNonQuery();
                            // DB_CHAINING OFF turns off cross-database ownership chaining for this
                            // database.
                            cmd.CommandText = "ALTER DATABASE [ipkonfigsync] SET DB_CHAINING OFF";
                            cmd.ExecuteNonQuery();
                        }
                        catch (SqlException sqlEx)
                        {
                            //Bei 2tem Start ist DB schon da
                            Module1.log(sqlEx.Message);
                        }
                        catch (Exception ex)
                        {
                            // Logged only, with no status text. Whether the database is usable is
                            // decided by the finally below, not by this catch.
                            Module1.log(ex.Message);
                        }
                        finally
                        {
                            if (rdr != null) rdr.Close();
                            // dbok becomes true whenever a connection object was created, even if
                            // CREATE DATABASE failed. That is what lets later runs continue into
                            // table checks on a database that already exists.
                            if (con != null)
                            {
                                con.Close();
                                dbok = true;
                            }
                        }
                    }



                    //user anzeigen
                    if (dbok && dbokarchiv)
                    {
                        // From here on, connections name ipkonfigsync as Initial Catalog, so a
                        // missing database makes Open fail and the step is only logged.
                        if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
                        {
                            connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";
                        }
                        else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
                        {
                            connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" + einstellungendialog.sauser.Text + ";Password=" + einstellungendialog.sapass.Text + ";Connect Timeout=30";
                        }

                        // Reset so that the finally closes only what this block opens, not the
                        // connection left over from the create block.
                        con = null;
                        cmd = null;
                        rdr = null;
                        try
                        {
                            con = new SqlConnection(connectionString);
                            con.Open();
                            cmd = con.CreateCommand();
                            //user  view
                            einstellungendialog.sauser.Items.Clear();
                            // Lists SQL logins from master, not users of ipkonfigsync. Windows
                            // logins do not appear.
                            cmd.CommandText = "SELECT name from master.sys.sql_logins";
                            // sys.sql_logins lists only logins that use SQL Server authentication.
                            // These are the logins the SQL-authentication connection strings in
                            // this method can use.
                            rdr = cmd.ExecuteReader();
                            while (rdr.Read())
                            {
                                // Each login name becomes a choice in the user box. The list is
                                // rebuilt from empty on every call, so removed logins disappear
                                // and no name appears twice.
                                einstellungendialog.sauser.Items.Add(rdr.GetString(0));
                            }
                        }
                        catch (SqlException sqlEx)
                        {
                            // The tag SQL User auflisten marks listing errors in the log, so they
                            // can be told apart from login-creation errors in the next block.
                            Module1.log("SQL User auflisten: " + sqlEx.Message);
                        }
                        catch (Exception ex)
                        {
                            Module1.log("SQL User auflisten: " + ex.Message);
                        }
                        finally
                        {
                            if (rdr != null) rdr.Close();
                            if (con != null) con.Close();
                        }
                    }




                    //user anlegen
                    if (dbok && dbokarchiv && einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
                    {
                        // No Initial Catalog is given, so the session starts in the login's
                        // default database. That is why both databases are selected explicitly
                        // with USE below.
                        connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Integrated Security=True;Connect Timeout=30;Persist Security Info=True";
                        // This block runs only under Windows authentication. The Windows account
                        // creates a SQL login that a later switch to SQL authentication can use.
                        // With SQL authentication chosen, no login is created here.
                        con = null;
                        cmd = null;
                        rdr = null;
                        // Both the user box and the password box must hold text. Otherwise the
                        // block is skipped without a log entry, and no login and no database user
                        // are created.
                        if (einstellungendialog.sauser.Text.Length > 0 && einstellungendialog.sapass.Text.Length > 0)
                        {
                            try
                            {
                                con = new SqlConnection(connectionString);
                                // Opening needs only the Windows account's own login. Creating a
                                // login below also needs server-level permission. If that is
                                // missing, the result is only a logged error.
                                con.Open();
                                cmd = con.CreateCommand();
                                cmd.CommandText = "USE [master]";
                                cmd.ExecuteNonQuery();
                                // Inside string literals, single quotes are doubled; inside
                                // bracketed names, closing brackets are doubled. For example,
                                // O'Neil becomes N'O''Neil' and a]b becomes [a]]b]. An existing
                                // login keeps its old password.
                                cmd.CommandText = "if not exists (SELECT * from master.sys.sql_logins where name =N'" + einstellungendialog.sauser.Text.Replace("'", "''") + "') CREATE LOGIN [" + einstellungendialog.sauser.Text.Replace("]", "]]") + "] WITH PASSWORD = '" + einstellungendialog.sapass.Text.Replace("'", "''") + "'";
                                // Example: user sync with password a'b becomes if not exists (...
                                // name =N'sync') CREATE LOGIN [sync] WITH PASSWORD = 'a''b'. On a
                                // second call the EXISTS test finds the login and nothing runs.
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "use ipkonfigsync";
                                // The switch into ipkonfigsync is needed because database users
                                // belong to the current database. If the database does not exist,
                                // this throws and the user step is skipped with a log entry.
                                cmd.ExecuteNonQuery();
                                // The database user is created and made db_owner only if no
                                // principal of that name exists yet. A user that already exists
                                // keeps its current roles.
                                cmd.CommandText = "IF NOT EXISTS (SELECT * FROM sys.database_principals WHERE name = N'" + einstellungendialog.sauser.Text.Replace("'", "''") + "') begin CREATE USER [" + einstellungendialog.sauser.Text.Replace("]", "]]") + "] FOR LOGIN [" + einstellungendialog.sauser.Text.Replace("]", "]]") + "]; EXEC sp_addrolemember N'db_owner', N'" + einstellungendialog.sauser.Text.Replace("'", "''") + "' end";
                                // Example: for login sync, the batch looks for sync in
                                // sys.database_principals, then runs CREATE USER [sync] FOR LOGIN
                                // [sync] and adds the user to db_owner. That role gives full
                                // control of ipkonfigsync but nothing outside it.
                                cmd.ExecuteNonQuery();
                            }
                            catch (SqlException sqlEx)
                            {
                                // The tag SQL User anlegen sets creation errors apart in the log
                                // from the listing errors of the previous block.
                                Module1.log("SQL User anlegen: " + sqlEx.Message);
                            }
                            catch (Exception ex)
                            {
                                Module1.log("SQL User anlegen: " + ex.Message);
                            }
                            finally
                            {
                                if (rdr != null) rdr.Close();
                                if (con != null) con.Close();
                            }
                        }
                    }




                    // Finds which of the six tables already exist. Each missing one is created
                    // below, and Kunden is upgraded only if it was already there.
                    if (dbok && dbokarchiv)
                    {
                        if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
                        {
                            connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";
                        }
                        else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
                        {
                            connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" + einstellungendialog.sauser.Text + ";Password=" + einstellungendialog.sapass.Text + ";Connect Timeout=30";
                        }

                        con = null;
                        cmd = null;
                        rdr = null;
                        try
                        {
                            con = new SqlConnection(connectionString);
                            con.Open();
                            cmd = con.CreateCommand();

                            // Column 2 of INFORMATION_SCHEMA.TABLES is TABLE_NAME, after the
                            // catalog and schema columns. The comparison is exact and
                            // case-sensitive, and any schema counts.
                            cmd.CommandText = "SELECT * FROM INFORMATION_SCHEMA.TABLES;";
                            // INFORMATION_SCHEMA.TABLES lists views as well as base tables. A view
                            // named like one of the six tables would therefore set its flag and
                            // stop the table from being created.
                            rdr = cmd.ExecuteReader();
                            while (rdr.Read())
                            {
                                // Example: rows for Kunden and Tools set kundenpglok and
                                // toolspglok. The other four flags stay false, so Version,
                                // Kundenartikel, Artikel and Reparaturen are created below while
                                // Kunden goes to the upgrade step.
                                if (rdr.GetString(2) == "Kunden") { kundenpglok = true; }
                                if (rdr.GetString(2) == "Tools") { toolspglok = true; }
                                if (rdr.GetString(2) == "Kundenartikel") { kundenartikelpglok = true; }
                                if (rdr.GetString(2) == "Artikel") { artikelpglok = true; }
                                if (rdr.GetString(2) == "Reparaturen") { reparaturenpglok = true; }
                                if (rdr.GetString(2) == "Version") { versionpglok = true; }
                            }
                        }
                        catch (SqlException sqlEx)
                        {
                            // If the listing fails, every table flag stays false. Each create
                            // block then tries CREATE TABLE, which fails for tables that already
                            // exist, and the Kunden upgrade is skipped for this call.
                            Module1.log("Datenbankfehler (List SyncServer DB) " + sqlEx.Message);
                            // Unlike the create blocks, this status text is set even when silent
                            // is true, and it holds the raw exception message.
                            status.Text = sqlEx.Message;

                        }
                        catch (Exception ex)
                        {
                            Module1.log("Datenbankfehler (List SyncServer DB) " + ex.Message);
                            status.Text = ex.Message;
                        }
                        finally
                        {
                            if (rdr != null) rdr.Close();
                            if (con != null) con.Close();
                        }



                        // The Version table is created only if it is missing. Nothing in this
                        // method writes rows to it.
                        if (dbok && dbokarchiv && !versionpglok)
                        {
                            // Each table block builds its own connection and has its own try, so
                            // one failed table does not stop the tables after it from being
                            // checked and created.
                            if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
                            {
                                connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";
                            }
                            else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
                            {
                                connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" + einstellungendialog.sauser.Text + ";Password=" + einstellungendialog.sapass.Text + ";Connect Timeout=30";
                            }

                            con = null;
                            cmd = null;
                            rdr = null;
                            try
                            {
                                con = new SqlConnection(connectionString);
                                con.Open();
                                cmd = con.CreateCommand();
                                // Selecting the database again makes the statements below run in
                                // ipkonfigsync, together with the Initial Catalog already named in
                                // the connection string.
                                cmd.CommandText = "USE [ipkonfigsync]";
                                cmd.ExecuteNonQuery();
                                // These SET options apply only to this session. ANSI_NULLS and
                                // QUOTED_IDENTIFIER are stored with objects created now.
                                // ANSI_PADDING ON is recorded for the varchar columns made in the
                                // following CREATE TABLE.
                                cmd.CommandText = "SET ANSI_NULLS ON";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET QUOTED_IDENTIFIER ON";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET ANSI_PADDING ON";
                                cmd.ExecuteNonQuery();
                                // Version has an identity key that starts at 1 and rises by 1, a
                                // required Name and a required integer Version. Neither column has
                                // a default, so every insert must supply both.
                                cmd.CommandText = "CREATE TABLE [dbo].[Version](" +
                                "[ID] [int] IDENTITY(1,1) NOT NULL,"+
		                        "[Name] [varchar](max) NOT NULL,"+
		                        "[Version] [int] NOT NULL,"+
                               " CONSTRAINT [PK_Version] PRIMARY KEY CLUSTERED "+
                                "([ID] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]" +
                                ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";
                                cmd.ExecuteNonQuery();
                                // Padding is turned back off after the create, so it affects only
                                // this table's columns.
                                cmd.CommandText = "SET ANSI_PADDING OFF";
                                cmd.ExecuteNonQuery();
                            }
                            catch (SqlException sqlEx)
                            {
                                // The status line shows only a generic word. The block name and
                                // the SQL error go to the log.
                                status.Text = "Datenbankfehler";
                                Module1.log("Datenbankfehler (Create Version Sync) " + sqlEx.Message);

                            }
                            catch (Exception ex)
                            {
                                status.Text = "Datenbankfehler";
                                Module1.log("Datenbankfehler (Create Version Sync) " + ex.Message);
                            }
                            finally
                            {
                                if (rdr != null) rdr.Close();
                                if (con != null) con.Close();
                            }
                        }





                        // Creates Kunden with all columns, including the later additions, so a new
                        // table needs none of the upgrade steps below.
                        if (dbok && dbokarchiv && !kundenpglok)
                        {
                            if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
                            {
                                connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";
                            }
                            else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
                            {
                                connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" + einstellungendialog.sauser.Text + ";Password=" + einstellungendialog.sapass.Text + ";Connect Timeout=30";
                            }

                            con = null;
                            cmd = null;
                            rdr = null;
                            try
                            {
                                con = new SqlConnection(connectionString);
                                con.Open();
                                cmd = con.CreateCommand();
                                cmd.CommandText = "USE [ipkonfigsync]";
                                cmd.ExecuteNonQuery();
                                // Unlike the Version, Kundenartikel, Artikel and Reparaturen
                                // blocks, this block does not switch ANSI_PADDING, so the Kunden
                                // columns take whatever padding setting the session has.
                                cmd.CommandText = "SET ANSI_NULLS ON";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET QUOTED_IDENTIFIER ON";
                                cmd.ExecuteNonQuery();
                                // Every column except ID and Kundenname allows NULL. The defaults
                                // added below apply only when an INSERT leaves a column out.
                                cmd.CommandText = "CREATE TABLE [dbo].[Kunden](" +
                                "[ID] [int] IDENTITY(1,1) NOT NULL,"+
		                        "[Kundenname] [varchar] (max) NOT NULL,"+
		                        "[Schnittstelle] [varchar] (max) NULL,"+
		                        "[IPAdresse] [varchar] (max) NULL,"+
		                        "[Netzmaske] [varchar] (max) NULL,"+
		                        "[Gateway] [varchar] (max) NULL,"+
		                        "[DNS] [varchar] (max) NULL,"+
		                        "[WINS] [varchar] (max) NULL,"+
		                        "[Fernwartungsnummer] [varchar] (max) NULL,"+
		                        "[IPTK] [varchar] (max) NULL,"+
		                        "[Anlagennummer] [varchar] (max) NULL,"+
		                        "[Vertrag] [varchar] (max) NULL,"+
		                        "[Typ] [varchar] (max) NULL,"+
		                        "[Version] [varchar] (max) NULL,"+
		                        "[Ansprechpartner] [varchar] (max) NULL,"+
		                        "[Durchwahl] [varchar] (max) NULL,"+
		                        "[Benutzer] [varchar] (max) NULL,"+
		                        "[Passwort] [varchar] (max) NULL,"+
		                        "[Proxy] [varchar] (max) NULL,"+
		                        "[fz] [varchar] (max) NULL,"+
		                        "[km] [varchar] (max) NULL,"+
		                        "[pincode] [varchar] (max) NULL,"+
		                        "[mgw] [varchar] (max) NULL,"+
		                        "[userdir] [varchar] (max) NULL,"+
		                        "[server1bez] [varchar] (max) NULL,"+
		                        "[server2bez] [varchar] (max) NULL,"+
		                        "[server3bez] [varchar] (max) NULL,"+
		                        "[server4bez] [varchar] (max) NULL,"+
		                        "[server5bez] [varchar] (max) NULL,"+
		                        "[server6bez] [varchar] (max) NULL,"+
		                        "[server1tvid] [varchar] (max) NULL,"+
		                        "[server2tvid] [varchar] (max) NULL,"+
		                        "[server3tvid] [varchar] (max) NULL,"+
		                        "[server4tvid] [varchar] (max) NULL,"+
		                        "[server5tvid] [varchar] (max) NULL,"+
		                        "[server6tvid] [varchar] (max) NULL,"+
		                        "[server1vncpw] [varchar] (max) NULL,"+
		                        "[server2vncpw] [varchar] (max) NULL,"+
		                        "[server3vncpw] [varchar] (max) NULL,"+
		                        "[server4vncpw] [varchar] (max) NULL,"+
		                        "[server5vncpw] [varchar] (max) NULL,"+
		                        "[server6vncpw] [varchar] (max) NULL,"+
		                        "[server1ip] [varchar] (max) NULL,"+
		                        "[server2ip] [varchar] (max) NULL,"+
		                        "[server3ip] [varchar] (max) NULL,"+
		                        "[server4ip] [varchar] (max) NULL,"+
		                        "[server5ip] [varchar] (max) NULL,"+
		                        "[server6ip] [varchar] (max) NULL,"+
		                        "[server1benutzer] [varchar] (max) NULL,"+
		                        "[server2benutzer] [varchar] (max) NULL,"+
		                        "[server3benutzer] [varchar] (max) NULL,"+
		                        "[server4benutzer] [varchar] (max) NULL,"+
		                        "[server5benutzer] [varchar] (max) NULL,"+
		                        "[server6benutzer] [varchar] (max) NULL,"+
		                        "[kdnr] [varchar] (max) NULL,"+
		                        "[strasse] [varchar] (max) NULL,"+
		                        "[plz] [varchar] (max) NULL,"+
		                        "[ort] [varchar] (max) NULL,"+
		                        "[fax] [varchar] (max) NULL,"+
		                        "[email] [varchar] (max) NULL,"+
		                        "[destnetmypc] [varchar] (max) NULL,"+
		                        "[destmaskmypc] [varchar] (max) NULL,"+
		                        "[routegwmypc] [varchar] (max) NULL,"+
		                        "[dfuecon] [varchar] (max) NULL,"+
		                        "[dfueuser] [varchar] (max) NULL,"+
		                        "[dfuepass] [varchar] (max) NULL,"+
		                        "[dfuernr] [bit] NULL,"+
		                        "[routepermmypc] [bit] NULL,"+
		                        "[callback] [bit] NULL,"+
		                        "[isdn] [bit] NULL,"+
		                        "[analog] [bit] NULL,"+
		                        "[s2manz] [int] NULL,"+
		                        "[ppanz] [int] NULL,"+
		                        "[pmpanz] [int] NULL,"+
		                        "[sonstanz] [int] NULL,"+
		                        "[s2mnr] [varchar] (max) NULL,"+
		                        "[ppnr] [varchar] (max) NULL,"+
		                        "[pmpnr] [varchar] (max) NULL,"+
		                        "[sonstnr] [varchar] (max) NULL,"+
		                        "[netprovider] [varchar] (max) NULL,"+
		                        "[nrplan] [varchar] (max) NULL,"+
		                        "[S0int] [int] NULL,"+
		                        "[digint] [int] NULL,"+
		                        "[anint] [int] NULL,"+
		                        "[IPint] [int] NULL,"+
		                        "[mobilint] [int] NULL,"+
		                        "[eindatum] [datetime] NULL,"+
		                        "[BemerkungenAlg] [varchar] (max) NULL,"+
		                        "[server1bem] [varchar] (max) NULL,"+
		                        "[server2bem] [varchar] (max) NULL,"+
		                        "[server3bem] [varchar] (max) NULL,"+
		                        "[server4bem] [varchar] (max) NULL,"+
		                        "[server5bem] [varchar] (max) NULL,"+
		                        "[server6bem] [varchar] (max) NULL,"+
		                        "[BProxy] [bit] NULL,"+
		                        "[geeandertdate] [datetime] NULL,"+
		                        "[geeandert] [bit] NULL,"+
		                        "[BDHCP] [bit] NULL,"+
		                        "[text1] [varchar] (max) NULL,"+
		                        "[text2] [varchar] (max) NULL,"+
		                        "[text3] [varchar] (max) NULL,"+
		                        "[text4] [varchar] (max) NULL,"+
		                        "[text5] [varchar] (max) NULL,"+
		                        "[text6] [varchar] (max) NULL,"+
		                        "[text7] [varchar] (max) NULL,"+
		                        "[text8] [varchar] (max) NULL,"+
		                        "[text9] [varchar] (max) NULL,"+
		                        "[text10] [varchar] (max) NULL,"+
		                        "[int1] [int] NULL,"+
		                        "[int2] [int] NULL,"+
		                        "[int3] [int] NULL,"+
		                        "[int4] [int] NULL,"+
		                        "[int5] [int] NULL,"+
		                        "[int6] [int] NULL,"+
		                        "[int7] [int] NULL,"+
		                        "[int8] [int] NULL,"+
		                        "[int9] [int] NULL,"+
		                        "[int10] [int] NULL,"+
		                        "[geloescht] [bit] NULL,"+
		                        "[b2] [bit] NULL,"+
		                        "[b3] [bit] NULL,"+
		                        "[b4] [bit] NULL,"+
		                        "[b5] [bit] NULL,"+
		                        "[b6] [bit] NULL,"+
		                        "[b7] [bit] NULL,"+
		                        "[b8] [bit] NULL,"+
		                        "[b9] [bit] NULL,"+
		                        "[b10] [bit] NULL,"+
		                        "[date1] [datetime] NULL,"+
		                        "[date2] [datetime] NULL,"+
		                        "[date3] [datetime] NULL,"+
		                        "[date4] [datetime] NULL,"+
		                        "[date5] [datetime] NULL,"+
		                        "[date6] [datetime] NULL,"+
		                        "[date7] [datetime] NULL,"+
		                        "[date8] [datetime] NULL,"+
		                        "[date9] [datetime] NULL,"+
		                        "[date10] [datetime] NULL,"+
                                "[test] [varchar] (max) NULL,"+
                                "[twpw4] [varchar] (max) NULL,"+
                                "[twpw5] [varchar] (max) NULL,"+
                                "[twpw6] [varchar] (max) NULL,"+
                                "[serverpw4] [varchar] (max) NULL,"+
                                "[serverpw5] [varchar] (max) NULL,"+
                                "[serverpw6] [varchar] (max) NULL,"+
                                "[serververtrag1] [varchar] (max) NULL,"+
                                "[serververtrag2] [varchar] (max) NULL,"+
                                "[serververtrag3] [varchar] (max) NULL,"+
                                "[serververtrag4] [varchar] (max) NULL,"+
                                "[serververtrag5] [varchar] (max) NULL,"+
                                "[serververtrag6] [varchar] (max) NULL,"+
                                "[serververtragtext1] [varchar] (max) NULL,"+
                                "[serververtragtext2] [varchar] (max) NULL,"+
                                "[serververtragtext3] [varchar] (max) NULL,"+
                                "[serververtragtext4] [varchar] (max) NULL,"+
                                "[serververtragtext5] [varchar] (max) NULL,"+
                                "[serververtragtext6] [varchar] (max) NULL,"+
                                "[vertragtext] [varchar] (max) NULL,"+
		                        " CONSTRAINT [PK_Kunden] PRIMARY KEY CLUSTERED " +
		                        "([ID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]"+
                                ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";
                                // The default constraints are added one statement at a time in one
                                // try block. If one fails, all defaults after it are missing until
                                // they are added by hand, because this block runs only when the
                                // table does not exist.
                                cmd.ExecuteNonQuery();
                                // Each default is a separately named constraint added once the
                                // table exists. N'' is an empty Unicode string that the server
                                // converts to the varchar type of the column.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Schnittstelle]  DEFAULT (N'') FOR [Schnittstelle]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_IPAdresse]  DEFAULT (N'') FOR [IPAdresse]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Netzmaske]  DEFAULT (N'') FOR [Netzmaske]";
                                cmd.ExecuteNonQuery();
                                // The list goes from Netzmaske straight to DNS. Gateway gets no
                                // default, so an insert that leaves it out stores NULL there,
                                // unlike the columns around it.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_DNS]  DEFAULT (N'') FOR [DNS]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_WINS]  DEFAULT (N'') FOR [WINS]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Fernwartungsnummer]  DEFAULT (N'') FOR [Fernwartungsnummer]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_IPTK]  DEFAULT (N'') FOR [IPTK]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Anlagennummer]  DEFAULT (N'') FOR [Anlagennummer]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Vertrag]  DEFAULT (N'') FOR [Vertrag]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Typ]  DEFAULT (N'') FOR [Typ]";
                                cmd.ExecuteNonQuery();
                                // This default belongs to the text column named Version inside
                                // Kunden. It has nothing to do with the separate Version table
                                // created above.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Version]  DEFAULT (N'') FOR [Version]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Ansprechpartner]  DEFAULT (N'') FOR [Ansprechpartner]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Durchwahl]  DEFAULT (N'') FOR [Durchwahl]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Benutzer]  DEFAULT (N'') FOR [Benutzer]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Passwort]  DEFAULT (N'') FOR [Passwort]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Proxy]  DEFAULT (N'') FOR [Proxy]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_fz]  DEFAULT (N'') FOR [fz]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_km]  DEFAULT (N'') FOR [km]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_pincode]  DEFAULT (N'') FOR [pincode]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_mgw]  DEFAULT (N'') FOR [mgw]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_userdir]  DEFAULT (N'') FOR [userdir]";
                                cmd.ExecuteNonQuery();
                                // The server1 to server6 groups (bez, tvid, vncpw, ip, benutzer
                                // and, further down, bem) all get the same empty default. A new
                                // customer row therefore starts with six blank server slots.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server1bez]  DEFAULT (N'') FOR [server1bez]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server2bez]  DEFAULT (N'') FOR [server2bez]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server3bez]  DEFAULT (N'') FOR [server3bez]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server4bez]  DEFAULT (N'') FOR [server4bez]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server5bez]  DEFAULT (N'') FOR [server5bez]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server6bez]  DEFAULT (N'') FOR [server6bez]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server1tvid]  DEFAULT (N'') FOR [server1tvid]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server2tvid]  DEFAULT (N'') FOR [server2tvid]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server3tvid]  DEFAULT (N'') FOR [server3tvid]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server4tvid]  DEFAULT (N'') FOR [server4tvid]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server5tvid]  DEFAULT (N'') FOR [server5tvid]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server6tvid]  DEFAULT (N'') FOR [server6tvid]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server1vncpw]  DEFAULT (N'') FOR [server1vncpw]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server2vncpw]  DEFAULT (N'') FOR [server2vncpw]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server3vncpw]  DEFAULT (N'') FOR [server3vncpw]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server4vncpw]  DEFAULT (N'') FOR [server4vncpw]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server5vncpw]  DEFAULT (N'') FOR [server5vncpw]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server6vncpw]  DEFAULT (N'') FOR [server6vncpw]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server1ip]  DEFAULT (N'') FOR [server1ip]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server2ip]  DEFAULT (N'') FOR [server2ip]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server3ip]  DEFAULT (N'') FOR [server3ip]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server4ip]  DEFAULT (N'') FOR [server4ip]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server5ip]  DEFAULT (N'') FOR [server5ip]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server6ip]  DEFAULT (N'') FOR [server6ip]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server1benutzer]  DEFAULT (N'') FOR [server1benutzer]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server2benutzer]  DEFAULT (N'') FOR [server2benutzer]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server3benutzer]  DEFAULT (N'') FOR [server3benutzer]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server4benutzer]  DEFAULT (N'') FOR [server4benutzer]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server5benutzer]  DEFAULT (N'') FOR [server5benutzer]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server6benutzer]  DEFAULT (N'') FOR [server6benutzer]";
                                cmd.ExecuteNonQuery();
                                // The columns from kdnr to email follow the same empty-string rule
                                // as the server slots above.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_kdnr]  DEFAULT (N'') FOR [kdnr]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_strasse]  DEFAULT (N'') FOR [strasse]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_plz]  DEFAULT (N'') FOR [plz]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_ort]  DEFAULT (N'') FOR [ort]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_fax]  DEFAULT (N'') FOR [fax]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_email]  DEFAULT (N'') FOR [email]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_destnetmypc]  DEFAULT (N'') FOR [destnetmypc]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_destmaskmypc]  DEFAULT (N'') FOR [destmaskmypc]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_routegwmypc]  DEFAULT (N'') FOR [routegwmypc]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_dfuecon]  DEFAULT (N'') FOR [dfuecon]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_dfueuser]  DEFAULT (N'') FOR [dfueuser]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_dfuepass]  DEFAULT (N'') FOR [dfuepass]";
                                cmd.ExecuteNonQuery();
                                // Bit columns use DEFAULT ((0)), which stores false. The double
                                // parentheses are how SQL Server itself scripts defaults and
                                // change nothing about the value.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_dfuernr]  DEFAULT ((0)) FOR [dfuernr]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_routepermmypc]  DEFAULT ((0)) FOR [routepermmypc]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_callback]  DEFAULT ((0)) FOR [callback]";
                                cmd.ExecuteNonQuery();
                                // isdn and BDHCP default to 1. Every other bit column defaults to
                                // 0.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_isdn]  DEFAULT ((1)) FOR [isdn]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_analog]  DEFAULT ((0)) FOR [analog]";
                                cmd.ExecuteNonQuery();
                                // The count columns s2manz, ppanz, pmpanz and sonstanz default to
                                // 0. Their matching nr text columns below default to an empty
                                // string instead.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_s2manz]  DEFAULT ((0)) FOR [s2manz]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_ppanz]  DEFAULT ((0)) FOR [ppanz]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_pmpanz]  DEFAULT ((0)) FOR [pmpanz]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_sonstanz]  DEFAULT ((0)) FOR [sonstanz]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_s2mnr]  DEFAULT (N'') FOR [s2mnr]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_ppnr]  DEFAULT (N'') FOR [ppnr]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_pmpnr]  DEFAULT (N'') FOR [pmpnr]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_sonstnr]  DEFAULT (N'') FOR [sonstnr]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_netprovider]  DEFAULT (N'') FOR [netprovider]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_nrplan]  DEFAULT (N'') FOR [nrplan]";
                                cmd.ExecuteNonQuery();
                                // The five columns from S0int to mobilint are integers and default
                                // to 0.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_S0int]  DEFAULT ((0)) FOR [S0int]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_digint]  DEFAULT ((0)) FOR [digint]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_anint]  DEFAULT ((0)) FOR [anint]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_IPint]  DEFAULT ((0)) FOR [IPint]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_mobilint]  DEFAULT ((0)) FOR [mobilint]";
                                cmd.ExecuteNonQuery();
                                // The date string is read using the session's DATEFORMAT.
                                // '01.01.1970' means 1 January in both day-month and month-day
                                // order, so the result does not depend on the login's language.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_eindatum]  DEFAULT ('01.01.1970') FOR [eindatum]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_BemerkungenAlg]  DEFAULT (N'') FOR [BemerkungenAlg]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server1bem]  DEFAULT (N'') FOR [server1bem]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server2bem]  DEFAULT (N'') FOR [server2bem]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server3bem]  DEFAULT (N'') FOR [server3bem]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server4bem]  DEFAULT (N'') FOR [server4bem]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server5bem]  DEFAULT (N'') FOR [server5bem]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server6bem]  DEFAULT (N'') FOR [server6bem]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_BProxy]  DEFAULT ((0)) FOR [BProxy]";
                                cmd.ExecuteNonQuery();
                                // geeandertdate uses the same 1970 default as eindatum, and
                                // geeandert starts at 0. A new row therefore starts with geeandert
                                // at 0 and a geeandertdate of 1 January 1970.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_geeandertdate]  DEFAULT ('01.01.1970') FOR [geeandertdate]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_geeandert]  DEFAULT ((0)) FOR [geeandert]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_BDHCP]  DEFAULT ((1)) FOR [BDHCP]";
                                cmd.ExecuteNonQuery();
                                // text1 to text10, int1 to int10, geloescht with b2 to b10, and
                                // date1 to date10 come in blocks of ten. Each block has one
                                // default for its type: an empty string, 0, 0 and 1 January 1970.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text1]  DEFAULT (N'') FOR [text1]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text2]  DEFAULT (N'') FOR [text2]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text3]  DEFAULT (N'') FOR [text3]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text4]  DEFAULT (N'') FOR [text4]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text5]  DEFAULT (N'') FOR [text5]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text6]  DEFAULT (N'') FOR [text6]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text7]  DEFAULT (N'') FOR [text7]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text8]  DEFAULT (N'') FOR [text8]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text9]  DEFAULT (N'') FOR [text9]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text10]  DEFAULT (N'') FOR [text10]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int1]  DEFAULT ((0)) FOR [int1]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int2]  DEFAULT ((0)) FOR [int2]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int3]  DEFAULT ((0)) FOR [int3]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int4]  DEFAULT ((0)) FOR [int4]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int5]  DEFAULT ((0)) FOR [int5]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int6]  DEFAULT ((0)) FOR [int6]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int7]  DEFAULT ((0)) FOR [int7]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int8]  DEFAULT ((0)) FOR [int8]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int9]  DEFAULT ((0)) FOR [int9]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int10]  DEFAULT ((0)) FOR [int10]";
                                cmd.ExecuteNonQuery();
                                // This constraint belongs to the geloescht column but is named
                                // DF_Kunden_b1. Anything that drops or checks it must use that
                                // name.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b1]  DEFAULT ((0)) FOR [geloescht]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b2]  DEFAULT ((0)) FOR [b2]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b3]  DEFAULT ((0)) FOR [b3]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b4]  DEFAULT ((0)) FOR [b4]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b5]  DEFAULT ((0)) FOR [b5]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b6]  DEFAULT ((0)) FOR [b6]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b7]  DEFAULT ((0)) FOR [b7]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b8]  DEFAULT ((0)) FOR [b8]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b9]  DEFAULT ((0)) FOR [b9]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b10]  DEFAULT ((0)) FOR [b10]";
                                cmd.ExecuteNonQuery();
                                // Example: INSERT INTO Kunden (Kundenname) VALUES ('A') stores ''
                                // in Schnittstelle, NULL in Gateway, 1 in isdn and BDHCP, 0 in
                                // analog and geloescht, and 1 January 1970 in eindatum and in
                                // date1 to date10.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date1]  DEFAULT ('01.01.1970') FOR [date1]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date2]  DEFAULT ('01.01.1970') FOR [date2]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date3]  DEFAULT ('01.01.1970') FOR [date3]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date4]  DEFAULT ('01.01.1970') FOR [date4]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date5]  DEFAULT ('01.01.1970') FOR [date5]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date6]  DEFAULT ('01.01.1970') FOR [date6]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date7]  DEFAULT ('01.01.1970') FOR [date7]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date8]  DEFAULT ('01.01.1970') FOR [date8]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date9]  DEFAULT ('01.01.1970') FOR [date9]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date10]  DEFAULT ('01.01.1970') FOR [date10]";
                                cmd.ExecuteNonQuery();

                                // The defaults for these later columns match the ones the upgrade
                                // block adds under the same names. OBJECT_ID tests there therefore
                                // see them as present.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_test]  DEFAULT (N'') FOR [test]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_twpw4]  DEFAULT (N'') FOR [twpw4]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_twpw5]  DEFAULT (N'') FOR [twpw5]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_twpw6]  DEFAULT (N'') FOR [twpw6]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serverpw4]  DEFAULT (N'') FOR [serverpw4]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serverpw5]  DEFAULT (N'') FOR [serverpw5]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serverpw6]  DEFAULT (N'') FOR [serverpw6]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag1]  DEFAULT (N'') FOR [serververtrag1]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag2]  DEFAULT (N'') FOR [serververtrag2]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag3]  DEFAULT (N'') FOR [serververtrag3]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag4]  DEFAULT (N'') FOR [serververtrag4]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag5]  DEFAULT (N'') FOR [serververtrag5]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag6]  DEFAULT (N'') FOR [serververtrag6]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext1]  DEFAULT (N'') FOR [serververtragtext1]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext2]  DEFAULT (N'') FOR [serververtragtext2]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext3]  DEFAULT (N'') FOR [serververtragtext3]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext4]  DEFAULT (N'') FOR [serververtragtext4]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext5]  DEFAULT (N'') FOR [serververtragtext5]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext6]  DEFAULT (N'') FOR [serververtragtext6]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_vertragtext]  DEFAULT (N'') FOR [vertragtext]";
                                // This is the last statement of the block. Once the table exists,
                                // later calls find it in the listing, skip this block and run the
                                // upgrade block instead.
                                cmd.ExecuteNonQuery();
                            }
                            catch (SqlException sqlEx)
                            {
                                // In the create blocks the status line respects silent; the
                                // Version and upgrade blocks set it regardless.
                                if (!silent) status.Text = "Datenbankfehler";
                                // The log entry names the block. The SQL message shows which
                                // statement failed, and so how far the list of defaults got.
                                Module1.log("Datenbankfehler (Create Kunden Sync) " + sqlEx.Message);
                            }
                            catch (Exception ex)
                            {
                                if (!silent) status.Text = "Datenbankfehler";
                                Module1.log("Datenbankfehler (Create Kunden Sync) " + ex.Message);
                            }
                            finally
                            {
                                if (rdr != null) rdr.Close();
                                if (con != null) con.Close();
                            }
                        }






                        // Brings an existing Kunden table up to date. This runs only when Kunden
                        // was found by the listing, not for a table just created in this call.
                        // Every statement checks before it changes anything, so repeating it
                        // changes nothing.
                        if (dbok && dbokarchiv && kundenpglok)
                        {
                            if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
                            {
                                connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";
                            }
                            else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
                            {
                                connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" + einstellungendialog.sauser.Text + ";Password=" + einstellungendialog.sapass.Text + ";Connect Timeout=30";
                            }

                            con = null;
                            cmd = null;
                            rdr = null;
                            try
                            {
                                con = new SqlConnection(connectionString);
                                // Opening with Initial Catalog ipkonfigsync needs the database to
                                // exist and the login to have access to it. Otherwise no upgrade
                                // step runs, and the failure is logged with the Change Kunden tag.
                                con.Open();
                                cmd = con.CreateCommand();
                                cmd.CommandText = "USE [ipkonfigsync]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET ANSI_NULLS ON";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET QUOTED_IDENTIFIER ON";
                                cmd.ExecuteNonQuery();
                                // COLUMNPROPERTY returns NULL when the column does not exist, so
                                // each column is added only once. New columns are nullable
                                // varchar(max) with no default.
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'test','ColumnId') is null begin alter table Kunden add test varchar(max) end";
                                // Example: on a table that already has test, COLUMNPROPERTY
                                // returns its column id, the IF is false and nothing changes. On
                                // an older table it returns NULL and the column is added.
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'twpw4','ColumnId') is null begin alter table Kunden add twpw4 varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'twpw5','ColumnId') is null begin alter table Kunden add twpw5 varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'twpw6','ColumnId') is null begin alter table Kunden add twpw6 varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serverpw4','ColumnId') is null begin alter table Kunden add serverpw4 varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serverpw5','ColumnId') is null begin alter table Kunden add serverpw5 varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serverpw6','ColumnId') is null begin alter table Kunden add serverpw6 varchar(max) end";
                                // All seven password columns are added before any of their
                                // defaults, because a default can be bound only to a column that
                                // already exists.
                                cmd.ExecuteNonQuery();

                                // Defaults are added after their columns exist. OBJECT_ID looks up
                                // the constraint name, so one already present under that name is
                                // left alone.
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_test') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_test]  DEFAULT (N'') FOR [test] end";
                                // If an earlier call added the test column but failed before this
                                // default, OBJECT_ID finds no constraint and the default is added
                                // now. In this way each step picks up where a partial upgrade
                                // stopped.
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_twpw4') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_twpw4]  DEFAULT (N'') FOR [twpw4] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_twpw5') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_twpw5]  DEFAULT (N'') FOR [twpw5] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_twpw6') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_twpw6]  DEFAULT (N'') FOR [twpw6] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serverpw4') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serverpw4]  DEFAULT (N'') FOR [serverpw4] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serverpw5') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serverpw5]  DEFAULT (N'') FOR [serverpw5] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serverpw6') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serverpw6]  DEFAULT (N'') FOR [serverpw6] end";
                                cmd.ExecuteNonQuery();


                                // The contract columns form a second group with the same order of
                                // column first, then default. A failure in the first group leaves
                                // this group untouched until a later call gets past it.
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serververtrag1','ColumnId') is null begin alter table Kunden add serververtrag1 varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serververtrag2','ColumnId') is null begin alter table Kunden add serververtrag2 varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serververtrag3','ColumnId') is null begin alter table Kunden add serververtrag3 varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serververtrag4','ColumnId') is null begin alter table Kunden add serververtrag4 varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serververtrag5','ColumnId') is null begin alter table Kunden add serververtrag5 varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serververtrag6','ColumnId') is null begin alter table Kunden add serververtrag6 varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtrag1') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag1]  DEFAULT (N'') FOR [serververtrag1] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtrag2') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag2]  DEFAULT (N'') FOR [serververtrag2] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtrag3') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag3]  DEFAULT (N'') FOR [serververtrag3] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtrag4') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag4]  DEFAULT (N'') FOR [serververtrag4] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtrag5') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag5]  DEFAULT (N'') FOR [serververtrag5] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtrag6') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag6]  DEFAULT (N'') FOR [serververtrag6] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serververtragtext1','ColumnId') is null begin alter table Kunden add serververtragtext1 varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serververtragtext2','ColumnId') is null begin alter table Kunden add serververtragtext2 varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serververtragtext3','ColumnId') is null begin alter table Kunden add serververtragtext3 varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serververtragtext4','ColumnId') is null begin alter table Kunden add serververtragtext4 varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serververtragtext5','ColumnId') is null begin alter table Kunden add serververtragtext5 varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serververtragtext6','ColumnId') is null begin alter table Kunden add serververtragtext6 varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'vertragtext','ColumnId') is null begin alter table Kunden add vertragtext varchar(max) end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtragtext1') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext1]  DEFAULT (N'') FOR [serververtragtext1] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtragtext2') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext2]  DEFAULT (N'') FOR [serververtragtext2] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtragtext3') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext3]  DEFAULT (N'') FOR [serververtragtext3] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtragtext4') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext4]  DEFAULT (N'') FOR [serververtragtext4] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtragtext5') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext5]  DEFAULT (N'') FOR [serververtragtext5] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtragtext6') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext6]  DEFAULT (N'') FOR [serververtragtext6] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_vertragtext') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_vertragtext]  DEFAULT (N'') FOR [vertragtext] end";
                                cmd.ExecuteNonQuery();

                                // Adding a default does not fill rows that already exist, so NULLs
                                // left by the ADD COLUMN are replaced with empty strings here.
                                // This step must stay after the column is added.
                                cmd.CommandText = "UPDATE Kunden SET test= (N'') WHERE (test is NULL)";
                                // Example: a customer row saved before test existed holds NULL
                                // there after the ADD. This UPDATE sets it to '', which is what a
                                // new row gets from the default. Rows that already hold a value
                                // are not touched.
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET twpw4= (N'') WHERE (twpw4 is NULL)";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET twpw5= (N'') WHERE (twpw5 is NULL)";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET twpw6= (N'') WHERE (twpw6 is NULL)";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET serverpw4= (N'') WHERE (serverpw4 is NULL)";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET serverpw5= (N'') WHERE (serverpw5 is NULL)";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET serverpw6= (N'') WHERE (serverpw6 is NULL)";
                                // These updates run again on every call but change no rows once
                                // the NULLs are gone, so repeating them leaves the data as it is.
                                cmd.ExecuteNonQuery();

                                // The contract columns are filled the same way: new column first,
                                // then its default, then existing NULLs set to empty strings.
                                cmd.CommandText = "UPDATE Kunden SET serververtrag1= (N'') WHERE (serververtrag1 is NULL)";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET serververtrag2= (N'') WHERE (serververtrag2 is NULL)";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET serververtrag3= (N'') WHERE (serververtrag3 is NULL)";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET serververtrag4= (N'') WHERE (serververtrag4 is NULL)";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET serververtrag5= (N'') WHERE (serververtrag5 is NULL)";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET serververtrag6= (N'') WHERE (serververtrag6 is NULL)";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET serververtragtext1= (N'') WHERE (serververtragtext1 is NULL)";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET serververtragtext2= (N'') WHERE (serververtragtext2 is NULL)";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET serververtragtext3= (N'') WHERE (serververtragtext3 is NULL)";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET serververtragtext4= (N'') WHERE (serververtragtext4 is NULL)";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET serververtragtext5= (N'') WHERE (serververtragtext5 is NULL)";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET serververtragtext6= (N'') WHERE (serververtragtext6 is NULL)";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "UPDATE Kunden SET vertragtext= (N'') WHERE (vertragtext is NULL)";
                                cmd.ExecuteNonQuery();


                                // Converts old ntext comment columns to varchar(max). The default
                                // constraint is dropped first because a bound default blocks ALTER
                                // COLUMN. It is then added again under the same name. Once the
                                // column is converted, the type test is false and nothing happens.
                                cmd.CommandText = "if (select DATA_TYPE from INFORMATION_SCHEMA.COLUMNS IC where TABLE_NAME = 'Kunden' and COLUMN_NAME = 'BemerkungenAlg')='ntext' begin IF (OBJECT_ID('DF_Kunden_BemerkungenAlg') IS NOT NULL) BEGIN ALTER TABLE dbo.Kunden DROP CONSTRAINT [DF_Kunden_BemerkungenAlg] END; alter table Kunden ALTER COLUMN BemerkungenAlg varchar (max);ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_BemerkungenAlg]  DEFAULT (N'') FOR [BemerkungenAlg] end";
                                // The type subquery gives NULL when the column does not exist, so
                                // the comparison is not true and the batch does nothing. When the
                                // column is ntext, the drop, conversion and re-added default all
                                // run as one batch in this single call.
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if (select DATA_TYPE from INFORMATION_SCHEMA.COLUMNS IC where TABLE_NAME = 'Kunden' and COLUMN_NAME = 'server1bem')='ntext' begin IF (OBJECT_ID('DF_Kunden_server1bem') IS NOT NULL) BEGIN ALTER TABLE dbo.Kunden DROP CONSTRAINT [DF_Kunden_server1bem] END; alter table Kunden ALTER COLUMN server1bem varchar (max);ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server1bem]  DEFAULT (N'') FOR [server1bem] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if (select DATA_TYPE from INFORMATION_SCHEMA.COLUMNS IC where TABLE_NAME = 'Kunden' and COLUMN_NAME = 'server2bem')='ntext' begin IF (OBJECT_ID('DF_Kunden_server2bem') IS NOT NULL) BEGIN ALTER TABLE dbo.Kunden DROP CONSTRAINT [DF_Kunden_server2bem] END; alter table Kunden ALTER COLUMN server2bem varchar (max);ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server2bem]  DEFAULT (N'') FOR [server2bem] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if (select DATA_TYPE from INFORMATION_SCHEMA.COLUMNS IC where TABLE_NAME = 'Kunden' and COLUMN_NAME = 'server3bem')='ntext' begin IF (OBJECT_ID('DF_Kunden_server3bem') IS NOT NULL) BEGIN ALTER TABLE dbo.Kunden DROP CONSTRAINT [DF_Kunden_server3bem] END; alter table Kunden ALTER COLUMN server3bem varchar (max);ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server3bem]  DEFAULT (N'') FOR [server3bem] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if (select DATA_TYPE from INFORMATION_SCHEMA.COLUMNS IC where TABLE_NAME = 'Kunden' and COLUMN_NAME = 'server4bem')='ntext' begin IF (OBJECT_ID('DF_Kunden_server4bem') IS NOT NULL) BEGIN ALTER TABLE dbo.Kunden DROP CONSTRAINT [DF_Kunden_server4bem] END; alter table Kunden ALTER COLUMN server4bem varchar (max);ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server4bem]  DEFAULT (N'') FOR [server4bem] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if (select DATA_TYPE from INFORMATION_SCHEMA.COLUMNS IC where TABLE_NAME = 'Kunden' and COLUMN_NAME = 'server5bem')='ntext' begin IF (OBJECT_ID('DF_Kunden_server5bem') IS NOT NULL) BEGIN ALTER TABLE dbo.Kunden DROP CONSTRAINT [DF_Kunden_server5bem] END; alter table Kunden ALTER COLUMN server5bem varchar (max);ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server5bem]  DEFAULT (N'') FOR [server5bem] end";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "if (select DATA_TYPE from INFORMATION_SCHEMA.COLUMNS IC where TABLE_NAME = 'Kunden' and COLUMN_NAME = 'server6bem')='ntext' begin IF (OBJECT_ID('DF_Kunden_server6bem') IS NOT NULL) BEGIN ALTER TABLE dbo.Kunden DROP CONSTRAINT [DF_Kunden_server6bem] END; alter table Kunden ALTER COLUMN server6bem varchar (max);ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server6bem]  DEFAULT (N'') FOR [server6bem] end";
                                cmd.ExecuteNonQuery();
                            }
                            catch (SqlException sqlEx)
                            {
                                // Any failed statement skips all later upgrade steps in this
                                // block. They are retried on the next call, because every step
                                // checks first.
                                status.Text = "Datenbankfehler";
                                // Status and log both mark this as the change step, so an upgrade
                                // failure can be told apart from a failure to create the table.
                                Module1.log("Datenbankfehler (Change Kunden Sync) " + sqlEx.Message);

                            }
                            catch (Exception ex)
                            {
                                status.Text = "Datenbankfehler";
                                Module1.log("Datenbankfehler (Change Kunden Sync) " + ex.Message);
                            }
                            finally
                            {
                                if (rdr != null) rdr.Close();
                                if (con != null) con.Close();
                            }
                        }



                        // Tools has no NOT NULL defaults for Toolname, Tool or Pfad, so inserts
                        // must supply all three.
                        if (dbok && dbokarchiv && !toolspglok)
                        {
                            if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
                            {
                                connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";
                            }
                            else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
                            {
                                connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" + einstellungendialog.sauser.Text + ";Password=" + einstellungendialog.sapass.Text + ";Connect Timeout=30";
                            }

                            con = null;
                            cmd = null;
                            rdr = null;
                            try
                            {
                                con = new SqlConnection(connectionString);
                                con.Open();
                                cmd = con.CreateCommand();
                                cmd.CommandText = "USE [ipkonfigsync]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET ANSI_NULLS ON";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET QUOTED_IDENTIFIER ON";
                                cmd.ExecuteNonQuery();
                                // The ID column comes last in this table, unlike the others. Code
                                // that reads columns by position depends on this order.
                                cmd.CommandText = "CREATE TABLE [dbo].[Tools](" +
                                "[Toolname] [varchar] (max) NOT NULL,"+
		                        "[Tool] [varchar] (max) NOT NULL,"+
		                        "[Pfad] [varchar] (max) NOT NULL,"+
		                        "[Parameter1] [varchar] (max) NULL,"+
		                        "[Parameter2] [varchar] (max) NULL,"+
		                        "[Parameter3] [varchar] (max) NULL,"+
		                        "[Parameter4] [varchar] (max) NULL,"+
		                        "[Parameter5] [varchar] (max) NULL,"+
		                        "[Parameter6] [varchar] (max) NULL,"+
		                        "[INI1] [varchar] (max) NULL,"+
		                        "[INI2] [varchar] (max) NULL,"+
		                        "[INI3] [varchar] (max) NULL,"+
		                        "[INI4] [varchar] (max) NULL,"+
		                        "[INI5] [varchar] (max) NULL,"+
		                        "[INI6] [varchar] (max) NULL,"+
		                        "[t1] [varchar] (max) NULL,"+
		                        "[t2] [varchar] (max) NULL,"+
		                        "[t3] [varchar] (max) NULL,"+
		                        "[t4] [varchar] (max) NULL,"+
		                        "[t5] [varchar] (max) NULL,"+
		                        "[t6] [varchar] (max) NULL,"+
		                        "[b1] [bit] NULL,"+
		                        "[b2] [bit] NULL,"+
		                        "[b3] [bit] NULL,"+
		                        "[b4] [bit] NULL,"+
		                        "[b5] [bit] NULL,"+
		                        "[b6] [bit] NULL,"+
		                        "[int1] [int] NULL,"+
		                        "[int2] [int] NULL,"+
		                        "[int3] [int] NULL,"+
		                        "[int4] [int] NULL,"+
		                        "[int5] [int] NULL,"+
		                        "[int6] [int] NULL,"+
		                        "[ID] [int] IDENTITY(1,1) NOT NULL,"+
                                "CONSTRAINT [PK_Tools] PRIMARY KEY CLUSTERED "+
                                "([ID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]" +
                                ") ON [PRIMARY]";
                                // Example: on an empty table, INSERT INTO Tools (Toolname, Tool,
                                // Pfad) VALUES ('a','b','c') gets ID 1, '0' in INI1 to INI6, and 0
                                // in b1 to b6 and int1 to int6. Parameter1 to Parameter6 and t1 to
                                // t6 have no default and get NULL.
                                cmd.ExecuteNonQuery();
                                // The INI columns are text and default to the string '0', not to
                                // an empty string.
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_INI1]  DEFAULT ('0') FOR [INI1]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_INI2]  DEFAULT ('0') FOR [INI2]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_INI3]  DEFAULT ('0') FOR [INI3]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_INI4]  DEFAULT ('0') FOR [INI4]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_INI5]  DEFAULT ('0') FOR [INI5]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_INI6]  DEFAULT ('0') FOR [INI6]";
                                cmd.ExecuteNonQuery();
                                // The bit and integer slots of Tools default to 0, as in Kunden.
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_b1]  DEFAULT ((0)) FOR [b1]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_b2]  DEFAULT ((0)) FOR [b2]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_b3]  DEFAULT ((0)) FOR [b3]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_b4]  DEFAULT ((0)) FOR [b4]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_b5]  DEFAULT ((0)) FOR [b5]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_b6]  DEFAULT ((0)) FOR [b6]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_int1]  DEFAULT ((0)) FOR [int1]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_int2]  DEFAULT ((0)) FOR [int2]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_int3]  DEFAULT ((0)) FOR [int3]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_int4]  DEFAULT ((0)) FOR [int4]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_int5]  DEFAULT ((0)) FOR [int5]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_int6]  DEFAULT ((0)) FOR [int6]";
                                cmd.ExecuteNonQuery();
                            }
                            catch (SqlException sqlEx)
                            {
                                // With silent set, a failed Tools create shows nothing on screen.
                                // The log entry is its only record.
                                if (!silent) status.Text = "Datenbankfehler";
                                Module1.log("Datenbankfehler (Create Tools Sync) " + sqlEx.Message);
                            }
                            catch (Exception ex)
                            {
                                if (!silent) status.Text = "Datenbankfehler";
                                Module1.log("Datenbankfehler (Create Tools Sync) " + ex.Message);
                            }
                            finally
                            {
                                if (rdr != null) rdr.Close();
                                if (con != null) con.Close();
                            }
                        }


                        // Kundenartikel links to customers only by the Kundenname text. There is
                        // no foreign key to Kunden.
                        if (dbok && dbokarchiv && !kundenartikelpglok)
                        {
                            if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
                            {
                                connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";
                            }
                            else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
                            {
                                connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" + einstellungendialog.sauser.Text + ";Password=" + einstellungendialog.sapass.Text + ";Connect Timeout=30";
                            }

                            con = null;
                            cmd = null;
                            rdr = null;
                            try
                            {
                                con = new SqlConnection(connectionString);
                                con.Open();
                                cmd = con.CreateCommand();
                                cmd.CommandText = "USE [ipkonfigsync]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET ANSI_NULLS ON";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET QUOTED_IDENTIFIER ON";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET ANSI_PADDING ON";
                                cmd.ExecuteNonQuery();

                                // Example: INSERT INTO Kundenartikel (Artikel) VALUES ('X') stores
                                // an empty Kundenname, Anzahl 1, geaendert and geloescht 0, and 1
                                // January 2000 in Einbaudatum and Aenderungsdatum.
                                cmd.CommandText = "CREATE TABLE [dbo].[Kundenartikel](" +
					            "[ID] [int] IDENTITY(1,1) NOT NULL," +
						        "[Kundenname] [varchar](max) NOT NULL," +
						        "[Artikel] [varchar](max) NULL," +
						        "[Artikelnummer] [varchar](max) NULL," +
                                "[Seriennummer] [varchar](max) NULL," +
                                "[Einbaudatum] [datetime] NULL," +
                                "[Aenderungsdatum] [datetime] NULL," +
                                "[geaendert] [bit] NULL," +
                                "[geloescht] [bit] NULL," +
                                "[Anzahl] [int] NULL," +
                                "[int1] [int] NULL," +
                                "[int2] [int] NULL," +
                                "[int3] [int] NULL," +
                                "[int4] [int] NULL," +
                                "[int5] [int] NULL," +
                                "[int6] [int] NULL," +
                                "[var1] [varchar](max) NULL," +
                                "[var2] [varchar](max) NULL," +
                                "[var3] [varchar](max) NULL," +
                                "[var4] [varchar](max) NULL," +
                                "[var5] [varchar](max) NULL," +
                                "[var6] [varchar](max) NULL," +
                                "[bit1] [bit] NULL," +
                                "[bit2] [bit] NULL," +
                                "[bit3] [bit] NULL," +
                                "[bit4] [bit] NULL," +
                                "[bit5] [bit] NULL," +
                                "[bit6] [bit] NULL," +
                                "[datetime1] [datetime] NULL," +
                                "[datetime2] [datetime] NULL," +
                                "[datetime3] [datetime] NULL," +
                                "[datetime4] [datetime] NULL," +
                                "[datetime5] [datetime] NULL," +
                                "[datetime6] [datetime] NULL," +
                                " CONSTRAINT [PK_Kundenartikel] PRIMARY KEY CLUSTERED" +
						        "([ID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]" +
					            ") ON [PRIMARY]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET ANSI_PADDING OFF";
                                cmd.ExecuteNonQuery();


                                // Kundenname is NOT NULL but has a default of '', so an insert
                                // without a name stores an empty name instead of failing.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_Kundenname]  DEFAULT (N'') FOR [Kundenname]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_Artikel]  DEFAULT (N'') FOR [Artikel]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_Artikelnummer]  DEFAULT (N'') FOR [Artikelnummer]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_Seriennummer]  DEFAULT (N'') FOR [Seriennummer]";
                                cmd.ExecuteNonQuery();
                                // The dates in this table and in Artikel default to 1 January
                                // 2000, not 1970 as in Kunden. '01.01.2000' reads the same in
                                // day-month and month-day order.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_Einbaudatum]  DEFAULT ('01.01.2000') FOR [Einbaudatum]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_Aenderungsdatum]  DEFAULT ('01.01.2000') FOR [Aenderungsdatum]";
                                cmd.ExecuteNonQuery();
                                // The flag columns geaendert and geloescht start at 0. The Kunden
                                // table spells the first of them geeandert, so queries must use
                                // each table's own spelling.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_geaendert]  DEFAULT ((0)) FOR [geaendert]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_geloescht]  DEFAULT ((0)) FOR [geloescht]";
                                cmd.ExecuteNonQuery();
                                // Anzahl defaults to 1, so a row inserted without a count stands
                                // for one item.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_Anzahl]  DEFAULT ((1)) FOR [Anzahl]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_int1]  DEFAULT ((0)) FOR [int1]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_int2]  DEFAULT ((0)) FOR [int2]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_int3]  DEFAULT ((0)) FOR [int3]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_int4]  DEFAULT ((0)) FOR [int4]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_int5]  DEFAULT ((0)) FOR [int5]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_int6]  DEFAULT ((0)) FOR [int6]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_var1]  DEFAULT (N'') FOR [var1]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_var2]  DEFAULT (N'') FOR [var2]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_var3]  DEFAULT (N'') FOR [var3]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_var4]  DEFAULT (N'') FOR [var4]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_var5]  DEFAULT (N'') FOR [var5]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_var6]  DEFAULT (N'') FOR [var6]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_bit1]  DEFAULT ((0)) FOR [bit1]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_bit2]  DEFAULT ((0)) FOR [bit2]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_bit3]  DEFAULT ((0)) FOR [bit3]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_bit4]  DEFAULT ((0)) FOR [bit4]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_bit5]  DEFAULT ((0)) FOR [bit5]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_bit6]  DEFAULT ((0)) FOR [bit6]";
                                cmd.ExecuteNonQuery();
                                // The six datetime slots share the 2000 default of the two named
                                // date columns above.
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_datetime1]  DEFAULT ('01.01.2000') FOR [datetime1]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_datetime2]  DEFAULT ('01.01.2000') FOR [datetime2]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_datetime3]  DEFAULT ('01.01.2000') FOR [datetime3]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_datetime4]  DEFAULT ('01.01.2000') FOR [datetime4]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_datetime5]  DEFAULT ('01.01.2000') FOR [datetime5]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_datetime6]  DEFAULT ('01.01.2000') FOR [datetime6]";
                                // This is the last Kundenartikel default. If any statement before
                                // it fails, the defaults after it stay missing, and this block
                                // does not run again because the table now exists.
                                cmd.ExecuteNonQuery();
                            }
                            catch (SqlException sqlEx)
                            {
                                if (!silent) status.Text = "Datenbankfehler";
                                Module1.log("Datenbankfehler (Create Kundenartikel Sync) " + sqlEx.Message);
                            }
                            catch (Exception ex)
                            {
                                if (!silent) status.Text = "Datenbankfehler";
                                Module1.log("Datenbankfehler (Create Kundenartikel Sync) " + ex.Message);
                            }
                            finally
                            {
                                if (rdr != null) rdr.Close();
                                if (con != null) con.Close();
                            }
                        }




                        // Artikel is the article master list. Its NOT NULL Artikel column also has
                        // a '' default.
                        if (dbok && dbokarchiv && !artikelpglok)
                        {
                            if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
                            {
                                connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";
                            }
                            else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
                            {
                                connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" + einstellungendialog.sauser.Text + ";Password=" + einstellungendialog.sapass.Text + ";Connect Timeout=30";
                            }

                            con = null;
                            cmd = null;
                            rdr = null;
                            try
                            {
                                con = new SqlConnection(connectionString);
                                con.Open();
                                cmd = con.CreateCommand();
                                cmd.CommandText = "USE [ipkonfigsync]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET ANSI_NULLS ON";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET QUOTED_IDENTIFIER ON";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET ANSI_PADDING ON";
                                cmd.ExecuteNonQuery();
                                // Artikel has three slots of each type where Kundenartikel has
                                // six: var1 to var3, bit1 to bit3, datetime1 to datetime3 and int1
                                // to int3.
                                cmd.CommandText = "CREATE TABLE [dbo].[Artikel](" +
                                "[ID] [int] IDENTITY(1,1) NOT NULL,"+
	                            "[Artikel] [varchar](max) NOT NULL,"+
	                            "[Artikelnummer] [varchar](max) NULL,"+
	                            "[Kategorie] [varchar](max) NULL,"+
	                            "[var1] [varchar](max) NULL,"+
	                            "[var2] [varchar](max) NULL,"+
	                            "[var3] [varchar](max) NULL,"+
	                            "[bit1] [bit] NULL,"+
	                            "[bit2] [bit] NULL,"+
	                            "[bit3] [bit] NULL,"+
	                            "[datetime1] [datetime] NULL,"+
	                            "[datetime2] [datetime] NULL,"+
	                            "[datetime3] [datetime] NULL,"+
	                            "[int1] [int] NULL,"+
	                            "[int2] [int] NULL,"+
	                            "[int3] [int] NULL,"+
                                " CONSTRAINT [PK_Artikel] PRIMARY KEY CLUSTERED " +
		                        "([ID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]" +
                                ") ON [PRIMARY]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET ANSI_PADDING OFF";
                                cmd.ExecuteNonQuery();


                                // Example: INSERT INTO Artikel (Kategorie) VALUES ('K') succeeds
                                // and stores '' in Artikel and in Artikelnummer, because the
                                // default fills the NOT NULL column.
                                cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_Artikel]  DEFAULT (N'') FOR [Artikel]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_Artikelnummer]  DEFAULT (N'') FOR [Artikelnummer]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_Kategorie]  DEFAULT (N'') FOR [Kategorie]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_var1]  DEFAULT (N'') FOR [var1]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_var2]  DEFAULT (N'') FOR [var2]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_var3]  DEFAULT (N'') FOR [var3]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_bit1]  DEFAULT ((0)) FOR [bit1]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_bit2]  DEFAULT ((0)) FOR [bit2]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_bit3]  DEFAULT ((0)) FOR [bit3]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_datetime1]  DEFAULT ('01.01.2000') FOR [datetime1]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_datetime2]  DEFAULT ('01.01.2000') FOR [datetime2]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_datetime3]  DEFAULT ('01.01.2000') FOR [datetime3]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_int1]  DEFAULT ((0)) FOR [int1]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_int2]  DEFAULT ((0)) FOR [int2]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_int3]  DEFAULT ((0)) FOR [int3]";
                                cmd.ExecuteNonQuery();
                            }
                            catch (SqlException sqlEx)
                            {
                                if (!silent) status.Text = "Datenbankfehler";
                                Module1.log("Datenbankfehler (Create Artikel Sync) " + sqlEx.Message);
                            }
                            catch (Exception ex)
                            {
                                if (!silent) status.Text = "Datenbankfehler";
                                Module1.log("Datenbankfehler (Create Artikel Sync) " + ex.Message);
                            }
                            finally
                            {
                                if (rdr != null) rdr.Close();
                                if (con != null) con.Close();
                            }
                        }



                        // Reparaturen is created without any default constraints, so every column
                        // left out of an INSERT stores NULL.
                        if (dbok && dbokarchiv && !reparaturenpglok)
                        {
                            if (einstellungendialog.sqlserversyncauth.Text == "Windows-Authentifizierung")
                            {
                                connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";
                            }
                            else if (einstellungendialog.sqlserversyncauth.Text == "SQL Server-Authentifizierung")
                            {
                                connectionString = "Data Source=" + einstellungendialog.sqlserversync.Text + ";Initial Catalog=ipkonfigsync;User ID=" + einstellungendialog.sauser.Text + ";Password=" + einstellungendialog.sapass.Text + ";Connect Timeout=30";
                            }

                            con = null;
                            cmd = null;
                            rdr = null;
                            try
                            {
                                con = new SqlConnection(connectionString);
                                con.Open();
                                cmd = con.CreateCommand();
                                cmd.CommandText = "USE [ipkonfigsync]";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET ANSI_NULLS ON";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET QUOTED_IDENTIFIER ON";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET ANSI_PADDING ON";
                                cmd.ExecuteNonQuery();
                                // idname is the only NOT NULL column apart from id. Column names
                                // here are lower case, unlike the other tables.
                                cmd.CommandText = "CREATE TABLE [dbo].[Reparaturen]("+
                                "[id] [int] IDENTITY(1,1) NOT NULL,"+
	                            "[idname] [varchar](max) NOT NULL,"+
	                            "[kundenname] [varchar](max) NULL,"+
	                            "[reperaturnummer] [int] NULL,"+
                                "[hersteller] [varchar](max) NULL,"+
	                            "[artikel] [varchar](max) NULL,"+
	                            "[snummer] [varchar](max) NULL,"+
	                            "[version] [varchar](max) NULL,"+
	                            "[seriennr] [varchar](max) NULL,"+
	                            "[kaufdatum] [datetime] NULL,"+
	                            "[fehler] [varchar](max) NULL,"+
	                            "[garantie] [bit] NULL,"+
	                            "[austauschgeraet] [bit] NULL,"+
	                            "[leihgeraet] [bit] NULL,"+
	                            "[leihtyp] [varchar](max) NULL,"+
	                            "[reptelcat] [bit] NULL,"+
	                            "[repsz] [bit] NULL,"+
	                            "[rephersteller] [bit] NULL,"+
	                            "[repherstellername] [varchar](max) NULL,"+
	                            "[versandam] [datetime] NULL,"+
	                            "[versandpost] [bit] NULL,"+
	                            "[versandups] [bit] NULL,"+
	                            "[datum] [smalldatetime] NULL,"+
	                            "[bearbeiter] [varchar](max) NULL,"+
	                            "[kosten] [varchar](max) NULL,"+
	                            "[kundennachricht] [bit] NULL,"+
	                            "[kundennachrichtdatum] [datetime] NULL,"+
	                            "[verschrottet] [bit] NULL,"+
	                            "[leihgeraetzurueck] [bit] NULL,"+
	                            "[geraetinslager] [bit] NULL,"+
	                            "[geraetankunde] [bit] NULL,"+
	                            "[geraetankundedatum] [datetime] NULL,"+
	                            "[bemerkungen] [varchar](max) NULL,"+
	                            "[t2] [varchar](max) NULL,"+
	                            "[t3] [varchar](max) NULL,"+
	                            "[t4] [varchar](max) NULL,"+
	                            "[t5] [varchar](max) NULL,"+
	                            "[t6] [varchar](max) NULL,"+
	                            "[t7] [varchar](max) NULL,"+
	                            "[t8] [varchar](max) NULL,"+
	                            "[t9] [varchar](max) NULL,"+
	                            "[t19] [varchar](max) NULL,"+
	                            "[abgeschlossen] [bit] NULL,"+
	                            "[b2] [bit] NULL,"+
	                            "[b3] [bit] NULL,"+
	                            "[b4] [bit] NULL,"+
	                            "[b5] [bit] NULL,"+
	                            "[b6] [bit] NULL,"+
	                            "[b7] [bit] NULL,"+
	                            "[b8] [bit] NULL,"+
	                            "[b9] [bit] NULL,"+
	                            "[b10] [bit] NULL," +
                                "[d1] [datetime] NULL," +
                                "[d2] [datetime] NULL," +
                                "[d3] [datetime] NULL," +
                                "[d4] [datetime] NULL," +
                                "[d5] [datetime] NULL," +
                                "[d6] [datetime] NULL," +
                                "[d7] [datetime] NULL," +
                                "[d8] [datetime] NULL," +
                                "[d9] [datetime] NULL," +
                                "[d10] [datetime] NULL," +
                                "[i1] [int] NULL," +
                                "[i2] [int] NULL," +
                                "[i3] [int] NULL," +
                                "[i4] [int] NULL," +
                                "[i5] [int] NULL," +
                                "[i6] [int] NULL," +
                                "[i7] [int] NULL," +
                                "[i8] [int] NULL," +
                                "[i9] [int] NULL," +
                                "[m1] [money] NULL," +

                                " CONSTRAINT [PK_Reparaturen] PRIMARY KEY CLUSTERED " +
		                        "(" +
			                        "[id] ASC" +
		                        ")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]" +
	                            ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";
                                // datum is smalldatetime, which stores minutes without seconds,
                                // while the other date columns are datetime. m1 is money, with
                                // four decimal places. The text slots are t2 to t9 plus t19, and
                                // every insert must supply idname.
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "SET ANSI_PADDING OFF";
                                cmd.ExecuteNonQuery();
                            }
                            catch (SqlException sqlEx)
                            {
                                if (!silent) status.Text = "Datenbankfehler";
                                Module1.log("Datenbankfehler (Create Reparaturen Sync) " + sqlEx.Message);
                            }
                            catch (Exception ex)
                            {
                                if (!silent) status.Text = "Datenbankfehler";
                                Module1.log("Datenbankfehler (Create Reparaturen Sync) " + ex.Message);
                            }
                            finally
                            {
                                if (rdr != null) rdr.Close();
                                if (con != null) con.Close();
                            }
                        }





                    }
                }
                else
                {
                    // This is reached when the host check fails or the server entry is empty. No
                    // connection is tried, and the result returns false through the last line of
                    // the method with Module1.checkdatabasesynclaeuft cleared.
                    if (!silent) MessageBox.Show("Zentraler Datenbankserver nicht verfügbar\nBitte in den Einstellungen angeben oder ändern!\nZ.B: SERVERNAME\\SQLEXPRESS\n\nOder Netzwerkverbindung prüfen", "Fehler!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The red colouring matches the catch after the probe, so the sync menus look
                    // the same whether the host check or the connection failed. Only the message
                    // differs: here it carries no driver error text.
                    Module1.syncerreichbar = 0; statuscountdown.ForeColor = Color.Red; artikelListeToolStripMenuItem.ForeColor = Color.Red; artikelListeBearbeitenonlineToolStripMenuItem.ForeColor = Color.Red; datenSendenToolStripMenuItem.ForeColor = Color.Red; änderungenToolStripMenuItem.ForeColor = Color.Red; alleKundenZumAufSQLServerSichernToolStripMenuItem.ForeColor = Color.Red; datenbankSyncF9ToolStripMenuItem.ForeColor = Color.Red; toolStripButtonsync.Visible = false; toolStripButtonsyncnok.Visible = true; umbenennenToolStripMenuItem.Enabled = false; umbenennenToolStripMenuItem.ToolTipText = "Umbenennen nur mit Verbindung zum Server"; toolStripMenuItem50.ForeColor = Color.Red;
                }
            }
            // Module1.syncerreichbar is 1 whenever the probe did not fail, even if later
            // set-up steps failed and were only logged. So true means reachable, not fully set up.
            if (Module1.syncerreichbar == 1)
            {
                // Green means reachable. The status countdown and every sync menu turn green, and
                // the OK toolbar button takes the place of the failure button.
                statuscountdown.ForeColor = Color.Green;
                artikelListeToolStripMenuItem.ForeColor = Color.Green;
                artikelListeBearbeitenonlineToolStripMenuItem.ForeColor = Color.Green;
                datenSendenToolStripMenuItem.ForeColor = Color.Green;
                änderungenToolStripMenuItem.ForeColor = Color.Green;
                alleKundenZumAufSQLServerSichernToolStripMenuItem.ForeColor = Color.Green;
                datenbankSyncF9ToolStripMenuItem.ForeColor = Color.Green;
                toolStripButtonsync.Visible = true;
                toolStripButtonsyncnok.Visible = false;
                // Renaming depends on a reachable server. It is enabled again here after a failure
                // in this or an earlier call disabled it.
                umbenennenToolStripMenuItem.Enabled = true;
                toolStripMenuItem50.ForeColor = Color.Green;
                // Cleared before returning so the next call runs the full check again.
                Module1.checkdatabasesynclaeuft = false;
                return true;
            }
            // Reached after the else branch, or on a nested call that found Module1.syncerreichbar not equal
            // to 1.
            Module1.checkdatabasesynclaeuft = false;
            // Callers get false in two cases: when the host check failed in this call, or when a
            // nested call found an earlier failure still in Module1.syncerreichbar.
            return false;
        }
    }
}

/*
 * Makes sure the SQL Server instance named in the settings dialog can hold the program's data. The
 * single method checkdatabase probes the server, looks for the ipkonfig database and creates it
 * with fixed options if it is absent, and lists its tables. It then creates each missing table or
 * upgrades an existing Kunden table in place. Control runs through a fixed chain of blocks, each
 * opening its own connection and gated only by local bool flags filled by the earlier listing
 * steps. Module1.checkdatabaselaeuft, Module1.sqllokal, Module1.verbindungsserver and several form
 * controls are the state shared with the rest of the program.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Security.AccessControl;
using System.Security.Principal;

namespace PelroTra
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Has no parameters and no return value; every outcome is a side effect on the server, on
        /// Module1 fields or on form controls. Each database step catches Exception, so a failing
        /// step is written to the log or the status text and the chain goes on with the next block.
        /// Because it shows a modal MessageBox and sets WinForms control properties, it belongs on
        /// the thread that owns the form's controls, and the user waits for the whole chain before
        /// the form responds again.
        /// </summary>
        private void checkdatabase()
        {
            //Freigabe der Abhängigkeiten Datenbank
            // d stays true unless the first connection attempt throws a SqlException.
            bool d = true;
            //Datenbankverbindung und Kommandoobjekt definieren.
            SqlConnection con = null;
            // cmd, rdr and con are shared by every block. Each block sets them back to null before
            // it starts, so its finally clause only closes objects that this block created and
            // never touches a connection left from an earlier block.
            SqlCommand cmd = null;
            // rdr is assigned only in the three listing steps: databases, tables and linked
            // servers. In the probe and in every create or upgrade block it stays null, so the rdr
            // check in those finally clauses does nothing there.
            SqlDataReader rdr = null;
            // conString is rebuilt from einstellungendialog.sqlserver.Text before most blocks.
            // Three shapes are used: the five-second probe string (also reused by the database
            // listing), a thirty-second string with no catalog for creating the database, and
            // thirty-second strings with Initial Catalog=ipkonfig for everything that works on
            // tables.
            String conString;

            // databaseexist becomes true when ipkonfig is found in sys.databases, or after the
            // create block has built a connection object. On a server without ipkonfig, one call
            // runs: create database, list tables (none found), create Version, Kunden, Tools,
            // Kundenartikel, Artikel and PingIP; the upgrade block is skipped. On the next call
            // the listing finds all six tables, so only the linked-server check and the Kunden
            // upgrade run.
            bool databaseexist = false;
            // tableexist refers to the Kunden table only and chooses between the Kunden create
            // block and the Kunden upgrade block. It is not updated after Kunden is created, so a
            // table made in this call is first upgraded on the next call, where every guarded
            // column and default is already found.
            bool tableexist = false;

            // Set when the table listing finds a table named Tools; while it is false, the Tools
            // create block runs.
            bool tabletoolsexist = false;
            // Set when the listing sees the name Kundenartikel; it gates the Kundenartikel create
            // block.
            bool tableartexist = false;
            // Set when the listing sees the name Artikel; it gates the Artikel create block.
            bool tablekartexist = false;
            // Set when the listing sees PingIP; it gates the PingIP create block, which is the
            // last block in the chain.
            bool tableexistping = false;
            // Set when the listing sees Version; it gates the Version create block, which runs
            // first among the table blocks.
            bool tablekunversion = false;

            //Abschneiden der Instanz
            
            int ipIndex = einstellungendialog.sqlserver.Text.IndexOf("\\");
            // If (-1==ipIndex), don't remove anything from targetIPAddress.
            string strSQLServerOhneInstanz = ipIndex >= 0 ? einstellungendialog.sqlserver.Text.Remove(ipIndex) : einstellungendialog.sqlserver.Text;
            
            // The body runs only when Module1.checkdatabaselaeuft is false. It is set to true before any connection
            // is made, and it is reset on every path that returns or reaches the end of the
            // method, so overlapping calls skip the work.
            if (Module1.checkdatabaselaeuft == false)
            {
                // The instance suffix was stripped for the erreichbar call only; every connection string
                // below uses the full text including the instance. The non-short-circuit '&' means
                // erreichbar is called even when the text is empty.
                if (Module1.erreichbar(strSQLServerOhneInstanz) == true & einstellungendialog.sqlserver.Text.Length > 0)
                {
                    //Sperren wenn Server derzeitig angesprochen wird
                    Module1.checkdatabaselaeuft = true;
                    // A short 5-second timeout is used for this first reachability probe, so the
                    // user is not kept waiting long before the error message appears. The later
                    // steps use 30 seconds.
                    conString = @"Data Source=" + einstellungendialog.sqlserver.Text + @";Integrated Security=True;Connect Timeout=5";

                    // These three are still null from their declarations on this first pass; the
                    // same three-line reset opens every later block.
                    con = null;
                    cmd = null;
                    rdr = null;

                    // Both flags are already false from their declarations; clearing them here
                    // keeps this probe block independent of anything set above it.
                    databaseexist = false;
                    tableexist = false;
                    //Kundendatenbank prüfen ob Sie existiert
                    try
                    {
                        // For the server text LOCALHOST\SQLEXPRESS, erreichbar was given
                        // LOCALHOST, while this connection goes to LOCALHOST\SQLEXPRESS. The
                        // constructor parses conString before any network traffic; if the text
                        // breaks the connection string syntax it throws an ArgumentException,
                        // which the general catch swallows, leaving d true and sqllokal unchanged.
                        con = new SqlConnection(conString);
                        // Opening is the whole test; no command runs on this connection. A
                        // timeout, a refused Windows login or an unknown instance name all surface
                        // here as SqlException and lead to the error message and the switch-off
                        // below.
                        con.Open();

                    }
                    catch (SqlException)
                    {
                        // The same message, and the same switching-off of the settings, is shown
                        // in the else branch when erreichbar rejects the server.
                        MessageBox.Show("Es ist kein SQL-Server verfügbar\nDatenbankanbindung wurde deaktiviert\nBitte MS-SQL 2005/2008 oder 2012 installieren oder manuell\nin den Einstellungen angeben\nZ.B: LOCALHOST\\SQLEXPRESS", "Fehler!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        // Clearing d goes together with setting sqllokal to 0 a few statements
                        // later, so the check straight after this try block returns before any
                        // other database step.
                        d = false;
                        // Unticks the SQL server option in the settings dialog, so the
                        // switched-off state is visible when the dialog is opened again.
                        einstellungendialog.bsqlserver.Checked = false;
                        // The local SQL toolbar button is unticked to match the dialog.
                        toolStripButtonlocalsql.Checked = false;
                        // sqllokal is the value tested right after finally; setting it to 0 here
                        // is what makes a failed probe end the method early.
                        Module1.sqllokal = 0;
                        // Profile is disabled for as long as no database is available.
                        Profile.Enabled = false;
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // The probe never assigns rdr, so this check is false on this path; only
                        // the connection is closed.
                        if (rdr != null)
                            rdr.Close();
                        // con is non-null whenever the constructor succeeded, even when Open then
                        // threw. SqlConnection.Close on a connection that never opened does
                        // nothing and raises no exception, so this finally cannot throw on its
                        // own.
                        if (con != null)
                            con.Close();
                    }
                    // This check also returns when sqllokal was already 0 before this call, not only
                    // after the probe above failed, so no database step runs while sqllokal is 0. The
                    // flag checkdatabaselaeuft is cleared before leaving so a later call is not skipped.
                    if (Module1.sqllokal == 0)
                    {
                        Module1.checkdatabaselaeuft = false;
                        return;
                    }

                    // d stays true unless the first probe threw a SqlException. Any other
                    // exception in the probe is swallowed there, so the method carries on with d
                    // still true.
                    if (d)
                    {
                        //Datenbank prüfen
                        try
                        {
                            // This connection has no Initial Catalog, so it lands in the login's
                            // default database. sys.databases lists every database on the instance
                            // whatever the current database is.
                            con = new SqlConnection(conString);
                            // conString still holds the probe string with Connect Timeout=5 at
                            // this point, so the database listing also gives up after five seconds
                            // rather than thirty.
                            con.Open();

                            // The command is bound to this open connection; its text is set on the
                            // next line.
                            cmd = con.CreateCommand();

                            // sys.databases returns only the databases this login is allowed to
                            // see. If ipkonfig exists but is hidden from the Windows account used
                            // here, databaseexist stays false and the create block runs, where
                            // CREATE DATABASE throws and the error is logged.
                            cmd.CommandText = "SELECT name FROM sys.databases ;";

                            // The reader keeps the connection busy until it is closed in finally;
                            // no other command is issued on this connection meanwhile.
                            rdr = cmd.ExecuteReader();

                            // Every row is read even after a match, one row per database visible
                            // on the instance; an empty result leaves databaseexist false.
                            while (rdr.Read())
                            {
                                // The comparison is exact and case-sensitive; only a database
                                // named "ipkonfig" in lower case sets the flag.
                                if (rdr.GetString(0) == "ipkonfig")
                                {
                                    // Once set, no later row can clear the flag again.
                                    databaseexist = true;
                                }
                            }
                        }
                        catch (SqlException)
                        {

                        }
                        catch (Exception)
                        {

                        }
                        finally
                        {
                            // The reader is closed before its connection; either may still be null
                            // if the constructor, Open or ExecuteReader threw.
                            if (rdr != null)
                                rdr.Close();
                            // Closing hands the connection back to the pool; the next block opens
                            // a fresh SqlConnection object.
                            if (con != null)
                                con.Close();
                        }
                    }
                    
                    // The '&' operators here and below always evaluate both sides. Every step
                    // after this is gated only by these local flags, and each step opens its own
                    // connection.
                    if (databaseexist == false & d)
                    {
                        // This connection has no Initial Catalog because ipkonfig may not exist
                        // yet. USE [master] below makes sure CREATE DATABASE and the ALTER
                        // DATABASE statements run outside the database being created.
                        conString = @"Data Source=" + einstellungendialog.sqlserver.Text + @";Integrated Security=True;Connect Timeout=30;Persist Security Info=True";

                        // The objects from the listing are dropped here; the reader and connection
                        // were already closed in the listing's finally.
                        con = null;
                        cmd = null;
                        rdr = null;
                        // Everything from CREATE DATABASE to the last option runs in one try on
                        // one connection, in the order written.
                        try
                        {
                            //Datenbank erstellen wenn diese nicht existiert
                            con = new SqlConnection(conString);
                            // Creating a database needs a server-level permission for the Windows
                            // account behind Integrated Security, such as membership in dbcreator.
                            // Without it, CREATE DATABASE below throws and only the log records
                            // why.
                            con.Open();

                            cmd = con.CreateCommand();
                            cmd.CommandText = "USE [master]";
                            cmd.ExecuteNonQuery();

                            // Without an ON clause, the files go to the server's default data and
                            // log locations, with initial sizes taken from the model database. If
                            // ipkonfig already exists, this statement throws and none of the
                            // option statements below run.
                            cmd.CommandText = "CREATE DATABASE [ipkonfig]";
                            cmd.ExecuteNonQuery();

                            // Compatibility level 90 is set straight after creation, before the
                            // other options, so that all later objects are created under that
                            // level.
                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET COMPATIBILITY_LEVEL = 90";
                            // Newer servers no longer know level 90; the options below are set all the same.
                            try { cmd.ExecuteNonQuery(); } catch (SqlException levelEx) { Module1.log(levelEx.Message); }

                            // The IF keeps this statement from failing on servers without
                            // full-text installed. Without it the exception would skip every ALTER
                            // DATABASE statement after it.
                            cmd.CommandText = "IF (1 = FULLTEXTSERVICEPROPERTY('IsFullTextInstalled')) begin EXEC [ipkonfig].[dbo].[sp_fulltext_database] @action = 'enable' end";
                            // The procedure is named with the three-part form [ipkonfig].[dbo] so
                            // it acts on the new database while the session is still in master.
                            cmd.ExecuteNonQuery();

                            // ANSI_NULL_DEFAULT decides whether a column declared without NULL or
                            // NOT NULL allows NULL. OFF makes such columns NOT NULL unless the
                            // session sets its own null default, which matters for the unqualified
                            // ADD COLUMN statements in the upgrade block.
                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET ANSI_NULL_DEFAULT OFF";
                            cmd.ExecuteNonQuery();

                            // As a database default, ANSI_NULLS OFF lets '= NULL' compare true for
                            // two NULLs, but only in sessions that do not set the option
                            // themselves.
                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET ANSI_NULLS OFF";
                            cmd.ExecuteNonQuery();

                            // ANSI_PADDING OFF as the database default means trailing blanks of
                            // varchar values are trimmed in columns created under it. The Version,
                            // Kundenartikel, Artikel and PingIP blocks switch it on in their own
                            // session before creating their table.
                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET ANSI_PADDING OFF";
                            cmd.ExecuteNonQuery();

                            // With ANSI_WARNINGS OFF as the default, a session that keeps it off
                            // gets no error for conditions such as a string truncated on insert;
                            // the value is cut silently.
                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET ANSI_WARNINGS OFF";
                            cmd.ExecuteNonQuery();

                            // ARITHABORT OFF as the default means an overflow or division by zero
                            // does not abort the query in sessions that keep this setting.
                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET ARITHABORT OFF";
                            cmd.ExecuteNonQuery();

                            // With AUTO_CLOSE ON, the database shuts down after its last
                            // connection goes away and starts again on the next open. Since every
                            // block here opens and closes its own connection, such a restart can
                            // happen between the steps of one call.
                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET AUTO_CLOSE ON";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET AUTO_CREATE_STATISTICS ON";
                            cmd.ExecuteNonQuery();

                            // AUTO_SHRINK ON lets the server shrink the data and log files in the
                            // background whenever they hold much free space.
                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET AUTO_SHRINK ON";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET AUTO_UPDATE_STATISTICS ON";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET CURSOR_CLOSE_ON_COMMIT OFF";
                            cmd.ExecuteNonQuery();

                            // CURSOR_DEFAULT GLOBAL makes a cursor declared without LOCAL or
                            // GLOBAL visible to the whole connection, not only to the batch that
                            // declared it.
                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET CURSOR_DEFAULT  GLOBAL";
                            cmd.ExecuteNonQuery();

                            // With CONCAT_NULL_YIELDS_NULL OFF as the default, 'a' + NULL gives
                            // 'a' instead of NULL in sessions that do not set the option.
                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET CONCAT_NULL_YIELDS_NULL OFF";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET NUMERIC_ROUNDABORT OFF";
                            cmd.ExecuteNonQuery();

                            // QUOTED_IDENTIFIER OFF as the default treats double-quoted text as a
                            // string literal rather than as a name; the statements in this method
                            // quote names with brackets only.
                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET QUOTED_IDENTIFIER OFF";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET RECURSIVE_TRIGGERS OFF";
                            cmd.ExecuteNonQuery();

                            // DISABLE_BROKER turns off Service Broker message delivery for this
                            // database.
                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET  DISABLE_BROKER";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET AUTO_UPDATE_STATISTICS_ASYNC OFF";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET DATE_CORRELATION_OPTIMIZATION OFF";
                            cmd.ExecuteNonQuery();

                            // TRUSTWORTHY OFF keeps code in this database that impersonates a user
                            // from reaching resources outside the database on that basis.
                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET TRUSTWORTHY OFF";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET ALLOW_SNAPSHOT_ISOLATION OFF";
                            cmd.ExecuteNonQuery();

                            // PARAMETERIZATION SIMPLE leaves automatic parameterization at the
                            // server's narrow default rather than forcing it for every query.
                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET PARAMETERIZATION SIMPLE";
                            cmd.ExecuteNonQuery();

                            // Both snapshot options stay off, so reads in ipkonfig take shared
                            // locks under read-committed isolation instead of reading row
                            // versions.
                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET READ_COMMITTED_SNAPSHOT OFF";
                            cmd.ExecuteNonQuery();

                            // READ_WRITE makes sure the database accepts writes, which every table
                            // block below depends on.
                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET  READ_WRITE";
                            cmd.ExecuteNonQuery();

                            // Each ALTER DATABASE runs as its own command. A failure at any one of
                            // them jumps to the empty catch and skips all the options after it,
                            // while databaseexist is still set in finally.
                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET RECOVERY SIMPLE";
                            // RECOVERY SIMPLE lets the log be reused after each checkpoint, so the
                            // database can only be restored to a full or differential backup, not
                            // to a point in time.
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET  MULTI_USER";
                            // MULTI_USER allows any number of concurrent connections to the
                            // database.
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET PAGE_VERIFY CHECKSUM";
                            // PAGE_VERIFY CHECKSUM stores a checksum in every page written and
                            // checks it when the page is read, so damaged pages are reported.
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER DATABASE [ipkonfig] SET DB_CHAINING OFF";
                            // DB_CHAINING OFF keeps cross-database ownership chaining switched off
                            // for ipkonfig.
                            cmd.ExecuteNonQuery();
                        }
                        catch (SqlException createEx)
                        {
                            // A failed CREATE DATABASE or option statement is only logged;
                            // status.Text is left as it was, unlike in the table blocks.
                            Module1.log(createEx.Message);
                        }
                        catch (Exception createEx)
                        {
                            // A non-SQL error in this block, for example from parsing the
                            // connection string, is logged the same way.
                            Module1.log(createEx.Message);
                        }
                        finally
                        {
                            // databaseexist is set whenever a connection object was created, even
                            // if a statement after Open threw. A database that was already there
                            // but was missed by the listing above (for example because that query
                            // failed) then reaches the table steps, and CREATE DATABASE fails
                            // silently in the catch above.
                            if (rdr != null)
                                rdr.Close();
                            if (con != null)
                            {
                                con.Close();
                                //Hier nachher databaseexist auf true setzen
                                databaseexist = true;
                            }
                        }

                    }

                    // d can only become false in the probe's SqlException catch, and that catch
                    // also sets sqllokal to 0, which returns earlier; so from here on d is true
                    // and databaseexist alone decides which blocks run.
                    if (databaseexist & d)
                    {
                        // con from the create block was closed in its finally; the references are
                        // cleared before the table listing opens its own connection.
                        con = null;
                        cmd = null;
                        rdr = null;

                        // From here on, Initial Catalog=ipkonfig is used, so the table queries see
                        // the new database's schema rather than master.
                        conString = @"Data Source=" + einstellungendialog.sqlserver.Text + @";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";

                        // The table listing is the only source of the six table flags; whatever it
                        // finds decides which create blocks run below.
                        try
                        {
                            // This connection opens straight into ipkonfig; if the database is
                            // missing or the login cannot enter it, Open throws and every table
                            // flag stays false.
                            con = new SqlConnection(conString);
                            con.Open();

                            cmd = con.CreateCommand();

                            // INFORMATION_SCHEMA.TABLES lists views as well as base tables and
                            // covers every schema, so a view named Kunden, or a Kunden table
                            // outside dbo, also sets a flag even though the create blocks work on
                            // dbo.
                            cmd.CommandText = "SELECT * FROM INFORMATION_SCHEMA.TABLES;";

                            // Each row describes one table or view of ipkonfig; an empty database
                            // gives no rows and leaves every flag false.
                            rdr = cmd.ExecuteReader();

                            // Column 2 of INFORMATION_SCHEMA.TABLES is TABLE_NAME. The names are
                            // compared with '==', which is case-sensitive, so a table named
                            // "kunden" would not set tableexist. If this query throws, every flag
                            // stays false and each CREATE step below is tried anyway; those steps
                            // then fail with "already exists" and are logged in their own catch
                            // blocks.
                            while (rdr.Read())
                            {
                                // TABLE_NAME is never NULL, so GetString needs no null check; each
                                // comparison reads the value again from the current row.
                                if (rdr.GetString(2) == "Kunden")
                                {
                                    tableexist = true;
                                }
                                if (rdr.GetString(2) == "Tools")
                                {
                                    tabletoolsexist = true;
                                }
                                if (rdr.GetString(2) == "Kundenartikel")
                                {
                                    tableartexist = true;
                                }
                                if (rdr.GetString(2) == "Artikel")
                                {
                                    tablekartexist = true;
                                }
                                if (rdr.GetString(2) == "PingIP")
                                {
                                    tableexistping = true;
                                }
                                if (rdr.GetString(2) == "Version")
                                {
                                    tablekunversion = true;
                                }
                            }
                        }
                        catch (SqlException sqlex)
                        {
                            // List errors are logged with their own tag and also shown as the raw
                            // server message in the status bar.
                            Module1.log("Datenbankfehler (List local DB) " + sqlex.Message);
                            status.Text = sqlex.Message;
                        }
                        catch (Exception ex)
                        {
                            Module1.log("Datenbankfehler (List local DB) " + ex.Message);
                            status.Text = ex.Message;
                        }
                        finally
                        {
                            // The reader is closed first; closing the connection then ends this
                            // listing before the linked-server check starts.
                            if (rdr != null)
                                rdr.Close();
                            if (con != null)
                                con.Close();
                        }

                    }
                    // This block only reads; it does not depend on any table flag and runs
                    // whenever the database exists.
                    if (databaseexist & d)
                    {
                        con = null;
                        cmd = null;
                        rdr = null;

                        conString = @"Data Source=" + einstellungendialog.sqlserver.Text + @";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30";

                        try
                        {
                            // A new connection into ipkonfig; the procedure called below reports
                            // server-level objects, so the catalog chosen here does not change its
                            // result.
                            con = new SqlConnection(conString);
                            con.Open();

                            cmd = con.CreateCommand();

                            // When CommandText is only the procedure name, SQL Server runs it as
                            // an EXEC call. Column 0 of its result is the linked server name, and
                            // it is compared exactly with the sync server text. Module1.verbindungsserver is only
                            // ever set to true here, never reset.
                            cmd.CommandText = "sp_linkedservers";

                            // The procedure takes no parameters here and returns its rows through
                            // the reader like a plain SELECT.
                            rdr = cmd.ExecuteReader();

                            while (rdr.Read())
                            {
                                if (rdr.GetString(0) == einstellungendialog.sqlserversync.Text)
                                {
                                    Module1.verbindungsserver = true;
                                }
                            }
                        }
                        catch (SqlException sqlex)
                        {
                            // Failures in the linked-server check are only logged; status.Text
                            // keeps whatever an earlier step wrote, and verbindungsserver keeps
                            // its previous value.
                            Module1.log(sqlex.Message);
                        }
                        catch (Exception ex)
                        {
                            Module1.log(ex.Message);
                        }
                        finally
                        {
                            // The reader is always non-null here when ExecuteReader succeeded, so
                            // this finally closes both objects in order.
                            if (rdr != null)
                                rdr.Close();
                            if (con != null)
                                con.Close();
                        }
                    }

                    // The Version table is created only when it is missing. This code never
                    // inserts any rows into it.
                    if (databaseexist & d & tablekunversion == false)
                    {
                        // This is the connection string shape used by every create and upgrade
                        // block: thirty-second timeout, ipkonfig as catalog and Windows
                        // authentication.
                        conString = @"Data Source=" + einstellungendialog.sqlserver.Text + @";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";

                        con = null;
                        cmd = null;
                        rdr = null;

                        try
                        {
                            con = new SqlConnection(conString);
                            // If ipkonfig cannot be opened, this throws, the block logs under
                            // Create Version and no table is made.
                            con.Open();

                            cmd = con.CreateCommand();
                            cmd.CommandText = "USE [ipkonfig]";
                            // USE repeats the catalog already chosen by Initial Catalog; the SET
                            // statements below then apply to this session in that database.
                            cmd.ExecuteNonQuery();

                            // ANSI_NULLS and QUOTED_IDENTIFIER are stored with the objects created
                            // in this session. They are set here because the database defaults
                            // were turned OFF at creation.
                            cmd.CommandText = "SET ANSI_NULLS ON";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "SET QUOTED_IDENTIFIER ON";
                            cmd.ExecuteNonQuery();

                            // ANSI_PADDING is fixed per column at CREATE TABLE time. It is turned
                            // ON just for the create and back OFF afterwards; this only affects
                            // this connection's session.
                            cmd.CommandText = "SET ANSI_PADDING ON";
                            cmd.ExecuteNonQuery();

                            // Version has an identity key, a NOT NULL varchar(max) Name and a NOT
                            // NULL int Version, with no defaults, so every insert must give both
                            // values. TEXTIMAGE_ON [PRIMARY] keeps the varchar(max) data in the
                            // PRIMARY filegroup.
                            cmd.CommandText =
                                "CREATE TABLE [dbo].[Version]([ID] [int] IDENTITY(1,1) NOT NULL,\t[Name] [varchar](max) NOT NULL,\t[Version] [int] NOT NULL," +
                                " CONSTRAINT [PK_Version] PRIMARY KEY CLUSTERED " +
                                "([ID] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]" +
                                ") ON [PRIMARY] " +
                                "TEXTIMAGE_ON [PRIMARY]";

                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "SET ANSI_PADDING OFF";
                            // Turning ANSI_PADDING back OFF runs only when the create succeeded;
                            // if CREATE TABLE throws, the session ends with the connection closed
                            // in finally.
                            cmd.ExecuteNonQuery();
                        }
                        catch (SqlException sqlex)
                        {
                            // Every table block writes the same short status text and puts the
                            // detail, tagged with the table name, into the log.
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Create Version) " + sqlex.Message);
                        }
                        catch (Exception ex)
                        {
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Create Version) " + ex.Message);
                        }
                        finally
                        {
                            // As in every create block, rdr was never assigned, so only the
                            // connection is closed.
                            if (rdr != null)
                                rdr.Close();
                            if (con != null)
                                con.Close();
                        }
                    }


                    //neu anlegen falls tabelle fehlt
                    if (databaseexist & d & tableexist == false)
                    {
                        //Kundentabelle anlegen

                        conString = @"Data Source=" + einstellungendialog.sqlserver.Text + @";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";

                        // The same reset as in every block; the Version block's connection is
                        // already closed.
                        con = null;
                        cmd = null;
                        rdr = null;

                        try
                        {
                            con = new SqlConnection(conString);
                            // Open goes straight into ipkonfig; CREATE TABLE and every default
                            // below share this one session.
                            con.Open();

                            cmd = con.CreateCommand();
                            cmd.CommandText = "USE [ipkonfig]";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "SET ANSI_NULLS ON";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "SET QUOTED_IDENTIFIER ON";
                            // Kunden is created with ANSI_NULLS and QUOTED_IDENTIFIER on but
                            // without a SET ANSI_PADDING of its own, so its varchar columns take
                            // whatever padding setting this session already has.
                            cmd.ExecuteNonQuery();

                            // The column set here must match the columns that the upgrade block
                            // adds. A database created fresh already has test, twpw4 through
                            // twpw6, serverpw4 through serverpw6, the serververtrag columns and
                            // vertragtext, and the guarded statements in the upgrade block find
                            // them and skip.
                            cmd.CommandText = "CREATE TABLE [dbo].[Kunden](" +
                                "[ID] [int] IDENTITY(1,1) NOT NULL," +
                                "[Kundenname] [varchar] (max) NOT NULL," +
                                "[Schnittstelle] [varchar] (max) NULL," +
                                "[IPAdresse] [varchar] (max) NULL," +
                                "[Netzmaske] [varchar] (max) NULL," +
                                "[Gateway] [varchar] (max) NULL," +
                                "[DNS] [varchar] (max) NULL," +
                                "[WINS] [varchar] (max) NULL," +
                                "[Fernwartungsnummer] [varchar] (max) NULL," +
                                "[IPTK] [varchar] (max) NULL," +
                                "[Anlagennummer] [varchar] (max) NULL," +
                                "[Vertrag] [varchar] (max) NULL," +
                                "[Typ] [varchar] (max) NULL," +
                                "[Version] [varchar] (max) NULL," +
                                "[Ansprechpartner] [varchar] (max) NULL," +
                                "[Durchwahl] [varchar] (max) NULL," +
                                "[Benutzer] [varchar] (max) NULL," +
                                "[Passwort] [varchar] (max) NULL," +
                                "[Proxy] [varchar] (max) NULL," +
                                "[fz] [varchar] (max) NULL," +
                                "[km] [varchar] (max) NULL," +
                                "[pincode] [varchar] (max) NULL," +
                                "[mgw] [varchar] (max) NULL," +
                                "[userdir] [varchar] (max) NULL," +
                                "[server1bez] [varchar] (max) NULL," +
                                "[server2bez] [varchar] (max) NULL," +
                                "[server3bez] [varchar] (max) NULL," +
                                "[server4bez] [varchar] (max) NULL," +
                                "[server5bez] [varchar] (max) NULL," +
                                "[server6bez] [varchar] (max) NULL," +
                                "[server1tvid] [varchar] (max) NULL," +
                                "[server2tvid] [varchar] (max) NULL," +
                                "[server3tvid] [varchar] (max) NULL," +
                                "[server4tvid] [varchar] (max) NULL," +
                                "[server5tvid] [varchar] (max) NULL," +
                                "[server6tvid] [varchar] (max) NULL," +
                                "[server1vncpw] [varchar] (max) NULL," +
                                "[server2vncpw] [varchar] (max) NULL," +
                                "[server3vncpw] [varchar] (max) NULL," +
                                "[server4vncpw] [varchar] (max) NULL," +
                                "[server5vncpw] [varchar] (max) NULL," +
                                "[server6vncpw] [varchar] (max) NULL," +
                                "[server1ip] [varchar] (max) NULL," +
                                "[server2ip] [varchar] (max) NULL," +
                                "[server3ip] [varchar] (max) NULL," +
                                "[server4ip] [varchar] (max) NULL," +
                                "[server5ip] [varchar] (max) NULL," +
                                "[server6ip] [varchar] (max) NULL," +
                                "[server1benutzer] [varchar] (max) NULL," +
                                "[server2benutzer] [varchar] (max) NULL," +
                                "[server3benutzer] [varchar] (max) NULL," +
                                "[server4benutzer] [varchar] (max) NULL," +
                                "[server5benutzer] [varchar] (max) NULL," +
                                "[server6benutzer] [varchar] (max) NULL," +
                                "[kdnr] [varchar] (max) NULL," +
                                "[strasse] [varchar] (max) NULL," +
                                "[plz] [varchar] (max) NULL," +
                                "[ort] [varchar] (max) NULL," +
                                "[fax] [varchar] (max) NULL," +
                                "[email] [varchar] (max) NULL," +
                                "[destnetmypc] [varchar] (max) NULL," +
                                "[destmaskmypc] [varchar] (max) NULL," +
                                "[routegwmypc] [varchar] (max) NULL," +
                                "[dfuecon] [varchar] (max) NULL," +
                                "[dfueuser] [varchar] (max) NULL," +
                                "[dfuepass] [varchar] (max) NULL," +
                                "[dfuernr] [bit] NULL," +
                                "[routepermmypc] [bit] NULL," +
                                "[callback] [bit] NULL," +
                                "[isdn] [bit] NULL," +
                                "[analog] [bit] NULL," +
                                "[s2manz] [int] NULL," +
                                "[ppanz] [int] NULL," +
                                "[pmpanz] [int] NULL," +
                                "[sonstanz] [int] NULL," +
                                "[s2mnr] [varchar] (max) NULL," +
                                "[ppnr] [varchar] (max) NULL," +
                                "[pmpnr] [varchar] (max) NULL," +
                                "[sonstnr] [varchar] (max) NULL," +
                                "[netprovider] [varchar] (max) NULL," +
                                "[nrplan] [varchar] (max) NULL," +
                                "[S0int] [int] NULL," +
                                "[digint] [int] NULL," +
                                "[anint] [int] NULL," +
                                "[IPint] [int] NULL," +
                                "[mobilint] [int] NULL," +
                                "[eindatum] [datetime] NULL," +
                                "[BemerkungenAlg] [varchar] (max) NULL," +
                                "[server1bem] [varchar] (max) NULL," +
                                "[server2bem] [varchar] (max) NULL," +
                                "[server3bem] [varchar] (max) NULL," +
                                "[server4bem] [varchar] (max) NULL," +
                                "[server5bem] [varchar] (max) NULL," +
                                "[server6bem] [varchar] (max) NULL," +
                                "[BProxy] [bit] NULL," +
                                "[geeandertdate] [datetime] NULL," +
                                "[geeandert] [bit] NULL," +
                                "[BDHCP] [bit] NULL," +
                                "[text1] [varchar] (max) NULL," +
                                "[text2] [varchar] (max) NULL," +
                                "[text3] [varchar] (max) NULL," +
                                "[text4] [varchar] (max) NULL," +
                                "[text5] [varchar] (max) NULL," +
                                "[text6] [varchar] (max) NULL," +
                                "[text7] [varchar] (max) NULL," +
                                "[text8] [varchar] (max) NULL," +
                                "[text9] [varchar] (max) NULL," +
                                "[text10] [varchar] (max) NULL," +
                                "[int1] [int] NULL," +
                                "[int2] [int] NULL," +
                                "[int3] [int] NULL," +
                                "[int4] [int] NULL," +
                                "[int5] [int] NULL," +
                                "[int6] [int] NULL," +
                                "[int7] [int] NULL," +
                                "[int8] [int] NULL," +
                                "[int9] [int] NULL," +
                                "[int10] [int] NULL," +
                                "[geloescht] [bit] NULL," +
                                "[b2] [bit] NULL," +
                                "[b3] [bit] NULL," +
                                "[b4] [bit] NULL," +
                                "[b5] [bit] NULL," +
                                "[b6] [bit] NULL," +
                                "[b7] [bit] NULL," +
                                "[b8] [bit] NULL," +
                                "[b9] [bit] NULL," +
                                "[b10] [bit] NULL," +
                                "[date1] [datetime] NULL," +
                                "[date2] [datetime] NULL," +
                                "[date3] [datetime] NULL," +
                                "[date4] [datetime] NULL," +
                                "[date5] [datetime] NULL," +
                                "[date6] [datetime] NULL," +
                                "[date7] [datetime] NULL," +
                                "[date8] [datetime] NULL," +
                                "[date9] [datetime] NULL," +
                                "[date10] [datetime] NULL," +
                                "[test] [varchar] (max) NULL," +
                                "[twpw4] [varchar] (max) NULL," +
                                "[twpw5] [varchar] (max) NULL," +
                                "[twpw6] [varchar] (max) NULL," +
                                "[serverpw4] [varchar] (max) NULL," +
                                "[serverpw5] [varchar] (max) NULL," +
                                "[serverpw6] [varchar] (max) NULL," +
                                "[serververtrag1] [varchar] (max) NULL," +
                                "[serververtrag2] [varchar] (max) NULL," +
                                "[serververtrag3] [varchar] (max) NULL," +
                                "[serververtrag4] [varchar] (max) NULL," +
                                "[serververtrag5] [varchar] (max) NULL," +
                                "[serververtrag6] [varchar] (max) NULL," +
                                "[serververtragtext1] [varchar] (max) NULL," +
                                "[serververtragtext2] [varchar] (max) NULL," +
                                "[serververtragtext3] [varchar] (max) NULL," +
                                "[serververtragtext4] [varchar] (max) NULL," +
                                "[serververtragtext5] [varchar] (max) NULL," +
                                "[serververtragtext6] [varchar] (max) NULL," +
                                "[vertragtext] [varchar] (max) NULL," +
                                " CONSTRAINT [PK_Kunden] PRIMARY KEY CLUSTERED(" +
                                "[ID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]" +
                                ") ON [PRIMARY] " +
                                "TEXTIMAGE_ON [PRIMARY]";

                            // Only ID and Kundenname are NOT NULL. Kundenname gets no default
                            // below, so every insert has to give a name, while all other columns
                            // may be left out. If this CREATE throws, none of the defaults that
                            // follow are added.
                            cmd.ExecuteNonQuery();

                            // These are unguarded ADD CONSTRAINT statements, and they only run
                            // right after CREATE TABLE. A failure at any one of them skips the
                            // rest, and the table stays with only part of its defaults.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Schnittstelle]  DEFAULT (N'') FOR [Schnittstelle]"; cmd.ExecuteNonQuery();
                            // The constraint names follow the pattern DF_Kunden_<column>. The
                            // upgrade block's OBJECT_ID guards look up exactly these names, and a
                            // column can hold only one default, so a renamed constraint here would
                            // make the guarded ADD fail there.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_IPAdresse]  DEFAULT (N'') FOR [IPAdresse]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Netzmaske]  DEFAULT (N'') FOR [Netzmaske]"; cmd.ExecuteNonQuery();
                            // The text columns get N'' as default: an insert that leaves one out
                            // stores an empty string rather than NULL. The Unicode literal is
                            // converted to varchar when the default is applied.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_DNS]  DEFAULT (N'') FOR [DNS]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_WINS]  DEFAULT (N'') FOR [WINS]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Fernwartungsnummer]  DEFAULT (N'') FOR [Fernwartungsnummer]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_IPTK]  DEFAULT (N'') FOR [IPTK]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Anlagennummer]  DEFAULT (N'') FOR [Anlagennummer]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Vertrag]  DEFAULT (N'') FOR [Vertrag]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Typ]  DEFAULT (N'') FOR [Typ]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Version]  DEFAULT (N'') FOR [Version]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Ansprechpartner]  DEFAULT (N'') FOR [Ansprechpartner]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Durchwahl]  DEFAULT (N'') FOR [Durchwahl]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Benutzer]  DEFAULT (N'') FOR [Benutzer]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Passwort]  DEFAULT (N'') FOR [Passwort]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_Proxy]  DEFAULT (N'') FOR [Proxy]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_fz]  DEFAULT (N'') FOR [fz]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_km]  DEFAULT (N'') FOR [km]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_pincode]  DEFAULT (N'') FOR [pincode]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_mgw]  DEFAULT (N'') FOR [mgw]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_userdir]  DEFAULT (N'') FOR [userdir]"; cmd.ExecuteNonQuery();
                            // The server1 to server6 groups each get one default per field, in
                            // runs of six that match the six sets of columns in the CREATE TABLE.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server1bez]  DEFAULT (N'') FOR [server1bez]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server2bez]  DEFAULT (N'') FOR [server2bez]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server3bez]  DEFAULT (N'') FOR [server3bez]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server4bez]  DEFAULT (N'') FOR [server4bez]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server5bez]  DEFAULT (N'') FOR [server5bez]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server6bez]  DEFAULT (N'') FOR [server6bez]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server1tvid]  DEFAULT (N'') FOR [server1tvid]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server2tvid]  DEFAULT (N'') FOR [server2tvid]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server3tvid]  DEFAULT (N'') FOR [server3tvid]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server4tvid]  DEFAULT (N'') FOR [server4tvid]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server5tvid]  DEFAULT (N'') FOR [server5tvid]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server6tvid]  DEFAULT (N'') FOR [server6tvid]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server1vncpw]  DEFAULT (N'') FOR [server1vncpw]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server2vncpw]  DEFAULT (N'') FOR [server2vncpw]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server3vncpw]  DEFAULT (N'') FOR [server3vncpw]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server4vncpw]  DEFAULT (N'') FOR [server4vncpw]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server5vncpw]  DEFAULT (N'') FOR [server5vncpw]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server6vncpw]  DEFAULT (N'') FOR [server6vncpw]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server1ip]  DEFAULT (N'') FOR [server1ip]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server2ip]  DEFAULT (N'') FOR [server2ip]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server3ip]  DEFAULT (N'') FOR [server3ip]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server4ip]  DEFAULT (N'') FOR [server4ip]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server5ip]  DEFAULT (N'') FOR [server5ip]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server6ip]  DEFAULT (N'') FOR [server6ip]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server1benutzer]  DEFAULT (N'') FOR [server1benutzer]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server2benutzer]  DEFAULT (N'') FOR [server2benutzer]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server3benutzer]  DEFAULT (N'') FOR [server3benutzer]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server4benutzer]  DEFAULT (N'') FOR [server4benutzer]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server5benutzer]  DEFAULT (N'') FOR [server5benutzer]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server6benutzer]  DEFAULT (N'') FOR [server6benutzer]"; cmd.ExecuteNonQuery();
                            // The address and contact fields kdnr, strasse, plz, ort, fax and
                            // email default to empty strings.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_kdnr]  DEFAULT (N'') FOR [kdnr]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_strasse]  DEFAULT (N'') FOR [strasse]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_plz]  DEFAULT (N'') FOR [plz]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_ort]  DEFAULT (N'') FOR [ort]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_fax]  DEFAULT (N'') FOR [fax]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_email]  DEFAULT (N'') FOR [email]"; cmd.ExecuteNonQuery();
                            // destnetmypc, destmaskmypc and routegwmypc are plain text columns, so
                            // their defaults are empty strings, not zero addresses.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_destnetmypc]  DEFAULT (N'') FOR [destnetmypc]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_destmaskmypc]  DEFAULT (N'') FOR [destmaskmypc]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_routegwmypc]  DEFAULT (N'') FOR [routegwmypc]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_dfuecon]  DEFAULT (N'') FOR [dfuecon]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_dfueuser]  DEFAULT (N'') FOR [dfueuser]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_dfuepass]  DEFAULT (N'') FOR [dfuepass]"; cmd.ExecuteNonQuery();
                            // dfuernr, routepermmypc and callback are bit columns; ((0)) stores
                            // false for rows that omit them.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_dfuernr]  DEFAULT ((0)) FOR [dfuernr]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_routepermmypc]  DEFAULT ((0)) FOR [routepermmypc]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_callback]  DEFAULT ((0)) FOR [callback]"; cmd.ExecuteNonQuery();
                            // isdn and BDHCP default to 1 while every other bit column defaults to
                            // 0.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_isdn]  DEFAULT ((1)) FOR [isdn]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_analog]  DEFAULT ((0)) FOR [analog]"; cmd.ExecuteNonQuery();
                            // The count columns s2manz, ppanz, pmpanz and sonstanz start at 0 for
                            // a new row; their matching nr columns below start as empty strings.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_s2manz]  DEFAULT ((0)) FOR [s2manz]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_ppanz]  DEFAULT ((0)) FOR [ppanz]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_pmpanz]  DEFAULT ((0)) FOR [pmpanz]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_sonstanz]  DEFAULT ((0)) FOR [sonstanz]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_s2mnr]  DEFAULT (N'') FOR [s2mnr]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_ppnr]  DEFAULT (N'') FOR [ppnr]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_pmpnr]  DEFAULT (N'') FOR [pmpnr]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_sonstnr]  DEFAULT (N'') FOR [sonstnr]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_netprovider]  DEFAULT (N'') FOR [netprovider]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_nrplan]  DEFAULT (N'') FOR [nrplan]"; cmd.ExecuteNonQuery();
                            // The five int counters S0int to mobilint also start at 0.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_S0int]  DEFAULT ((0)) FOR [S0int]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_digint]  DEFAULT ((0)) FOR [digint]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_anint]  DEFAULT ((0)) FOR [anint]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_IPint]  DEFAULT ((0)) FOR [IPint]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_mobilint]  DEFAULT ((0)) FOR [mobilint]"; cmd.ExecuteNonQuery();
                            // '01.01.1970' has day and month both equal to 01, so it gives 1
                            // January 1970 under either day-first or month-first DATEFORMAT.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_eindatum]  DEFAULT ('01.01.1970') FOR [eindatum]"; cmd.ExecuteNonQuery();
                            // BemerkungenAlg and the six server bem columns get empty-string
                            // defaults here; in older tables the upgrade block may later drop and
                            // re-add these same defaults while converting the column type.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_BemerkungenAlg]  DEFAULT (N'') FOR [BemerkungenAlg]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server1bem]  DEFAULT (N'') FOR [server1bem]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server2bem]  DEFAULT (N'') FOR [server2bem]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server3bem]  DEFAULT (N'') FOR [server3bem]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server4bem]  DEFAULT (N'') FOR [server4bem]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server5bem]  DEFAULT (N'') FOR [server5bem]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server6bem]  DEFAULT (N'') FOR [server6bem]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_BProxy]  DEFAULT ((0)) FOR [BProxy]"; cmd.ExecuteNonQuery();
                            // geeandertdate uses the same day-and-month-neutral date literal as
                            // eindatum; geeandert below starts as 0.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_geeandertdate]  DEFAULT ('01.01.1970') FOR [geeandertdate]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_geeandert]  DEFAULT ((0)) FOR [geeandert]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_BDHCP]  DEFAULT ((1)) FOR [BDHCP]"; cmd.ExecuteNonQuery();
                            // The spare columns text1 to text10, int1 to int10, b2 to b10 and
                            // date1 to date10 get defaults by type: empty string, 0, 0 and the
                            // 1970 date.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text1]  DEFAULT (N'') FOR [text1]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text2]  DEFAULT (N'') FOR [text2]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text3]  DEFAULT (N'') FOR [text3]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text4]  DEFAULT (N'') FOR [text4]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text5]  DEFAULT (N'') FOR [text5]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text6]  DEFAULT (N'') FOR [text6]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text7]  DEFAULT (N'') FOR [text7]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text8]  DEFAULT (N'') FOR [text8]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text9]  DEFAULT (N'') FOR [text9]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_text10]  DEFAULT (N'') FOR [text10]"; cmd.ExecuteNonQuery();
                            // int1 to int10 all start at 0.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int1]  DEFAULT ((0)) FOR [int1]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int2]  DEFAULT ((0)) FOR [int2]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int3]  DEFAULT ((0)) FOR [int3]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int4]  DEFAULT ((0)) FOR [int4]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int5]  DEFAULT ((0)) FOR [int5]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int6]  DEFAULT ((0)) FOR [int6]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int7]  DEFAULT ((0)) FOR [int7]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int8]  DEFAULT ((0)) FOR [int8]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int9]  DEFAULT ((0)) FOR [int9]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_int10]  DEFAULT ((0)) FOR [int10]"; cmd.ExecuteNonQuery();
                            // The constraint name DF_Kunden_b1 is bound to the column geloescht,
                            // not to a column named b1. Any code that looks for this default by
                            // name has to use DF_Kunden_b1.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b1]  DEFAULT ((0)) FOR [geloescht]"; cmd.ExecuteNonQuery();
                            // b2 to b10 follow the geloescht default, each with its own
                            // DF_Kunden_b name.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b2]  DEFAULT ((0)) FOR [b2]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b3]  DEFAULT ((0)) FOR [b3]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b4]  DEFAULT ((0)) FOR [b4]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b5]  DEFAULT ((0)) FOR [b5]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b6]  DEFAULT ((0)) FOR [b6]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b7]  DEFAULT ((0)) FOR [b7]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b8]  DEFAULT ((0)) FOR [b8]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b9]  DEFAULT ((0)) FOR [b9]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_b10]  DEFAULT ((0)) FOR [b10]"; cmd.ExecuteNonQuery();
                            // The ten spare date columns share the 1970 default, so a new row
                            // holds that date rather than NULL.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date1]  DEFAULT ('01.01.1970') FOR [date1]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date2]  DEFAULT ('01.01.1970') FOR [date2]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date3]  DEFAULT ('01.01.1970') FOR [date3]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date4]  DEFAULT ('01.01.1970') FOR [date4]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date5]  DEFAULT ('01.01.1970') FOR [date5]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date6]  DEFAULT ('01.01.1970') FOR [date6]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date7]  DEFAULT ('01.01.1970') FOR [date7]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date8]  DEFAULT ('01.01.1970') FOR [date8]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date9]  DEFAULT ('01.01.1970') FOR [date9]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_date10]  DEFAULT ('01.01.1970') FOR [date10]"; cmd.ExecuteNonQuery();
                            // From here on the defaults cover test, twpw4 to twpw6, serverpw4 to
                            // serverpw6, the serververtrag and serververtragtext columns and
                            // vertragtext, with the same names the upgrade block checks for.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_test]  DEFAULT (N'') FOR [test]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_twpw4]  DEFAULT (N'') FOR [twpw4]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_twpw5]  DEFAULT (N'') FOR [twpw5]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_twpw6]  DEFAULT (N'') FOR [twpw6]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serverpw4]  DEFAULT (N'') FOR [serverpw4]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serverpw5]  DEFAULT (N'') FOR [serverpw5]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serverpw6]  DEFAULT (N'') FOR [serverpw6]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag1]  DEFAULT (N'') FOR [serververtrag1]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag2]  DEFAULT (N'') FOR [serververtrag2]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag3]  DEFAULT (N'') FOR [serververtrag3]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag4]  DEFAULT (N'') FOR [serververtrag4]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag5]  DEFAULT (N'') FOR [serververtrag5]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag6]  DEFAULT (N'') FOR [serververtrag6]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext1]  DEFAULT (N'') FOR [serververtragtext1]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext2]  DEFAULT (N'') FOR [serververtragtext2]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext3]  DEFAULT (N'') FOR [serververtragtext3]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext4]  DEFAULT (N'') FOR [serververtragtext4]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext5]  DEFAULT (N'') FOR [serververtragtext5]"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext6]  DEFAULT (N'') FOR [serververtragtext6]"; cmd.ExecuteNonQuery();
                            // vertragtext is the last default; if every statement succeeded, the
                            // catch clauses are skipped and finally closes the connection.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_vertragtext]  DEFAULT (N'') FOR [vertragtext]"; cmd.ExecuteNonQuery();

                        }
                        catch (SqlException sqlex)
                        {
                            // A failure anywhere in this block, including a single default, writes
                            // the same status text; the log tag Create Kunden tells it apart from
                            // the other blocks.
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Create Kunden) " + sqlex.Message);
                        }
                        catch (Exception ex)
                        {
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Create Kunden) " + ex.Message);
                        }
                        finally
                        {
                            if (rdr != null)
                                rdr.Close();
                            if (con != null)
                                con.Close();
                        }
                    }

                    // This block runs on every start once Kunden exists, so each statement in it
                    // has to be safe to run again. Every column is guarded by COLUMNPROPERTY,
                    // every default by OBJECT_ID, and the UPDATE statements only touch NULL rows.
                    if (databaseexist & d & tableexist)
                    {
                        // The upgrade uses its own connection, opened after the Kunden create
                        // block has run or been skipped.
                        conString = @"Data Source=" + einstellungendialog.sqlserver.Text + @";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";

                        con = null;
                        cmd = null;
                        rdr = null;

                        try
                        {
                            con = new SqlConnection(conString);
                            // All upgrade statements run in this one session in ipkonfig; the
                            // first one that throws ends the whole block.
                            con.Open();

                            cmd = con.CreateCommand();
                            cmd.CommandText = "USE [ipkonfig]";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "SET ANSI_NULLS ON";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "SET QUOTED_IDENTIFIER ON";
                            cmd.ExecuteNonQuery();

                            //aktualisieren
                            cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'test','ColumnId') is null begin alter table Kunden add test varchar(max) end";
                            // COLUMNPROPERTY returns NULL when the column is missing, and also
                            // when dbo.Kunden itself is missing; only then is the column added.
                            // For an older table without twpw4: the column is added, the guarded
                            // default below is added, and the UPDATE below turns its NULLs into
                            // ''. The ADD names no NULL or NOT NULL, so nullability follows the
                            // session's null default.
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'twpw4','ColumnId') is null begin alter table Kunden add twpw4 varchar(max) end";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'twpw5','ColumnId') is null begin alter table Kunden add twpw5 varchar(max) end";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'twpw6','ColumnId') is null begin alter table Kunden add twpw6 varchar(max) end";
                            cmd.ExecuteNonQuery();
                            // serverpw4 to serverpw6 are added the same way; on a table from the
                            // create block all seven columns already exist and each IF is false.
                            cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serverpw4','ColumnId') is null begin alter table Kunden add serverpw4 varchar(max) end";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serverpw5','ColumnId') is null begin alter table Kunden add serverpw5 varchar(max) end";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serverpw6','ColumnId') is null begin alter table Kunden add serverpw6 varchar(max) end";
                            cmd.ExecuteNonQuery();

                            // Defaults are added only after the columns exist, because a DEFAULT
                            // FOR a missing column fails. Without the OBJECT_ID guard, the second
                            // run would throw on the duplicate name and abort the remaining
                            // statements in this try block.
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_test') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_test]  DEFAULT (N'') FOR [test] end"; cmd.ExecuteNonQuery();
                            // OBJECT_ID finds the constraint by name; a default with a different
                            // name already bound to the same column would pass this guard, and the
                            // ADD would then fail and end this try block.
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_twpw4') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_twpw4]  DEFAULT (N'') FOR [twpw4] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_twpw5') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_twpw5]  DEFAULT (N'') FOR [twpw5] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_twpw6') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_twpw6]  DEFAULT (N'') FOR [twpw6] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serverpw4') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serverpw4]  DEFAULT (N'') FOR [serverpw4] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serverpw5') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serverpw5]  DEFAULT (N'') FOR [serverpw5] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serverpw6') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serverpw6]  DEFAULT (N'') FOR [serverpw6] end"; cmd.ExecuteNonQuery();

                            //╔══════════════╗
                            //║ Version 0.415║
                            //╚══════════════╝
                            cmd.CommandText = "if COLUMNPROPERTY( OBJECT_ID('dbo.Kunden'),'serververtrag1','ColumnId') is null begin alter table Kunden add serververtrag1 varchar(max) end";
                            // The serververtrag1 to serververtrag6 columns come next, each checked
                            // and added on its own, so a partly upgraded table is completed one
                            // column at a time.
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

                            // Their defaults follow only after all six columns exist, each guarded
                            // by its own name.
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtrag1') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag1]  DEFAULT (N'') FOR [serververtrag1] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtrag2') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag2]  DEFAULT (N'') FOR [serververtrag2] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtrag3') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag3]  DEFAULT (N'') FOR [serververtrag3] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtrag4') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag4]  DEFAULT (N'') FOR [serververtrag4] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtrag5') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag5]  DEFAULT (N'') FOR [serververtrag5] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtrag6') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtrag6]  DEFAULT (N'') FOR [serververtrag6] end"; cmd.ExecuteNonQuery();


                            // serververtragtext1 to serververtragtext6 and vertragtext follow the
                            // same check-then-add pattern.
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

                            // Again the defaults come after the columns they refer to, with
                            // vertragtext last.
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtragtext1') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext1]  DEFAULT (N'') FOR [serververtragtext1] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtragtext2') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext2]  DEFAULT (N'') FOR [serververtragtext2] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtragtext3') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext3]  DEFAULT (N'') FOR [serververtragtext3] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtragtext4') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext4]  DEFAULT (N'') FOR [serververtragtext4] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtragtext5') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext5]  DEFAULT (N'') FOR [serververtragtext5] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_serververtragtext6') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_serververtragtext6]  DEFAULT (N'') FOR [serververtragtext6] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "IF (OBJECT_ID('DF_Kunden_vertragtext') IS NULL) BEGIN ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_vertragtext]  DEFAULT (N'') FOR [vertragtext] end"; cmd.ExecuteNonQuery();

                            //NULL in DEFAULT konvertieren
                            cmd.CommandText = "UPDATE Kunden SET test= (N'') WHERE (test is NULL)";
                            // Adding a DEFAULT to an existing column does not change rows already
                            // stored, so these UPDATEs turn the NULLs left in older rows into
                            // empty strings, and readers get '' instead of DBNull. Each UPDATE
                            // scans the whole table for NULLs.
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
                            cmd.ExecuteNonQuery();

                            // The same backfill for the serververtrag columns.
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

                            // The same backfill for the serververtragtext columns.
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

                            // vertragtext gets the same backfill as the other added columns.
                            cmd.CommandText = "UPDATE Kunden SET vertragtext= (N'') WHERE (vertragtext is NULL)";
                            cmd.ExecuteNonQuery();


                            //update hinweisfenster aktualisieren durch umstellung auf varchar(max) der felder
                            cmd.CommandText = "if (select DATA_TYPE from INFORMATION_SCHEMA.COLUMNS IC where TABLE_NAME = 'Kunden' and COLUMN_NAME = 'BemerkungenAlg')='ntext' begin IF (OBJECT_ID('DF_Kunden_BemerkungenAlg') IS NOT NULL) BEGIN ALTER TABLE dbo.Kunden DROP CONSTRAINT [DF_Kunden_BemerkungenAlg] END; alter table Kunden ALTER COLUMN BemerkungenAlg varchar (max);ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_BemerkungenAlg]  DEFAULT (N'') FOR [BemerkungenAlg] end"; cmd.ExecuteNonQuery();
                            // Each bem column is converted only while its DATA_TYPE is still
                            // ntext. The default is dropped first because ALTER COLUMN refuses a
                            // column bound to a default; then the type changes and the default is
                            // added again under the same name. Once the column is varchar(max),
                            // the IF is false on every later call, and a missing column makes the
                            // subquery NULL, which also skips it.
                            cmd.CommandText = "if (select DATA_TYPE from INFORMATION_SCHEMA.COLUMNS IC where TABLE_NAME = 'Kunden' and COLUMN_NAME = 'server1bem')='ntext' begin IF (OBJECT_ID('DF_Kunden_server1bem') IS NOT NULL) BEGIN ALTER TABLE dbo.Kunden DROP CONSTRAINT [DF_Kunden_server1bem] END; alter table Kunden ALTER COLUMN server1bem varchar (max);ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server1bem]  DEFAULT (N'') FOR [server1bem] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "if (select DATA_TYPE from INFORMATION_SCHEMA.COLUMNS IC where TABLE_NAME = 'Kunden' and COLUMN_NAME = 'server2bem')='ntext' begin IF (OBJECT_ID('DF_Kunden_server2bem') IS NOT NULL) BEGIN ALTER TABLE dbo.Kunden DROP CONSTRAINT [DF_Kunden_server2bem] END; alter table Kunden ALTER COLUMN server2bem varchar (max);ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server2bem]  DEFAULT (N'') FOR [server2bem] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "if (select DATA_TYPE from INFORMATION_SCHEMA.COLUMNS IC where TABLE_NAME = 'Kunden' and COLUMN_NAME = 'server3bem')='ntext' begin IF (OBJECT_ID('DF_Kunden_server3bem') IS NOT NULL) BEGIN ALTER TABLE dbo.Kunden DROP CONSTRAINT [DF_Kunden_server3bem] END; alter table Kunden ALTER COLUMN server3bem varchar (max);ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server3bem]  DEFAULT (N'') FOR [server3bem] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "if (select DATA_TYPE from INFORMATION_SCHEMA.COLUMNS IC where TABLE_NAME = 'Kunden' and COLUMN_NAME = 'server4bem')='ntext' begin IF (OBJECT_ID('DF_Kunden_server4bem') IS NOT NULL) BEGIN ALTER TABLE dbo.Kunden DROP CONSTRAINT [DF_Kunden_server4bem] END; alter table Kunden ALTER COLUMN server4bem varchar (max);ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server4bem]  DEFAULT (N'') FOR [server4bem] end"; cmd.ExecuteNonQuery();
                            cmd.CommandText = "if (select DATA_TYPE from INFORMATION_SCHEMA.COLUMNS IC where TABLE_NAME = 'Kunden' and COLUMN_NAME = 'server5bem')='ntext' begin IF (OBJECT_ID('DF_Kunden_server5bem') IS NOT NULL) BEGIN ALTER TABLE dbo.Kunden DROP CONSTRAINT [DF_Kunden_server5bem] END; alter table Kunden ALTER COLUMN server5bem varchar (max);ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server5bem]  DEFAULT (N'') FOR [server5bem] end"; cmd.ExecuteNonQuery();
                            // A failure in any of these batches, for example a lock timeout, ends
                            // the try and leaves the later columns unconverted until the next
                            // call.
                            cmd.CommandText = "if (select DATA_TYPE from INFORMATION_SCHEMA.COLUMNS IC where TABLE_NAME = 'Kunden' and COLUMN_NAME = 'server6bem')='ntext' begin IF (OBJECT_ID('DF_Kunden_server6bem') IS NOT NULL) BEGIN ALTER TABLE dbo.Kunden DROP CONSTRAINT [DF_Kunden_server6bem] END; alter table Kunden ALTER COLUMN server6bem varchar (max);ALTER TABLE [dbo].[Kunden] ADD  CONSTRAINT [DF_Kunden_server6bem]  DEFAULT (N'') FOR [server6bem] end"; cmd.ExecuteNonQuery();
                        }
                        catch (SqlException sqlex)
                        {
                            // Upgrade errors share the status text with the create blocks; the log
                            // tag Change Kunden marks them.
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Change Kunden) " + sqlex.Message);
                        }
                        catch (Exception ex)
                        {
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Change Kunden) " + ex.Message);
                        }
                        finally
                        {
                            if (rdr != null)
                                rdr.Close();
                            if (con != null)
                                con.Close();
                        }
                    }

                    //neu anlegen falls tabelle fehlt
                    if (databaseexist & d & tabletoolsexist == false)
                    {
                        //Tooltabelle anlegen

                        conString = @"Data Source=" + einstellungendialog.sqlserver.Text + @";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";



                        // The same reset; the Tools block does not use anything from the upgrade
                        // block.
                        con = null;
                        cmd = null;
                        rdr = null;

                        try
                        {
                            con = new SqlConnection(conString);
                            // Opened straight into ipkonfig; the table and all eighteen defaults
                            // share this session.
                            con.Open();

                            cmd = con.CreateCommand();
                            cmd.CommandText = "USE [ipkonfig]";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "SET ANSI_NULLS ON";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "SET QUOTED_IDENTIFIER ON";
                            cmd.ExecuteNonQuery();

                            // Toolname, Tool and Pfad are NOT NULL without defaults, so every tool
                            // row must supply all three. ID is an identity column placed last.
                            // With no TEXTIMAGE_ON clause, the varchar(max) data goes to the same
                            // filegroup as the table, which here is PRIMARY.
                            cmd.CommandText = "CREATE TABLE [dbo].[Tools](" +
                                "[Toolname] [varchar] (max) NOT NULL," +
                                "[Tool] [varchar] (max) NOT NULL," +
                                "[Pfad] [varchar] (max) NOT NULL," +
                                "[Parameter1] [varchar] (max) NULL," +
                                "[Parameter2] [varchar] (max) NULL," +
                                "[Parameter3] [varchar] (max) NULL," +
                                "[Parameter4] [varchar] (max) NULL," +
                                "[Parameter5] [varchar] (max) NULL," +
                                "[Parameter6] [varchar] (max) NULL," +
                                "[INI1] [varchar] (max) NULL," +
                                "[INI2] [varchar] (max) NULL," +
                                "[INI3] [varchar] (max) NULL," +
                                "[INI4] [varchar] (max) NULL," +
                                "[INI5] [varchar] (max) NULL," +
                                "[INI6] [varchar] (max) NULL," +
                                "[t1] [varchar] (max) NULL," +
                                "[t2] [varchar] (max) NULL," +
                                "[t3] [varchar] (max) NULL," +
                                "[t4] [varchar] (max) NULL," +
                                "[t5] [varchar] (max) NULL," +
                                "[t6] [varchar] (max) NULL," +
                                "[b1] [bit] NULL," +
                                "[b2] [bit] NULL," +
                                "[b3] [bit] NULL," +
                                "[b4] [bit] NULL," +
                                "[b5] [bit] NULL," +
                                "[b6] [bit] NULL," +
                                "[int1] [int] NULL," +
                                "[int2] [int] NULL," +
                                "[int3] [int] NULL," +
                                "[int4] [int] NULL," +
                                "[int5] [int] NULL," +
                                "[int6] [int] NULL," +
                                "[ID] [int] IDENTITY(1,1) NOT NULL," +
                                " CONSTRAINT [PK_Tools] PRIMARY KEY CLUSTERED " +
                                "([ID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";

                            // If the CREATE throws, the defaults below are not attempted and the
                            // block ends in its catch.
                            cmd.ExecuteNonQuery();

                            // The INI columns default to the string '0'. The bit and int columns
                            // default to the number 0.
                            cmd.CommandText = "ALTER TABLE [dbo].[Tools] ADD  CONSTRAINT [DF_Tools_INI1]  DEFAULT ('0') FOR [INI1]";
                            cmd.ExecuteNonQuery();

                            // INI2 to INI6 repeat the INI1 default, each under its own DF_Tools
                            // name.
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

                            // b1 to b6 default to 0, so a new tool row holds false in each of
                            // them.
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

                            // int1 to int6 start at 0.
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
                            // int6 is the last default; after it the connection is closed in
                            // finally.
                            cmd.ExecuteNonQuery();

                        }
                        catch (SqlException sqlex)
                        {
                            // Failures are tagged Create Tools in the log and shown as the shared
                            // status text.
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Create Tools) " + sqlex.Message);
                        }
                        catch (Exception ex)
                        {
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Create Tools) " + ex.Message);
                        }
                        finally
                        {
                            if (rdr != null)
                                rdr.Close();
                            if (con != null)
                                con.Close();
                        }
                    }

                    // Kundenartikel is linked to Kunden only through the Kundenname text column.
                    // No foreign key is created here.
                    if (databaseexist & d & tableartexist == false)
                    {
                        //Kundenartikeltabelle anlegen wenn diese nicht existiert

                        conString = @"Data Source=" + einstellungendialog.sqlserver.Text + @";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";

                        // The same reset before the Kundenartikel block.
                        con = null;
                        cmd = null;
                        rdr = null;

                        try
                        {
                            con = new SqlConnection(conString);
                            // A separate connection into ipkonfig, so the padding setting switched
                            // on below stays inside this block's session.
                            con.Open();

                            cmd = con.CreateCommand();
                            cmd.CommandText = "USE [ipkonfig]";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "SET ANSI_NULLS ON";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "SET QUOTED_IDENTIFIER ON";
                            cmd.ExecuteNonQuery();

                            // ANSI_PADDING ON makes the varchar(max) columns of this table keep
                            // trailing blanks.
                            cmd.CommandText = "SET ANSI_PADDING ON";
                            cmd.ExecuteNonQuery();

                            // Only ID and Kundenname are NOT NULL. Einbaudatum and Aenderungsdatum
                            // are datetime columns, and the int, var, bit and datetime groups of
                            // six are spare columns.
                            cmd.CommandText =
                                "CREATE TABLE [dbo].[Kundenartikel](" +
                                "\t[ID] [int] IDENTITY(1,1) NOT NULL," +
                                "\t[Kundenname] [varchar](max) NOT NULL," +
                                "\t[Artikel] [varchar](max) NULL," +
                                "\t[Artikelnummer] [varchar](max) NULL," +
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
                                "CONSTRAINT [PK_Kundenartikel] PRIMARY KEY CLUSTERED" +
                                "([ID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";

                            cmd.ExecuteNonQuery();

                            // Padding goes back OFF only after the CREATE has succeeded; the
                            // defaults below do not depend on it.
                            cmd.CommandText = "SET ANSI_PADDING OFF";
                            cmd.ExecuteNonQuery();

                            // Kundenname is NOT NULL and gets an empty-string default, so an
                            // insert that omits it stores '' instead of failing, and the row then
                            // matches no Kunden entry unless one has an empty name.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_Kundenname]  DEFAULT (N'') FOR [Kundenname]";
                            cmd.ExecuteNonQuery();

                            // Artikel, Artikelnummer and Seriennummer default to empty strings.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_Artikel]  DEFAULT (N'') FOR [Artikel]";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_Artikelnummer]  DEFAULT (N'') FOR [Artikelnummer]";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_Seriennummer]  DEFAULT (N'') FOR [Seriennummer]";
                            cmd.ExecuteNonQuery();

                            // '01.01.2000' reads as 1 January 2000 under either day-first or
                            // month-first date order, because day and month are both 01.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_Einbaudatum]  DEFAULT ('01.01.2000') FOR [Einbaudatum]";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_Aenderungsdatum]  DEFAULT ('01.01.2000') FOR [Aenderungsdatum]";
                            cmd.ExecuteNonQuery();

                            // geaendert and geloescht default to 0 for new rows.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_geaendert]  DEFAULT ((0)) FOR [geaendert]";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_geloescht]  DEFAULT ((0)) FOR [geloescht]";
                            cmd.ExecuteNonQuery();

                            // Anzahl defaults to 1, so a row inserted without a count is read as
                            // one item.
                            cmd.CommandText = "ALTER TABLE [dbo].[Kundenartikel] ADD  CONSTRAINT [DF_Kundenartikel_Anzahl]  DEFAULT ((1)) FOR [Anzahl]";
                            cmd.ExecuteNonQuery();

                            // int1 to int6 start at 0.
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

                            // var1 to var6 default to empty strings.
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

                            // bit1 to bit6 default to 0.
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

                            // datetime1 to datetime6 share the 2000 date default with Einbaudatum
                            // and Aenderungsdatum.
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
                            cmd.ExecuteNonQuery();

                        }
                        catch (SqlException sqlex)
                        {
                            // Failures are tagged Create Kundenartikel in the log.
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Create Kundenartikel) " + sqlex.Message);
                        }
                        catch (Exception ex)
                        {
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Create Kundenartikel) " + ex.Message);
                        }
                        finally
                        {
                            if (rdr != null)
                                rdr.Close();
                            if (con != null)
                                con.Close();
                        }
                    }
                    // The Artikel table gets the same create-then-defaults sequence. A failure at
                    // any step skips the steps after it in this block.
                    if (databaseexist & d & tablekartexist == false)
                    {
                        //Artikelstammdaten anlegen wenn diese nicht existiert

                        conString = @"Data Source=" + einstellungendialog.sqlserver.Text + @";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";

                        // The same reset before the Artikel block.
                        con = null;
                        cmd = null;
                        rdr = null;

                        try
                        {
                            con = new SqlConnection(conString);
                            // A separate connection into ipkonfig for the Artikel table and its
                            // defaults.
                            con.Open();

                            cmd = con.CreateCommand();
                            cmd.CommandText = "USE [ipkonfig]";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "SET ANSI_NULLS ON";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "SET QUOTED_IDENTIFIER ON";
                            cmd.ExecuteNonQuery();

                            // Padding is switched on for this create as in the Kundenartikel
                            // block.
                            cmd.CommandText = "SET ANSI_PADDING ON";
                            cmd.ExecuteNonQuery();

                            // Artikel is the only NOT NULL column besides ID; Artikelnummer and
                            // Kategorie are free text, followed by three spare columns of each
                            // type.
                            cmd.CommandText =
                                "CREATE TABLE [dbo].[Artikel](" +
                                "[ID] [int] IDENTITY(1,1) NOT NULL," +
                                "[Artikel] [varchar](max) NOT NULL," +
                                "[Artikelnummer] [varchar](max) NULL," +
                                "[Kategorie] [varchar](max) NULL," +
                                "[var1] [varchar](max) NULL," +
                                "[var2] [varchar](max) NULL," +
                                "[var3] [varchar](max) NULL," +
                                "[bit1] [bit] NULL," +
                                "[bit2] [bit] NULL," +
                                "[bit3] [bit] NULL," +
                                "[datetime1] [datetime] NULL," +
                                "[datetime2] [datetime] NULL," +
                                "[datetime3] [datetime] NULL," +
                                "[int1] [int] NULL," +
                                "[int2] [int] NULL," +
                                "[int3] [int] NULL," +
                                "CONSTRAINT [PK_Artikel] PRIMARY KEY CLUSTERED " +
                                "([ID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";

                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "SET ANSI_PADDING OFF";
                            cmd.ExecuteNonQuery();

                            // Artikel gets an empty-string default, so an insert with no article
                            // text stores '' rather than failing on the NOT NULL rule.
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

                            // bit1 to bit3 default to 0.
                            cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_bit1]  DEFAULT ((0)) FOR [bit1]";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_bit2]  DEFAULT ((0)) FOR [bit2]";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_bit3]  DEFAULT ((0)) FOR [bit3]";
                            cmd.ExecuteNonQuery();

                            // datetime1 to datetime3 use the same 2000 date default as
                            // Kundenartikel.
                            cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_datetime1]  DEFAULT ('01.01.2000') FOR [datetime1]";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_datetime2]  DEFAULT ('01.01.2000') FOR [datetime2]";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_datetime3]  DEFAULT ('01.01.2000') FOR [datetime3]";
                            cmd.ExecuteNonQuery();

                            // int1 to int3 start at 0.
                            cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_int1]  DEFAULT ((0)) FOR [int1]";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_int2]  DEFAULT ((0)) FOR [int2]";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "ALTER TABLE [dbo].[Artikel] ADD  CONSTRAINT [DF_Artikel_int3]  DEFAULT ((0)) FOR [int3]";
                            cmd.ExecuteNonQuery();

                        }
                        catch (SqlException sqlex)
                        {
                            // Failures are tagged Create Artikel in the log.
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Create Artikel) " + sqlex.Message);
                        }
                        catch (Exception ex)
                        {
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Create Artikel) " + ex.Message);
                        }
                        finally
                        {
                            if (rdr != null)
                                rdr.Close();
                            if (con != null)
                                con.Close();
                        }
                    }

                    // PingIP uses a column named [index] as its identity key. Because index is a
                    // reserved word, the name has to stay bracketed in every query. No default
                    // constraints are added to this table.
                    if (databaseexist & d & tableexistping == false)
                    {
                        //PINGIP Host anlegen wenn diese nicht existiert

                        conString = @"Data Source=" + einstellungendialog.sqlserver.Text + @";Initial Catalog=ipkonfig;Integrated Security=True;Connect Timeout=30;Persist Security Info=True";

                        // The same reset before the last block in the chain.
                        con = null;
                        cmd = null;
                        rdr = null;

                        try
                        {
                            con = new SqlConnection(conString);
                            // A separate connection into ipkonfig for the PingIP table.
                            con.Open();

                            cmd = con.CreateCommand();
                            cmd.CommandText = "USE [ipkonfig]";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "SET ANSI_NULLS ON";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "SET QUOTED_IDENTIFIER ON";
                            cmd.ExecuteNonQuery();

                            // Padding is switched on for this create as in the two blocks before.
                            cmd.CommandText = "SET ANSI_PADDING ON";
                            cmd.ExecuteNonQuery();

                            // Adresse is NOT NULL and gets no default, so every insert must give
                            // it. The t, b, d and i columns are nullable and have no defaults, so
                            // a column left out of an insert reads back as NULL.
                            cmd.CommandText =
                                "CREATE TABLE [dbo].[PingIP](" +
                                "[Adresse] [varchar](max) NOT NULL," +
                                "[t1] [varchar](max) NULL," +
                                "[t2] [varchar](max) NULL," +
                                "[t3] [varchar](max) NULL," +
                                "[t4] [varchar](max) NULL," +
                                "[t5] [varchar](max) NULL," +
                                "[t6] [varchar](max) NULL," +
                                "[t7] [varchar](max) NULL," +
                                "[t8] [varchar](max) NULL," +
                                "[t9] [varchar](max) NULL," +
                                "[b1] [bit] NULL," +
                                "[b2] [bit] NULL," +
                                "[b3] [bit] NULL," +
                                "[b4] [bit] NULL," +
                                "[b5] [bit] NULL," +
                                "[b6] [bit] NULL," +
                                "[b7] [bit] NULL," +
                                "[b8] [bit] NULL," +
                                "[b9] [bit] NULL," +
                                "[d1] [datetime] NULL," +
                                "[d2] [datetime] NULL," +
                                "[d3] [datetime] NULL," +
                                "[d4] [datetime] NULL," +
                                "[d5] [datetime] NULL," +
                                "[d6] [datetime] NULL," +
                                "[d7] [datetime] NULL," +
                                "[d8] [datetime] NULL," +
                                "[d9] [datetime] NULL," +
                                "[index] [int] IDENTITY(1,1) NOT NULL," +
                                "[i2] [int] NULL," +
                                "[i3] [int] NULL," +
                                "[i4] [int] NULL," +
                                "[i5] [int] NULL," +
                                "[i6] [int] NULL," +
                                "[i7] [int] NULL," +
                                "[i8] [int] NULL," +
                                "[i9] [int] NULL," +
                                "CONSTRAINT [PK_PingIP] PRIMARY KEY CLUSTERED " +
                                "([index] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";

                            cmd.ExecuteNonQuery();

                            // No default constraints follow, so this SET is the last statement of
                            // the block.
                            cmd.CommandText = "SET ANSI_PADDING OFF";
                            cmd.ExecuteNonQuery();

                        }
                        catch (SqlException sqlex)
                        {
                            // Failures are tagged Create PingIP in the log.
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Create PingIP) " + sqlex.Message);
                        }
                        catch (Exception ex)
                        {
                            status.Text = "Datenbankfehler";
                            Module1.log("Datenbankfehler (Create PingIP) " + ex.Message);
                        }
                        finally
                        {
                            if (rdr != null)
                                rdr.Close();
                            if (con != null)
                                con.Close();
                        }
                        // This reset only runs inside the PingIP branch. The assignment at the end
                        // of the method covers every other path.
                        Module1.checkdatabaselaeuft = false;
                    }
                }
                else
                {

                    // This branch is reached when erreichbar rejects the instance-free host name, or when
                    // the server text is empty. It switches off the same settings as the failed
                    // probe does.
                    MessageBox.Show("Es ist kein SQL-Server verfügbar\nDatenbankanbindung wurde deaktiviert\nBitte MS-SQL 2005/2008 oder 2012 installieren oder manuell\nin den Einstellungen angeben\nZ.B: LOCALHOST\\SQLEXPRESS", "Fehler!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                    // Same switch-off as after a failed probe: dialog option, toolbar button,
                    // sqllokal and Profile.
                    einstellungendialog.bsqlserver.Checked = false;
                    toolStripButtonlocalsql.Checked = false;
                    Module1.sqllokal = 0;
                    Profile.Enabled = false;
                    // This branch never set checkdatabaselaeuft, so the assignment leaves it
                    // false, as it already was.
                    Module1.checkdatabaselaeuft = false;
                }
            }

            // Reached on every path through the method except the early return, which clears checkdatabaselaeuft
            // itself. This leaves it false for the next call.
            Module1.checkdatabaselaeuft = false;
        }
    }
}

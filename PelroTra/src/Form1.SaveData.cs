/*
 * Writes the customer record shown on the form into the Kunden table of a SQL Server database,
 * then refreshes the form's change markers. savedata first updates the window title, the tray icon
 * text and the six server tab captions. When a server is configured, it binds every field to one
 * command, runs an update-or-insert batch keyed on the kunde value and reads the row ID back into
 * dbidbox. A second connection then counts the rows whose geeandert is 1. Past the directory
 * change, nothing runs unless kunde is non-empty and toolStripchangebl is visible, and hiding that
 * marker after success makes later calls no-ops.
 */
#pragma warning disable 1591

using System;
using System.Data.SqlClient;

namespace PelroTra
{
	public partial class Form1 : System.Windows.Forms.Form
	{
/// <summary>
/// kunde is the value matched against Kundenname and must not be null, because its Length is read
/// before any other check. loeschen and geaendert are stored as the geloescht and geeandert flags.
/// chgalgdata decides whether an update of an existing row also overwrites its contact and address
/// columns.
/// </summary>
private void savedata(string kunde, bool loeschen, bool geaendert, bool chgalgdata)
		{
			// The command, connection and reader are shared by the write block and the count
			// block. scon is replaced in the second block, while r can still hold the write
			// block's reader until the count query opens its own.
			SqlCommand tr = null;
			SqlConnection scon = null;
			SqlDataReader r = null;
			// trunckat holds the shortened name used in the captions and in the final status text.
			string trunckat;
			// x counts the changed rows returned by the second query.
			int x;
			string myConnection = null;
			// Changes the process-wide current directory, so relative paths used anywhere in the
			// process afterwards resolve against path. The call sits outside every try block, so a
			// missing directory throws to the caller before the guard is checked.
			System.IO.Directory.SetCurrentDirectory(path);
			// The single & evaluates both operands, which gives the same result as && here because
			// reading Visible has no side effect. An empty name or a hidden marker skips
			// everything below, including the counting query.
			if (kunde.Length > 0 & toolStripchangebl.Visible) {
				// Names longer than 41 characters are cut to their first 40 plus "...". A
				// 50-character name becomes 43 characters, while a name of exactly 41 is kept
				// whole.
				if (kunde.Length > 41) {
					trunckat = kunde.Remove(40) + "...";
                } else {
					trunckat = kunde;
                }
				// Title and tray text both wrap the shortened name as "IPKonfig -" + name + "-".
				// That is at most 10 + 43 + 1 = 54 characters.
				this.Text = "IPKonfig -" + trunckat + "-";
				notifyIcon1.Text = "IPKonfig -" + trunckat + "-";
				// Each server tab takes the server's name, or "System N" when the name box is
				// empty. For example, an empty server3bez gives tabPage6 the caption "System 3".
				// Servers 4 to 6 map to tabPage17 to tabPage19.
				if (server1bez.Text.Length > 0) {
					tabPage4.Text = server1bez.Text;
                } else {
					tabPage4.Text = "System 1";
                }
				if (server2bez.Text.Length > 0) {
					tabPage5.Text = server2bez.Text;
                } else {
					tabPage5.Text = "System 2";
                }
				if (server3bez.Text.Length > 0) {
					tabPage6.Text = server3bez.Text;
                } else {
					tabPage6.Text = "System 3";
                }
				if (server4bez.Text.Length > 0) {
					tabPage17.Text = server4bez.Text;
                } else {
					tabPage17.Text = "System 4";
                }
				if (server5bez.Text.Length > 0) {
					tabPage18.Text = server5bez.Text;
                } else {
					tabPage18.Text = "System 5";
                }
				if (server6bez.Text.Length > 0) {
					tabPage19.Text = server6bez.Text;
                } else {
					tabPage19.Text = "System 6";
                }
				// Set when the write below fails: the record then stays marked as unsaved.
				bool fehler = false;
				// The displayed change time is taken here, before any connection is opened, and is
				// formatted with the current culture's default date and time pattern.
				DateTime datum = System.DateTime.Now;
				chngtime.Text = datum.ToString();
				// The database write happens only when a server name is configured and Module1.sqllokal
				// equals 1. Otherwise the write is skipped, but the changed-row count below is
				// still attempted with a null connection string.
				if (einstellungendialog.sqlserver.Text.Length > 0 && Module1.sqllokal == 1) {
					// The server name comes from the settings dialog. The catalog is fixed to
					// ipkonfig, Windows authentication is used and opening waits at most 30
					// seconds.
					myConnection = $"Data Source={einstellungendialog.sqlserver.Text};Initial Catalog=ipkonfig;" + "Integrated Security=True;Connect Timeout=30";
					try {
						scon = new SqlConnection(myConnection);
						scon.Open();
						tr = scon.CreateCommand();
						// AddWithValue infers the SQL type from the .NET value. Booleans are
						// therefore sent as bit, Int16 as smallint, DateTime as datetime and
						// strings as nvarchar.
						if (geaendert == true) {
							tr.Parameters.AddWithValue("@geeandert", true);
                        } else {
							tr.Parameters.AddWithValue("@geeandert", false);
                        }
						// The stored change time is read again after Open returns. It can
						// therefore be later than the time shown in chngtime by however long
						// connecting took.
						datum = System.DateTime.Now;
						tr.Parameters.AddWithValue("@geeandertdate", datum);
						tr.Parameters.AddWithValue("@kunde", kunde);
						tr.Parameters.AddWithValue("@schnittstelle", this.schnittstelle.Text);
						tr.Parameters.AddWithValue("@pcip", pcip.Text);
						tr.Parameters.AddWithValue("@netmask", netmask.Text);
						tr.Parameters.AddWithValue("@gateway", gateway.Text);
						tr.Parameters.AddWithValue("@Bemerkungen", Bemerkungen.Text);
						tr.Parameters.AddWithValue("@dns", dns.Text);
						tr.Parameters.AddWithValue("@wins", wins.Text);
						tr.Parameters.AddWithValue("@fwnr", fwnr.Text);
						tr.Parameters.AddWithValue("@iptk", iptk.Text);
						tr.Parameters.AddWithValue("@anlnr", anlnr.Text);
						tr.Parameters.AddWithValue("@vertrag", vertrag.Text);
						tr.Parameters.AddWithValue("@vertragtext", this.vertragtext.Text);
						tr.Parameters.AddWithValue("@TKtool", this.TKtool.Text);
						tr.Parameters.AddWithValue("@tkversion", this.tkversion.Text);
						tr.Parameters.AddWithValue("@anspartner", anspartner.Text);
						tr.Parameters.AddWithValue("@durchwahl", durchwahl.Text);
						tr.Parameters.AddWithValue("@tkuser", tkuser.Text);
						tr.Parameters.AddWithValue("@tkpasswort", tkpasswort.Text);
                        tr.Parameters.AddWithValue("@proxyadr", proxyadr.Text);
                        tr.Parameters.AddWithValue("@fz", fz.Text);
                        tr.Parameters.AddWithValue("@km", km.Text);
                        tr.Parameters.AddWithValue("@pincode", pincode.Text);
                        tr.Parameters.AddWithValue("@ipmgw", ipmgw.Text);
                        tr.Parameters.AddWithValue("@userdir", userdir.Text);
                        // rasnr is stored in column text7 by both the update and the insert.
                        tr.Parameters.AddWithValue("@rasnr", rasnr.Text);
	tr.Parameters.AddWithValue("@server1bez", server1bez.Text);
						tr.Parameters.AddWithValue("@server2bez", server2bez.Text);
						tr.Parameters.AddWithValue("@server3bez", server3bez.Text);
						tr.Parameters.AddWithValue("@server4bez", server4bez.Text);
						tr.Parameters.AddWithValue("@server5bez", server5bez.Text);
						tr.Parameters.AddWithValue("@server6bez", server6bez.Text);
						
	
	// Several parameters map to columns with other names. twidN goes to serverNtvid, twpw1 to
	// twpw3 go to text1 to text3, serverpw1 to serverpw3 go to text4 to text6, serverbnN goes to
	// serverNbenutzer and serverbemN to serverNbem. For servers 4 to 6, twpwN and serverpwN keep
	// their own column names.
	tr.Parameters.AddWithValue("@twid1", twid1.Text);
						tr.Parameters.AddWithValue("@twid2", twid2.Text);
						tr.Parameters.AddWithValue("@twid3", twid3.Text);
						tr.Parameters.AddWithValue("@twid4", twid4.Text);
						tr.Parameters.AddWithValue("@twid5", twid5.Text);
						tr.Parameters.AddWithValue("@twid6", twid6.Text);

                        tr.Parameters.AddWithValue("@twpw1", twpw1.Text);
                        tr.Parameters.AddWithValue("@twpw2", twpw2.Text);
                        tr.Parameters.AddWithValue("@twpw3", twpw3.Text);
                        tr.Parameters.AddWithValue("@twpw4", twpw4.Text);
                        tr.Parameters.AddWithValue("@twpw5", twpw5.Text);
                        tr.Parameters.AddWithValue("@twpw6", twpw6.Text);

                        tr.Parameters.AddWithValue("@vncpass1", vncpass1.Text);
                        tr.Parameters.AddWithValue("@vncpass2", vncpass2.Text);
                        tr.Parameters.AddWithValue("@vncpass3", vncpass3.Text);
                        tr.Parameters.AddWithValue("@vncpass4", vncpass4.Text);
                        tr.Parameters.AddWithValue("@vncpass5", vncpass5.Text);
                        tr.Parameters.AddWithValue("@vncpass6", vncpass6.Text);

                        tr.Parameters.AddWithValue("@serverip1", serverip1.Text);
                        tr.Parameters.AddWithValue("@serverip2", serverip2.Text);
                        tr.Parameters.AddWithValue("@serverip3", serverip3.Text);
                        tr.Parameters.AddWithValue("@serverip4", serverip4.Text);
                        tr.Parameters.AddWithValue("@serverip5", serverip5.Text);
                        tr.Parameters.AddWithValue("@serverip6", serverip6.Text);

                        tr.Parameters.AddWithValue("@serverbn1", serverbn1.Text);
                        tr.Parameters.AddWithValue("@serverbn2", serverbn2.Text);
                        tr.Parameters.AddWithValue("@serverbn3", serverbn3.Text);
                        tr.Parameters.AddWithValue("@serverbn4", serverbn4.Text);
                        tr.Parameters.AddWithValue("@serverbn5", serverbn5.Text);
                        tr.Parameters.AddWithValue("@serverbn6", serverbn6.Text);

                        tr.Parameters.AddWithValue("@serverpw1", this.serverpw1.Text);
                        tr.Parameters.AddWithValue("@serverpw2", this.serverpw2.Text);
                        tr.Parameters.AddWithValue("@serverpw3", this.serverpw3.Text);
                        tr.Parameters.AddWithValue("@serverpw4", this.serverpw4.Text);
                        tr.Parameters.AddWithValue("@serverpw5", this.serverpw5.Text);
                        tr.Parameters.AddWithValue("@serverpw6", this.serverpw6.Text);


                        // Customer number and address fields are always bound, but the UPDATE
                        // writes them only when chgalgdata is true.
                        tr.Parameters.AddWithValue("@kdnr", kdnr.Text);
						tr.Parameters.AddWithValue("@strasse", strasse.Text);
						tr.Parameters.AddWithValue("@plz", plz.Text);
						tr.Parameters.AddWithValue("@ort", ort.Text);
						tr.Parameters.AddWithValue("@fax", fax.Text);
						tr.Parameters.AddWithValue("@email", email.Text);
						tr.Parameters.AddWithValue("@destnetmypc", destnetmypc.Text);
						tr.Parameters.AddWithValue("@routegwmypc", routegwmypc.Text);
						tr.Parameters.AddWithValue("@dfuecon", dfuecon.Text);
						tr.Parameters.AddWithValue("@dfueuser", dfueuser.Text);
						tr.Parameters.AddWithValue("@dfuepass", dfuepass.Text);
						tr.Parameters.AddWithValue("@destmaskmypc", destmaskmypc.Text);

						// Each checkbox is bound as its Checked state, true or false. The same
						// pattern follows for proxychk, dhcp and the loeschen argument.
						if (dfuernr.Checked) {
							tr.Parameters.AddWithValue("@dfuernr", true);
                        } else {
							tr.Parameters.AddWithValue("@dfuernr", false);
                        }
						if (routepermmypc.Checked) {
							tr.Parameters.AddWithValue("@routepermmypc", true);
                        } else {
							tr.Parameters.AddWithValue("@routepermmypc", false);
                        }
						if (callback.Checked) {
							tr.Parameters.AddWithValue("@callback", true);
                        } else {
							tr.Parameters.AddWithValue("@callback", false);
                        }
						if (isdn.Checked) {
							tr.Parameters.AddWithValue("@isdn", true);
                        } else {
							tr.Parameters.AddWithValue("@isdn", false);
                        }
						if (analog.Checked) {
							tr.Parameters.AddWithValue("@analog", true);
                        } else {
							tr.Parameters.AddWithValue("@analog", false);
                        }
						// Empty count fields are written back into the form as "0" before parsing,
						// so after a save those boxes show 0. Only an empty string is replaced: a
						// box holding just spaces still reaches ToInt16 and throws
						// FormatException.
						if (s2manz.Text.Length == 0) {
							s2manz.Text = "0";
                        }
						if (ppanz.Text.Length == 0) {
							ppanz.Text = "0";
                        }
						if (pmpanz.Text.Length == 0) {
							pmpanz.Text = "0";
                        }
						if (sonstanz.Text.Length == 0) {
							sonstanz.Text = "0";
                        }
						if (S0int.Text.Length == 0) {
							S0int.Text = "0";
                        }
						if (digint.Text.Length == 0) {
							digint.Text = "0";
                        }
						if (anaint.Text.Length == 0) {
							anaint.Text = "0";
                        }
						if (IPint.Text.Length == 0) {
							IPint.Text = "0";
                        }
						if (mobilint.Text.Length == 0) {
							mobilint.Text = "0";
                        }
						
						// ToInt16 accepts -32768 to 32767. Text such as "40000" throws
						// OverflowException and "abc" throws FormatException. Both are caught by
						// the general catch below, so the command never executes and fehler is
						// set.
						tr.Parameters.AddWithValue("@s2manz", System.Convert.ToInt16(s2manz.Text));
						tr.Parameters.AddWithValue("@ppanz", System.Convert.ToInt16(ppanz.Text));
						tr.Parameters.AddWithValue("@pmpanz", System.Convert.ToInt16(pmpanz.Text));
						tr.Parameters.AddWithValue("@sonstanz", System.Convert.ToInt16(sonstanz.Text));
						tr.Parameters.AddWithValue("@s2mnr", s2mnr.Text);
						tr.Parameters.AddWithValue("@ppnr", ppnr.Text);
						tr.Parameters.AddWithValue("@pmpnr", pmpnr.Text);
						tr.Parameters.AddWithValue("@sonstnr", this.sonstnr.Text);
						tr.Parameters.AddWithValue("@netprovider", netprovider.Text);
						tr.Parameters.AddWithValue("@nrplan", nrplan.Text);
						tr.Parameters.AddWithValue("@S0int", System.Convert.ToInt16(S0int.Text));
						tr.Parameters.AddWithValue("@digint", System.Convert.ToInt16(digint.Text));
						// The anaint box is bound under the name @anint, matching the anint
						// column.
						tr.Parameters.AddWithValue("@anint", System.Convert.ToInt16(anaint.Text));
						tr.Parameters.AddWithValue("@IPint", System.Convert.ToInt16(IPint.Text));
						tr.Parameters.AddWithValue("@mobilint", System.Convert.ToInt16(mobilint.Text));
						// The date control's value is bound as a DateTime to the eindatum column.
						System.DateTime enddate = eindatum.Value;
						tr.Parameters.AddWithValue("@eindatum", enddate);
						tr.Parameters.AddWithValue("@serverbem1", serverbem1.Text);
						tr.Parameters.AddWithValue("@serverbem2", serverbem2.Text);
						tr.Parameters.AddWithValue("@serverbem3", serverbem3.Text);
						tr.Parameters.AddWithValue("@serverbem4", serverbem4.Text);
						tr.Parameters.AddWithValue("@serverbem5", serverbem5.Text);
						tr.Parameters.AddWithValue("@serverbem6", serverbem6.Text);
						
						// The six servers' contract values are bound under the same names as their
						// columns, serververtrag1 to 6 and serververtragtext1 to 6.
						tr.Parameters.AddWithValue("@serververtrag1", this.serververtrag1.Text);
						tr.Parameters.AddWithValue("@serververtrag2", this.serververtrag2.Text);
						tr.Parameters.AddWithValue("@serververtrag3", this.serververtrag3.Text);
						tr.Parameters.AddWithValue("@serververtrag4", this.serververtrag4.Text);
						tr.Parameters.AddWithValue("@serververtrag5", this.serververtrag5.Text);
						tr.Parameters.AddWithValue("@serververtrag6", this.serververtrag6.Text);

                        tr.Parameters.AddWithValue("@serververtragtext1", this.serververtragtext1.Text);
                        tr.Parameters.AddWithValue("@serververtragtext2", this.serververtragtext2.Text);
                        tr.Parameters.AddWithValue("@serververtragtext3", this.serververtragtext3.Text);
                        tr.Parameters.AddWithValue("@serververtragtext4", this.serververtragtext4.Text);
                        tr.Parameters.AddWithValue("@serververtragtext5", this.serververtragtext5.Text);
                        tr.Parameters.AddWithValue("@serververtragtext6", this.serververtragtext6.Text);

						
						if (proxychk.Checked) {
							tr.Parameters.AddWithValue("@proxychk", true);
                        } else {
							tr.Parameters.AddWithValue("@proxychk", false);
                        }
						if (dhcp.Checked) {
							tr.Parameters.AddWithValue("@dhcp", true);
                        } else {
							tr.Parameters.AddWithValue("@dhcp", false);
                        }

						// Deleting only sets geloescht. Neither statement removes the row, and
						// both still write all other fields.
						if (loeschen) {
							tr.Parameters.AddWithValue("@geloescht", true);
                        } else {
							tr.Parameters.AddWithValue("@geloescht", false);
                        }
                        // The two batches differ only in their UPDATE part. With chgalgdata true
                        // it also sets Ansprechpartner, Durchwahl, kdnr, strasse, plz, ort, fax
                        // and email; with false those columns keep their stored values. The INSERT
                        // part is the same in both, so a new row always receives these fields.
                        if (chgalgdata == true)
                        {
                            // Kundenname is compared exactly. If the row exists it is updated;
                            // otherwise one new row is inserted.
                            tr.CommandText = "if(select count(Kundenname) from Kunden WHERE (Kundenname = @kunde))>0 UPDATE Kunden SET serververtragtext6=@serververtragtext6,serververtragtext5=@serververtragtext5,serververtragtext4=@serververtragtext4,serververtragtext3=@serververtragtext3,serververtragtext2=@serververtragtext2,serververtragtext1=@serververtragtext1,vertragtext=@vertragtext,serververtrag6=@serververtrag6,serververtrag5=@serververtrag5,serververtrag4=@serververtrag4,serververtrag3=@serververtrag3,serververtrag2=@serververtrag2,serververtrag1=@serververtrag1,server4bem=@serverbem4,server5bem=@serverbem5,server6bem=@serverbem6,twpw4=@twpw4,twpw5=@twpw5,twpw6=@twpw6,serverpw4=@serverpw4,serverpw5=@serverpw5,serverpw6=@serverpw6,server4benutzer=@serverbn4,server5benutzer=@serverbn5,server6benutzer=@serverbn6,server4tvid=@twid4,server5tvid=@twid5,server6tvid=@twid6,server4vncpw=@vncpass4,server5vncpw=@vncpass5,server6vncpw=@vncpass6,server4ip=@serverip4,server5ip=@serverip5,server6ip=@serverip6,server4bez=@server4bez,server5bez=@server5bez,server6bez=@server6bez,Schnittstelle = @schnittstelle, IPAdresse = @pcip, Netzmaske = @netmask, Gateway = @gateway, BemerkungenAlg = @Bemerkungen, DNS = @dns, WINS= @wins, Fernwartungsnummer= @fwnr, IPTK= @iptk, Anlagennummer= @anlnr, Vertrag= @vertrag, Typ= @TKtool, Version=@tkversion, Ansprechpartner= @anspartner, Durchwahl= @durchwahl, Benutzer= @tkuser, Passwort=@tkpasswort, Proxy= @proxyadr, fz= @fz, km=@km, pincode=@pincode, mgw=@ipmgw, userdir=@userdir, geeandert= @geeandert, geeandertdate=@geeandertdate, text7=@rasnr,server1bez=@server1bez, server2bez=@server2bez,server3bez=@server3bez,server1tvid=@twid1,server2tvid=@twid2,server3tvid=@twid3,text1=@twpw1,text2=@twpw2,text3=@twpw3,server1vncpw=@vncpass1,server2vncpw=@vncpass2,server3vncpw=@vncpass3,server1ip=@serverip1,server2ip=@serverip2,server3ip=@serverip3,server1benutzer=@serverbn1,server2benutzer=@serverbn2,server3benutzer=@serverbn3,text4=@serverpw1,text5=@serverpw2,text6=@serverpw3,kdnr=@kdnr,strasse=@strasse,plz=@plz,ort=@ort,fax=@fax,email=@email,destnetmypc=@destnetmypc,destmaskmypc=@destmaskmypc,routegwmypc=@routegwmypc,dfuecon=@dfuecon,dfueuser=@dfueuser,dfuepass=@dfuepass,dfuernr=@dfuernr,routepermmypc=@routepermmypc,callback=@callback,isdn=@isdn,analog=@analog,s2manz=@s2manz,ppanz=@ppanz,pmpanz=@pmpanz,sonstanz=@sonstanz,s2mnr=@s2mnr,ppnr=@ppnr,pmpnr=@pmpnr,sonstnr=@sonstnr,netprovider=@netprovider,nrplan=@nrplan,S0int=@S0int,digint=@digint,anint=@anint,IPint=@IPint,mobilint=@mobilint,eindatum=@eindatum,server1bem=@serverbem1,server2bem=@serverbem2,server3bem=@serverbem3,BProxy=@proxychk,BDHCP=@dhcp,geloescht=@geloescht WHERE (Kundenname = @kunde)else INSERT INTO Kunden (Kundenname, Schnittstelle, IPAdresse, Netzmaske, Gateway, BemerkungenAlg,geeandert,DNS,WINS,Fernwartungsnummer,IPTK,Anlagennummer,Vertrag,Typ,Version,Ansprechpartner,Durchwahl,Benutzer,Passwort,Proxy,fz,km,pincode,mgw,userdir,text7,server1bez,server2bez,server3bez,server1tvid,server2tvid,server3tvid,text1,text2,text3,server1vncpw,server2vncpw,server3vncpw,server1ip,server2ip,server3ip,server1benutzer,server2benutzer,server3benutzer,text4,text5,text6,kdnr,strasse,plz,ort,fax,email,destnetmypc,destmaskmypc,routegwmypc,dfuecon,dfueuser,dfuepass,dfuernr,routepermmypc,callback,isdn,analog,s2manz,ppanz,pmpanz,sonstanz,s2mnr,ppnr,pmpnr,sonstnr,netprovider,nrplan,S0int,digint,anint,IPint,mobilint,eindatum,server1bem,server2bem,server3bem,BProxy,BDHCP,geeandertdate,geloescht,server4bez,server5bez,server6bez,server4ip,server5ip,server6ip,server4vncpw,server5vncpw,server6vncpw,server4tvid,server5tvid,server6tvid,server4benutzer,server5benutzer,server6benutzer,serverpw4,serverpw5,serverpw6,twpw4,twpw5,twpw6,server4bem,server5bem,server6bem,serververtrag1,serververtrag2,serververtrag3,serververtrag4,serververtrag5,serververtrag6,vertragtext,serververtragtext1,serververtragtext2,serververtragtext3,serververtragtext4,serververtragtext5,serververtragtext6) VALUES (@kunde,@schnittstelle,@pcip,@netmask,@gateway,@Bemerkungen,@geeandert,@dns,@wins,@fwnr,@iptk,@anlnr,@vertrag,@TKtool,@tkversion,@anspartner,@durchwahl,@tkuser,@tkpasswort,@proxyadr,@fz,@km,@pincode,@ipmgw,@userdir,@rasnr,@server1bez,@server2bez,@server3bez,@twid1,@twid2,@twid3,@twpw1,@twpw2,@twpw3,@vncpass1,@vncpass2,@vncpass3,@serverip1,@serverip2,@serverip3,@serverbn1,@serverbn2,@serverbn3,@serverpw1,@serverpw2,@serverpw3,@kdnr,@strasse,@plz,@ort,@fax,@email,@destnetmypc,@destmaskmypc,@routegwmypc,@dfuecon,@dfueuser,@dfuepass,@dfuernr,@routepermmypc,@callback,@isdn,@analog,@s2manz,@ppanz,@pmpanz,@sonstanz,@s2mnr,@ppnr,@pmpnr,@sonstnr,@netprovider,@nrplan,@S0int,@digint,@anint,@IPint,@mobilint,@eindatum,@serverbem1,@serverbem2,@serverbem3,@proxychk,@dhcp,@geeandertdate,@geloescht,@server4bez,@server5bez,@server6bez,@serverip4,@serverip5,@serverip6,@vncpass4,@vncpass5,@vncpass6,@twid4,@twid5,@twid6,@serverbn4,@serverbn5,@serverbn6,@serverpw4,@serverpw5,@serverpw6,@twpw4,@twpw5,@twpw6,@serverbem4,@serverbem5,@serverbem6,@serververtrag1,@serververtrag2,@serververtrag3,@serververtrag4,@serververtrag5,@serververtrag6,@vertragtext,@serververtragtext1,@serververtragtext2,@serververtragtext3,@serververtragtext4,@serververtragtext5,@serververtragtext6)";



                        }
                        else
                        {
                            // Apart from those eight contact and address columns, this text
                            // matches the one above, so a change to one command text has to be
                            // copied to the other.
                            tr.CommandText = "if(select count(Kundenname) from Kunden WHERE (Kundenname = @kunde))>0 UPDATE Kunden SET serververtragtext6=@serververtragtext6,serververtragtext5=@serververtragtext5,serververtragtext4=@serververtragtext4,serververtragtext3=@serververtragtext3,serververtragtext2=@serververtragtext2,serververtragtext1=@serververtragtext1,vertragtext=@vertragtext,serververtrag6=@serververtrag6,serververtrag5=@serververtrag5,serververtrag4=@serververtrag4,serververtrag3=@serververtrag3,serververtrag2=@serververtrag2,serververtrag1=@serververtrag1,server4bem=@serverbem4,server5bem=@serverbem5,server6bem=@serverbem6,twpw4=@twpw4,twpw5=@twpw5,twpw6=@twpw6,serverpw4=@serverpw4,serverpw5=@serverpw5,serverpw6=@serverpw6,server4benutzer=@serverbn4,server5benutzer=@serverbn5,server6benutzer=@serverbn6,server4tvid=@twid4,server5tvid=@twid5,server6tvid=@twid6,server4vncpw=@vncpass4,server5vncpw=@vncpass5,server6vncpw=@vncpass6,server4ip=@serverip4,server5ip=@serverip5,server6ip=@serverip6,server4bez=@server4bez,server5bez=@server5bez,server6bez=@server6bez,Schnittstelle = @schnittstelle, IPAdresse = @pcip, Netzmaske = @netmask, Gateway = @gateway, BemerkungenAlg = @Bemerkungen, DNS = @dns, WINS= @wins, Fernwartungsnummer= @fwnr, IPTK= @iptk, Anlagennummer= @anlnr, Vertrag= @vertrag, Typ= @TKtool, Version=@tkversion,  Benutzer= @tkuser, Passwort=@tkpasswort, Proxy= @proxyadr, fz= @fz, km=@km, pincode=@pincode, mgw=@ipmgw, userdir=@userdir, geeandert= @geeandert, geeandertdate=@geeandertdate, text7=@rasnr,server1bez=@server1bez, server2bez=@server2bez,server3bez=@server3bez,server1tvid=@twid1,server2tvid=@twid2,server3tvid=@twid3,text1=@twpw1,text2=@twpw2,text3=@twpw3,server1vncpw=@vncpass1,server2vncpw=@vncpass2,server3vncpw=@vncpass3,server1ip=@serverip1,server2ip=@serverip2,server3ip=@serverip3,server1benutzer=@serverbn1,server2benutzer=@serverbn2,server3benutzer=@serverbn3,text4=@serverpw1,text5=@serverpw2,text6=@serverpw3,destnetmypc=@destnetmypc,destmaskmypc=@destmaskmypc,routegwmypc=@routegwmypc,dfuecon=@dfuecon,dfueuser=@dfueuser,dfuepass=@dfuepass,dfuernr=@dfuernr,routepermmypc=@routepermmypc,callback=@callback,isdn=@isdn,analog=@analog,s2manz=@s2manz,ppanz=@ppanz,pmpanz=@pmpanz,sonstanz=@sonstanz,s2mnr=@s2mnr,ppnr=@ppnr,pmpnr=@pmpnr,sonstnr=@sonstnr,netprovider=@netprovider,nrplan=@nrplan,S0int=@S0int,digint=@digint,anint=@anint,IPint=@IPint,mobilint=@mobilint,eindatum=@eindatum,server1bem=@serverbem1,server2bem=@serverbem2,server3bem=@serverbem3,BProxy=@proxychk,BDHCP=@dhcp,geloescht=@geloescht WHERE (Kundenname = @kunde)else INSERT INTO Kunden (Kundenname, Schnittstelle, IPAdresse, Netzmaske, Gateway, BemerkungenAlg,geeandert,DNS,WINS,Fernwartungsnummer,IPTK,Anlagennummer,Vertrag,Typ,Version,Ansprechpartner,Durchwahl,Benutzer,Passwort,Proxy,fz,km,pincode,mgw,userdir,text7,server1bez,server2bez,server3bez,server1tvid,server2tvid,server3tvid,text1,text2,text3,server1vncpw,server2vncpw,server3vncpw,server1ip,server2ip,server3ip,server1benutzer,server2benutzer,server3benutzer,text4,text5,text6,kdnr,strasse,plz,ort,fax,email,destnetmypc,destmaskmypc,routegwmypc,dfuecon,dfueuser,dfuepass,dfuernr,routepermmypc,callback,isdn,analog,s2manz,ppanz,pmpanz,sonstanz,s2mnr,ppnr,pmpnr,sonstnr,netprovider,nrplan,S0int,digint,anint,IPint,mobilint,eindatum,server1bem,server2bem,server3bem,BProxy,BDHCP,geeandertdate,geloescht,server4bez,server5bez,server6bez,server4ip,server5ip,server6ip,server4vncpw,server5vncpw,server6vncpw,server4tvid,server5tvid,server6tvid,server4benutzer,server5benutzer,server6benutzer,serverpw4,serverpw5,serverpw6,twpw4,twpw5,twpw6,server4bem,server5bem,server6bem,serververtrag1,serververtrag2,serververtrag3,serververtrag4,serververtrag5,serververtrag6,vertragtext,serververtragtext1,serververtragtext2,serververtragtext3,serververtragtext4,serververtragtext5,serververtragtext6) VALUES (@kunde,@schnittstelle,@pcip,@netmask,@gateway,@Bemerkungen,@geeandert,@dns,@wins,@fwnr,@iptk,@anlnr,@vertrag,@TKtool,@tkversion,@anspartner,@durchwahl,@tkuser,@tkpasswort,@proxyadr,@fz,@km,@pincode,@ipmgw,@userdir,@rasnr,@server1bez,@server2bez,@server3bez,@twid1,@twid2,@twid3,@twpw1,@twpw2,@twpw3,@vncpass1,@vncpass2,@vncpass3,@serverip1,@serverip2,@serverip3,@serverbn1,@serverbn2,@serverbn3,@serverpw1,@serverpw2,@serverpw3,@kdnr,@strasse,@plz,@ort,@fax,@email,@destnetmypc,@destmaskmypc,@routegwmypc,@dfuecon,@dfueuser,@dfuepass,@dfuernr,@routepermmypc,@callback,@isdn,@analog,@s2manz,@ppanz,@pmpanz,@sonstanz,@s2mnr,@ppnr,@pmpnr,@sonstnr,@netprovider,@nrplan,@S0int,@digint,@anint,@IPint,@mobilint,@eindatum,@serverbem1,@serverbem2,@serverbem3,@proxychk,@dhcp,@geeandertdate,@geloescht,@server4bez,@server5bez,@server6bez,@serverip4,@serverip5,@serverip6,@vncpass4,@vncpass5,@vncpass6,@twid4,@twid5,@twid6,@serverbn4,@serverbn5,@serverbn6,@serverpw4,@serverpw5,@serverpw6,@twpw4,@twpw5,@twpw6,@serverbem4,@serverbem5,@serverbem6,@serververtrag1,@serververtrag2,@serververtrag3,@serververtrag4,@serververtrag5,@serververtrag6,@vertragtext,@serververtragtext1,@serververtragtext2,@serververtragtext3,@serververtragtext4,@serververtragtext5,@serververtragtext6)";



                        }
                        // The existence check and the chosen UPDATE or INSERT run as one batch in
                        // a single round trip. Parameters the chosen statement does not use, such
                        // as @anspartner when chgalgdata is false, are still bound.
                        tr.ExecuteNonQuery();
						// The same command object is reused, so @kunde is still bound.
						tr.CommandText = "SELECT ID, Kundenname FROM Kunden WHERE (Kundenname = @kunde)";
						// The loop keeps the last ID read. When several rows share the name,
						// dbidbox ends with whichever row the server returns last; when none
						// match, it keeps its previous value.
						r = tr.ExecuteReader();
						while (r.Read()) {
							// GetInt32 requires ID to be a 32-bit integer column. Any other type
							// throws InvalidCastException, which is caught after the row was
							// already written, so the save is still reported as failed.
							dbidbox.Text = System.Convert.ToString(r.GetInt32(0));
						}
						
					} catch (SqlException hterr) {
						// Both catch blocks show a status and log the message. The method
						// carries on, so the changed count is still refreshed, but the record is
						// not reported as saved.
						fehler = true;
						status.Text = "Datenbankfehler";
						// The log text names the save step, so these messages can be told apart
						// from those of the counting step below.
						Module1.log("Datenbankfehler (Savedata) " + hterr.Message);
					
					} catch (Exception serr) {
						fehler = true;
						status.Text = "Datenbankfehler";
						Module1.log("Datenbankfehler (Savedata) " + serr.Message);
					
					} finally {
						if (scon != null) {
							// The write connection is closed here, before the count block opens
							// its own connection.
							scon.Close();
						}
					}
				}
			
				// This count runs whenever the guard passed, whether the write ran, was skipped or
				// failed.
				try {
					scon = new SqlConnection(myConnection);
					scon.Open();
					tr = scon.CreateCommand();
					// Every column of each flagged row is fetched, and the rows are counted one by
					// one on the client. With three rows where geeandert is 1, the loop ends with
					// x = 3 and the label shows "3"; with none, it shows "0".
					tr.CommandText = "SELECT     Kunden.* FROM Kunden WHERE(geeandert = 1)";
					r = tr.ExecuteReader();
					x = 0;
					while (r.Read()) {
						x = x + 1;
					}
					
					toolStripStatusLabelchanges.Text = System.Convert.ToString(x);
				} catch (SqlException hterr) {
					// Errors here do not set fehler. After a successful write, the
					// "Datenbankfehler" status set here is therefore replaced by the saved message
					// further down.
					status.Text = "Datenbankfehler";
					Module1.log("Datenbankfehler (List geändert) " + hterr.Message);
				
				} catch (Exception serr) {
					status.Text = "Datenbankfehler";
					Module1.log("Datenbankfehler (List geändert) " + serr.Message);
				
				} finally {
					// If this block fails before its own ExecuteReader, r still refers to the
					// write block's reader, and that is the one closed here.
					if (r != null) {
						r.Close();
					}
					if (scon != null) {
						scon.Close();
					}
				}
			
				
				
				// After a failed write the markers keep showing unsaved changes, so the next
				// save tries again. Otherwise they are switched to the saved state, and because of
				// the guard at the top the next call is a no-op until something makes
				// toolStripchangebl visible again.
				if (fehler) {
					// The title, tray text, tab captions and chngtime were already changed before
					// this point and keep their new values.
					return;
				}
				// fehler is set only by the write block. When the write was skipped because no
				// server is configured, the markers still switch to the saved state here.
				toolStripchangebl.Visible = false;
				toolStripchangegn.Visible = true;
				toolStripchangenew.Visible = false;
				// The status shows the shortened name, while the log entry gets the full kunde
				// value.
				status.Text = trunckat + " gespeichert";
				Module1.log(kunde + " gespeichert");
			}
		}
}
}

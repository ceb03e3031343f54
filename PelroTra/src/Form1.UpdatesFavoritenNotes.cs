/*
 * Menu, toolbar and background-worker handlers of the main form: folder synchronisation,
 * application updates, favourite links, contact search and dialling, customer tree loading, and
 * remote-support invitation mails. Paths, server names and mail settings are read from controls on
 * `einstellungendialog`, and results go back into `status` and the info, tool and settings
 * dialogs. The update worker downloads five text files into the `APPdataIPKonfig` folder, and its
 * completed handler later parses them into menus and dialog fields. Contact search and selection
 * share the `ctList` field: the search worker fills it and the combo and contact handlers read it.
 * The dial worker and the invitation handlers turn field or dropped text into calls and mails.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;

//Explizite Deklarationen
using System.Diagnostics;
using updateSystemDotNet.Core.Types;
using System.Collections.Generic;
using updateSystemDotNet.appEventArgs;
using System.ServiceProcess;
using System.DirectoryServices;
namespace PelroTra
{
	/// <summary>
	/// IPKoniig V 3.1
	/// Programm um  Kundendaten für unseren internen TK Support aufzunehmen
	///und bei Bedarf wieder zu laden zu Hause den Kunden zu siehen und im bedarfsfall sofort fernhilfe anzubieten
	///auch die daten für vertägliche unterlagen zu haben ist es möglich eine Microsoft office excel mappe auszufüllen
	///dafür muss excel auf der kiste vorhanden sein sonst kann dieses tool nichts exportieren
	/// </summary>
	public  partial class Form1:Form
	{
		
		/// <summary>
		/// Synchronisiert den Toolpfad auf Einstellungen wenn diese nicht Spaltengleich sind
		/// .
		/// </summary>
		
		void konfigurationstoolspfadSynchronisierenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string localpath;
			string remotepath;
			// Both paths must be non-empty, because the last character is cut off below and
			// `Remove(Length-1,1)` on an empty string throws. For example, "D:\Tools\" becomes
			// "D:\Tools".
			if(einstellungendialog.localtools.Text.Length>0	
			   && einstellungendialog.remotetools.Text.Length>0)
			{ localpath=einstellungendialog.localtools.Text.Remove(einstellungendialog.localtools.Text.Length-1,1);	
				remotepath=einstellungendialog.remotetools.Text.Remove(einstellungendialog.remotetools.Text.Length-1,1);	
				// Each path is wrapped in double quotes so that folder names with spaces stay as
				// one argument, for example "D:\Tools" "\\srv\Tools".
				processfoldersynctools.StartInfo.Arguments="\""+localpath+"\" \""+remotepath+"\"";
				processfoldersynctools.StartInfo.WindowStyle=ProcessWindowStyle.Minimized;
				processfoldersynctools.StartInfo.FileName="foldersync.exe";
				processfoldersynctools.Start();}
		}
		/// <summary>
		/// Synchronisiert den anderen Programmpfad (ohne Tools)
		/// </summary>
		
		void sonstProgrammepfadSynchronisierenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string localpath;
			string remotepath;
			// Same flow as the configuration-tools sync, but for the other-programs path pair and
			// with its own `Process` component, so its `Exited` handler reports separately.
			if(einstellungendialog.localsonsttools.Text.Length>0	
			   && einstellungendialog.remotesonsttools.Text.Length>0)
			{ localpath=einstellungendialog.localsonsttools.Text.Remove(einstellungendialog.localsonsttools.Text.Length-1,1);	
				remotepath=einstellungendialog.remotesonsttools.Text.Remove(einstellungendialog.remotesonsttools.Text.Length-1,1);	
				processfoldersyncsonsttools.StartInfo.Arguments="\""+localpath+"\" \""+remotepath+"\"";
				processfoldersyncsonsttools.StartInfo.WindowStyle=ProcessWindowStyle.Minimized;
				processfoldersyncsonsttools.StartInfo.FileName="foldersync.exe";
				processfoldersyncsonsttools.Start();}
		}
		/// <summary>
		/// Runs when the foldersync process for the other-programs path ends. It beeps only while
		/// the loud button is visible, which is the sound-on state set by the mute/loud handlers.
		/// </summary>
		void processfoldersyncsonsttools_Exited(object sender, EventArgs e)
		{
			status.Text="Pfad Sonstige Programme synchronisiert";
			Module1.log("Pfad Sonstige Programme synchronisiert");
			if(toolStripButtonloud.Visible)
				System.Console.Beep();
		}
		/// <summary>
		/// Counterpart for the configuration-tools sync process. It reports completion in the
		/// status bar and the log.
		/// </summary>
		void processfoldersynctools_Exited(object sender, EventArgs e)
		{
			status.Text="Pfad Konfigurationsprogramme synchronisiert";
			Module1.log("Pfad Konfigurationsprogramme synchronisiert");
			if(toolStripButtonloud.Visible)
				System.Console.Beep();
		}

		/// <summary>
		/// Settings are written before `Close` so they are saved even though the installer now
		/// takes over.
		/// </summary>
		void updateController1_updateInstallerStarted(object sender, updateSystemDotNet.appEventArgs.updateInstallerStartedEventArgs e)
		{
			saveregsettings("",false);
		  Close();
			
		}

		void updateSuchenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//Online check
			if(Module1.erreichbar( "jalvotra.de")){
				//Always on top
				if (allwaysOnTop.Checked){
					// `TopMost` is dropped while the interactive update dialog is open so the form
					// cannot cover it, and it is restored afterwards only if the always-on-top
					// option is checked.
					this.TopMost=false;
				}
				updateController1.updateInteractive();
				if (allwaysOnTop.Checked){
					this.TopMost=true;
				}
			}
		}

		void updateController1_updateFound(object sender, updateFoundEventArgs e)
		{
			// The last package in `newUpdatePackages` is taken as the newest version and shown in
			// both the info dialog and the menu item.
			infodialog.srvver.Text = e.Result.newUpdatePackages[e.Result.newUpdatePackages.Count-1].releaseInfo.ToString();
			bINUpdateToolStripMenuItem1.Text = e.Result.newUpdatePackages[e.Result.newUpdatePackages.Count-1].releaseInfo.ToString();
			// Each pass overwrites the tooltip, so after the loop it holds only the changelog of
			// the last package in the list.
			foreach(var paket in e.Result.newUpdatePackages) {
				this.bINUpdateToolStripMenuItem1.ToolTipText = "Neuerungen:\n\n"+e.Result.Changelogs[paket].germanChanges;


			}
			// The download starts only after the host reachability check succeeds again.
			// `downloadUpdatesCompleted` then reveals the install menu item.
			if(Module1.erreichbar( "jalvotra.de"))
			{
				status.Text="Lade Updates";
				updateController1.downloadUpdates();
			}
		}
		
		/// <summary>
		/// Synchronisiert den eigenen Programmpfad (ohne Tools)
		/// </summary>
		
		void eigenenPfadSynchronisierenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string localpath;
			string remotepath;
			// Same trim-and-quote pattern as the other sync handlers, applied to the program's own
			// path pair.
			if(einstellungendialog.lokalself.Text.Length>0	
			   && einstellungendialog.remoteself.Text.Length>0)
			{ localpath=einstellungendialog.lokalself.Text.Remove(einstellungendialog.lokalself.Text.Length-1,1);	
				remotepath=einstellungendialog.remoteself.Text.Remove(einstellungendialog.remoteself.Text.Length-1,1);	
				processsyncfolderself.StartInfo.Arguments="\""+localpath+"\" \""+remotepath+"\"";
				processsyncfolderself.StartInfo.WindowStyle=ProcessWindowStyle.Minimized;
				processsyncfolderself.StartInfo.FileName="foldersync.exe";
				processsyncfolderself.Start();}
		}
		/// <summary>
		/// sync self nur aktiv wenn beide Pfade gesetzt sind
		/// </summary>

		void eigenenPfadSynchronisierenToolStripMenuItem_MouseEnter(object sender, EventArgs e)
		{
			// Mirrors the click handler's precondition, so the item is disabled whenever either
			// own-path field is empty.
			if (einstellungendialog.lokalself.Text.Length==0 ||einstellungendialog.remoteself.Text.Length==0){
				eigenenPfadSynchronisierenToolStripMenuItem.Enabled=false;
			} else{
				eigenenPfadSynchronisierenToolStripMenuItem.Enabled=true;
			}
		}
		/// <summary>
		/// Kundenverzeichnis öffnen
		/// </summary>
		
		void openkundenverzeichnisToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Each of these handlers opens Explorer on one configured local folder, passing the
			// path through `Module1.ordnerarg` to build the argument.
			Process.Start("explorer", Module1.ordnerarg(einstellungendialog.localkunden.Text));
		}
		/// <summary>
		/// Lokales Dokuverzeichnis öffnen
		/// </summary>
		
		void dokumentationenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start("explorer", Module1.ordnerarg(einstellungendialog.localdoku.Text));
		}
		/// <summary>
		/// Lokales Firmware-verzeichnis öffnen
		/// </summary>
		
		void firmwareToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start("explorer", Module1.ordnerarg(einstellungendialog.localfirmware.Text));
		}
		/// <summary>
		/// Konfigurationstoolverzeichnis öffnen
		/// </summary>
		
		void konfigurationstoolsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start("explorer", Module1.ordnerarg(einstellungendialog.localtools.Text));
		}
		/// <summary>
		/// Sonstverzeichnis öffnen
		/// </summary>
		
		void sonstigeProgrammeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start("explorer", Module1.ordnerarg(einstellungendialog.localsonsttools.Text));
		}
		/// <summary>
		/// Eigenesverzeichnis öffnen
		/// </summary>
		
		void eigenesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start("explorer", Module1.ordnerarg(einstellungendialog.lokalself.Text));
		}
		
		void toolStripMenuItem51_Click(object sender, EventArgs e)
		{
			// Opens the download location of the foldersync program that the sync handlers start.
			Module1.oeffnen("http://www.jalvotra.de/~ipkonfig31/FolderSync31.exe");
		}
		
		void favoritenToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// `Tag` holds the second field of each `links.txt` triple, which is set when the
			// favourites menu is built.
			Module1.oeffnen((string)e.ClickedItem.Tag);
		}
		
		/// <summary>
		/// Suchen im LNDominoContactdb  
		/// 
		/// </summary>
		
		void searchnamebt_Click(object sender, EventArgs e)
		{
			// A click while a search is still running is ignored rather than queued.
			if(!backgroundWorkertelcatsearch.IsBusy)
			{
				status.Text="Suche im Adressbuch gestartet";
				backgroundWorkertelcatsearch.RunWorkerAsync();
			}
		}
		/// <summary>
		/// Hintergrund prozess search
		/// </summary>
		
		void backgroundWorkertelcatsearch_DoWork(object sender, DoWorkEventArgs e)
		{
			// A fresh integrator is built for every search from the password and server fields. It
			// is kept in `ltsNtsIntegrator` so `opencontakbt_Click` can reuse it.
			ltsNtsIntegrator=new LotusNotesIntegrator.lnintegrator.LotusNotesIntegrator(einstellungendialog.dominopass.Text,einstellungendialog.dominosrv.Text,true);
 		    ctList = null;
			// The result goes into the shared `ctList` field, which the completed handler and
			// `tnachname_SelectedIndexChanged` read on the UI thread.
			ctList = ltsNtsIntegrator.SearchContact(searchname.Text);
		}
		/// <summary>
		/// Hintergrund prozess searchcomplete
		/// alle Kontakte in die Combo einfügen
		/// </summary>
		
		void backgroundWorkertelcatsearch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A failed search (e.g. wrong password, server not reachable) leaves no list.
			if (e.Error != null)
			{
				// On failure the combo and `ctList` keep their previous state, and the message is
				// shown and logged.
				status.Text = e.Error.Message;
				Module1.log(e.Error.Message);
				return;
			}

			// `ctList` is expected to be an `ArrayList` of `Contact` objects, and each is cast one
			// by one below.
			ArrayList LtsContactLst = (ArrayList)ctList;
 		
			status.Text="Adressbuch Suche durchgeführt";
			//eingetragen übernehmen color
			if(LtsContactLst.Count>0){
				// A tinted background signals that the search returned at least one contact. It
				// resets to the normal window colour on zero hits.
				tnachname.BackColor = SystemColors.GradientInactiveCaption;
			}
			else
			{
				tnachname.BackColor = SystemColors.Window;
			}
			if(toolStripButtonloud.Visible)
			 System.Console.Beep();
			// Entries are shown as "LastName, FirstName". `tnachname_SelectedIndexChanged`
			// rebuilds this same string to find the contact again.
			tnachname.Items.Clear();
			foreach(var currentLtsContactLst in LtsContactLst) {
				ct  = (LotusNotesIntegrator.lnintegrator.Contact)(currentLtsContactLst);
				tnachname.Items.Add(ct.LastName + ", " + ct.FirstName);
			}
			// Selecting the last entry fires `SelectedIndexChanged`, which fills the contact
			// fields. With zero items this sets index -1, which only clears the selection.
			tnachname.SelectedIndex=tnachname.Items.Count -1;
		}
		/// <summary>
		/// sync firmware tools versionstxt
		/// </summary>
		
		void backgroundWorkerupdownsupporter_DoWork(object sender, DoWorkEventArgs e)
		{
			StreamWriter updateinfofile=null;
			WebClient client = null;
			FileStream stream = null;
			var ex2 = default(Exception);
			var ex = default(Exception);
			
			FileStream fs = null;
			stream = null;
			updateinfofile = null;
			ex = null;

			// Everything below runs only when auto-update is checked and the host answers.
			// Otherwise nothing is downloaded and the completed handler works with files left from
			// earlier runs.
			if(this.autoupdateToolStripMenuItem.Checked)
			{
				if(Module1.erreichbar("jalvotra.de")) {
					
					// The update check runs asynchronously. A found update arrives later through
					// `updateController1_updateFound`.
					this.updateController1.checkForUpdatesAsync();
					client = new System.Net.WebClient();
					Module1.log("Prüfe auf Updates");
					status.Text="Prüfe auf Updates";
					// The `APPdataIPKonfig` text is concatenated directly with the file names, so
					// it must end with a path separator.
					try {
						//Download aus dem Netz
						client.DownloadFile("http://jalvotra.de/~ipkonfig31/news.txt", einstellungendialog.APPdataIPKonfig.Text  + "news.txt");
						client.DownloadFile("http://jalvotra.de/~ipkonfig31/toolver.txt", einstellungendialog.APPdataIPKonfig.Text  + "toolver.txt");
						client.DownloadFile("http://jalvotra.de/~ipkonfig31/links.txt", einstellungendialog.APPdataIPKonfig.Text  + "links.txt");
						client.DownloadFile("http://jalvotra.de/~ipkonfig31/lnaddipkonfig.txt", einstellungendialog.APPdataIPKonfig.Text  + "lnaddipkonfig.txt");
						client.DownloadFile("http://jalvotra.de/~ipkonfig31/changes.txt", einstellungendialog.APPdataIPKonfig.Text  + "changes.txt");
						
					} catch(Exception exx) {
						
						// A failure on any of the five downloads returns at once, so the user file
						// below is neither written nor uploaded on that run.
						ex = exx;
						status.Text=ex.Message;
						Module1.log(ex.Message);
						return;
					}

					fs = File.Create(einstellungendialog.APPdataIPKonfig.Text+einstellungendialog.username.Text + "@"+
				                 einstellungendialog.pcname.Text + ".user");
					fs.Close();

					stream = null;
					updateinfofile=null;
					 
					
				try {
						//User aktiv datei updaten...
					stream                 = new FileStream(einstellungendialog.APPdataIPKonfig.Text+einstellungendialog.username.Text + "@"+
				                 einstellungendialog.pcname.Text + ".user", FileMode.Append);
					updateinfofile         = new StreamWriter(stream,Encoding.Default);
					updateinfofile.WriteLine(infodialog.versionsinfo.Text);
					updateinfofile.WriteLine("LIC: "+infodialog.lizenzkey.Text);
					updateinfofile.Write("LOCKING_ID: "+infodialog.lockids.Text);


				}
					catch(Exception exex) {
						ex2 = exex;
						Module1.log("Up File gen Error "+ex2.Message);
					}
				finally {
					// The writer is closed even when writing fails. Closing it also closes the
					// underlying `FileStream` before the upload reads the file.
					if(updateinfofile!=null){
						
						updateinfofile.Close();}
				}
				//upload die Datei
				Module1.ftpupload(einstellungendialog.APPdataIPKonfig.Text + einstellungendialog.username.Text + "@"+
				           einstellungendialog.pcname.Text + ".user","ftp://jalvotra.de/public_html/supervisors/"+
				           einstellungendialog.username.Text + "@"+ einstellungendialog.pcname.Text + ".user","<FTP_USER>","<FTP_PASSWORD>");
					
					
				}
			}
		}
		/// <summary>
		/// Heruntergeladene Dateien einlesen (Links, Toolversionen, Changelog, News, Addons)
		/// </summary>
		
		void backgroundWorkerupdownsupporter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Each of the five downloaded files is processed only if it exists and is non-empty. A
			// missing file leaves the matching menu or dialog field unchanged.
			StreamReader linksfile=null;
            int i = 0;
			
			StreamReader verfile=null;
			char[] linkstrenner;
			char[] versionstrenner;
			
			StreamReader oldnewsfile=null;
			StreamReader oldchangesfile=null;
			StreamReader oldaddipkonfig=null;
			string fullname;
			string ooldtoolinfo2;
			string oltools = null;
			StringBuilder tolln;
			StringBuilder tolln2;
			StringBuilder tolln3;

			//Links Update
			 if(System.IO.File.Exists(einstellungendialog.APPdataIPKonfig.Text  + "links.txt") && new System.IO.FileInfo(einstellungendialog.APPdataIPKonfig.Text  + "links.txt").Length>0)
			{
				// The favourites menu becomes visible only when a usable `links.txt` is present,
				// and its old entries are cleared before rebuilding.
				this.favoritenToolStripMenuItem.Visible=true;
				linksfile = new StreamReader(einstellungendialog.APPdataIPKonfig.Text  + "links.txt",Encoding.Default);
				favoritenToolStripMenuItem.DropDownItems.Clear();
				try
				{
					// Splitting on both ';' and '\n' flattens the file into one sequence in which
					// every three entries form a record.
					linkstrenner = new char[2];
					linkstrenner[0] = ';';
					linkstrenner[1] = '\n';
					oltools = linksfile.ReadToEnd();
					linksar = oltools.Split(linkstrenner);
				}
				finally
				{
					if(linksfile != null)
					{
						linksfile.Close();
					}
				}


				i = 0;
				// Records are name, target and description. For "A;B;C\nD;E;F" the array has 6
				// entries, so i=0 and i=3 each add an item, and i=6 stops because 8<6 fails. A
				// trailing partial record is skipped.
				while(i+2<linksar.Length) {
					favoritenToolStripMenuItem.DropDownItems.Add(linksar[i]);
					favoritenToolStripMenuItem.DropDownItems[favoritenToolStripMenuItem.DropDownItems.Count-1].ToolTipText=linksar[i+1]+"\n\n"+linksar[i+2];
					// The item shows the name, its tooltip shows target and description, and `Tag`
					// stores the target for `favoritenToolStripMenuItem_DropDownItemClicked`.
					favoritenToolStripMenuItem.DropDownItems[favoritenToolStripMenuItem.DropDownItems.Count-1].Tag=linksar[i+1];
					i = i + 3;
				}


			}
			//Tools VerUpdate
			 if(System.IO.File.Exists(einstellungendialog.APPdataIPKonfig.Text  + "toolver.txt") && new System.IO.FileInfo(einstellungendialog.APPdataIPKonfig.Text  + "toolver.txt").Length>0)
			{
				// `toolver.txt` uses the same ';'/'\n' triple layout, where the first field is the
				// tool name and the second is its server version.
				verfile = new StreamReader(einstellungendialog.APPdataIPKonfig.Text  + "toolver.txt",Encoding.Default);
				tooldialog.servertools.Items.Clear();
				try
				{
					versionstrenner = new char[2];
					versionstrenner[0] = ';';
					versionstrenner[1] = '\n';
					fullname = verfile.ReadToEnd();
					toolversionenar = fullname.Split(versionstrenner);
				}
				finally
				{
					if(verfile != null)
					{
						verfile.Close();
						// `Module1.toolversionengeladen` is set to 1 only after the reader existed
						// and was closed, marking that the version list has been read.
						Module1.toolversionengeladen = 1;
					}
				}
				 

				i = 0;
				ooldtoolinfo2 = "";
				einstellungendialog.toolslist.Items.Clear();
				tooldialog.servertools.Items.Clear();
				// This is a do-while, so the first record is added even when fewer than three
				// entries exist. Each tool name is added to both the tool dialog and the settings
				// list.
				do {
					tooldialog.servertools.Items.Add(toolversionenar[i]);
					einstellungendialog.toolslist.Items.Add(string.Format("{0}", toolversionenar[i]));
					//prüfe ist die version richtig hochdekriert
					if(toolversionenar[i]==this.TKtool.Text)
					{
						// `GetToolVer` returns the locally known version of the tool named in
						// `TKtool`, and it is compared against the server version in the next
						// field.
						ooldtoolinfo2 = GetToolVer(TKtool.Text);
						//vergleiche mit eigener version
						if(ooldtoolinfo2!=toolversionenar[i+1] && ooldtoolinfo2.Length>0)
						{
							// The update hint is shown only when the local version is known
							// (non-empty) and differs from the server's. For example, local "2.1"
							// against server "2.3" shows it, and an empty local version hides it.
							toolupdateinfo.Visible=true;

						}
						else
						{
							toolupdateinfo.Visible=false;
						}
					}
					// The index steps by 3 to the next record's name, and the loop continues while
					// a full triple remains.
					i = i + 3;
				}
				while(i+2<toolversionenar.Length);
			}
			//ReleaseNotes
			 if(System.IO.File.Exists(einstellungendialog.APPdataIPKonfig.Text  + "changes.txt") && new System.IO.FileInfo(einstellungendialog.APPdataIPKonfig.Text  + "changes.txt").Length>0)
			{
				oldchangesfile = new StreamReader(einstellungendialog.APPdataIPKonfig.Text  + "changes.txt",Encoding.Default);
				try
				{
					tolln = new StringBuilder(oldchangesfile.ReadToEnd());
					// Bare '\n' line endings become "\r\n" because a multiline TextBox breaks
					// lines only on CRLF. The news and addon files below get the same treatment.
					tolln.Replace("\n","\r\n");
					infodialog.changelog.Text =tolln.ToString();
				}
				finally
				{
					if(oldchangesfile != null)
					{
						oldchangesfile.Close();
					}
				}
			}
			//appnews
			 if(System.IO.File.Exists(einstellungendialog.APPdataIPKonfig.Text  + "news.txt") && new System.IO.FileInfo(einstellungendialog.APPdataIPKonfig.Text  + "news.txt").Length>0)
			{
				oldnewsfile = new StreamReader(einstellungendialog.APPdataIPKonfig.Text  + "news.txt",Encoding.Default);
				try
				{
					tolln2 = new StringBuilder(oldnewsfile.ReadToEnd());
					tolln2.Replace("\n","\r\n");
					infodialog.news.Text = tolln2.ToString();
				}
				finally
				{
					if(oldnewsfile != null)
					{
						oldnewsfile.Close();
					}
				}
			}
			//addons for ipkonfig
			 if(System.IO.File.Exists(einstellungendialog.APPdataIPKonfig.Text  + "lnaddipkonfig.txt") && new System.IO.FileInfo(einstellungendialog.APPdataIPKonfig.Text  + "lnaddipkonfig.txt").Length>0)
			{
				oldaddipkonfig = new StreamReader(einstellungendialog.APPdataIPKonfig.Text  + "lnaddipkonfig.txt",Encoding.Default);
				try
				{
					tolln3 = new StringBuilder(oldaddipkonfig.ReadToEnd());
					tolln3.Replace("\n","\r\n");
					// The addon text ends up in the settings dialog rather than the info dialog.
					einstellungendialog.lnaddipkonfigsc.Text = tolln3.ToString();
				}
				finally
				{
					if(oldaddipkonfig != null)
					{
						oldaddipkonfig.Close();
					}
				}
			}

		}
		/// <summary>
		/// erweiterter ordner öffnen mit einträgen
		/// </summary>
		void treeView1_DoubleClick(object sender, EventArgs e)
		{
			// Errors, including a `NullReferenceException` when no node is selected, are logged
			// and the double-click is otherwise ignored.
			try
			{	//Falls noch nicht hochgezählt ist --> aktuellen Kunden auch zurückschreiben


					// Only leaf nodes with text count as customers. Double-clicking a folder node
					// with children loads nothing.
					if(this.treeView1.SelectedNode.Text.Length>0 && this.treeView1.SelectedNode.GetNodeCount(true)==0){
					// The previously loaded customer `letzterkunde` is saved before the new one
					// loads. When `del` is set, that save is skipped once and the flag is reset.
					if(!del && letzterkunde.Length>0){savedata(letzterkunde,false,true,true);}else{del=false;}
					//Load....	
					loaddata(this.treeView1.SelectedNode.Text,true);		
					}
				}
				catch(Exception ex)
				{
					Module1.log(ex.Message);
				}
		}
		/// <summary>
		/// Programm bewegt sich
		/// </summary>
		
		void Form1_Move(object sender, EventArgs e)
		{
			Point point = default(Point);
			// The addon form is docked to the main form's right edge at the same top. For example,
			// a form at X=100 with width 800 puts the addon at X=900.
			point.X = this.Location.X + this.Width;
			point.Y = this.Location.Y;
			this.addonform.Location = point;
			this.statusStrip1.Refresh();
		}
		

		/// <summary>
		/// Dialer
		/// elefondialer
		/// </summary>
				void backgroundWorkerDial_DoWork(object sender, DoWorkEventArgs e)
		{
			// The number is normalised before dialling. For example, "+49 (89) 123-45/6" becomes
			// "+49 (89) 123-456", then "0 (89) 123-456", then "0 (89) 123456", then "0(89)123456",
			// and finally "089123456".
			string sendnr = e.Argument.ToString();
			// "/" is removed before "+49" is replaced, and the other separators after that, so the
			// country code is matched in its original form.
			sendnr = sendnr.Replace("/","");
			sendnr = sendnr.Replace("+49","0");
			sendnr =sendnr.Replace("-","");
			sendnr = sendnr.Replace(" ","");
			sendnr = sendnr.Replace("(","");
			sendnr = sendnr.Replace(")","");
			// When the outside-line option is checked, the `amtprefix` text is prepended to the
			// cleaned number, for both dialing paths and in the status message.
			if(this.einstellungendialog.amtprefixb.Checked)
			{
				// The `usetapi` checkbox chooses between `dialdll.Class1.dial` and this form's
				// `tapidialer`. The number is passed the same way to both.
				if(!(this.einstellungendialog.usetapi.Checked))
				{

					dialdll.Class1.dial(this.einstellungendialog.amtprefix.Text+sendnr);
				}
				else
				{
					this.tapidialer(this.einstellungendialog.amtprefix.Text+sendnr);
				}
				status.Text = "Ruf "+this.einstellungendialog.amtprefix.Text+sendnr+" wurde abgesetzt";

			}
			else
			{
				if(!(this.einstellungendialog.usetapi.Checked))
				{

					dialdll.Class1.dial(sendnr);
				}
				else
				{
					this.tapidialer(sendnr);
				}
				status.Text = "Ruf "+sendnr+" wurde abgesetzt";
			}
		}
		/// <summary>
		/// Nach download von Updates informationen ausgeben und infos für supporter anzeigen
		/// </summary>
		
		void updateController1_downloadUpdatesCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{
			// Runs after the `downloadUpdates` call in `updateController1_updateFound` completes,
			// and makes the install menu item visible.
			status.Text="Updates wurden geladen und können installiert werden";
			updateToolStripMenuItem.Visible=true;
		}
		/// <summary>
		/// chkserveronline DoWork
		/// </summary>

		void backgroundWorkerchkserveronline_DoWork(object sender, DoWorkEventArgs e)
		{
			int i=einstellungendialog.sqlserversync.Text.IndexOf(@"\");
			// Any instance part after a backslash is cut off to get the host name. For example,
			// "SRV01\SQLEXPRESS" becomes "SRV01", and a value without a backslash is used whole.
			string server = i >= 0 ? einstellungendialog.sqlserversync.Text.Remove(i) : einstellungendialog.sqlserversync.Text;
			// The empty loop repeats the reachability check until the host answers, so the worker
			// does not finish before that.
			do {
			
			} while(!Module1.erreichbar(server));
			// The colour change is posted through `BeginInvoke` because this code runs on the
			// worker thread.
			Color color = Color.Green;
			// statuscountdown belongs to the UI thread.
			this.BeginInvoke((Action)(() => this.statuscountdown.ForeColor = color));
			
		}

		/// <summary>
		/// Tabs nach Verschieben des Splitters neu zeichnen
		/// </summary>
		
		void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
		{
			this.tabControl1.Refresh();
		}
		/// <summary>
		/// lautlos
		/// </summary>
		
		void toolStripButtonmute_Click(object sender, EventArgs e)
		{
				// The loud button being visible is the sound-on state: `Module1.ton` becomes true,
				// and every beep in this form checks `toolStripButtonloud.Visible`.
				this.toolStripButtonloud.Visible =true;
				this.toolStripButtonmute.Visible = false;
				Module1.ton=true;
		}
		/// <summary>
		/// laut
		/// </summary>
		
		void toolStripButtonloud_Click(object sender, EventArgs e)
		{
				// Reverses the mute handler: the mute button shows, beeps stop and `Module1.ton`
				// becomes false.
				this.toolStripButtonloud.Visible =false;
				this.toolStripButtonmute.Visible = true;
				Module1.ton=false;
		}
		//Ändert den vollen Namen falls einer ausgewählt wird
		//und tut den Rest ins Formular
		
		void tnachname_SelectedIndexChanged(object sender, EventArgs e)
		{
            if(tnachname.Text.Length>0)


			 {ArrayList LtsContactLst = (ArrayList)ctList;
			 	// The selected text is matched against "LastName, FirstName" rebuilt from each
			 	// contact. The loop does not stop at a match, so with duplicate names the last
			 	// matching contact fills the fields.
			 	foreach(var currentLtsContactLst in LtsContactLst) {
				ct  = (LotusNotesIntegrator.lnintegrator.Contact)(currentLtsContactLst);
					// A match copies location, names, phones, email and id into the form.
					// `opencontakbt_Click` later uses the id.
					if(ct.LastName+", "+ ct.FirstName==tnachname.Text){
					telcatort.Text = ct.Ort;
					vorname.Text = ct.FirstName;
					nachname.Text = ct.LastName;
					telefon.Text = ct.OfficePhoneNumber;
					mobil.Text = ct.MobileNumber;
					temail.Text = ct.EmailId;
					contactid.Text = ct.ContactId.ToString();
						}
					}
			}}
		//Kontakt öffnen
		void opencontakbt_Click(object sender, EventArgs e)
		{
			// While `contactid` still shows the text "ID", no contact has been taken over and
			// nothing opens.
			if(contactid.Text!="ID"){
				//lokaler oder Server-Kontakt, wie ihn die Liste führt
				bool server=true;
				// The server flag defaults to true and takes the `IsServerData` value of the
				// contact in `ctList` whose id matches.
				foreach(LotusNotesIntegrator.lnintegrator.Contact c in (ArrayList)ctList)
					if(c.ContactId==contactid.Text) server=c.IsServerData;
				// `ltsNtsIntegrator` is used when a search has created it. Otherwise
				// `ltsNtsIntegratoralle` opens the contact.
				if(this.ltsNtsIntegrator != null){
					ltsNtsIntegrator.POPContactDetail(contactid.Text,server);
				}
				else
				{
					ltsNtsIntegratoralle.POPContactDetail(contactid.Text,server);
				}
			}
		}
		/// <summary>
		/// call numbervom Search
		/// </summary>

		void button6_Click(object sender, EventArgs e)
		{
			if(!backgroundWorkerDial.IsBusy)
			{
				 backgroundWorkerDial.RunWorkerAsync(this.telefon.Text);
			}
		}
		/// <summary>
		/// call mobile numbervom search
		/// </summary>
		
		void button8_Click(object sender, EventArgs e)
		{
			if(!backgroundWorkerDial.IsBusy)
			{
				 backgroundWorkerDial.RunWorkerAsync(this.mobil.Text);
			}
		}
		/// <summary>
		/// E-Mail
		/// </summary>

		void button7_Click(object sender, EventArgs e)
		{
			// The mailto link opens only when the address field is non-empty and contains "@".
			if(temail.Text.Length>0 && temail.Text.IndexOf("@")>=0){
				Module1.oeffnen("mailto:"+temail.Text);}
		}
		
		//Suchen eingabe
		void searchname_KeyDown(object sender, KeyEventArgs e)
		{
			// Pressing Enter in the search box runs the same path as the search button, including
			// the busy check.
			if (e.KeyCode ==Keys.Return)
  { searchnamebt_Click(sender, e);}

		}
				//TV Einladung senden
		/// <summary>
		/// teamviwer E-Mail 
		/// </summary>

		void sendmailtvbt_Click(object sender, EventArgs e)
		{
			
			string starthtml = "<font></font><br><br>";
			
			string end = "</body></html>";
			// The body is the heading, greeting and the link from `tvlink`. The closing tags in
			// `end` are appended separately so the signature can be inserted before them when
			// sending.
			string htmlcode = starthtml+"<h1>Teamviewer Einladung</h1>"+"<br/>"+
				"Sehr geehrter Kunde"+"<br/>"+
				"Für eine Fernsteuerung bitte folgenden Link aufrufen und ausführen:"+"<br/>"+
				"<p>" +
				"<a href=\""+einstellungendialog.tvlink.Text+"\">Teamviewer Quick Support</a> <br>"+
				"</p>";
			//sendmail box zeigen aufrufen..
			this.emailsendform.emailadr.Text=this.email.Text;
			// The preview dialog gets the body without the signature. Only the sent mail includes
			// `Signatur`.
			this.emailsendform.htmlcode =htmlcode+end;
			if(this.allwaysOnTop.Checked){this.emailsendform.ontop =true;}else
																		{this.emailsendform.ontop =false;}


			// Sending requires OK and an address with "@" after the first character. For example,
			// "@x" is rejected but "a@x" is accepted.
			if(this.emailsendform.ShowDialog()==DialogResult.OK &&
			   this.emailsendform.emailadr.Text.Length>0 &&
			   this.emailsendform.emailadr.Text.IndexOf("@")>0)
			{
				
				Module1.htmlmail(htmlcode+einstellungendialog.Signatur.Text+end,"Teamviewer Einladung ",
				           this.emailsendform.emailadr.Text,einstellungendialog.fromadr.Text,einstellungendialog.mailsrv.Text);
				status.Text="Teamviewer Einladung an "+this.emailsendform.emailadr.Text+" versendet";
				
			}

		}
		/// <summary>
		/// TV per Drop
		/// </summary>

		void sendmailtvbt_DragDrop(object sender, DragEventArgs e)
		{
			string starthtml = "<font></font><br><br>";
			string end = "</body></html>";
			string htmlcode = starthtml+"<h1>Teamviewer Einladung</h1>"+"<br/>"+
				"Sehr geehrter Kunde"+"<br/>"+
				"Für eine Fernsteuerung bitte folgenden Link aufrufen und ausführen:"+"<br/>"+
				"<p>" +
				"<a href=\""+einstellungendialog.tvlink.Text+"\">Teamviewer Quick Support</a> <br>"+
				"</p>";
			//sendmail box zeigen aufrufen..

		  try
			  {
			string Received = (string)e.Data.GetData(DataFormats.Text);
			// The dropped text is also stored in `Droparray` so the context-menu invitation can
			// reuse it later.
			Droparray = Received;
			this.emailsendform.emailadr.Text=	Received;
			this.emailsendform.htmlcode =htmlcode+end;
			if(this.emailsendform.ShowDialog()==DialogResult.OK &&
			   this.emailsendform.emailadr.Text.Length>0 &&
			   this.emailsendform.emailadr.Text.IndexOf("@")>0)
			{

				Module1.htmlmail(htmlcode+einstellungendialog.Signatur.Text+end,"Teamviewer Einladung ",
				           this.emailsendform.emailadr.Text,einstellungendialog.fromadr.Text,einstellungendialog.mailsrv.Text);
				status.Text="Teamviewer Einladung an "+this.emailsendform.emailadr.Text+" versendet";
				
				
				}
			}
			catch(	Exception ex)
			{
				status.Text=ex.Message;
				Module1.log(ex.Message);
			}	}
		/// <summary>
		/// TV per DropMenu
		/// </summary>

		
		void teamviewerEinladungToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string starthtml = "<font></font><br><br>";
			
			string end = "</body></html>";
			string htmlcode = starthtml+"<h1>Teamviewer Einladung</h1>"+"<br/>"+
				"Sehr geehrter Kunde"+"<br/>"+
				"Für eine Fernsteuerung bitte folgenden Link aufrufen und ausführen:"+"<br/>"+
				"<p>" +
				"<a href=\""+einstellungendialog.tvlink.Text+"\">Teamviewer Quick Support</a> <br>"+
				"</p>";
			//sendmail box zeigen aufrufen..
			//send Message to DroParray
			if(this.Droparray.Length>0 && this.Droparray.IndexOf("@")>=0)
			{
				// Uses the address from the last drop, only if it contains "@", and otherwise
				// shows no dialog.
				this.emailsendform.emailadr.Text =this.Droparray;
				this.emailsendform.htmlcode =htmlcode+end;
				if(this.emailsendform.ShowDialog()==DialogResult.OK &&
				   this.emailsendform.emailadr.Text.Length>0 &&
				   this.emailsendform.emailadr.Text.IndexOf("@")>0)
				{

				Module1.htmlmail(htmlcode+einstellungendialog.Signatur.Text+end,"Teamviewer Einladung ",
				           this.emailsendform.emailadr.Text,einstellungendialog.fromadr.Text,einstellungendialog.mailsrv.Text);
				status.Text="Teamviewer Einladung an "+this.emailsendform.emailadr.Text+" versendet";
				
				
				}
			}
			// `Droparray` is cleared whether or not a mail was sent, so each dropped address is
			// offered once.
			Droparray="";
	}
		/// <summary>
		/// Fang den Event für Opening des menüs
		/// </summary>

		void contexticon2_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The tooltip shows the address currently in `Droparray` each time the context menu
			// opens.
			this.teamviewerEinladungToolStripMenuItem.ToolTipText = "Einladungsmail an: "+ Droparray;
		}
		/// <summary>
		/// export to a new excel sheat with help or open excel kunde
		/// </summary>

		void excelMappeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A copy of the empty template from the app-data folder is created as
			// userdir\Profile.xlsm only when it does not exist, so an existing customer workbook
			// is opened rather than replaced.
			if(!(System.IO.File.Exists(userdir.Text+"\\"+Profile.Text+".xlsm"))){
				// The copy is outside the try block, so only failures from opening are shown and
				// logged here.
				System.IO.File.Copy(einstellungendialog.APPdataIPKonfig.Text + "kunde-leer.xlsm",userdir.Text+"\\"+Profile.Text+".xlsm");
			}
			try
			{
				Module1.oeffnen(userdir.Text+"\\"+Profile.Text+".xlsm");
			}
			catch(Exception ex)
			{
				status.Text=ex.Message;
				Module1.log(ex.Message);
			}

		}
		/// <summary>
		/// export to a new visio sheat with help or open visio kunde
		/// </summary>

		void visioMappeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same create-from-template-then-open flow as the workbook handler, using the .vsdm
			// template and file name.
			if(!(System.IO.File.Exists(userdir.Text+"\\"+Profile.Text+".vsdm"))){
				System.IO.File.Copy(einstellungendialog.APPdataIPKonfig.Text + "kunde-leer.vsdm",userdir.Text+"\\"+Profile.Text+".vsdm");
			}
			try
			{
				Module1.oeffnen(userdir.Text+"\\"+Profile.Text+".vsdm");
			}
			catch(Exception ex)
			{
				status.Text=ex.Message;
				Module1.log(ex.Message);
			}
		}
	}

}

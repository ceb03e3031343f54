using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace PelroTra
{
	/// <summary>
	/// Gemeinsamer Zustand und Hilfsfunktionen des Programms (Log, Hash, Ping, Mail, FTP).
	/// </summary>
	public static class Module1
	{
		// Registry/Datenbank: lokaler SQL-Server an, Sync-Server erreichbar (1/0).
		public static int sqllokal, syncerreichbar;
		// Anzahl Kunden, Anzahl Artikel, Einträge in srvsynckdar, Toolversionen geladen.
		public static int kundenanzahl, artikelanzahl, synckundenanzahl, toolversionengeladen;
		// Timer: Ticks bis zur IP-Anzeige, Index der angezeigten Schnittstelle,
		// keinsync 1 = kein Sync läuft, profilwechselohnespeichern 1 = Profilwechsel ohne Speichern.
		public static int ipanzeigeticks, schnittstellenindex, keinsync, profilwechselohnespeichern;
		// Sekunden bis zum nächsten Sync.
		public static int syncsekunden = 3600;
		// Registry-Schalter, benannt nach ihrem Registry-Wert (vcapi: VCAPI, amtprefixb: Amtprefixb).
		public static int viewkey, vcapi, ontop, bdfueroute, autoupdate, vtapi, lnaddipkonfigopen, amtprefixcapib, amtprefixb;
		// checkdatabase/checkdatabasesync laufen, Verbindungsserver eingerichtet, Ton an, Speichern gesperrt,
		// Servermenüs (Excel-Mappe, Visio-Mappe, Serverordner vorhanden), Fehler beim Ordnersync,
		// IP nach dem Laden setzen, et Lizenz gültig.
		public static bool checkdatabaselaeuft, checkdatabasesynclaeuft, verbindungsserver, ton, speicherngesperrt, excelmappe, visiomappe, serverordner, ordnersyncfehler, ipnachladen, et;

		/// <summary>
		/// Bildschirmbreite und -höhe (Fenster zentrieren).
		/// </summary>
		public static int bildschirmbreite { get { return Screen.PrimaryScreen.Bounds.Width; } }
		public static int bildschirmhoehe { get { return Screen.PrimaryScreen.Bounds.Height; } }

		private static readonly object logsperre = new object();

		/// <summary>
		/// Schreibt eine Zeile mit Datum und Uhrzeit in ipkonfig.log unter CommonApplicationData\IPKonfig.
		/// </summary>
		public static void log(string text)
		{
			DateTime jetzt = DateTime.Now;
			string ordner = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IPKonfig");
			lock (logsperre)
			{
				try
				{
					Directory.CreateDirectory(ordner);
					using (StreamWriter w = new StreamWriter(Path.Combine(ordner, "ipkonfig.log"), true, Encoding.Default))
					{
						w.WriteLine(jetzt.ToString("d") + " " + jetzt.ToString("HH:mm:ss") + " " + text);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Einweg-Hash des Textes (MD5, 32 Hex-Zeichen), so wie er in der Registry abgelegt wird.
		/// </summary>
		public static string mx(string text)
		{
			StringBuilder sb = new StringBuilder();
			using (MD5 md5 = MD5.Create())
			{
				foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
				{
					sb.Append(b.ToString("X2"));
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// true, wenn der Host auf einen Ping antwortet.
		/// </summary>
		public static bool erreichbar(string host)
		{
			try
			{
				using (Ping p = new Ping())
				{
					return p.Send(host, 2000).Status == IPStatus.Success;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Aktuelle IPv4-Adresse der Schnittstelle mit diesem Namen, sonst "".
		/// </summary>
		public static string schnittstellenip(string adapter)
		{
			foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (ni.Name != adapter) continue;
				foreach (UnicastIPAddressInformation a in ni.GetIPProperties().UnicastAddresses)
				{
					if (a.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
					{
						return a.Address.ToString();
					}
				}
			}
			return "";
		}

		/// <summary>
		/// Öffnet eine Adresse, ein Dokument oder einen Ordner über die Shell. Mono 6.8 kann das unter
		/// Unix nicht (Win32Exception) und übergibt es dann an xdg-open.
		/// </summary>
		public static void oeffnen(string ziel)
		{
			try
			{
				Process.Start(ziel);
			}
			catch (Win32Exception)
			{
				if (Environment.OSVersion.Platform != PlatformID.Unix) throw;
				ProcessStartInfo xdg = new ProcessStartInfo("xdg-open", "\"" + ziel.Replace("\"", "") + "\"");
				xdg.UseShellExecute = false;
				Process.Start(xdg);
			}
		}

		/// <summary>
		/// Ein Ordner als Argument für Process.Start("explorer", …). Mono zerlegt die Argumente wie
		/// eine Shell, ein Backslash maskiert dort das nächste Zeichen (am Ende: "Unfinished escape"):
		/// unter Mono wird der Ordner darum in Anführungszeichen mit maskierten Backslashes übergeben.
		/// </summary>
		public static string ordnerarg(string ordner)
		{
			if (Type.GetType("Mono.Runtime") == null)
				return ordner;
			return "\"" + ordner.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		}

		/// <summary>
		/// Oberster Knoten des TreeView mit diesem Text, oder null.
		/// </summary>
		public static TreeNode knoten(string text, TreeView tv)
		{
			foreach (TreeNode n in tv.Nodes)
			{
				if (n.Text == text) return n;
			}
			return null;
		}

		/// <summary>
		/// Sendet eine HTML-Mail über den SMTP-Server. Fehler werden protokolliert und gemeldet.
		/// </summary>
		public static void htmlmail(string html, string betreff, string an, string von, string smtpserver)
		{
			try
			{
				using (MailMessage m = new MailMessage(von, an, betreff, html))
				using (SmtpClient c = new SmtpClient(smtpserver))
				{
					m.IsBodyHtml = true;
					m.BodyEncoding = Encoding.UTF8;
					m.SubjectEncoding = Encoding.UTF8;
					c.Send(m);
				}
				log("Mail \"" + betreff + "\" an " + an + " versendet");
			}
			catch (Exception e)
			{
				log("Mailversand an " + an + " fehlgeschlagen: " + e.Message);
				MessageBox.Show("Mailversand fehlgeschlagen:\n" + e.Message, "Achtung!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Lädt eine Datei per FTP hoch. Fehler werden protokolliert.
		/// </summary>
		public static void ftpupload(string datei, string ftpadr, string benutzer, string passwort)
		{
			try
			{
				FtpWebRequest req = (FtpWebRequest)WebRequest.Create(ftpadr);
				req.Method = WebRequestMethods.Ftp.UploadFile;
				req.Credentials = new NetworkCredential(benutzer, passwort);
				req.UseBinary = true;
				byte[] inhalt = File.ReadAllBytes(datei);
				req.ContentLength = inhalt.Length;
				using (Stream s = req.GetRequestStream())
				{
					s.Write(inhalt, 0, inhalt.Length);
				}
				using (FtpWebResponse res = (FtpWebResponse)req.GetResponse())
				{
					log("FTP-Upload " + Path.GetFileName(datei) + ": " + res.StatusDescription.Trim());
				}
			}
			catch (Exception e)
			{
				log("FTP-Upload " + datei + " fehlgeschlagen: " + e.Message);
			}
		}

		/// <summary>
		/// Druckseiten sind in 1/100 Zoll angelegt. Monos Druckergrafik setzt Text dabei in Punkt
		/// (1/72 Zoll), also zu weit nach rechts und unten, Linien und Bilder richtig. In der Einheit
		/// Point, auf 0,72 skaliert, steht alles an seinem Platz (die Schrift wird etwas kleiner).
		/// </summary>
		public static void druckseite(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			if (Type.GetType("Mono.Runtime") == null || ((System.Drawing.Printing.PrintDocument)sender).PrintController.IsPreview)
				return;
			e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Point;
			e.Graphics.ResetTransform(); // Mono gibt jeder Seite dieselbe Grafik
			e.Graphics.ScaleTransform(0.72f, 0.72f);
		}

		/// <summary>
		/// Zeigt die Druckvorschau des Dokuments. Mono nimmt den Druckernamen null als leeren,
		/// ungültigen Namen (Windows: den Standarddrucker), darum wird dann der Standarddrucker
		/// genannt. Monos Vorschau setzt ihren PrintController nur ein, wo kein Controller mit
		/// Statusdialog am Dokument steht (den hinterlässt Monos Druckdialog: die Vorschau ginge auf
		/// den Drucker), und lässt ihn danach stehen (der nächste Druck ginge nur in die Vorschau):
		/// darum bekommt sie einen schlichten, und der vorige wird danach wieder eingesetzt.
		/// </summary>
		public static void vorschau(PrintPreviewDialog dialog)
		{
			System.Drawing.Printing.PrintDocument dokument = dialog.Document;
			System.Drawing.Printing.PrintController controller = dokument.PrintController;
			if (string.IsNullOrEmpty(dokument.PrinterSettings.PrinterName))
				dokument.PrinterSettings.PrinterName = new System.Drawing.Printing.PrinterSettings().PrinterName;
			dokument.PrintController = new System.Drawing.Printing.StandardPrintController();
			dialog.ShowDialog();
			dokument.PrintController = controller;
		}
	}
}

/*
 * Pings adr and lists each result with its time, keeping at most 500 entries. Shown creates a
 * single Ping and sends the first request. The completion handler moves to the UI thread, formats
 * the reply and passes it to Ergebnis. Ergebnis updates the counters, optionally beeps on a change
 * of reachability and starts the one-shot timer, whose tick sends the next request. So only one
 * request is in flight at a time. Closing stops the timer and then cancels and disposes the Ping.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace PelroTra
{
	/// <summary>
	/// Pingt adr jede Sekunde, bis das Fenster geschlossen wird, und listet jede Antwort.
	/// Mit progbeep piept es, wenn der Host wieder antwortet oder ausfällt.
	/// </summary>
	public partial class PingForm : System.Windows.Forms.Form
	{
		public string adr = "";
		public bool progbeep;

		private Ping ping;
		private int gesendet, empfangen;
		/// <summary>
		/// erster suppresses the beep for the first result, since there is no earlier state to
		/// compare with.
		/// </summary>
		private bool erreichbar, erster = true;

		public PingForm()
		{
			InitializeComponent();
		}

		private void PingForm_Shown(object sender, EventArgs e)
		{
			Text = "Ping " + adr;
			ping = new Ping();
			ping.PingCompleted += new PingCompletedEventHandler(ping_PingCompleted);
			Senden();
		}

		private void Senden()
		{
			// The counter rises before sending, so a send that throws still shows as lost.
			gesendet++;
			try
			{
				ping.SendAsync(adr, 1000, null);
			}
			catch (Exception ex)
			{
				Ergebnis(false, Fehlertext(ex));
			}
		}

		private void ping_PingCompleted(object sender, PingCompletedEventArgs e)
		{
			if (InvokeRequired)
			{
				// The completion can arrive off the UI thread, and reposting it through
				// BeginInvoke lets the list and label be updated safely.
				BeginInvoke(new PingCompletedEventHandler(ping_PingCompleted), sender, e);
				return;
			}
			if (IsDisposed || e.Cancelled) return;
			if (e.Error != null)
			{
				Ergebnis(false, Fehlertext(e.Error));
			}
			else if (e.Reply.Status == IPStatus.Success)
			{
				Ergebnis(true, "Antwort von " + e.Reply.Address + ": Bytes=" + e.Reply.Buffer.Length + " Zeit=" + e.Reply.RoundtripTime + "ms" +
					(e.Reply.Options != null ? " TTL=" + e.Reply.Options.Ttl : ""));
			}
			else if (e.Reply.Status == IPStatus.TimedOut)
			{
				Ergebnis(false, "Zeitüberschreitung der Anforderung.");
			}
			else
			{
				Ergebnis(false, "Keine Antwort: " + e.Reply.Status);
			}
		}

		private string Fehlertext(Exception ex)
		{
			// The inner exception is used when present, so a socket error wrapped by the ping
			// error yields the host-not-found text.
			ex = ex.InnerException ?? ex;
			if (ex is System.Net.Sockets.SocketException)
			{
				return "Ping-Anforderung konnte Host \"" + adr + "\" nicht finden.";
			}
			return "Fehler: " + ex.Message;
		}

		private void Ergebnis(bool ok, string zeile)
		{
			if (ok) empfangen++;
			if (progbeep && !erster && ok != erreichbar)
			{
				Console.Beep();
			}
			erreichbar = ok;
			erster = false;
			antworten.Items.Add(DateTime.Now.ToString("HH:mm:ss") + "  " + zeile);
			// Past 500 entries the oldest is dropped, and TopIndex keeps the newest entry in view.
			if (antworten.Items.Count > 500) antworten.Items.RemoveAt(0);
			antworten.TopIndex = antworten.Items.Count - 1;
			statistik.Text = "Gesendet = " + gesendet + ", Empfangen = " + empfangen + ", Verloren = " + (gesendet - empfangen);
			// The timer starts only after a result, so the next ping goes out one second after the
			// previous one ended rather than on a fixed beat.
			timer1.Start();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Stopping first makes the timer fire once per result.
			timer1.Stop();
			Senden();
		}

		private void PingForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			timer1.Stop();
			if (ping != null)
			{
				try
				{
					ping.SendAsyncCancel();
				}
				catch (Exception)
				{
				}
				ping.Dispose();
			}
		}
	}
}

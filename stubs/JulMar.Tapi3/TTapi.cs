// Stand-in for the JulMar ITAPI3 .NET wrapper (JulMar.Tapi3.dll over Windows tapi3.dll) and the
// telephone line behind it. The lines are named by the environment variable TAPI_LINES
// (names separated by ';', default "Leitung 1;Leitung 2"). A placed call goes through
// CS_INPROGRESS, CS_CONNECTED and CS_DISCONNECTED (after Disconnect or TAPI_CALL_SECONDS,
// default 20, 0 = until Disconnect) and raises TE_CALLSTATE/TE_CALLMEDIA; each state is appended
// with time, line and number to the file TAPI_LOG (default ~/tapi-anrufe.log).
// A call comes in when a line "<line>;<number>" is appended to the file TAPI_INCOMING (default
// ~/tapi-eingehend.txt) while that line is open: TE_CALLNOTIFICATION and TE_CALLSTATE (CS_OFFERING)
// fire. TE_FILETERMINAL never fires (nothing is played).
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace JulMar.Tapi3
{
	public class TTapi : Component
	{
		readonly SynchronizationContext sync = SynchronizationContext.Current;
		TAddress[] addresses;
		Timer ring;
		long ringRead;

#pragma warning disable 67
		public event EventHandler<TapiCallNotificationEventArgs> TE_CALLNOTIFICATION;
		public event EventHandler<TapiFileTerminalEventArgs> TE_FILETERMINAL;
#pragma warning restore 67
		public event EventHandler<TapiCallStateEventArgs> TE_CALLSTATE;
		public event EventHandler<TapiCallMediaEventArgs> TE_CALLMEDIA;

		public void Initialize()
		{
			if (addresses != null)
				return;
			string lines = Environment.GetEnvironmentVariable("TAPI_LINES");
			if (string.IsNullOrEmpty(lines))
				lines = "Leitung 1;Leitung 2";
			string[] names = lines.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			TAddress[] a = new TAddress[names.Length];
			for (int i = 0; i < names.Length; i++)
				a[i] = new TAddress(this, names[i].Trim());
			addresses = a;
		}

		public TAddress[] Addresses
		{
			get
			{
				if (addresses == null)
					throw new TapiException("TAPI ist nicht initialisiert.");
				return addresses;
			}
		}

		public void Shutdown()
		{
			if (addresses == null)
				return;
			foreach (TAddress a in addresses)
				a.Close();
			addresses = null;
			if (ring != null)
				ring.Dispose();
			ring = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Shutdown();
			base.Dispose(disposing);
		}

		// Events reach the handlers on the thread that created TTapi (the form's), like TAPI's own.
		internal void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
		{
			if (handler == null)
				return;
			if (sync != null)
				sync.Post(delegate { handler(this, args); }, null);
			else
				handler(this, args);
		}

		// Watches TAPI_INCOMING from its present end once a line is open; each new line rings.
		internal void WatchIncoming()
		{
			if (ring != null)
				return;
			string file = Environment.GetEnvironmentVariable("TAPI_INCOMING");
			if (string.IsNullOrEmpty(file))
				file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "tapi-eingehend.txt");
			ringRead = File.Exists(file) ? new FileInfo(file).Length : 0;
			ring = new Timer(delegate
			{
				if (!File.Exists(file) || new FileInfo(file).Length <= ringRead)
					return;
				string text;
				using (FileStream f = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					f.Seek(ringRead, SeekOrigin.Begin);
					text = new StreamReader(f).ReadToEnd();
				}
				int end = text.LastIndexOf('\n') + 1;
				ringRead += System.Text.Encoding.UTF8.GetByteCount(text.Substring(0, end));
				foreach (string line in text.Substring(0, end).Split('\n'))
				{
					string[] f = line.Trim().Split(';');
					TAddress[] a = addresses;
					if (f.Length == 2 && a != null)
						foreach (TAddress address in a)
							if (address.IsOpen && address.AddressName == f[0].Trim())
							{
								TCall call = new TCall(address, f[1].Trim());
								Raise(TE_CALLNOTIFICATION, new TapiCallNotificationEventArgs(call));
								call.Offer();
							}
				}
			}, null, 300, 300);
		}

		internal void OnCallState(TCall call, CALL_STATE state, string detail)
		{
			Log(call, state + detail);
			Raise(TE_CALLSTATE, new TapiCallStateEventArgs(call, state));
			if (state == CALL_STATE.CS_CONNECTED)
				Raise(TE_CALLMEDIA, new TapiCallMediaEventArgs(call));
		}

		static readonly object logLock = new object();

		static void Log(TCall call, string what)
		{
			string file = Environment.GetEnvironmentVariable("TAPI_LOG");
			if (string.IsNullOrEmpty(file))
				file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "tapi-anrufe.log");
			lock (logLock)
				File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + call.Address.AddressName
					+ "\t" + call.Number + "\t" + what + Environment.NewLine);
		}
	}

	public class TAddress
	{
		internal readonly TTapi Tapi;
		bool open;

		internal TAddress(TTapi tapi, string name)
		{
			Tapi = tapi;
			AddressName = name;
		}

		public string AddressName { get; private set; }

		public void Open(TAPIMEDIATYPES mediaTypes)
		{
			if (open)
				throw new TapiException("Leitung " + AddressName + " ist bereits geöffnet.");
			open = true;
			Tapi.WatchIncoming();
		}

		internal bool IsOpen { get { return open; } }

		public void Close()
		{
			open = false;
		}

		public TCall CreateCall(string number, LINEADDRESSTYPES addressType, TAPIMEDIATYPES mediaTypes)
		{
			if (string.IsNullOrEmpty(number))
				throw new TapiException("Keine Rufnummer angegeben.");
			return new TCall(this, number);
		}

		public override string ToString()
		{
			return AddressName;
		}
	}

	public class TCall
	{
		readonly object gate = new object();
		CALL_STATE state = CALL_STATE.CS_IDLE;

		internal TCall(TAddress address, string number)
		{
			Address = address;
			Number = number;
		}

		public TAddress Address { get; private set; }
		internal string Number { get; private set; }

		public TTerminal RequestTerminal(Guid terminalClass, TAPIMEDIATYPES mediaType, TERMINAL_DIRECTION direction)
		{
			if (terminalClass != TTerminal.FilePlaybackTerminal)
				throw new TapiException("Terminal " + terminalClass + " wird nicht unterstützt.");
			return new TTerminal();
		}

		// Dials; with waitUntilConnected=false it returns at once and the call goes on in the background.
		public void Connect(bool waitUntilConnected)
		{
			lock (gate)
			{
				if (state != CALL_STATE.CS_IDLE)
					throw new TapiException("Der Ruf wurde bereits aufgebaut.");
				state = CALL_STATE.CS_INPROGRESS;
			}
			Address.Tapi.OnCallState(this, CALL_STATE.CS_INPROGRESS, "");
			ManualResetEvent connected = new ManualResetEvent(false);
			new Thread(delegate () { Run(connected); }) { IsBackground = true }.Start();
			if (waitUntilConnected)
				connected.WaitOne();
		}

		void Run(ManualResetEvent connected)
		{
			Thread.Sleep(1000);
			bool up;
			lock (gate)
			{
				up = state == CALL_STATE.CS_INPROGRESS;
				if (up)
					state = CALL_STATE.CS_CONNECTED;
			}
			if (up)
				Address.Tapi.OnCallState(this, CALL_STATE.CS_CONNECTED, "");
			connected.Set();
			int seconds;
			if (!int.TryParse(Environment.GetEnvironmentVariable("TAPI_CALL_SECONDS"), out seconds))
				seconds = 20;
			DateTime end = seconds > 0 ? DateTime.Now.AddSeconds(seconds) : DateTime.MaxValue;
			lock (gate)
			{
				while (state != CALL_STATE.CS_DISCONNECTED && DateTime.Now < end)
					Monitor.Wait(gate, seconds > 0 ? Math.Max(1, (int)(end - DateTime.Now).TotalMilliseconds) : Timeout.Infinite);
			}
			End(" (Gegenstelle aufgelegt)");
		}

		// An incoming call rings until the caller or this side hangs up.
		internal void Offer()
		{
			lock (gate)
				state = CALL_STATE.CS_OFFERING;
			Address.Tapi.OnCallState(this, CALL_STATE.CS_OFFERING, " (eingehend)");
		}

		public void Disconnect(DISCONNECT_CODE code)
		{
			if (!End(" (" + code + ")"))
				throw new TapiException("Der Ruf ist nicht verbunden.");
		}

		bool End(string detail)
		{
			lock (gate)
			{
				if (state == CALL_STATE.CS_IDLE || state == CALL_STATE.CS_DISCONNECTED)
					return false;
				state = CALL_STATE.CS_DISCONNECTED;
				Monitor.PulseAll(gate);
			}
			Address.Tapi.OnCallState(this, CALL_STATE.CS_DISCONNECTED, detail);
			return true;
		}

		public override string ToString()
		{
			return Number + " (" + Address.AddressName + ")";
		}
	}

	public class TTerminal
	{
		public static readonly Guid FilePlaybackTerminal = new Guid("0CB9914C-79CD-47dc-ADB0-327F47CEFB20");

		internal TTerminal() { }
	}
}

// Stand-in for Microsoft SQL Server: the TDS 7.4 wire protocol (PRELOGIN, LOGIN7 with SQL or SSPI/Kerberos login,
// SQL batches, RPC sp_executesql, transaction manager requests) on 127.0.0.1, plus the SQL Browser (SSRP) answer on UDP 1434.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStub;

// token stream writer (little-endian)
class W
{
	public MemoryStream M = new MemoryStream();
	public void U8(int v) => M.WriteByte((byte)v);
	public void U16(int v) { U8(v); U8(v >> 8); }
	public void I32(int v) { U16(v); U16(v >> 16); }
	public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
	public void Bytes(byte[] b) => M.Write(b, 0, b.Length);
	public void BStr(string s) { s ??= ""; U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
	public void UsStr(string s) { s ??= ""; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
	public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS

	public void Env(int type, string nv, string ov)
	{
		var w = new W(); w.U8(type); w.BStr(nv); w.BStr(ov);
		U8(0xE3); U16((int)w.M.Length); Bytes(w.M.ToArray());
	}
	public void EnvCollation() { U8(0xE3); U16(8); U8(7); U8(5); Bytes(Collation); U8(0); }
	// begin (8), commit (9) or rollback (10) transaction: new and old descriptor, 0 = none
	public void EnvTran(int type, long nv, long ov) { U8(0xE3); U16(3 + (nv != 0 ? 8 : 0) + (ov != 0 ? 8 : 0)); U8(type); foreach (long v in new[] { nv, ov }) if (v == 0) U8(0); else { U8(8); I64(v); } }
	public void Done(int token, int status, int cmd, long rows) { U8(token); U16(status); U16(cmd); I64(rows); }
	public void Msg(int token, int num, int state, int cls, string msg, string srv)
	{
		var w = new W(); w.I32(num); w.U8(state); w.U8(cls); w.UsStr(msg); w.BStr(srv); w.BStr(""); w.I32(1);
		U8(token); U16((int)w.M.Length); Bytes(w.M.ToArray());
	}

	public void ColMeta(List<(string name, CT t)> cols, int[] flags = null)
	{
		U8(0x81); U16(cols.Count); int c = 0;
		foreach (var (name, t) in cols)
		{
			I32(0); U16(flags?[c++] ?? 0x0001);
			switch (t)
			{
				case CT.I1: U8(0x26); U8(1); break;
				case CT.I2: U8(0x26); U8(2); break;
				case CT.I4: U8(0x26); U8(4); break;
				case CT.I8: U8(0x26); U8(8); break;
				case CT.Bit: U8(0x68); U8(1); break;
				case CT.Dt: U8(0x6F); U8(8); break;
				case CT.Sdt: U8(0x6F); U8(4); break;
				case CT.Money: U8(0x6E); U8(8); break;
				case CT.Flt: U8(0x6D); U8(8); break;
				case CT.Bin: U8(0xA5); U16(0xFFFF); break;
				default: U8(0xE7); U16(0xFFFF); Bytes(Collation); break;
			}
			BStr(name);
		}
	}

	public void Row(List<(string name, CT t)> cols, object[] vals)
	{
		U8(0xD1);
		for (int i = 0; i < cols.Count; i++)
		{
			var v = Conv.To(vals[i], cols[i].t);
			switch (cols[i].t)
			{
				case CT.I1: if (v == null) U8(0); else { U8(1); U8((int)(long)v); } break;
				case CT.I2: if (v == null) U8(0); else { U8(2); U16((int)(long)v); } break;
				case CT.I4: if (v == null) U8(0); else { U8(4); I32((int)(long)v); } break;
				case CT.I8: if (v == null) U8(0); else { U8(8); I64((long)v); } break;
				case CT.Bit: if (v == null) U8(0); else { U8(1); U8((long)v != 0 ? 1 : 0); } break;
				case CT.Money: if (v == null) U8(0); else { long m = (long)((decimal)v * 10000m); U8(8); I32((int)(m >> 32)); I32((int)m); } break;
				case CT.Flt: if (v == null) U8(0); else { U8(8); I64(BitConverter.DoubleToInt64Bits((double)v)); } break;
				case CT.Dt:
					if (v == null) { U8(0); break; }
					{
						var d = (DateTime)v; var (days, ticks) = Conv.DtParts(d);
						U8(8); I32(days); I32(ticks);
					}
					break;
				case CT.Sdt:
					if (v == null) { U8(0); break; }
					{
						var d = (DateTime)v; int mins = (int)Math.Round(d.TimeOfDay.TotalMinutes);
						U8(4); U16((d.Date - Conv.Epoch).Days); U16(mins);
					}
					break;
				default:
					if (v == null) { I64(-1); break; }
					var b = v as byte[] ?? Encoding.Unicode.GetBytes((string)v);
					I64(b.Length); if (b.Length > 0) { I32(b.Length); Bytes(b); }
					I32(0);
					break;
			}
		}
	}
}

// one client connection
class Session
{
	static int spids = 50; static long trans;
	readonly Socket sock; readonly NetworkStream ns; readonly int spid = Interlocked.Increment(ref spids);
	int pktSize = 4096; byte pktId; Engine eng;
	public Session(Socket s) { sock = s; ns = new NetworkStream(s, true); }

	byte[] ReadN(int n)
	{
		var b = new byte[n]; int o = 0;
		while (o < n) { int r = ns.Read(b, o, n - o); if (r <= 0) return null; o += r; }
		return b;
	}

	// a whole client message: (type, status of first packet, payload)
	(int type, int status, byte[] data)? ReadMsg()
	{
		var ms = new MemoryStream(); int type = -1, status0 = 0;
		while (true)
		{
			var h = ReadN(8); if (h == null) return null;
			if (type < 0) { type = h[0]; status0 = h[1]; }
			int len = (h[2] << 8) | h[3];
			var p = ReadN(len - 8); if (p == null) return null;
			ms.Write(p, 0, p.Length);
			if ((h[1] & 1) != 0) return (type, status0, ms.ToArray());
		}
	}

	void Send(byte[] payload, int type = 4)
	{
		int max = pktSize - 8, o = 0;
		do
		{
			int n = Math.Min(max, payload.Length - o); bool last = o + n >= payload.Length;
			var h = new byte[] { (byte)type, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), (byte)(spid >> 8), (byte)spid, ++pktId, 0 };
			ns.Write(h, 0, 8); ns.Write(payload, o, n); o += n;
		} while (o < payload.Length);
	}

	public void Run()
	{
		try
		{
			while (true)
			{
				var m = ReadMsg(); if (m == null) break;
				var (type, status, data) = m.Value;
				switch (type)
				{
					// The answer is the same fixed bytes whatever the client's PRELOGIN asks,
					// whereas SQL Server builds its reply from the client's options, such as its
					// encryption request.
					case 0x12: Send(new byte[] { 0, 0, 0x1A, 0, 6, 1, 0, 0x20, 0, 1, 2, 0, 0x21, 0, 1, 3, 0, 0x22, 0, 0, 4, 0, 0x22, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 }); break;
					case 0x10: if (!Login(data)) return; break;
					case 0x01:
					case 0x03:
					case 0x0E:
						if (eng == null) return;
						if ((status & 0x18) != 0) eng.Reset();
						Send(type == 1 ? Batch(data) : type == 3 ? Rpc(data) : Tm(data));
						break;
					case 0x06: { var w = new W(); w.Done(0xFD, 0x20, 0, 0); Send(w.M.ToArray()); break; }
					// Packet types other than PRELOGIN, LOGIN7, SQL batch, RPC, transaction
					// manager and attention end the connection here, bulk load among them, which
					// SQL Server accepts.
					default: Log.W($"spid {spid}: unsupported packet type {type:X2}"); return;
				}
			}
		}
		catch (Exception e) when (e is IOException || e is SocketException) { }
		catch (Exception e) { Log.W($"spid {spid}: {e}"); }
		finally { eng?.Close(); try { ns.Dispose(); } catch { } }
	}

	static string Str(byte[] d, int ofs, int at) => Encoding.Unicode.GetString(d, ofs + BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2);

	bool Login(byte[] d)
	{
		int req = BitConverter.ToInt32(d, 8);
		bool integrated = (d[25] & 0x80) != 0;
		string user = Str(d, 0, 40), db = Str(d, 0, 68), app = Str(d, 0, 48);
		var pw = new byte[BitConverter.ToUInt16(d, 46) * 2]; int pofs = BitConverter.ToUInt16(d, 44);
		for (int i = 0; i < pw.Length; i++) { int x = d[pofs + i] ^ 0xA5; pw[i] = (byte)(((x << 4) & 0xF0) | (x >> 4)); }
		string pass = Encoding.Unicode.GetString(pw);
		int cbSspi = BitConverter.ToUInt16(d, 80);
		if (cbSspi == 0xFFFF) cbSspi = BitConverter.ToInt32(d, 90);
		var w = new W();
		string who = integrated ? Engine.WindowsUser : user;
		Log.W($"spid {spid}: login {(integrated ? $"integrated (SSPI token {cbSspi} bytes)" : $"SQL user '{user}'")} db '{db}' app '{app}'");
		// An integrated login passes whenever LOGIN7 carries any SSPI token: the token is only
		// counted, never checked, and no further SSPI round trip follows, whereas SQL Server runs
		// the SSPI handshake and can refuse the account.
		string err = integrated ? (cbSspi > 0 ? null : "no SSPI token") : Engine.CheckLogin(user, pass);
		string dbName = db.Length == 0 ? "master" : Engine.DbName(db);
		if (err != null || dbName == null)
		{
			if (err == null) w.Msg(0xAA, 4060, 1, 11, $"Cannot open database \"{db}\" requested by the login. The login failed.", Engine.ServerName);
			w.Msg(0xAA, 18456, 1, 14, $"Login failed for user '{who}'.", Engine.ServerName);
			w.Done(0xFD, 2, 0, 0); Send(w.M.ToArray());
			Log.W($"spid {spid}: login refused: {err ?? "database " + db}");
			return false;
		}
		eng = new Engine(dbName, who);
		pktSize = Math.Clamp(req == 0 ? 4096 : req, 512, 32767);
		w.Env(1, dbName, "master");
		w.EnvCollation();
		w.Env(2, "us_english", "");
		w.Env(4, pktSize.ToString(), "4096");
		var la = new W(); la.U8(1); la.U8(0x74); la.U8(0); la.U8(0); la.U8(4); la.BStr("Microsoft SQL Server"); la.U8(15); la.U8(0); la.U8(0x07); la.U8(0xD0);
		w.U8(0xAD); w.U16((int)la.M.Length); w.Bytes(la.M.ToArray());
		w.Done(0xFD, 0, 0, 0);
		var resp = w.M.ToArray(); int keep = pktSize; pktSize = 4096; Send(resp); pktSize = keep;
		return true;
	}

	static int SkipHeaders(byte[] d) => d.Length >= 4 ? BitConverter.ToInt32(d, 0) : 0;

	byte[] Batch(byte[] d)
	{
		int o = SkipHeaders(d);
		string sql = Encoding.Unicode.GetString(d, o, d.Length - o);
		var w = new W(); eng.Out = w; eng.InProc = false;
		eng.Params.Clear();
		eng.Run(sql);
		w.Done(0xFD, eng.Failed ? 2 : 0, 0, 0);
		return w.M.ToArray();
	}

	// Transaction Manager Request: begin (5), commit (7) and rollback (8) as a SQLite transaction on the session's connection
	byte[] Tm(byte[] d)
	{
		int req = BitConverter.ToUInt16(d, SkipHeaders(d)); long id = eng.Tran;
		// Only begin, commit and rollback act; other requests SQL Server handles, such as save
		// points and the DTC requests, get a plain DONE with no change and no error here.
		string sql = req == 5 ? "BEGIN" : req == 7 ? "COMMIT" : req == 8 ? "ROLLBACK" : null;
		var w = new W(); eng.Out = w; eng.InProc = false; eng.Failed = false;
		if (sql != null) eng.RunTran(sql);
		if (sql != null && !eng.Failed) { eng.Tran = req == 5 ? Interlocked.Increment(ref trans) : 0; w.EnvTran(req == 5 ? 8 : req + 2, eng.Tran, id); }
		w.Done(0xFD, eng.Failed ? 2 : 0, 0, 0);
		return w.M.ToArray();
	}

	byte[] Rpc(byte[] d)
	{
		var w = new W(); eng.Out = w;
		int o = SkipHeaders(d);
		while (o < d.Length)
		{
			int nl = BitConverter.ToUInt16(d, o); o += 2; string proc;
			// Of the numbered procedures only id 10 gets a name; the others, such as sp_prepare
			// and sp_execute, which SQL Server runs, are passed on as proc# followed by the id.
			if (nl == 0xFFFF) { int id = BitConverter.ToUInt16(d, o); o += 2; proc = id == 10 ? "sp_executesql" : "proc#" + id; }
			else { proc = Encoding.Unicode.GetString(d, o, nl * 2); o += nl * 2; }
			o += 2; // option flags
			var ps = new List<(string name, object val)>();
			while (o < d.Length && d[o] != 0xFF && d[o] != 0x80)
			{
				string name = Encoding.Unicode.GetString(d, o + 1, d[o] * 2); o += 1 + d[o] * 2;
				o++; // status flags
				ps.Add((name, ReadValue(d, ref o)));
			}
			if (o < d.Length) o++;
			eng.Params.Clear(); eng.InProc = true; eng.Failed = false;
			if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) && ps.Count > 0)
			{
				for (int i = 2; i < ps.Count; i++) eng.Params[ps[i].name] = Conv.Param(ps[i].val);
				eng.RunScoped(ps[0].val as string ?? "");
			}
			else eng.RunProc(proc, ps.Select(p => (p.name, Conv.Param(p.val))).ToList());
			w.U8(0x79); w.I32(eng.Failed ? -6 : 0);
			w.Done(0xFE, (eng.Failed ? 2 : 0) | (o < d.Length ? 1 : 0), 0, 0);
		}
		return w.M.ToArray();
	}

	static object ReadValue(byte[] d, ref int o)
	{
		int t = d[o++];
		switch (t)
		{
			case 0x26: case 0x68: case 0x6F: case 0x6D: case 0x6E:
				{
					o++; int len = d[o++]; if (len == 0) return null;
					int s = o; o += len;
					switch (t)
					{
						case 0x26: return len == 1 ? d[s] : len == 2 ? BitConverter.ToInt16(d, s) : len == 4 ? BitConverter.ToInt32(d, s) : (object)BitConverter.ToInt64(d, s);
						case 0x68: return d[s] != 0;
						case 0x6D: return len == 4 ? BitConverter.ToSingle(d, s) : BitConverter.ToDouble(d, s);
						case 0x6E: return len == 4 ? BitConverter.ToInt32(d, s) / 10000m : (((long)BitConverter.ToInt32(d, s) << 32) | BitConverter.ToUInt32(d, s + 4)) / 10000m;
						default:
							return len == 4 ? Conv.Epoch.AddDays(BitConverter.ToUInt16(d, s)).AddMinutes(BitConverter.ToUInt16(d, s + 2))
								: Conv.FromParts(BitConverter.ToInt32(d, s), BitConverter.ToInt32(d, s + 4));
					}
				}
			case 0x6A: case 0x6C:
				{
					o++; o++; int scale = d[o++]; int len = d[o++]; if (len == 0) return null;
					bool pos = d[o] == 1; var mag = new byte[len - 1]; Array.Copy(d, o + 1, mag, 0, len - 1); o += len;
					decimal v = (decimal)new System.Numerics.BigInteger(mag, true); for (int i = 0; i < scale; i++) v /= 10;
					return pos ? v : -v;
				}
			case 0x24: { o++; int len = d[o++]; if (len == 0) return null; var g = new Guid(new ReadOnlySpan<byte>(d, o, 16)); o += len; return g.ToString(); }
			case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD:
				{
					int max = BitConverter.ToUInt16(d, o); o += 2;
					bool chr = t != 0xA5 && t != 0xAD; if (chr) o += 5;
					byte[] b;
					if (max == 0xFFFF)
					{
						long tot = BitConverter.ToInt64(d, o); o += 8; if (tot == -1) return null;
						var ms = new MemoryStream();
						while (true) { int n = BitConverter.ToInt32(d, o); o += 4; if (n == 0) break; ms.Write(d, o, n); o += n; }
						b = ms.ToArray();
					}
					else { int n = BitConverter.ToUInt16(d, o); o += 2; if (n == 0xFFFF) return null; b = d[o..(o + n)]; o += n; }
					return !chr ? b : (t == 0xE7 || t == 0xEF) ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
				}
			case 0x63: case 0x23: case 0x22:
				{
					o += 4; if (t != 0x22) o += 5;
					int n = BitConverter.ToInt32(d, o); o += 4; if (n == -1) return null;
					var b = d[o..(o + n)]; o += n;
					return t == 0x63 ? Encoding.Unicode.GetString(b) : t == 0x23 ? Encoding.Latin1.GetString(b) : b;
				}
			// Parameter types SQL Server accepts, such as date, time, datetime2, datetimeoffset,
			// xml and table-valued parameters, end in this error here.
			default: throw new SqlErr(8016, 16, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Parameter type 0x{t:X2} is not supported.");
		}
	}
}

static class Log
{
	static readonly object l = new object();
	public static void W(string s) { lock (l) Console.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {s}"); }
}

static class Program
{
	static void Main()
	{
		Engine.Init();
		var ip = IPAddress.Parse(Environment.GetEnvironmentVariable("SQLSTUB_ADDRESS") ?? "127.0.0.1");
		var ports = new List<int> { int.TryParse(Environment.GetEnvironmentVariable("SQLSTUB_PORT"), out int mp) ? mp : 1433 };
		foreach (var p in (Environment.GetEnvironmentVariable("SQLSTUB_PORTS") ?? "14331").Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
			if (int.TryParse(p, out int n) && !ports.Contains(n)) ports.Add(n);
		foreach (int port in ports)
		{
			var l = new TcpListener(ip, port); l.Start();
			new Thread(() => { while (true) { var s = l.AcceptSocket(); s.NoDelay = true; new Thread(new Session(s).Run) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
		}
		int ssrpPort = int.TryParse(Environment.GetEnvironmentVariable("SQLSTUB_BROWSER_PORT"), out int bp) ? bp : ports[ports.Count - 1];
		if (ports[0] == 1433 && ip.Equals(IPAddress.Loopback)) try
		{
			var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1434));
			new Thread(() => Browser(u, ssrpPort)) { IsBackground = true }.Start();
		}
		catch (SocketException e) { Log.W("SQL Browser (UDP 1434) not started: " + e.Message); }
		Log.W($"SQL Server stand-in listening on {ip}:{string.Join(",", ports)}, browser on UDP 1434 -> {ssrpPort}, data in {Engine.Dir}");
		Thread.Sleep(Timeout.Infinite);
	}

	// SQL Server Resolution Protocol: every instance name resolves to ssrpPort
	static void Browser(UdpClient u, int port)
	{
		while (true)
		{
			try
			{
				IPEndPoint from = null; var req = u.Receive(ref from);
				if (req.Length == 0 || req[0] < 2 || req[0] > 4) continue;
				string inst = req[0] == 4 ? Encoding.ASCII.GetString(req, 1, req.Length - 1).TrimEnd('\0') : "MSSQLSERVER";
				var s = Encoding.ASCII.GetBytes($"ServerName;{Engine.ServerName};InstanceName;{inst};IsClustered;No;Version;15.0.2000.5;tcp;{port};;");
				var r = new byte[3 + s.Length]; r[0] = 5; r[1] = (byte)s.Length; r[2] = (byte)(s.Length >> 8); s.CopyTo(r, 3);
				u.Send(r, r.Length, from);
				Log.W($"browser: instance '{inst}' -> port {port}");
			}
			catch (Exception e) { Log.W("browser: " + e.Message); }
		}
	}
}

// Stand-in for Microsoft SQL Server: the T-SQL side. Batches are split into statements, IF/BEGIN/EXISTS run here,
// everything else is translated to SQLite and executed on one SQLite file per database (<SQLSTUB_DATA>/<db>.sqlite).
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStub;

enum CT { Str, I1, I2, I4, I8, Bit, Dt, Sdt, Money, Flt, Bin }

class SqlErr : Exception
{
	public int Num, Cls, State;
	public SqlErr(int num, int cls, string msg, int state = 1) : base(msg) { Num = num; Cls = cls; State = state; }
}

static class Conv
{
	public static readonly DateTime Epoch = new DateTime(1900, 1, 1);
	public const string Fmt = "yyyy-MM-dd HH:mm:ss.fff";
	static readonly string[] fmts = { Fmt, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss", "yyyyMMdd", "MM/dd/yyyy", "yyyy-MM-ddTHH:mm:ss.fff", "yyyy-MM-ddTHH:mm:ss" };
	public static string D(DateTime d) => d.ToString(Fmt, CultureInfo.InvariantCulture);
	public static DateTime? ParseD(string s)
	{
		if (s == null) return null;
		s = s.Trim();
		if (DateTime.TryParseExact(s, fmts, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) return d;
		if (DateTime.TryParse(s, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out d)) return d;
		return null;
	}
	public static (int days, int ticks) DtParts(DateTime d)
	{
		int days = (d.Date - Epoch).Days; int ticks = (int)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
		if (ticks >= 25920000) { days++; ticks = 0; }
		return (days, ticks);
	}
	public static DateTime FromParts(int days, int ticks) => Epoch.AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0));

	// client parameter value -> SQLite value
	public static object Param(object v) => v switch
	{
		null => DBNull.Value,
		bool b => b ? 1L : 0L,
		byte or short or int or long => Convert.ToInt64(v),
		DateTime d => D(d),
		decimal m => (double)m,
		float f => (double)f,
		_ => v
	};

	// SQLite value -> value for the column type (null = SQL NULL)
	public static object To(object v, CT t)
	{
		if (v == null || v is DBNull) return null;
		try
		{
			switch (t)
			{
				case CT.I1: case CT.I2: case CT.I4: case CT.I8: case CT.Bit:
					if (v is string s) { if (bool.TryParse(s, out var b)) return b ? 1L : 0L; return long.TryParse(s, out var l) ? l : (object)null; }
					return Convert.ToInt64(v);
				case CT.Money: return Convert.ToDecimal(v, CultureInfo.InvariantCulture);
				case CT.Flt: return Convert.ToDouble(v, CultureInfo.InvariantCulture);
				case CT.Dt: case CT.Sdt: return v is string ds ? ParseD(ds) : null;
				case CT.Bin: return v as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
				default: return v is double d ? d.ToString("R", CultureInfo.InvariantCulture) : v is byte[] bb ? Convert.ToHexString(bb) : Convert.ToString(v, CultureInfo.InvariantCulture);
			}
		}
		catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException) { return null; }
	}

	public static CT FromDecl(string decl) => decl.ToUpperInvariant() switch
	{
		"INT" or "INTEGER" => CT.I4, "SMALLINT" => CT.I2, "TINYINT" => CT.I1, "BIGINT" => CT.I8, "BIT" => CT.Bit,
		"DATETIME" or "DATE" => CT.Dt, "SMALLDATETIME" => CT.Sdt, "MONEY" => CT.Money,
		"FLOAT" or "REAL" or "DECIMAL" => CT.Flt, "VARBINARY" or "IMAGE" => CT.Bin, _ => CT.Str
	};
	public static string TsqlType(string decl) => decl.ToUpperInvariant() switch
	{
		"INTEGER" => "int", "VARCHARMAX" => "varchar", "NVARCHARMAX" => "nvarchar", "MONEY" => "money", "FLOAT" => "float", "DECIMAL" => "decimal",
		var x => x.ToLowerInvariant()
	};
	public static bool IsStr(string decl) => FromDecl(decl) == CT.Str;
}

enum K { Id, QId, Str, Num, Par, Op }

class T
{
	public K k; public string s;
	public T(K k, string s) { this.k = k; this.s = s; }
	public bool Is(string w) => (k == K.Id || k == K.Op) && string.Equals(s, w, StringComparison.OrdinalIgnoreCase);
	public bool IsName => k == K.Id || k == K.QId;
	public override string ToString() => k switch
	{
		K.QId => "\"" + s.Replace("\"", "\"\"") + "\"",
		K.Str => "'" + s.Replace("'", "''") + "'",
		_ => s
	};
	public static T Raw(string s) => new T(K.Op, s);

	public static List<T> Lex(string q)
	{
		var r = new List<T>(); int i = 0, n = q.Length;
		while (i < n)
		{
			char c = q[i];
			if (char.IsWhiteSpace(c)) { i++; continue; }
			if (c == '-' && i + 1 < n && q[i + 1] == '-') { while (i < n && q[i] != '\n') i++; continue; }
			if (c == '/' && i + 1 < n && q[i + 1] == '*') { int e = q.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; continue; }
			if ((c == 'N' || c == 'n') && i + 1 < n && q[i + 1] == '\'') { i++; c = '\''; }
			if (c == '\'' || c == '[' || c == '"')
			{
				char close = c == '[' ? ']' : c; var sb = new StringBuilder(); i++;
				while (i < n)
				{
					if (q[i] == close) { if (i + 1 < n && q[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
					sb.Append(q[i++]);
				}
				r.Add(new T(c == '\'' ? K.Str : K.QId, sb.ToString())); continue;
			}
			if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(q[i + 1])))
			{
				int s = i; while (i < n && (char.IsLetterOrDigit(q[i]) || q[i] == '.')) i++;
				r.Add(new T(K.Num, q[s..i])); continue;
			}
			if (char.IsLetter(c) || c == '_' || c == '#' || c == '@')
			{
				int s = i; i++;
				while (i < n && (char.IsLetterOrDigit(q[i]) || q[i] == '_' || q[i] == '@' || q[i] == '#' || q[i] == '$')) i++;
				r.Add(new T(c == '@' ? K.Par : K.Id, q[s..i])); continue;
			}
			if (i + 1 < n && Array.IndexOf(new[] { "!=", "<>", "<=", ">=", "||" }, q.Substring(i, 2)) >= 0) { r.Add(new T(K.Op, q.Substring(i, 2))); i += 2; continue; }
			r.Add(new T(K.Op, c.ToString())); i++;
		}
		return r;
	}
}

abstract class St { }
class Simple : St { public List<T> t; }
class IfSt : St { public List<T> cond; public St then, els; }
class Block : St { public List<St> body = new List<St>(); }

class Parser
{
	static readonly HashSet<string> Kw = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
	{ "UPDATE", "INSERT", "DELETE", "CREATE", "ALTER", "DROP", "EXEC", "EXECUTE", "IF", "BEGIN", "USE", "SET", "TRUNCATE", "SELECT", "PRINT", "DECLARE", "RETURN", "ELSE", "END", "WHILE", "GRANT", "COMMIT", "ROLLBACK" };
	readonly List<T> tk; int p;
	public Parser(List<T> t) { tk = t; }

	public List<St> All()
	{
		var l = new List<St>();
		while (p < tk.Count) { if (tk[p].Is(";")) { p++; continue; } l.Add(One()); }
		return l;
	}

	St One()
	{
		var f = tk[p];
		if (f.Is("IF"))
		{
			int s = ++p, d = 0;
			for (; p < tk.Count; p++)
			{
				var x = tk[p];
				if (x.Is("(")) d++; else if (x.Is(")")) d--;
				else if (d == 0 && x.k == K.Id && Kw.Contains(x.s) && !x.Is("ELSE") && !x.Is("END")) break;
			}
			if (p >= tk.Count) throw new SqlErr(102, 15, "Incorrect syntax near the end of the IF condition.");
			var st = new IfSt { cond = tk.GetRange(s, p - s) }; st.then = One();
			int save = p; while (p < tk.Count && tk[p].Is(";")) p++;
			if (p < tk.Count && tk[p].Is("ELSE")) { p++; st.els = One(); } else p = save;
			return st;
		}
		if (f.Is("BEGIN") && !(p + 1 < tk.Count && (tk[p + 1].Is("TRAN") || tk[p + 1].Is("TRANSACTION"))))
		{
			p++; var b = new Block();
			while (p < tk.Count && !tk[p].Is("END")) { if (tk[p].Is(";")) { p++; continue; } b.body.Add(One()); }
			if (p >= tk.Count) throw new SqlErr(102, 15, "Incorrect syntax: BEGIN without END.");
			p++; return b;
		}
		if (f.Is("ELSE") || f.Is("END")) throw new SqlErr(156, 15, $"Incorrect syntax near the keyword '{f.s}'.");
		int s0 = p++; string first = f.s.ToUpperInvariant(); int dd = 0;
		for (; p < tk.Count; p++)
		{
			var x = tk[p];
			if (x.Is("(")) dd++; else if (x.Is(")")) dd--;
			else if (dd == 0)
			{
				if (x.Is(";")) break;
				if (x.k == K.Id && Kw.Contains(x.s))
				{
					var u = x.s.ToUpperInvariant();
					bool cont = (first == "UPDATE" && u == "SET") || (first == "INSERT" && (u == "SELECT" || u == "EXEC"))
						|| (first == "ALTER" && (u == "SET" || u == "DROP" || u == "ALTER")) || ((first == "BEGIN" || first == "COMMIT" || first == "ROLLBACK") && u != "END" && p == s0 + 1);
					if (!cont) break;
				}
			}
		}
		return new Simple { t = tk.GetRange(s0, p - s0) };
	}
}

class Engine
{
	public static string Dir, ServerName, Admin, AdminPw, WindowsUser;
	static readonly ConcurrentDictionary<string, Regex> likeCache = new ConcurrentDictionary<string, Regex>();

	public string Db, LoginDb, User;
	public SqliteConnection C;
	public Dictionary<string, object> Params = new Dictionary<string, object>();
	public W Out; public bool InProc, Failed;
	public long Tran; // descriptor of the transaction begun by a Transaction Manager Request, 0 = none
	bool browse, fmtOnly; // SET NO_BROWSETABLE / SET FMTONLY (SqlCommandBuilder's KeyInfo/SchemaOnly reads)
	readonly HashSet<string> attached = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
	readonly Dictionary<long, (string sch, string tbl)> objIds = new Dictionary<long, (string, string)>();

	public static void Init()
	{
		Dir = Environment.GetEnvironmentVariable("SQLSTUB_DATA") is string d && d.Length > 0 ? d : "/tmp/sqlstub/data";
		Directory.CreateDirectory(Dir);
		ServerName = Environment.GetEnvironmentVariable("SQLSTUB_SERVERNAME") ?? Environment.MachineName;
		Admin = Environment.GetEnvironmentVariable("SQLSTUB_ADMIN_USER") ?? "sa";
		AdminPw = Environment.GetEnvironmentVariable("SQLSTUB_ADMIN_PASSWORD") ?? "sa";
		WindowsUser = Environment.GetEnvironmentVariable("SQLSTUB_WINDOWS_USER") ?? "TDSTEST\\tdsuser";
		if (FileOf("master") == null) CreateDb("master");
	}

	public Engine(string db, string user) { Db = LoginDb = db; User = user; C = Open(FileOf(db)); }
	public void Close() { C?.Dispose(); C = null; } // closing the SQLite connection rolls back an open transaction
	public void Reset() { Close(); Tran = 0; Db = LoginDb; attached.Clear(); browse = fmtOnly = false; C = Open(FileOf(Db)); }

	// ---------- databases and files ----------
	public static string FileOf(string db)
	{
		if (string.IsNullOrEmpty(db)) return null;
		foreach (var f in Directory.GetFiles(Dir, "*.sqlite"))
			if (string.Equals(Path.GetFileNameWithoutExtension(f), db, StringComparison.OrdinalIgnoreCase)) return f;
		return null;
	}
	public static string DbName(string db) => FileOf(db) is string f ? Path.GetFileNameWithoutExtension(f) : null;

	static int Cmp(string a, string b) => string.Compare(a?.TrimEnd(' '), b?.TrimEnd(' '), CultureInfo.InvariantCulture,
		CompareOptions.IgnoreCase | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth);
	static string S(object o) => o is null || o is DBNull ? null : Convert.ToString(o, CultureInfo.InvariantCulture);

	public static bool Like(string p, string v)
	{
		var re = likeCache.GetOrAdd(p, pat =>
		{
			var sb = new StringBuilder("^");
			for (int i = 0; i < pat.Length; i++)
			{
				char c = pat[i];
				if (c == '%') sb.Append(".*");
				else if (c == '_') sb.Append('.');
				else if (c == '[' && pat.IndexOf(']', i + 1) is int e && e > i + 1)
				{
					string cls = pat.Substring(i + 1, e - i - 1); sb.Append('[');
					int k = 0; if (cls[0] == '^') { sb.Append('^'); k = 1; }
					for (; k < cls.Length; k++) sb.Append(cls[k] == '-' && k > 0 && k < cls.Length - 1 ? "-" : Regex.Escape(cls[k].ToString()).Replace("]", "\\]").Replace("-", "\\-"));
					sb.Append(']'); i = e;
				}
				else sb.Append(Regex.Escape(c.ToString()));
			}
			return new Regex(sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline);
		});
		return re.IsMatch(v);
	}

	static SqliteConnection Open(string file)
	{
		var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false, DefaultTimeout = 30, Mode = SqliteOpenMode.ReadWrite }.ToString());
		c.Open();
		c.CreateCollation("CI", Cmp);
		c.CreateFunction("like", (object p, object v) => S(p) is string ps && S(v) is string vs ? (object)(Like(ps, vs) ? 1L : 0L) : null);
		c.CreateFunction("like", (object p, object v, object e) => S(p) is string ps && S(v) is string vs ? (object)(Like(ps, vs) ? 1L : 0L) : null);
		c.CreateFunction("replace", (object s, object a, object b) => S(s) is string ss && S(a) is string aa && S(b) is string bb
			? (aa.Length == 0 ? ss : Regex.Replace(ss, Regex.Escape(aa), bb.Replace("$", "$$"), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant)) : null);
		c.CreateFunction("getdate", () => Conv.D(DateTime.Now), false);
		c.CreateFunction("tsql_adddays", (object d, object n) => S(d) is string ds && Conv.ParseD(ds) is DateTime dt && n is long or double
			? Conv.D(dt.AddDays(Convert.ToDouble(n))) : null);
		c.CreateFunction("isnull", (object a, object b) => a is null or DBNull ? b : a);
		c.CreateFunction("len", (object s) => S(s) is string ss ? ss.TrimEnd(' ').Length : (object)null);
		X(c, "PRAGMA busy_timeout=30000");
		return c;
	}

	static int X(SqliteConnection c, string sql, params (string, object)[] ps)
	{
		using var cmd = c.CreateCommand(); cmd.CommandText = sql;
		foreach (var (n, v) in ps) cmd.Parameters.AddWithValue(n, v ?? DBNull.Value);
		return cmd.ExecuteNonQuery();
	}
	static List<object[]> Q(SqliteConnection c, string sql, params (string, object)[] ps)
	{
		using var cmd = c.CreateCommand(); cmd.CommandText = sql;
		foreach (var (n, v) in ps) cmd.Parameters.AddWithValue(n, v ?? DBNull.Value);
		using var rd = cmd.ExecuteReader(); var l = new List<object[]>();
		while (rd.Read()) { var a = new object[rd.FieldCount]; rd.GetValues(a); l.Add(a); }
		return l;
	}
	static SqliteConnection Master() => Open(FileOf("master"));

	public static void CreateDb(string name)
	{
		if (FileOf(name) != null) throw new SqlErr(1801, 16, $"Database '{name}' already exists. Choose a different database name.", 3);
		if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.StartsWith('.')) throw new SqlErr(1038, 15, "An object or column name is missing or empty.");
		var f = Path.Combine(Dir, name + ".sqlite");
		using (var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = f, Pooling = false }.ToString()))
		{
			c.Open();
			X(c, "PRAGMA journal_mode=WAL; CREATE TABLE IF NOT EXISTS __df(name TEXT PRIMARY KEY COLLATE NOCASE, tbl TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE, val TEXT);" +
				"CREATE TABLE IF NOT EXISTS __users(name TEXT PRIMARY KEY COLLATE NOCASE, login TEXT);" +
				"CREATE TABLE IF NOT EXISTS __logins(name TEXT PRIMARY KEY COLLATE NOCASE, pw TEXT, created TEXT);" +
				"CREATE TABLE IF NOT EXISTS __linked(name TEXT PRIMARY KEY COLLATE NOCASE, product TEXT, provider TEXT, datasrc TEXT);");
		}
		Log.W($"created database {name}");
	}

	public static string CheckLogin(string user, string pw)
	{
		if (user.Length > 0 && string.Equals(user, Admin, StringComparison.OrdinalIgnoreCase)) return pw == AdminPw ? null : "wrong password";
		using var m = Master();
		var r = Q(m, "SELECT pw FROM __logins WHERE name=@n", ("@n", user));
		return r.Count == 0 ? "unknown login" : S(r[0][0]) == pw ? null : "wrong password";
	}

	// ---------- running batches ----------
	public void Run(string sql)
	{
		Failed = false;
		try
		{
			Log.W($"[{Db}] {(sql.Length > 300 ? sql.Substring(0, 300) + "…" : sql).Replace('\n', ' ').Replace('\r', ' ')}{(Params.Count > 0 ? $" ({Params.Count} params)" : "")}");
			foreach (var st in new Parser(T.Lex(sql)).All()) Exec(st);
		}
		catch (Exception e) { Error(e); }
	}

	/// <summary>A batch run by sp_executesql: SET options it makes end with it, as in SQL Server.</summary>
	public void RunScoped(string sql)
	{
		bool b = browse, f = fmtOnly;
		Run(sql);
		browse = b; fmtOnly = f;
	}

	public void RunTran(string sql)
	{
		Failed = false;
		try { Log.W($"[{Db}] {sql} TRANSACTION (transaction manager request)"); X(C, sql); }
		catch (Exception e) { Error(e); }
	}

	public void RunProc(string proc, List<(string name, object val)> args)
	{
		Failed = false;
		try { Proc(proc, args.Select(a => (a.name, a.val)).ToList()); }
		catch (Exception e) { Error(e); }
	}

	void Error(Exception e)
	{
		var se = e as SqlErr ?? Map(e);
		Log.W($"  error {se.Num}: {se.Message}");
		Out.Msg(0xAA, se.Num, se.State, se.Cls, se.Message, ServerName);
		if (InProc) Out.Done(0xFF, 2, 0, 0);
		Failed = true;
	}

	static SqlErr Map(Exception e)
	{
		if (e is not SqliteException) return new SqlErr(50000, 16, e.GetType().Name + ": " + e.Message);
		string m = e.Message; Match x;
		if ((x = Regex.Match(m, "no such table: ([^\\s']+)")).Success) return new SqlErr(208, 16, $"Invalid object name '{x.Groups[1].Value}'.");
		if ((x = Regex.Match(m, "no such column: ([^\\s']+)")).Success) return new SqlErr(207, 16, $"Invalid column name '{x.Groups[1].Value}'.");
		if ((x = Regex.Match(m, "NOT NULL constraint failed: ([^\\s']+)")).Success) return new SqlErr(515, 16, $"Cannot insert the value NULL into column '{x.Groups[1].Value}'; column does not allow nulls. INSERT fails.", 2);
		if (m.Contains("UNIQUE constraint failed")) return new SqlErr(2627, 14, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key. " + m);
		if (m.Contains("syntax error")) return new SqlErr(102, 15, "Incorrect syntax (" + m + ").");
		return new SqlErr(50000, 16, m);
	}

	void Done(int cmd, long rows = -1) => Out.Done(InProc ? 0xFF : 0xFD, 1 | (rows >= 0 ? 0x10 : 0), cmd, Math.Max(rows, 0));

	void Exec(St s)
	{
		switch (s)
		{
			case Block b: foreach (var x in b.body) Exec(x); break;
			case IfSt i: if (Cond(i.cond)) Exec(i.then); else if (i.els != null) Exec(i.els); break;
			case Simple m: Simple(m.t); break;
		}
	}

	bool Cond(List<T> c)
	{
		using var cmd = Cmd("SELECT CASE WHEN (" + Join(Rewrite(c)) + ") THEN 1 ELSE 0 END");
		return Convert.ToInt64(cmd.ExecuteScalar()) == 1;
	}

	SqliteCommand Cmd(string sql)
	{
		var cmd = C.CreateCommand(); cmd.CommandText = sql;
		foreach (var kv in Params) cmd.Parameters.AddWithValue(kv.Key, kv.Value ?? DBNull.Value);
		return cmd;
	}

	static string Join(List<T> t) => string.Join(" ", t);

	void Simple(List<T> t)
	{
		string k = t[0].k == K.Id ? t[0].s.ToUpperInvariant() : "";
		switch (k)
		{
			case "USE": Use(Parts(t, 1, out _)[^1]); return;
			case "SET":
				if (t.Count > 2 && t[1].Is("NO_BROWSETABLE")) browse = t[2].Is("ON");
				if (t.Count > 2 && t[1].Is("FMTONLY")) fmtOnly = t[2].Is("ON");
				Done(0); return;
			case "PRINT": case "GRANT": case "DECLARE": case "COMMIT": case "ROLLBACK": case "BEGIN": Done(0); return;
			case "SELECT": case "INSERT": case "UPDATE": case "DELETE": case "WITH": Dml(t, k); return;
			case "CREATE": Create(t); return;
			case "ALTER":
				if (t.Count > 2 && t[1].Is("TABLE")) AlterTable(t);
				else if (t.Count > 2 && t[1].Is("DATABASE") && DbName(t[2].s) == null) throw new SqlErr(5011, 14, $"User does not have permission to alter database '{t[2].s}', the database does not exist, or the database is not in a state that allows access checks.");
				else Done(0);
				return;
			case "DROP": Drop(t); return;
			case "TRUNCATE":
				{
					var (sch, tbl) = Table(Parts(t, 2, out _));
					X(C, $"DELETE FROM \"{sch}\".\"{tbl}\"");
					if (Q(C, $"SELECT 1 FROM \"{sch}\".sqlite_master WHERE name='sqlite_sequence'").Count > 0) X(C, $"DELETE FROM \"{sch}\".sqlite_sequence WHERE name=@t", ("@t", tbl));
					Done(0); return;
				}
			case "EXEC": case "EXECUTE": Exec(t, 1); return;
			default:
				if (t[0].IsName) { Exec(t, 0); return; }
				throw new SqlErr(102, 15, $"Incorrect syntax near '{t[0].s}'.");
		}
	}

	// ---------- names ----------
	// dotted name at t[i] (a.b.c, a..c); returns the parts, next index in j
	static List<string> Parts(List<T> t, int i, out int j)
	{
		var parts = new List<string>(); j = i;
		if (i >= t.Count || !t[i].IsName) throw new SqlErr(102, 15, $"Incorrect syntax near '{(i < t.Count ? t[i].s : "end")}'.");
		parts.Add(t[i].s); j = i + 1;
		while (j < t.Count && t[j].Is("."))
		{
			if (j + 1 < t.Count && t[j + 1].IsName) { parts.Add(t[j + 1].s); j += 2; }
			else if (j + 1 < t.Count && t[j + 1].Is(".")) { parts.Add(""); j++; }
			else break;
		}
		return parts;
	}

	// SQLite schema alias for a database name (attaching it when needed)
	string Sch(string db)
	{
		if (string.IsNullOrEmpty(db) || string.Equals(db, Db, StringComparison.OrdinalIgnoreCase)) return "main";
		var f = FileOf(db) ?? throw new SqlErr(911, 16, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
		var name = Path.GetFileNameWithoutExtension(f);
		if (attached.Add(name)) X(C, $"ATTACH DATABASE @f AS \"{name}\"", ("@f", f));
		return name;
	}

	// (schema alias, exact table name) for a 1-4 part table name
	(string sch, string tbl) Table(List<string> p, bool must = true)
	{
		string db = p.Count >= 3 ? p[^3] : null, sch = Sch(db), name = p[^1];
		var r = Q(C, $"SELECT name FROM \"{sch}\".sqlite_master WHERE type='table' AND name=@n COLLATE NOCASE", ("@n", name));
		if (r.Count == 0 && must) throw new SqlErr(4902, 16, $"Cannot find the object \"{name}\" because it does not exist or you do not have permissions.");
		return (sch, r.Count > 0 ? (string)r[0][0] : null);
	}

	void Use(string db)
	{
		var name = DbName(db) ?? throw new SqlErr(911, 16, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
		var c = Open(FileOf(name)); Close(); C = c; attached.Clear();
		Out.Env(1, name, Db); Db = name; Done(0);
	}

	// ---------- translation to SQLite ----------
	List<T> Rewrite(List<T> t) => Top(Ci(Days(Names(PreEval(t)))));

	static readonly string[] cmpOps = { "=", "!=", "<>", "<", ">", "<=", ">=" };
	// string literals compared with something: SQL Server's case-insensitive, trailing-blank-insensitive comparison
	static List<T> Ci(List<T> t)
	{
		var o = new List<T>();
		for (int i = 0; i < t.Count; i++)
		{
			o.Add(t[i]);
			if (t[i].k == K.Str && ((i > 0 && t[i - 1].k == K.Op && cmpOps.Contains(t[i - 1].s)) || (i + 1 < t.Count && t[i + 1].k == K.Op && cmpOps.Contains(t[i + 1].s))))
				o.Add(T.Raw("COLLATE CI"));
		}
		return o;
	}

	// SELECT TOP n / TOP (n) ... -> ... LIMIT n
	static List<T> Top(List<T> t)
	{
		if (t.Count < 3 || !t[0].Is("SELECT") || !t[1].Is("TOP")) return t;
		int k = t[2].Is("(") ? 3 : 2; var n = t[k].s;
		var o = new List<T> { t[0] }; o.AddRange(t.Skip(k == 3 ? 5 : 3)); o.Add(T.Raw("LIMIT " + n));
		return o;
	}

	// system functions with literal arguments are evaluated here
	List<T> PreEval(List<T> t)
	{
		var o = new List<T>();
		for (int i = 0; i < t.Count; i++)
		{
			var x = t[i];
			if (x.k == K.Par && x.s.StartsWith("@@"))
			{
				o.Add(x.s.ToUpperInvariant() switch
				{
					"@@VERSION" => new T(K.Str, "Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (X64) (SQLite stand-in)"),
					"@@SERVERNAME" => new T(K.Str, ServerName), "@@IDENTITY" => T.Raw("last_insert_rowid()"), "@@ROWCOUNT" => T.Raw("changes()"),
					"@@SPID" => T.Raw("1"), _ => throw new SqlErr(137, 15, $"Must declare the scalar variable \"{x.s}\".")
				});
				continue;
			}
			if (x.k != K.Id || i + 1 >= t.Count || !t[i + 1].Is("(")) { o.Add(x); continue; }
			string f = x.s.ToUpperInvariant();
			if (f is not ("OBJECT_ID" or "COLUMNPROPERTY" or "FULLTEXTSERVICEPROPERTY" or "DB_ID" or "DB_NAME" or "SCOPE_IDENTITY" or "SUSER_SNAME" or "SUSER_NAME" or "SERVERPROPERTY")) { o.Add(x); continue; }
			int d = 0, e = i + 1;
			for (; e < t.Count; e++) { if (t[e].Is("(")) d++; else if (t[e].Is(")") && --d == 0) break; }
			var args = PreEval(t.GetRange(i + 2, e - i - 2)).Where(a => !a.Is(",")).ToList();
			string A(int n) => n < args.Count && args[n].k != K.Id ? args[n].s : null;
			object v = f switch
			{
				"OBJECT_ID" => ObjectId(A(0)),
				"COLUMNPROPERTY" => ColumnProperty(A(0), A(1), A(2)),
				"DB_ID" => A(0) == null ? 1 : DbName(A(0)) is string dn ? (object)(Dbs().IndexOf(dn) + 1) : null,
				"DB_NAME" => Db,
				"SCOPE_IDENTITY" => T.Raw("last_insert_rowid()"),
				"SUSER_SNAME" or "SUSER_NAME" => User,
				"SERVERPROPERTY" => (A(0) ?? "").ToUpperInvariant() switch { "PRODUCTVERSION" => "15.0.2000.5", "SERVERNAME" or "MACHINENAME" => ServerName, "EDITION" => "Express Edition (64-bit)", _ => null },
				_ => 0L
			};
			o.Add(v switch { null => T.Raw("NULL"), T tt => tt, string s => new T(K.Str, s), _ => T.Raw(Convert.ToString(v, CultureInfo.InvariantCulture)) });
			i = e;
		}
		return o;
	}

	object ObjectId(string name)
	{
		if (name == null) return null;
		var p = T.Lex(name).Where(z => z.IsName || z.Is(".")).ToList();
		if (p.Count == 0) return null;
		var parts = Parts(p, 0, out _);
		var sch = Sch(parts.Count >= 3 ? parts[^3] : null); var n = parts[^1];
		var r = Q(C, $"SELECT rowid, name FROM \"{sch}\".sqlite_master WHERE type IN ('table','view') AND name=@n COLLATE NOCASE", ("@n", n));
		if (r.Count > 0) { long id = 1000 * (attached.Count + 1) + (long)r[0][0]; objIds[id] = (sch, (string)r[0][1]); return id; }
		r = Q(C, $"SELECT rowid FROM \"{sch}\".__df WHERE name=@n", ("@n", n));
		return r.Count > 0 ? 1000000 + (long)r[0][0] : null;
	}

	object ColumnProperty(string id, string col, string prop)
	{
		if (id == null || !long.TryParse(id, out var oid) || !objIds.TryGetValue(oid, out var tb)) return null;
		var cols = Cols(tb.sch, tb.tbl); int i = cols.FindIndex(c => string.Equals(c.name, col, StringComparison.OrdinalIgnoreCase));
		if (i < 0) return null;
		return (prop ?? "").ToUpperInvariant() switch { "COLUMNID" => i + 1, "ALLOWSNULL" => cols[i].notnull ? 0 : 1, "ISIDENTITY" => cols[i].pk ? 1 : 0, _ => null };
	}

	List<(string name, string type, bool notnull, bool pk)> Cols(string sch, string tbl) =>
		Q(C, $"SELECT name, type, \"notnull\", pk FROM \"{sch}\".pragma_table_info(@t)", ("@t", tbl))
			.Select(r => ((string)r[0], (string)r[1], (long)r[2] != 0, (long)r[3] != 0)).ToList();

	static readonly string[] Schemas = { "dbo", "sys", "INFORMATION_SCHEMA" };

	// multi-part names -> SQLite schema.table; catalog views -> temp tables filled now
	List<T> Names(List<T> t)
	{
		var o = new List<T>();
		for (int i = 0; i < t.Count; i++)
		{
			if (!t[i].IsName || (i > 0 && t[i - 1].Is(".")) || i + 1 >= t.Count || !t[i + 1].Is(".")) { o.Add(t[i]); continue; }
			var p = Parts(t, i, out int j);
			if (p.Count < 2 || p.Count > 4 || p.Count == 2 && !Schemas.Contains(p[0], StringComparer.OrdinalIgnoreCase)) { o.Add(t[i]); continue; }
			if (p.Count == 4 && LinkedServer(p[0]) == null) throw new SqlErr(7202, 11, $"Could not find server '{p[0]}' in sys.servers. Verify that the correct server name was specified.");
			string db = p.Count >= 3 ? p[^3] : null, schema = p[^2];
			if (schema.Equals("sys", StringComparison.OrdinalIgnoreCase) || schema.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase))
				o.Add(T.Raw(Catalog(db, schema, p[^1])));
			else
			{
				string sch = Sch(db);
				if (sch != "main") { o.Add(new T(K.QId, sch)); o.Add(T.Raw(".")); }
				o.Add(new T(K.QId, p[^1]));
			}
			i = j - 1;
		}
		return o;
	}

	string LinkedServer(string name)
	{
		if (string.Equals(name, ServerName, StringComparison.OrdinalIgnoreCase)) return name;
		using var m = Master();
		return Q(m, "SELECT name FROM __linked WHERE name=@n", ("@n", name)).Select(r => (string)r[0]).FirstOrDefault();
	}

	static List<string> Dbs() => Directory.GetFiles(Dir, "*.sqlite").Select(f => Path.GetFileNameWithoutExtension(f))
		.OrderBy(n => n == "master" ? "" : n, StringComparer.OrdinalIgnoreCase).ToList();

	// fills temp."<schema>_<view>" with the current catalog data and returns its name
	string Catalog(string db, string schema, string view)
	{
		string key = (schema + "." + view).ToLowerInvariant(), tn = $"temp.\"{schema.ToLowerInvariant()}_{view.ToLowerInvariant()}\"";
		string sch = Sch(db);
		List<object[]> rows; string cols;
		const string S = "NVARCHARMAX COLLATE CI";
		switch (key)
		{
			case "sys.databases":
				cols = $"name {S}, database_id INT, create_date DATETIME, compatibility_level INT, state INT, state_desc {S}, collation_name {S}";
				rows = Dbs().Select((n, i) => new object[] { n, i + 1, Conv.D(File.GetCreationTime(Path.Combine(Dir, n + ".sqlite"))), 150, 0, "ONLINE", "SQL_Latin1_General_CP1_CI_AS" }).ToList();
				break;
			case "sys.sql_logins": case "sys.server_principals": case "sys.syslogins":
				{
					cols = $"name {S}, principal_id INT, type {S}, type_desc {S}, is_disabled BIT, default_database_name {S}";
					using var m = Master();
					rows = new List<object[]> { new object[] { Admin, 1, "S", "SQL_LOGIN", 0, "master" } };
					rows.AddRange(Q(m, "SELECT name FROM __logins ORDER BY rowid").Select((r, i) => new object[] { r[0], 256 + i, "S", "SQL_LOGIN", 0, "master" }));
					if (key != "sys.sql_logins") rows.Add(new object[] { WindowsUser, 255, "U", "WINDOWS_LOGIN", 0, "master" });
					break;
				}
			case "sys.database_principals": case "sys.sysusers":
				cols = $"name {S}, principal_id INT, type {S}, type_desc {S}, default_schema_name {S}";
				rows = new List<object[]> { new object[] { "public", 0, "R", "DATABASE_ROLE", null }, new object[] { "dbo", 1, "S", "SQL_USER", "dbo" },
					new object[] { "guest", 2, "S", "SQL_USER", "guest" }, new object[] { "INFORMATION_SCHEMA", 3, "S", "SQL_USER", null }, new object[] { "sys", 4, "S", "SQL_USER", null },
					new object[] { "db_owner", 16384, "R", "DATABASE_ROLE", null } };
				rows.AddRange(Q(C, $"SELECT name FROM \"{sch}\".__users ORDER BY rowid").Select((r, i) => new object[] { r[0], 5 + i, "S", "SQL_USER", "dbo" }));
				break;
			case "sys.servers":
				{
					cols = $"server_id INT, name {S}, product {S}, provider {S}, data_source {S}, is_linked BIT";
					using var m = Master();
					rows = new List<object[]> { new object[] { 0, ServerName, "SQL Server", "SQLNCLI", ServerName, 0 } };
					rows.AddRange(Q(m, "SELECT name, product, provider, datasrc FROM __linked ORDER BY rowid").Select((r, i) => new object[] { i + 1, r[0], r[1], r[2], r[3], 1 }));
					break;
				}
			case "information_schema.tables": case "sys.tables": case "sys.objects":
				{
					var tabs = Q(C, $"SELECT name, rowid FROM \"{sch}\".sqlite_master WHERE type='table' AND name NOT LIKE '\\_\\_%' ESCAPE '\\' AND name NOT LIKE 'sqlite\\_%' ESCAPE '\\' ORDER BY rowid");
					string dbn = db == null ? Db : DbName(db);
					if (key == "information_schema.tables") { cols = $"TABLE_CATALOG {S}, TABLE_SCHEMA {S}, TABLE_NAME {S}, TABLE_TYPE {S}"; rows = tabs.Select(r => new object[] { dbn, "dbo", r[0], "BASE TABLE" }).ToList(); }
					else { cols = $"name {S}, object_id INT, schema_id INT, type {S}, type_desc {S}"; rows = tabs.Select(r => new object[] { r[0], 1000 * (attached.Count + 1) + (long)r[1], 1, "U", "USER_TABLE" }).ToList(); }
					break;
				}
			case "information_schema.columns":
				{
					cols = $"TABLE_CATALOG {S}, TABLE_SCHEMA {S}, TABLE_NAME {S}, COLUMN_NAME {S}, ORDINAL_POSITION INT, COLUMN_DEFAULT {S}, IS_NULLABLE {S}, DATA_TYPE {S}, CHARACTER_MAXIMUM_LENGTH INT";
					rows = new List<object[]>(); string dbn = db == null ? Db : DbName(db);
					var dfs = Q(C, $"SELECT tbl, col, val FROM \"{sch}\".__df");
					foreach (var tr in Q(C, $"SELECT name FROM \"{sch}\".sqlite_master WHERE type='table' AND name NOT LIKE '\\_\\_%' ESCAPE '\\' AND name NOT LIKE 'sqlite\\_%' ESCAPE '\\' ORDER BY rowid"))
					{
						string tb = (string)tr[0]; int n = 0;
						foreach (var c in Cols(sch, tb))
						{
							var df = dfs.FirstOrDefault(r => Cmp((string)r[0], tb) == 0 && Cmp((string)r[1], c.name) == 0);
							var m = Regex.Match(c.type, "\\((\\d+)\\)");
							rows.Add(new object[] { dbn, "dbo", tb, c.name, ++n, df == null ? null : "(" + df[2] + ")", c.notnull || c.pk ? "NO" : "YES",
								Conv.TsqlType(Regex.Replace(c.type, "\\(.*", "")), m.Success ? long.Parse(m.Groups[1].Value) : c.type.EndsWith("MAX") ? -1 : c.type == "NTEXT" ? 1073741823 : null });
						}
					}
					break;
				}
			default: throw new SqlErr(208, 16, $"Invalid object name '{schema}.{view}'.");
		}
		X(C, $"DROP TABLE IF EXISTS {tn}; CREATE TEMP TABLE {tn.Substring(5)} ({cols})");
		int nc = cols.Split(',').Length;
		foreach (var r in rows)
		{
			using var cmd = C.CreateCommand();
			cmd.CommandText = $"INSERT INTO {tn} VALUES ({string.Join(",", Enumerable.Range(0, nc).Select(i => "@p" + i))})";
			for (int i = 0; i < nc; i++) cmd.Parameters.AddWithValue("@p" + i, i < r.Length && r[i] != null ? r[i] : DBNull.Value);
			cmd.ExecuteNonQuery();
		}
		return tn;
	}

	// datetime column or GETDATE() +/- n  ->  tsql_adddays(x, +/-n)
	List<T> Days(List<T> t)
	{
		HashSet<string> dcols = null;
		var o = new List<T>();
		for (int i = 0; i < t.Count; i++)
		{
			if ((t[i].Is("+") || t[i].Is("-")) && i + 1 < t.Count && t[i + 1].k == K.Num && o.Count > 0)
			{
				int start = -1;
				if (o[^1].Is(")") && o.Count >= 3 && o[^2].Is("(") && o[^3].Is("getdate")) start = o.Count - 3;
				else if (o[^1].IsName)
				{
					dcols ??= DateCols();
					if (dcols.Contains(o[^1].s)) { start = o.Count - 1; if (o.Count >= 3 && o[^2].Is(".") && o[^3].IsName) start = o.Count - 3; }
				}
				if (start >= 0)
				{
					var left = o.GetRange(start, o.Count - start); o.RemoveRange(start, o.Count - start);
					o.Add(T.Raw("tsql_adddays(")); o.AddRange(left); o.Add(T.Raw(", " + t[i].s + t[i + 1].s + ")"));
					i++; continue;
				}
			}
			o.Add(t[i]);
		}
		return o;
	}

	HashSet<string> DateCols() => new HashSet<string>(Q(C, "SELECT p.name FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type='table' AND p.type IN ('DATETIME','SMALLDATETIME','DATE')")
		.Select(r => (string)r[0]), StringComparer.OrdinalIgnoreCase);

	// ---------- DML ----------
	void Dml(List<T> t, string k)
	{
		if (fmtOnly && k != "SELECT") { Done(0); return; }
		var o = Rewrite(t);
		if (k == "INSERT") o = Defaults(o);
		Query(Join(o), k switch { "SELECT" => 0xC1, "INSERT" => 0xC3, "UPDATE" => 0xC5, "DELETE" => 0xC4, _ => 0xC1 });
	}

	void Query(string sql, int curcmd)
	{
		using var cmd = Cmd(sql);
		using var rd = cmd.ExecuteReader();
		if (rd.FieldCount == 0) { Done(curcmd, rd.RecordsAffected); return; }
		int n = rd.FieldCount; var rows = new List<object[]>(); var decl = new string[n];
		bool any = rd.Read();
		for (int i = 0; i < n; i++) { try { decl[i] = rd.GetDataTypeName(i); } catch { decl[i] = "BLOB"; } }
		while (any) { var a = new object[n]; rd.GetValues(a); rows.Add(a); any = rd.Read(); }
		var cols = new List<(string, CT)>();
		for (int i = 0; i < n; i++)
		{
			var ct = Conv.FromDecl(decl[i]);
			if (decl[i] is "BLOB" or "INTEGER" or "REAL" or "TEXT")
			{
				var v = rows.Select(r => r[i]).FirstOrDefault(x => x is not DBNull);
				ct = v switch { long l => l is > int.MaxValue or < int.MinValue ? CT.I8 : CT.I4, double => CT.Flt, byte[] => CT.Bin,
					string ds when Regex.IsMatch(ds, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$") => CT.Dt, _ => CT.Str }; // GETDATE() and date arithmetic
				if (decl[i] == "INTEGER" && v is null or DBNull) ct = CT.I4;
			}
			string name = rd.GetName(i);
			cols.Add((decl[i] == "BLOB" && name.Contains('(') ? "" : name, ct));
		}
		if (!browse) { Out.ColMeta(cols); }
		else
		{
			// KeyInfo: base table, key and identity columns, as SQL Server's browse mode sends them
			var st = rd.GetSchemaTable(); var tabs = new List<string>(); var info = new List<(int tab, int status, string baseName)>(); var flags = new int[n];
			for (int i = 0; i < n; i++)
			{
				var r = st.Rows[i]; string bt = r["BaseTableName"] as string, bc = r["BaseColumnName"] as string;
				if (string.IsNullOrEmpty(bt)) { info.Add((0, 4, null)); flags[i] = 1; continue; }
				if (!tabs.Contains(bt)) tabs.Add(bt);
				bool key = r["IsKey"] is true, ident = r["IsAutoIncrement"] is true;
				info.Add((tabs.IndexOf(bt) + 1, (key ? 8 : 0) | (bc != cols[i].Item1 ? 0x20 : 0), bc));
				flags[i] = ident ? 0x11 : 0x09; // 0x08: updatability "unknown" (not read-only)
			}
			Out.ColMeta(cols, flags);
			var tw = new W(); foreach (var tb in tabs) { tw.U8(1); tw.UsStr(tb); }
			Out.U8(0xA4); Out.U16((int)tw.M.Length); Out.Bytes(tw.M.ToArray());
			var cw = new W();
			for (int i = 0; i < n; i++) { cw.U8(i + 1); cw.U8(info[i].tab); cw.U8(info[i].status); if ((info[i].status & 0x20) != 0) cw.BStr(info[i].baseName); }
			Out.U8(0xA5); Out.U16((int)cw.M.Length); Out.Bytes(cw.M.ToArray());
		}
		if (fmtOnly) rows.Clear();
		foreach (var r in rows) Out.Row(cols, r);
		Done(curcmd, rows.Count);
	}

	// INSERT that leaves columns out: add their DEFAULT constraints
	List<T> Defaults(List<T> o)
	{
		int i = 1; if (i < o.Count && o[i].Is("INTO")) i++;
		string sch = "main";
		if (i + 2 < o.Count && o[i + 1].Is(".")) { sch = o[i].s; i += 2; }
		if (o[i].k == K.Op && o[i].s.StartsWith("temp.")) return o;
		string tbl = o[i].s; i++;
		if (i >= o.Count || !o[i].Is("(")) return o;
		int close = o.FindIndex(i, x => x.Is(")"));
		var given = o.GetRange(i + 1, close - i - 1).Where(x => x.IsName).Select(x => x.s).ToHashSet(StringComparer.OrdinalIgnoreCase);
		var miss = Q(C, $"SELECT col, val FROM \"{sch}\".__df WHERE tbl=@t", ("@t", tbl)).Where(r => !given.Contains((string)r[0])).ToList();
		if (miss.Count == 0) return o;
		var n = o.GetRange(0, close);
		foreach (var m in miss) { n.Add(T.Raw(",")); n.Add(new T(K.QId, (string)m[0])); }
		string vals = string.Concat(miss.Select(m => ", " + m[1]));
		n.Add(o[close]);
		int d = 0; bool values = close + 1 < o.Count && o[close + 1].Is("VALUES"), added = false;
		for (int j = close + 1; j < o.Count; j++)
		{
			var x = o[j];
			if (x.Is("(")) d++;
			else if (x.Is(")")) { d--; if (values && d == 0) n.Add(T.Raw(vals)); }
			else if (!values && d == 0 && x.Is("FROM") && !added) { n.Add(T.Raw(vals)); added = true; }
			n.Add(x);
		}
		if (!values && !added) n.Add(T.Raw(vals));
		return n;
	}

	// ---------- DDL ----------
	static (string decl, int next) Type(List<T> e, int k)
	{
		string tn = e[k].s.ToLowerInvariant(), args = null; k++;
		if (k < e.Count && e[k].Is("("))
		{
			int c = e.FindIndex(k, x => x.Is(")"));
			args = string.Concat(e.GetRange(k + 1, c - k - 1).Select(x => x.s)); k = c + 1;
		}
		bool max = string.Equals(args, "max", StringComparison.OrdinalIgnoreCase);
		string decl = tn switch
		{
			"int" => "INT", "bigint" => "BIGINT", "smallint" => "SMALLINT", "tinyint" => "TINYINT", "bit" => "BIT",
			"datetime" or "datetime2" => "DATETIME", "date" => "DATE", "smalldatetime" => "SMALLDATETIME", "money" or "smallmoney" => "MONEY",
			"float" or "real" => "FLOAT", "decimal" or "numeric" => "DECIMAL", "text" => "TEXT", "ntext" => "NTEXT", "uniqueidentifier" => "GUIDSTR",
			"varbinary" or "binary" or "image" => "VARBINARY", "sysname" => "NVARCHAR(128)",
			"varchar" or "nvarchar" or "char" or "nchar" => max ? tn.ToUpperInvariant() + "MAX" : $"{tn.ToUpperInvariant()}({args ?? "1"})",
			_ => throw new SqlErr(2715, 16, $"Column, parameter, or variable: Cannot find data type {tn}.")
		};
		return (decl, k);
	}

	static string ColDef(string name, string decl, bool notnull) => $"\"{name.Replace("\"", "\"\"")}\" {decl}{(Conv.IsStr(decl) ? " COLLATE CI" : "")}{(notnull ? " NOT NULL" : "")}";

	static List<List<T>> Split(List<T> t, int from, int to)
	{
		var l = new List<List<T>>(); var cur = new List<T>(); int d = 0;
		for (int i = from; i < to; i++)
		{
			if (t[i].Is("(")) d++; else if (t[i].Is(")")) d--;
			if (d == 0 && t[i].Is(",")) { l.Add(cur); cur = new List<T>(); } else cur.Add(t[i]);
		}
		if (cur.Count > 0) l.Add(cur);
		return l;
	}

	// DEFAULT (v) -> SQLite literal converted to the column type
	string DefVal(List<T> v, string decl)
	{
		v = v.Where(x => !x.Is("(") && !x.Is(")")).ToList();
		if (v.Count == 1 && v[0].k == K.Str)
		{
			var ct = Conv.FromDecl(decl);
			if ((ct == CT.Dt || ct == CT.Sdt) && Conv.ParseD(v[0].s) is DateTime dt) return "'" + Conv.D(dt) + "'";
			if (ct != CT.Str && double.TryParse(v[0].s, NumberStyles.Float, CultureInfo.InvariantCulture, out _)) return v[0].s;
			return v[0].ToString();
		}
		if (v.Count == 1 && v[0].k == K.Num && Conv.IsStr(decl)) return "'" + v[0].s + "'";
		if (v.Count >= 1 && v[0].Is("getdate")) return "getdate()";
		return Join(Rewrite(v.Count == 0 ? new List<T> { T.Raw("NULL") } : v));
	}

	void AddDefault(string sch, string tbl, string name, string col, List<T> v)
	{
		var c = Cols(sch, tbl).FirstOrDefault(x => string.Equals(x.name, col, StringComparison.OrdinalIgnoreCase));
		if (c.name == null) throw new SqlErr(1752, 16, $"Column '{col}' in table '{tbl}' is invalid for creating a default constraint.");
		if (Q(C, $"SELECT 1 FROM \"{sch}\".__df WHERE tbl=@t AND col=@c", ("@t", tbl), ("@c", col)).Count > 0)
			throw new SqlErr(1781, 16, $"Column already has a DEFAULT bound to it.");
		name ??= $"DF__{tbl}__{col}__{Guid.NewGuid().ToString("N").Substring(0, 8)}";
		if (Q(C, $"SELECT 1 FROM \"{sch}\".__df WHERE name=@n", ("@n", name)).Count > 0 || Table(new List<string> { name }, false).tbl != null)
			throw new SqlErr(2714, 16, $"There is already an object named '{name}' in the database.", 5);
		X(C, $"INSERT INTO \"{sch}\".__df(name, tbl, col, val) VALUES (@n, @t, @c, @v)", ("@n", name), ("@t", tbl), ("@c", c.name), ("@v", DefVal(v, c.type)));
	}

	void Create(List<T> t)
	{
		string what = t.Count > 1 ? t[1].s.ToUpperInvariant() : "";
		if (what == "DATABASE") { CreateDb(Parts(t, 2, out _)[0]); Done(0); return; }
		if (what == "LOGIN")
		{
			string name = t[2].s; int pw = t.FindIndex(x => x.Is("PASSWORD"));
			using var m = Master();
			if (Q(m, "SELECT 1 FROM __logins WHERE name=@n", ("@n", name)).Count > 0 || string.Equals(name, Admin, StringComparison.OrdinalIgnoreCase))
				throw new SqlErr(15025, 16, $"The server principal '{name}' already exists.");
			X(m, "INSERT INTO __logins(name, pw, created) VALUES (@n, @p, @d)", ("@n", name), ("@p", pw > 0 && pw + 2 < t.Count ? t[pw + 2].s : null), ("@d", Conv.D(DateTime.Now)));
			Done(0); return;
		}
		if (what == "USER")
		{
			string name = t[2].s; int l = t.FindIndex(x => x.Is("LOGIN"));
			if (Q(C, "SELECT 1 FROM __users WHERE name=@n", ("@n", name)).Count > 0) throw new SqlErr(15023, 16, $"User, group, or role '{name}' already exists in the current database.");
			X(C, "INSERT INTO __users(name, login) VALUES (@n, @l)", ("@n", name), ("@l", l > 0 && l + 1 < t.Count ? t[l + 1].s : null));
			Done(0); return;
		}
		if (what != "TABLE") throw new SqlErr(156, 15, $"Incorrect syntax near the keyword '{t[1].s}' (not supported by this stand-in).");
		var p = Parts(t, 2, out int j);
		var (sch, existing) = Table(p, false); string tbl = p[^1];
		if (existing != null) throw new SqlErr(2714, 16, $"There is already an object named '{tbl}' in the database.", 6);
		if (j >= t.Count || !t[j].Is("(")) throw new SqlErr(102, 15, $"Incorrect syntax near '{tbl}'.");
		int d = 0, close = j;
		for (; close < t.Count; close++) { if (t[close].Is("(")) d++; else if (t[close].Is(")") && --d == 0) break; }
		var cols = new List<(string name, string decl, bool ident, bool notnull, string dfname, List<T> df)>(); var pk = new List<string>();
		foreach (var e in Split(t, j + 1, close))
		{
			int k = e[0].Is("CONSTRAINT") ? 2 : 0;
			if (e[k].Is("PRIMARY")) { int o = e.FindIndex(x => x.Is("(")); for (int q = o + 1; q < e.Count && !e[q].Is(")"); q++) if (e[q].IsName && !e[q].Is("ASC") && !e[q].Is("DESC")) pk.Add(e[q].s); continue; }
			if (k == 2 || e[k].Is("UNIQUE") || e[k].Is("FOREIGN") || e[k].Is("CHECK") || e[k].Is("INDEX")) continue;
			var (decl, q2) = Type(e, 1);
			bool ident = false, nn = false; string dfname = null; List<T> df = null;
			for (int q = q2; q < e.Count; q++)
			{
				if (e[q].Is("IDENTITY")) { ident = true; if (q + 1 < e.Count && e[q + 1].Is("(")) q = e.FindIndex(q, x => x.Is(")")); }
				else if (e[q].Is("NOT") && q + 1 < e.Count && e[q + 1].Is("NULL")) { nn = true; q++; }
				else if (e[q].Is("CONSTRAINT")) dfname = e[++q].s;
				else if (e[q].Is("DEFAULT"))
				{
					int s = ++q, dd = 0;
					for (; q < e.Count; q++) { if (e[q].Is("(")) dd++; else if (e[q].Is(")")) dd--; if (dd == 0) break; }
					df = e.GetRange(s, Math.Min(q, e.Count - 1) - s + 1);
				}
				else if (e[q].Is("PRIMARY")) pk = new List<string> { e[0].s };
			}
			cols.Add((e[0].s, decl, ident, nn, dfname, df));
		}
		bool pkDone = false; var defs = new List<string>();
		foreach (var c in cols)
		{
			if (c.ident && !pkDone && (pk.Count == 0 || (pk.Count == 1 && string.Equals(pk[0], c.name, StringComparison.OrdinalIgnoreCase))))
			{ defs.Add($"\"{c.name}\" INTEGER PRIMARY KEY AUTOINCREMENT"); pkDone = true; }
			else defs.Add(ColDef(c.name, c.decl, c.notnull));
		}
		if (!pkDone && pk.Count > 0) defs.Add("PRIMARY KEY (" + string.Join(",", pk.Select(x => "\"" + x + "\"")) + ")");
		X(C, $"CREATE TABLE \"{sch}\".\"{tbl}\" ({string.Join(", ", defs)})");
		foreach (var c in cols) if (c.df != null) AddDefault(sch, tbl, c.dfname, c.name, c.df);
		Done(0);
	}

	void AlterTable(List<T> t)
	{
		var (sch, tbl) = Table(Parts(t, 2, out int j));
		if (j < t.Count && t[j].Is("WITH")) j += 2;
		if (j >= t.Count) throw new SqlErr(102, 15, $"Incorrect syntax near '{tbl}'.");
		string op = t[j].s.ToUpperInvariant();
		if (op == "ADD")
		{
			foreach (var e in Split(t, j + 1, t.Count))
			{
				int k = 0; string cname = null;
				if (e[0].Is("CONSTRAINT")) { cname = e[1].s; k = 2; }
				if (e[k].Is("DEFAULT"))
				{
					int f = e.FindLastIndex(x => x.Is("FOR"));
					if (f < 0) throw new SqlErr(102, 15, "Incorrect syntax near 'DEFAULT'.");
					AddDefault(sch, tbl, cname, e[f + 1].s, e.GetRange(k + 1, f - k - 1));
					continue;
				}
				if (k == 2 || e[0].Is("PRIMARY") || e[0].Is("UNIQUE") || e[0].Is("FOREIGN") || e[0].Is("CHECK")) continue;
				if (e[0].Is("COLUMN")) e.RemoveAt(0);
				if (Cols(sch, tbl).Any(c => string.Equals(c.name, e[0].s, StringComparison.OrdinalIgnoreCase)))
					throw new SqlErr(2705, 16, $"Column names in each table must be unique. Column name '{e[0].s}' in table '{tbl}' is specified more than once.");
				var (decl, q) = Type(e, 1);
				int di = e.FindIndex(q, x => x.Is("DEFAULT"));
				X(C, $"ALTER TABLE \"{sch}\".\"{tbl}\" ADD COLUMN {ColDef(e[0].s, decl, false)}");
				if (di > 0) AddDefault(sch, tbl, e.FindIndex(x => x.Is("CONSTRAINT")) is int ci && ci > 0 ? e[ci + 1].s : null, e[0].s, e.GetRange(di + 1, e.Count - di - 1).TakeWhile(x => !x.Is("WITH")).ToList());
			}
		}
		else if (op == "DROP")
		{
			foreach (var e in Split(t, j + 1, t.Count))
			{
				if (e[0].Is("CONSTRAINT"))
				{
					var n = e[e.Count - 1].s;
					if (X(C, $"DELETE FROM \"{sch}\".__df WHERE name=@n AND tbl=@t", ("@n", n), ("@t", tbl)) == 0 && !n.StartsWith("PK_", StringComparison.OrdinalIgnoreCase))
						throw new SqlErr(3728, 16, $"'{n}' is not a constraint.");
				}
				else
				{
					var col = e[e.Count - 1].s;
					if (Q(C, $"SELECT 1 FROM \"{sch}\".__df WHERE tbl=@t AND col=@c", ("@t", tbl), ("@c", col)).Count > 0)
						throw new SqlErr(5074, 16, $"The object is dependent on column '{col}'. ALTER TABLE DROP COLUMN {col} failed because one or more objects access this column.");
					X(C, $"ALTER TABLE \"{sch}\".\"{tbl}\" DROP COLUMN \"{col}\"");
				}
			}
		}
		else if (op == "ALTER" && j + 2 < t.Count && t[j + 1].Is("COLUMN"))
		{
			string col = t[j + 2].s; var (decl, q) = Type(t, j + 3);
			bool nn = q + 1 < t.Count && t[q].Is("NOT") && t[q + 1].Is("NULL");
			var cols = Cols(sch, tbl);
			if (!cols.Any(c => string.Equals(c.name, col, StringComparison.OrdinalIgnoreCase))) throw new SqlErr(4924, 16, $"ALTER TABLE ALTER COLUMN failed because column '{col}' does not exist in table '{tbl}'.");
			// rebuild the table with the new column type, keeping column order and identity
			var defs = cols.Select(c => string.Equals(c.name, col, StringComparison.OrdinalIgnoreCase) ? ColDef(c.name, decl, nn)
				: c.pk && c.type == "INTEGER" ? $"\"{c.name}\" INTEGER PRIMARY KEY AUTOINCREMENT" : ColDef(c.name, c.type, c.notnull));
			var list = string.Join(",", cols.Select(c => "\"" + c.name + "\""));
			X(C, $"BEGIN; CREATE TABLE \"{sch}\".\"__rebuild\" ({string.Join(", ", defs)}); INSERT INTO \"{sch}\".\"__rebuild\" ({list}) SELECT {list} FROM \"{sch}\".\"{tbl}\";" +
				$"DROP TABLE \"{sch}\".\"{tbl}\"; ALTER TABLE \"{sch}\".\"__rebuild\" RENAME TO \"{tbl}\"; COMMIT");
		}
		else if (op != "CHECK" && op != "NOCHECK" && op != "SET") throw new SqlErr(102, 15, $"Incorrect syntax near '{t[j].s}'.");
		Done(0);
	}

	void Drop(List<T> t)
	{
		string what = t.Count > 1 ? t[1].s.ToUpperInvariant() : "";
		int j = t.Count > 3 && t[2].Is("IF") && t[3].Is("EXISTS") ? 4 : 2;
		var p = Parts(t, j, out _);
		if (what == "TABLE")
		{
			var (sch, tbl) = Table(p, j == 2);
			if (tbl != null) { X(C, $"DROP TABLE \"{sch}\".\"{tbl}\""); X(C, $"DELETE FROM \"{sch}\".__df WHERE tbl=@t", ("@t", tbl)); }
		}
		else if (what == "DATABASE")
		{
			var f = FileOf(p[0]);
			if (f == null) { if (j == 2) throw new SqlErr(3701, 11, $"Cannot drop the database '{p[0]}', because it does not exist or you do not have permission."); }
			else if (string.Equals(p[0], Db, StringComparison.OrdinalIgnoreCase) || p[0].Equals("master", StringComparison.OrdinalIgnoreCase))
				throw new SqlErr(3702, 16, $"Cannot drop database \"{p[0]}\" because it is currently in use.");
			else { SqliteConnection.ClearAllPools(); foreach (var x in new[] { "", "-wal", "-shm" }) File.Delete(f + x); Log.W($"dropped database {p[0]}"); }
		}
		else if (what == "LOGIN") { using var m = Master(); X(m, "DELETE FROM __logins WHERE name=@n", ("@n", p[0])); }
		else if (what == "USER") X(C, "DELETE FROM __users WHERE name=@n", ("@n", p[0]));
		else throw new SqlErr(156, 15, $"Incorrect syntax near the keyword '{t[1].s}' (not supported by this stand-in).");
		Done(0);
	}

	// ---------- procedures ----------
	void Exec(List<T> t, int i)
	{
		var p = Parts(t, i, out int j);
		var args = new List<(string name, object val)>();
		foreach (var e in Split(t, j, t.Count))
		{
			if (e.Count == 0) continue;
			string name = null; int k = 0;
			if (e.Count >= 3 && e[0].k == K.Par && e[1].Is("=")) { name = e[0].s; k = 2; }
			var v = e[k];
			object val = v.k switch
			{
				K.Str => v.s, K.Num => double.TryParse(v.s, NumberStyles.Float, CultureInfo.InvariantCulture, out var dv) ? (object)dv : v.s,
				K.Par => Params.TryGetValue(v.s, out var pv) ? pv : throw new SqlErr(137, 15, $"Must declare the scalar variable \"{v.s}\"."),
				_ => v.Is("NULL") ? null : v.s
			};
			args.Add((name, val is DBNull ? null : val));
		}
		Proc(p[^1], args);
	}

	void Proc(string proc, List<(string name, object val)> args)
	{
		string A(string name, int pos) => S(args.FirstOrDefault(a => string.Equals(a.name, name, StringComparison.OrdinalIgnoreCase)).val
			?? (pos < args.Count && args[pos].name == null ? args[pos].val : null));
		switch (proc.ToLowerInvariant())
		{
			case "sp_addlinkedserver":
				{
					string srv = A("@server", 0);
					if (string.IsNullOrEmpty(srv)) throw new SqlErr(15600, 15, "An invalid parameter or option was specified for procedure 'sys.sp_addlinkedserver'.");
					using var m = Master();
					if (LinkedServer(srv) != null) throw new SqlErr(15028, 16, $"The server '{srv}' already exists.");
					X(m, "INSERT INTO __linked(name, product, provider, datasrc) VALUES (@n, @p, @v, @d)", ("@n", srv), ("@p", A("@srvproduct", 1) ?? ""), ("@v", A("@provider", 2) ?? "SQLNCLI"), ("@d", A("@datasrc", 3) ?? srv));
					break;
				}
			case "sp_dropserver":
				{ using var m = Master(); X(m, "DELETE FROM __linked WHERE name=@n", ("@n", A("@server", 0))); break; }
			case "sp_addlinkedsrvlogin": case "sp_serveroption": case "sp_droplinkedsrvlogin":
				if (LinkedServer(A(proc.EndsWith("option") ? "@server" : "@rmtsrvname", 0) ?? "") == null) throw new SqlErr(7202, 11, $"Could not find server '{A("@server", 0) ?? A("@rmtsrvname", 0)}' in sys.servers.");
				break;
			case "sp_addrolemember": case "sp_droprolemember":
				if (Q(C, "SELECT 1 FROM __users WHERE name=@n", ("@n", A("@membername", 1))).Count == 0 && !string.Equals(A("@membername", 1), "dbo", StringComparison.OrdinalIgnoreCase))
					throw new SqlErr(15410, 11, $"User or role '{A("@membername", 1)}' does not exist in this database.");
				break;
			case "sp_fulltext_database": break;
			case "sp_linkedservers":
				Catalog("master", "sys", "servers");
				Query("SELECT name AS SRV_NAME, provider AS SRV_PROVIDERNAME, product AS SRV_PRODUCT, data_source AS SRV_DATASOURCE, CAST(NULL AS NVARCHARMAX) AS SRV_PROVIDERSTRING, CAST(NULL AS NVARCHARMAX) AS SRV_LOCATION, CAST(NULL AS NVARCHARMAX) AS SRV_CAT FROM temp.sys_servers ORDER BY server_id", 0xE0);
				return;
			case "sp_databases":
				Catalog(null, "sys", "databases");
				Query("SELECT name AS DATABASE_NAME, CAST(0 AS INT) AS DATABASE_SIZE, CAST(NULL AS NVARCHARMAX) AS REMARKS FROM temp.sys_databases", 0xE0);
				return;
			default: throw new SqlErr(2812, 16, $"Could not find stored procedure '{proc}'.", 62);
		}
		Done(0xE0);
	}
}

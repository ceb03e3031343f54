/*
 * Runs the LNtoIPKonfig executable under mono as a separate process with quoted key=value
 * arguments, then checks the rows it writes to ipkonfigsync on a private SQL server. Each case
 * first starts PelroTra with sync settings, using Windows or SQL login, and flushes its registry
 * key before the tool runs. A "befehl=neu" call inserts a row. "befehl=aendern" updates that row
 * and keeps every column whose argument is empty.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace PelroTra.Tests
{
	/// <summary>LNtoIPKonfig as its users start it: one customer from its arguments into the ipkonfigsync that PelroTra created.</summary>
	public class LNtoIPKonfigTests
	{
		/// <summary>Starts LNtoIPKonfig with these arguments and waits until it has closed itself.</summary>
		static void Run(params string[] args)
		{
			string exe = Path.Combine(TestEnv.Root, "LNtoIPKonfig/bin/Debug/net48/LNtoIPKonfig.exe");
			// Each argument is quoted, so a value with spaces such as "Markt 2" stays one
			// argument.
			var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false };
			using (var p = Process.Start(psi))
				Assert.True(p.WaitForExit(60000), "LNtoIPKonfig did not close itself");
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void NewCustomerFromItsArguments_IsInserted_ThenTheContractFormAndNewValuesUpdateThatRow(bool windows)
		{
			// other differs from name only where name has "_", the character SQL LIKE reads as any
			// single character.
			string name = SyncJobsTests.Unique("LN_Meier"), other = name.Replace("_", "x");
			using (var server = new SyncJobsTests.OwnServer().Start())
			{
				PelroTraApp.ResetSettings(SyncJobsTests.SyncSettings(SyncJobsTests.OwnServer.Name, windows));
				using (var app = SyncJobsTests.StartApp())
					Assert.Equal(1, Module1.syncerreichbar);
				using (var key = Registry.CurrentUser.CreateSubKey(PelroTraApp.SettingsKey))
					key.Flush();
				string db = "Data Source=" + SyncJobsTests.OwnServer.Name + ";Initial Catalog=ipkonfigsync;User ID=sa;Password=sa";
				const string columns = "SELECT Kundenname, ort, plz, strasse, Durchwahl, fax, email, Ansprechpartner, kdnr, Gateway, geeandert, geloescht, serververtrag2, serververtragtext2 FROM Kunden WHERE Kundenname = @p0";

				// The "_" in the name is no wildcard: this customer, whose name it would match, keeps its row.
				Run("kname=" + other, "ort=Essen", "plz=45127", "strasse=Markt 2", "durchwahl=20", "fax=21", "email=o@example.de", "ansprechpartner=Otto", "befehl=neu", "kdnr=815");

				Run("kname=" + name, "ort=Köln", "plz=50667", "strasse=Domplatz 1", "durchwahl=12", "fax=13", "email=m@example.de", "ansprechpartner=Hans Meier", "befehl=neu", "kdnr=4711");
				// A new row is marked geeandert and not geloescht; the unset Gateway and contract
				// columns hold empty strings.
				Assert.Equal(new object[] { name, "Köln", "50667", "Domplatz 1", "12", "13", "m@example.de", "Hans Meier", "4711", "", true, false, "", "" }, SyncJobsTests.Query(db, columns, name).Single());

				Run("kname=" + name, "ort=", "plz=", "strasse=", "durchwahl=", "fax=", "email=", "ansprechpartner=", "befehl=aendern", "kdnr=", "ContractNoSystem2=V-22", "vtSystem2=Wartung TK");
				Run("kname=" + name, "ort=Bonn", "plz=53111", "strasse=", "durchwahl=", "fax=", "email=", "ansprechpartner=", "befehl=aendern", "kdnr=");
				// Only the changed fields move: the empty street, phone, mail, contact and
				// customer number from the second update leave the earlier values in place.
				Assert.Equal(new object[] { name, "Bonn", "53111", "Domplatz 1", "12", "13", "m@example.de", "Hans Meier", "4711", "", true, false, "V-22", "Wartung TK" }, SyncJobsTests.Query(db, columns, name).Single());
				Assert.Equal(new object[] { other, "Essen", "45127", "Markt 2", "20", "21", "o@example.de", "Otto", "815", "", true, false, "", "" }, SyncJobsTests.Query(db, columns, other).Single());
			}
		}
	}
}

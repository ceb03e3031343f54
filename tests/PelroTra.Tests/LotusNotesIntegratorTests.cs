/*
 * Tests lnintegrator.LotusNotesIntegrator against the example Domino data directory named by
 * DOMINO_DATA. The constructor takes a password, a server name and a flag. With the flag true, the
 * server's address book is searched after the local one and a missing server fails.
 * HandleClickToPopContact takes an index into the result of the last search.
 */
using System;
using System.IO;
using System.Threading;
using LotusNotesIntegrator;
using Microsoft.Win32;
using Xunit;

namespace PelroTra.Tests
{
	/// <summary>The Lotus Notes library over the Domino stand-in and the example's address books.</summary>
	public class LotusNotesIntegratorTests
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so the variable is set before each one runs.
		/// </summary>
		public LotusNotesIntegratorTests()
		{
			Environment.SetEnvironmentVariable("DOMINO_DATA", Path.Combine(TestEnv.Root, "LotusNotesIntegrator", "example", "domino"));
		}

		[Fact]
		public void Search_MatchesPrefixOfAnyItemIgnoringCase_LocalFirst_EachSearchAfresh()
		{
			var notes = new lnintegrator.LotusNotesIntegrator("notes123", "DOMSRV01", true);
			lnintegrator.ContactsList list = notes.SearchContact("me");
			Assert.Equal(2, list.Count);
			Assert.Equal("Meier", list[0].LastName);
			Assert.False(list[0].IsServerData);
			Assert.Equal("Meyer", list[1].LastName);
			Assert.True(list[1].IsServerData);
			// An unset place comes back as an empty string, not null.
			Assert.Equal("", list[0].Ort);

			// a prefix of another item (the mail address); the list holds this search's hits only
			list = notes.SearchContact("ANNA.S");
			Assert.Equal(1, list.Count);
			Assert.Equal("Schmidt", list[0].LastName);
			Assert.Equal("K.", list[0].MiddleName);
		}

		[Fact]
		public void ListAll_ReadsOfficeCity()
		{
			lnintegrator.ContactsList list = new lnintegrator.LotusNotesIntegrator("notes123", "DOMSRV01", true).SearchContactall();
			Assert.Equal(new[] { "Köln", "Bonn", "Aachen" }, new[] { list[0].Ort, list[1].Ort, list[2].Ort });
			Assert.Equal("0228 111222", list[1].HomePhoneNumber);
		}

		[Fact]
		public void WrongPassword_OrMissingServer_Throws_AlsoWhenTriedAgain()
		{
			// Assert.Throws needs the exact type, so the library must throw plain Exception.
			Assert.Throws<Exception>(() => new lnintegrator.LotusNotesIntegrator("falsch", "DOMSRV01", true).SearchContact("M"));
			// a server that has no address book fails the session start, and again on the next search
			var notes = new lnintegrator.LotusNotesIntegrator("notes123", "NOSUCHSRV", true);
			Assert.Throws<Exception>(() => notes.SearchContactall());
			Assert.Throws<Exception>(() => notes.SearchContact("M"));
			// With the flag false, the same server name is never contacted, and only the two local
			// entries are returned.
			Assert.Equal(2, new lnintegrator.LotusNotesIntegrator("notes123", "NOSUCHSRV", false).SearchContactall().Count);
		}

		[Fact]
		public void OpenContact_StartsNotesClientWithItsUrl()
		{
			string log = Path.Combine(TestEnv.TempFolder(), "notes.log");
			Environment.SetEnvironmentVariable("NOTES_CLIENT_LOG", log);
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Lotus\\Notes"))
				key.SetValue("path", Path.Combine(TestEnv.Root, "stubs", "NotesClient") + "/");

			var notes = new lnintegrator.LotusNotesIntegrator("notes123", "DOMSRV01", true);
			notes.SearchContactall();
			notes.HandleClickToPopContact(-1);	// no selection: opens nothing
			// Index 2 is a server entry and index 0 a local one. The two log lines come in that
			// order, with and without the server name in the URL.
			notes.HandleClickToPopContact(2);
			notes.HandleClickToPopContact(0);
			// Polls for up to 50 times 100 ms until the client has logged both opens.
			for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < 2); i++)
				Thread.Sleep(100);

			string[] lines = File.ReadAllLines(log);
			Assert.EndsWith(" Notes://DOMSRV01/names.nsf/0/5E3B9C2D7A1F4E60C1257F0000ABCDEF", lines[0]);
			Assert.EndsWith(" Notes:///names.nsf/0/8A1C2F0E4B7D9A30C1257F0000123456", lines[1]);
		}
	}
}

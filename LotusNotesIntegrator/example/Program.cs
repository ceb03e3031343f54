// Example for the Lotus Notes library: searches a name, lists all contacts and opens one contact,
// on the small address book in domino/ (used unless DOMINO_DATA names another one).
// Usage: mono LotusNotesExample.exe [name [password [server]]]
using System;
using System.IO;
using LotusNotesIntegrator;

class Program
{
	static void Main(string[] args)
	{
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DOMINO_DATA")))
			Environment.SetEnvironmentVariable("DOMINO_DATA", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "domino"));
		string name = args.Length > 0 ? args[0] : "Mei";
		string password = args.Length > 1 ? args[1] : "notes123";
		string server = args.Length > 2 ? args[2] : "DOMSRV01";

		lnintegrator.LotusNotesIntegrator search = new lnintegrator.LotusNotesIntegrator(password, server, true);
		Console.WriteLine("Suche \"" + name + "\":");
		Print(search.SearchContact(name));

		lnintegrator.LotusNotesIntegrator all = new lnintegrator.LotusNotesIntegrator(password, server, true);
		lnintegrator.ContactsList list = all.SearchContactall();
		Console.WriteLine("Alle Kontakte:");
		Print(list);

		if (list.Count > 0)
		{
			Console.WriteLine("Öffne Kontakt 0: " + list[0].LastName + " (" + list[0].ContactId + ")");
			all.HandleClickToPopContact(0);
		}
	}

	static void Print(lnintegrator.ContactsList list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			lnintegrator.Contact c = list[i];
			Console.WriteLine("  " + i + ": " + c.FirstName + " " + c.LastName + ", " + c.Ort + ", " + c.OfficePhoneNumber + ", " + c.EmailId + (c.IsServerData ? " [Server]" : " [lokal]"));
		}
	}
}

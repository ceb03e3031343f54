// Stand-in for the Lotus Domino COM objects (Domino.dll / "Lotus Domino Objects"), which cannot be
// had here. Only the members that LotusNotesIntegrator calls. Address books are read from text files
// in the folder that the environment variable DOMINO_DATA names (default: ~/.domino):
//   notes.id              the user's password (the ID file that NotesSession.Initialize unlocks)
//   local/names.nsf       the local address book (server name "")
//   <server>/names.nsf    the address book on that Domino server
// A names.nsf file holds views as "[ViewName]" lines; each document below a view is a block of
// "Item=Text" lines, ended by a blank line; the item "$UNID" gives the document's UniversalID.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Domino
{
	public class NotesSession
	{
		private bool _initialized;

		internal static string DataFolder
		{
			get
			{
				string folder = Environment.GetEnvironmentVariable("DOMINO_DATA");
				if (string.IsNullOrEmpty(folder))
					folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".domino");
				return folder;
			}
		}

		public void Initialize(string password)
		{
			string idFile = Path.Combine(DataFolder, "notes.id");
			if (!File.Exists(idFile))
				throw new Exception("Notes error: Could not open the ID file");
			if (File.ReadAllText(idFile, Encoding.UTF8).Trim() != (password ?? ""))
				throw new Exception("Notes error: Wrong Password. (Passwords are case sensitive - be sure to use correct upper and lower case.)");
			_initialized = true;
		}

		public NotesDatabase GetDatabase(string server, string dbfile, bool createonfail)
		{
			if (!_initialized)
				throw new Exception("Notes error: The session has not been initialized");
			string file = Path.Combine(DataFolder, string.IsNullOrEmpty(server) ? "local" : server, dbfile);
			if (!File.Exists(file))
				throw new Exception("Notes error: File does not exist (" + (server ?? "") + "!!" + dbfile + ")");
			return new NotesDatabase(file);
		}
	}

	public class NotesDatabase
	{
		private readonly Dictionary<string, List<NotesDocument>> _views = new Dictionary<string, List<NotesDocument>>(StringComparer.OrdinalIgnoreCase);

		internal NotesDatabase(string file)
		{
			List<NotesDocument> view = null;
			List<NotesItem> items = new List<NotesItem>();
			foreach (string raw in File.ReadAllLines(file, Encoding.UTF8))
			{
				string line = raw.TrimEnd('\r');
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					AddDocument(view, items);
					view = new List<NotesDocument>();
					_views[line.Substring(1, line.Length - 2)] = view;
				}
				else if (line.Trim().Length == 0)
					AddDocument(view, items);
				else if (line.IndexOf('=') > 0)
					items.Add(new NotesItem(line.Substring(0, line.IndexOf('=')), line.Substring(line.IndexOf('=') + 1)));
			}
			AddDocument(view, items);
		}

		private static void AddDocument(List<NotesDocument> view, List<NotesItem> items)
		{
			if (view != null && items.Count > 0)
				view.Add(new NotesDocument(items.ToArray()));
			items.Clear();
		}

		/// <summary>Returns null for a view the database does not have, as the real one does.</summary>
		public NotesView GetView(string name)
		{
			List<NotesDocument> documents;
			return _views.TryGetValue(name, out documents) ? new NotesView(documents) : null;
		}
	}

	public class NotesView
	{
		private readonly List<NotesDocument> _documents;

		internal NotesView(List<NotesDocument> documents)
		{
			_documents = documents;
		}

		public NotesViewEntryCollection AllEntries
		{
			get { return new NotesViewEntryCollection(_documents); }
		}
	}

	public class NotesViewEntryCollection
	{
		private readonly List<NotesDocument> _documents;

		internal NotesViewEntryCollection(List<NotesDocument> documents)
		{
			_documents = documents;
		}

		public int Count
		{
			get { return _documents.Count; }
		}

		/// <summary>1-based, like the Notes collections.</summary>
		public NotesViewEntry GetNthEntry(int n)
		{
			return n >= 1 && n <= _documents.Count ? new NotesViewEntry(_documents[n - 1]) : null;
		}
	}

	public class NotesViewEntry
	{
		internal NotesViewEntry(NotesDocument document)
		{
			Document = document;
		}

		public NotesDocument Document { get; private set; }
	}

	public class NotesDocument
	{
		private readonly NotesItem[] _items;

		internal NotesDocument(NotesItem[] items)
		{
			_items = Array.FindAll(items, i => i.Name != "$UNID");
			NotesItem unid = Array.Find(items, i => i.Name == "$UNID");
			UniversalID = unid != null ? unid.Text : "";
		}

		public object Items
		{
			get { return _items; }
		}

		public string UniversalID { get; private set; }
	}

	public class NotesItem
	{
		internal NotesItem(string name, string text)
		{
			Name = name;
			Text = text;
		}

		public string Name { get; private set; }

		public string Text { get; private set; }
	}
}

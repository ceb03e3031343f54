/*
 * Reads contacts from a Lotus Notes address book through the Domino COM classes and can open one
 * of them in the installed Notes client. A search first calls SessionStart, which opens the
 * sessions and views once and keeps them in fields for later calls. It then walks the local
 * "Contacts" view and, when server data is enabled, the server "$People" view. Each matching
 * document becomes a Contact in one shared ContactsList, with local results before server results.
 * HandleClickToPopContact takes an index into the last search's list and opens that document's
 * Notes URL through the client executable, whose folder is read from the registry.
 */
using System;
using System.Diagnostics;
using System.Data;
using Domino;
using System.Threading;


namespace LotusNotesIntegrator
{
	/// <summary>
	/// Only holds the nested types below; the constructor keeps no state.
	/// </summary>
	public class lnintegrator
	{
		public lnintegrator()
		{
			
		}

		/// <summary>
		/// Every string field starts as "", so a property whose Notes item is absent reads as an
		/// empty string rather than null.
		/// </summary>
		public class Contact
		{
			/// <summary>
			/// Backs IsServerData; POPContactDetail uses it to choose between the server URL and
			/// the local URL.
			/// </summary>
			private bool _isServerView;

			string _contactId = "";
			string _firstName = "";
			string _lastName = "";
			string _ort = "";
			string _middleName = "";
			string _homePhoneNumber = "";
			string _officeTelephoneNumber = "";
			string _mobileNumber = "";
			string _emailId = string.Empty;

			public Contact()
			{
			}

			public string ContactId
			{
				set
				{
					_contactId = value;
				}
				get
				{
					return _contactId;
				}
			}

			public string Ort
			{
				set
				{
					_ort = value;
				}
				get
				{
					return _ort;
				}
			}

			public string FirstName
			{
				set 
				{
					_firstName = value; 
				}
				get
				{
					return _firstName;
				}
			}
            
			public string LastName
			{
				set 
				{
					_lastName = value;
				}
				get
				{
					return _lastName;
				}
			}

			public string MiddleName
			{
				set 
				{
					_middleName = value;
				}
				get
				{
					return _middleName;
				}
			}

			public string HomePhoneNumber
			{
				set
				{
					_homePhoneNumber = value;
				}
				get
				{
					return _homePhoneNumber;
				}

			}
		
			public string OfficePhoneNumber
			{
				set
				{
					_officeTelephoneNumber = value;
				}
				get
				{
					return _officeTelephoneNumber;
				}
			}
		
			public string MobileNumber
			{
				set
				{
					_mobileNumber = value;
				}
				get
				{
					return _mobileNumber;
				}
			}

			public string EmailId
			{
				set
				{
					_emailId = value;
				}
				get
				{
					return _emailId;
				}
			}

			public bool IsServerData
			{
				set
				{
					_isServerView = value;
				}
				get
				{
					return _isServerView;
				}
			}
		}


		/// <summary>
		/// An ArrayList with a Contact-typed Add and indexer, so callers can read elements without
		/// casting.
		/// </summary>
		public class ContactsList : System.Collections.ArrayList
		{
			public int Add(Contact contact)
			{
				return base.Add(contact);
			}

			/// <summary>
			/// The getter casts each stored element to Contact.
			/// </summary>
			new public Contact this[int index]
			{
				get
				{
					return (Contact)base[index];
				}
				set
				{
					base[index] = value;
				}
			}
		}

		public sealed class LotusNotesIntegrator
		{
			/// <summary>
			/// The two sessions, the databases and the views are created together by SessionStart
			/// and reused by every later search.
			/// </summary>
			private NotesSession	  _lotusNotesSession;		
			private NotesSession      _lotusNotesServerSession;
			private NotesDatabase	  _localDatabase;
			private NotesView		  _contactsView;
			private NotesDatabase     _serverDatabase;
			private NotesView         _peopleView;
			private string            _lotusClientPassword;
			private string            _lotusnotesserverName;
			private bool              _IsfetchServerData;
			/// <summary>
			/// Replaced at the start of each search, and read by HandleClickToPopContact.
			/// </summary>
			private ContactsList      _contactsList;

			/// <summary>
			/// Only stores the settings; no Notes connection is made until the first search.
			/// </summary>
			public LotusNotesIntegrator(string Password,string ServerName,bool isFetchServerData)
			{
				_lotusClientPassword		=	Password;
				_lotusnotesserverName	=	ServerName;
				_IsfetchServerData		=	isFetchServerData;
				_contactsList           =	new ContactsList();
			}
 
			public string ClientPassword
			{
				get
				{
					return _lotusClientPassword;
				}
			}

			public string LotusNotesServer
			{
				get
				{
					return _lotusnotesserverName;
				}
			}

			public bool FetchServerData
			{
				get
				{
					return _IsfetchServerData;
				}
			}
		
			/// <summary>
			/// The search text and each item's text are both uppercased, so the prefix match
			/// ignores case. A null FieldValueToSearch throws when ToUpper is called.
			/// </summary>
			public ContactsList SearchContact(string FieldValueToSearch)
			{
				_contactsList = new ContactsList();
				try
				{
					//Session start fot both local lotus client 
					//and lotus server
					if (SessionStart(LotusNotesServer,ClientPassword))
					{
						//Searching in local client .nsf
						LotusNotesSearch(FieldValueToSearch.ToUpper(),_contactsList,_contactsView,false);

						// _peopleView is opened only when this flag is set, and the flag cannot
						// change after construction, so the server view is never used unopened.
						if (FetchServerData)
							//searching on  server name.nsf
							LotusNotesSearch(FieldValueToSearch.ToUpper(),_contactsList,_peopleView,true);
					}
					else
						throw(new Exception("Config error"));
				}
				catch(Exception e)
				{
					// If a view walk fails, the exception reaches the caller, but _contactsList
					// keeps the contacts added before the failure.
					throw;
				}
				// Each search starts a new list, so indexes used with HandleClickToPopContact refer
				// to the last search's contacts.
				return _contactsList;
			}

			/// <summary>
			/// Same flow as SearchContact, but every document with any non-null item text is added,
			/// with no filter.
			/// </summary>
			public ContactsList SearchContactall()
			{
				_contactsList = new ContactsList();
				try
				{
					//Session start fot both local lotus client 
					//and lotus server
					if (SessionStart(LotusNotesServer,ClientPassword))
					{
						//Searching in local client .nsf
						LotusNotesSearchall(_contactsList,_contactsView,false);

						if (FetchServerData)
							//searching on  server name.nsf
							LotusNotesSearchall(_contactsList,_peopleView,true);
					}
					else
						throw(new Exception("Config error"));
				}
				catch(Exception e)
				{
					throw;
				}
				// As in SearchContact, the list holds this call's contacts only.
				return _contactsList;
			}

			public void HandleClickToPopContact(int Index)
			{
				// An index outside the last search's list (e.g. -1 for no selection) opens nothing.
				if (Index >= 0 && Index < _contactsList.Count)
				{
					Contact contact = _contactsList[Index];
					// The bool from POPContactDetail is discarded, so a failed launch goes
					// unreported here.
					POPContactDetail(contact.ContactId,contact.IsServerData);
				}
			}

			/// <summary>
			/// Builds a Notes URL for the document and starts the client with that URL as its
			/// argument. It returns false on any exception, including a missing install path.
			/// </summary>
			public bool POPContactDetail(string ContactId,bool IsServerData)
			{
				//Specify the ContactId and IsServerdata	
				try
				{
					string strCommandLine ="";
					if( IsServerData )
						strCommandLine = "Notes://" + LotusNotesServer + "/names.nsf/0/" + ContactId ;
					else
						strCommandLine = "Notes:///names.nsf/0/" + ContactId ;
			
					string notesPath=ReadRegistry();
					
					if (notesPath != "")
					{
						// The registry path is joined directly with "notes" to name the
						// executable, so the stored path must already end where the file name
						// begins.
						notesPath+="notes";
						
						Process.Start(notesPath, strCommandLine);
						// Blocks the calling thread for half a second after the process starts.
						Thread.Sleep(500);

					}
					else
						throw(new Exception("Lotus Notes client not installed in the system"));
				}
				catch(Exception e)
				{
					// The client is missing or the launch failed.
					return false;
				}
				return true;		
			}

			/// <summary>
			/// Opens the sessions only while _lotusNotesSession is null. Once that succeeds, later
			/// calls return true at once, and new server or password arguments are not applied.
			/// </summary>
			public bool SessionStart(string DominoServerName,string NotesPassword)
			{
				try
				{
					if( _lotusNotesSession == null )
					{
						//Session start
						_lotusNotesSession = new NotesSession();
						_lotusNotesSession.Initialize(NotesPassword);
				
						//Accessing contacts from user's local address book
						_localDatabase = _lotusNotesSession.GetDatabase("","names.nsf",false);
						_contactsView = _localDatabase.GetView("Contacts");

						if (FetchServerData)
						{
							//Accessing directory from Lotus Notes server
							_lotusNotesServerSession = new NotesSession();
							// The server session is initialized with the same password as the
							// local one.
							_lotusNotesServerSession.Initialize(NotesPassword);	
					
							_serverDatabase = _lotusNotesServerSession.GetDatabase(DominoServerName,"names.nsf",false);
							// Any failure here, such as an unreachable server, lands in the catch
							// below and discards the local session as well.
							_peopleView = _serverDatabase.GetView("$People");
						}
					
					}
				}
				catch
				{
					// Any failure while opening sessions or views drops the session, so that the
					// next call starts it again, and returns false. The caller then throws.
					_lotusNotesSession = null;
					return false;
				}
				return true;
			}

			/// <summary>
			/// Appends one Contact per document in the view and tags each with isServerview, so the
			/// URL can be built later.
			/// </summary>
			private void LotusNotesSearchall(ContactsList contactsList,NotesView LotusNotesView,bool isServerview)
			{
				try
				{
					NotesViewEntryCollection notesViewEntryCollection;
					NotesViewEntry entry;
					NotesDocument mDoc;
					int i,j;

					//First, let's get all entries of the view
					notesViewEntryCollection = LotusNotesView.AllEntries;
					// GetNthEntry is 1-based, so the loop runs from 1 to Count inclusive.
					for( i=1;i<=notesViewEntryCollection.Count;i++)
					{
						entry = notesViewEntryCollection.GetNthEntry(i);
						mDoc = entry.Document;
						
						//Getting all the items in the Directory record
						System.Array items = (System.Array)mDoc.Items;
				
						for(j=0; j<items.Length;j++)
						{
							//getting each item from the object
							NotesItem item = (NotesItem) items.GetValue(j);
					
							// The first item with non-null text starts the record. The break after
							// the add limits each document to at most one contact.
							if (item.Text != null)
							{
								Contact contact = new Contact();

								// Scans all items by name. If a name appears twice, the later
								// item's text wins.
								for(int iCount = 0; iCount < items.Length; iCount++)
								{
									NotesItem item1 = (NotesItem) items.GetValue(iCount);
							
							
									if (item1.Name=="OfficeCity")
									{
										contact.Ort = item1.Text;
									}

									if (item1.Name=="FirstName")
									{
										contact.FirstName = item1.Text;
									}
									
									if (item1.Name=="LastName")
									{
										contact.LastName = item1.Text;
									}
									
									if (item1.Name=="MiddleInitial")
									{
										contact.MiddleName = item1.Text;
									}

									if (item1.Name=="OfficePhoneNumber")
									{
										contact.OfficePhoneNumber = item1.Text;
									}
									
									if (item1.Name=="CellPhoneNumber")
									{
										contact.MobileNumber = item1.Text;
									}
									
									if (item1.Name=="PhoneNumber")
									{
										contact.HomePhoneNumber = item1.Text;
									}
									
									if (item1.Name=="InternetAddress")
									{
										contact.EmailId = item1.Text;
									}
								}
								contact.IsServerData = isServerview;
								// The UniversalID becomes ContactId and is the last segment of the
								// URL in POPContactDetail.
								contact.ContactId = mDoc.UniversalID;
								contactsList.Add(contact);
								break;
							}
						}
					}
				}
				catch(Exception e)
				{
					throw;
				}	
			}

			/// <summary>
			/// Adds a document when any of its items' uppercased text starts with fieldValue. For
			/// example, "SM" matches an item "Smith" as "SMITH". An empty fieldValue matches every
			/// document that has a non-null item.
			/// </summary>
			private void LotusNotesSearch(string fieldValue,ContactsList contactsList,NotesView LotusNotesView,bool isServerview)
			{
				try
				{
					NotesViewEntryCollection notesViewEntryCollection;
					NotesViewEntry entry;
					NotesDocument mDoc;
					int i,j;

					//First, let's get all entries of the view
					notesViewEntryCollection = LotusNotesView.AllEntries;
					for( i=1;i<=notesViewEntryCollection.Count;i++)
					{
						entry = notesViewEntryCollection.GetNthEntry(i);
						mDoc = entry.Document;
						
						//Getting all the items in the Directory record
						System.Array items = (System.Array)mDoc.Items;
				
						for(j=0; j<items.Length;j++)
						{
							//getting each item from the object
							NotesItem item = (NotesItem) items.GetValue(j);
					
							if (item.Text != null)
							{
								if (item.Text.ToUpper().StartsWith(fieldValue))
								{
									Contact contact = new Contact();

									for(int iCount = 0; iCount < items.Length; iCount++)
									{
										NotesItem item1 = (NotesItem) items.GetValue(iCount);
							
							
										// Unlike LotusNotesSearchall, this mapping does not fill
										// Ort from OfficeCity.
										if (item1.Name=="FirstName")
										{
											contact.FirstName = item1.Text;
										}
									
										if (item1.Name=="LastName")
										{
											contact.LastName = item1.Text;
										}
									
										if (item1.Name=="MiddleInitial")
										{
											contact.MiddleName = item1.Text;
										}

										if (item1.Name=="OfficePhoneNumber")
										{
											contact.OfficePhoneNumber = item1.Text;
										}
									
										if (item1.Name=="CellPhoneNumber")
										{
											contact.MobileNumber = item1.Text;
										}
									
										if (item1.Name=="PhoneNumber")
										{
											contact.HomePhoneNumber = item1.Text;
										}
									
										if (item1.Name=="InternetAddress")
										{
											contact.EmailId = item1.Text;
										}
									}
									contact.IsServerData = isServerview;
									contact.ContactId = mDoc.UniversalID;
									contactsList.Add(contact);
									// Stops after the first matching item, so a document whose
									// first and last names both match is added only once.
									break;
								}
							}
						}
					}
				}
				catch(Exception e)
				{
					throw;
				}	
			}

			/// <summary>
			/// Builds an empty table with four untyped string columns. The result is null only if
			/// building the table throws.
			/// </summary>
			DataTable CreateContactTable()
			{
				DataTable contactTable = null;
				try
				{
					contactTable = new DataTable("LotusNotesContactTable");
					contactTable.Columns.Add("First Name");
					contactTable.Columns.Add("Last Name");
					contactTable.Columns.Add("contactid");
					contactTable.Columns.Add("isserverdata");
				
				}
				catch(Exception e)
				{
				}
				return contactTable;
			}

			/// <summary>
			/// Returns the Notes install folder from HKLM\SOFTWARE\Lotus\Notes, or "" when the key
			/// is missing or reading it fails.
			/// </summary>
			private string ReadRegistry()
			{
				Microsoft.Win32.RegistryKey notesKey = null;
				string notesPath="";
				try
				{
					//HKEY_LOCAL_MACHINE\\SOFTWARE\\Lotus\\Notes
					Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
					notesKey = localMachine.OpenSubKey("SOFTWARE\\Lotus\\Notes");
										
					if (notesKey !=null)
					{
						// If the "path" value is absent, GetValue returns null and ToString
						// throws. The catch then leaves notesPath as "".
						notesPath = notesKey.GetValue("path").ToString();
					}
				}
				catch (Exception ex)
				{
				}
				return notesPath;
			}
		}
 	}
}

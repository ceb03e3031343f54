// Stand-in for the updateController component of updateSystem.NET, which fetches updates from
// the maker's update server. Here the server is a local folder named by the environment variable
// UPDATE_SOURCE (default ~/PelroTra-Updates). It holds updates.xml:
//   <updates><package version="3.1.6.0"><changes>Neuerungen ...</changes></package></updates>
// and, per package, a folder of that version with the package's files. Packages newer than the
// running program (or than the last applied update) are offered. downloadUpdates copies them to
// LocalApplicationData/updateSystemDotNet/<program>/<version>; applyUpdate copies their files into
// the program folder (a replaced file is kept as *.old) and appends the version to installiert.log
// in the download folder.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using updateSystemDotNet.appEventArgs;
using updateSystemDotNet.Core.Types;

namespace updateSystemDotNet
{
	public class updateController : Component
	{
		readonly SynchronizationContext sync = SynchronizationContext.Current;
		readonly object gate = new object();
		updateResult found;
		List<updatePackage> downloaded = new List<updatePackage>();

		public updateController() { }

		public updateController(IContainer container)
		{
			container.Add(this);
		}

		public event EventHandler<updateFoundEventArgs> updateFound;
		public event AsyncCompletedEventHandler downloadUpdatesCompleted;
		public event EventHandler<updateInstallerStartedEventArgs> updateInstallerStarted;

		// Searches the update source and shows what it holds; a found update also raises updateFound.
		public void updateInteractive()
		{
			updateResult r;
			try
			{
				r = check();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Die Suche nach Updates ist fehlgeschlagen:\n" + ex.Message, "Update", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (r.newUpdatePackages.Count == 0)
			{
				MessageBox.Show("Es ist kein neues Update verfügbar (installiert: " + currentVersion() + ").", "Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			StringBuilder text = new StringBuilder("Neue Version verfügbar: " + r.newUpdatePackages[r.newUpdatePackages.Count - 1].releaseInfo + "\n");
			foreach (updatePackage p in r.newUpdatePackages)
				text.Append("\nVersion " + p.releaseInfo + ":\n" + r.Changelogs[p].germanChanges + "\n");
			MessageBox.Show(text.ToString(), "Update gefunden", MessageBoxButtons.OK, MessageBoxIcon.Information);
			if (updateFound != null)
				updateFound(this, new updateFoundEventArgs(r));
		}

		// Searches in the background; updateFound is raised only when an update is there.
		public void checkForUpdatesAsync()
		{
			new Thread(delegate ()
			{
				updateResult r;
				try
				{
					r = check();
				}
				catch (Exception)
				{
					return;
				}
				if (r.newUpdatePackages.Count > 0)
					raise(delegate { if (updateFound != null) updateFound(this, new updateFoundEventArgs(r)); });
			}) { IsBackground = true }.Start();
		}

		// Copies the packages of the last search into the local download folder.
		public void downloadUpdates()
		{
			updateResult r;
			lock (gate)
				r = found;
			new Thread(delegate ()
			{
				Exception error = null;
				try
				{
					if (r == null)
						throw new InvalidOperationException("Es wurde kein Update gefunden.");
					List<updatePackage> done = new List<updatePackage>();
					foreach (updatePackage p in r.newUpdatePackages)
					{
						string local = Path.Combine(cacheFolder(), p.releaseInfo.ToString());
						if (Directory.Exists(local))
							Directory.Delete(local, true);
						Directory.CreateDirectory(local);
						if (Directory.Exists(p.Folder))
							copyFiles(p.Folder, local, false);
						done.Add(new updatePackage(p.releaseInfo, local));
					}
					lock (gate)
						downloaded = done;
				}
				catch (Exception ex)
				{
					error = ex;
				}
				raise(delegate { if (downloadUpdatesCompleted != null) downloadUpdatesCompleted(this, new AsyncCompletedEventArgs(error, false, null)); });
			}) { IsBackground = true }.Start();
		}

		// Installs the downloaded packages, oldest first, into the program folder.
		public void applyUpdate()
		{
			List<updatePackage> packages;
			lock (gate)
				packages = downloaded;
			if (packages.Count == 0)
			{
				MessageBox.Show("Es wurde noch kein Update heruntergeladen.", "Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			string target = AppDomain.CurrentDomain.BaseDirectory;
			try
			{
				foreach (updatePackage p in packages)
				{
					int n = copyFiles(p.Folder, target, true);
					File.AppendAllText(Path.Combine(cacheFolder(), "installiert.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
						+ "\t" + p.releaseInfo + "\t" + n + " Dateien nach " + target + Environment.NewLine);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Das Update konnte nicht installiert werden:\n" + ex.Message, "Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			lock (gate)
			{
				downloaded = new List<updatePackage>();
				found = null;
			}
			if (updateInstallerStarted != null)
				updateInstallerStarted(this, new updateInstallerStartedEventArgs());
		}

		updateResult check()
		{
			string source = Environment.GetEnvironmentVariable("UPDATE_SOURCE");
			if (string.IsNullOrEmpty(source))
				source = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PelroTra-Updates");
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(source, "updates.xml"));
			Version current = currentVersion();
			updateResult r = new updateResult();
			foreach (XmlElement e in doc.SelectNodes("/updates/package"))
			{
				Version v = new Version(e.GetAttribute("version"));
				if (v <= current)
					continue;
				updatePackage p = new updatePackage(v, Path.Combine(source, v.ToString()));
				r.newUpdatePackages.Add(p);
				XmlElement changes = e["changes"];
				r.Changelogs[p] = new changelogItem(changes == null ? "" : changes.InnerText.Trim());
			}
			r.newUpdatePackages.Sort((a, b) => a.releaseInfo.CompareTo(b.releaseInfo));
			lock (gate)
				found = r;
			return r;
		}

		// The running program's version, or the last applied update's if that is newer.
		static Version currentVersion()
		{
			Assembly a = Assembly.GetEntryAssembly();
			Version v = a == null ? new Version(0, 0, 0, 0) : a.GetName().Version;
			string log = Path.Combine(cacheFolder(), "installiert.log");
			if (File.Exists(log))
				foreach (string line in File.ReadAllLines(log))
				{
					string[] f = line.Split('\t');
					Version applied;
					if (f.Length > 1 && Version.TryParse(f[1], out applied) && applied > v)
						v = applied;
				}
			return v;
		}

		static string cacheFolder()
		{
			Assembly a = Assembly.GetEntryAssembly();
			string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
				"updateSystemDotNet", a == null ? "app" : a.GetName().Name);
			Directory.CreateDirectory(dir);
			return dir;
		}

		// Copies all files below from into to; with keepOld a file being replaced is renamed to *.old
		// first, which works even while the program runs.
		static int copyFiles(string from, string to, bool keepOld)
		{
			int n = 0;
			foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
			{
				string dest = Path.Combine(to, file.Substring(from.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
				Directory.CreateDirectory(Path.GetDirectoryName(dest));
				if (keepOld && File.Exists(dest))
				{
					if (File.Exists(dest + ".old"))
						File.Delete(dest + ".old");
					File.Move(dest, dest + ".old");
				}
				File.Copy(file, dest, true);
				n++;
			}
			return n;
		}

		void raise(SendOrPostCallback call)
		{
			if (sync != null)
				sync.Post(call, null);
			else
				call(null);
		}
	}
}

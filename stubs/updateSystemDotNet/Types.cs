// Stand-in for the updateSystem.NET client library (updateSystemDotNet.dll): the result and
// event types PelroTra uses. See updateController.cs for the update source.
using System;
using System.Collections.Generic;

namespace updateSystemDotNet.Core.Types
{
	public class updatePackage
	{
		internal updatePackage(Version version, string folder)
		{
			releaseInfo = version;
			Folder = folder;
		}

		public Version releaseInfo { get; private set; }
		// Folder holding the package's files: first in the update source, after the download locally.
		internal string Folder { get; set; }
	}

	public class changelogItem
	{
		internal changelogItem(string changes) { germanChanges = changes; }
		public string germanChanges { get; private set; }
	}

	public class updateResult
	{
		// Newer packages than the running version, oldest first.
		public List<updatePackage> newUpdatePackages { get; } = new List<updatePackage>();
		public Dictionary<updatePackage, changelogItem> Changelogs { get; } = new Dictionary<updatePackage, changelogItem>();
	}
}

namespace updateSystemDotNet.appEventArgs
{
	using updateSystemDotNet.Core.Types;

	public class updateFoundEventArgs : EventArgs
	{
		internal updateFoundEventArgs(updateResult result) { Result = result; }
		public updateResult Result { get; private set; }
	}

	public class updateInstallerStartedEventArgs : EventArgs
	{
	}
}

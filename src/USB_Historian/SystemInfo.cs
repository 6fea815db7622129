/*
 * Finds Windows artifacts under a root folder. AutoDetect stores the root, picks the first
 * existing Windows folder and users folder from the candidate names, then searches for registry
 * hive files and setupapi logs. The path properties always store values with a trailing separator,
 * via FileHelper. FindRegistryHives and FindSetupApiLogs read the stored Windows and users paths,
 * so those paths must be set before either is called.
 */
using System.Collections.Generic;

using System.IO;
using Singletons;

namespace USB_Historian
{
	/// <summary>
	/// Encapsulates known path locations useful for searching.
	/// </summary>
	public class SystemInfo
	{
		/// <summary>
		/// Candidates are tried in order, and the first folder that exists under the root is used.
		/// </summary>
		public static readonly string[] PossibleWindowsDirs = new string[] { @"WINDOWS", @"WINNT" };

		public static readonly string[] PossibleUsersDirs = new string[] { @"Users", @"Documents and Settings" };

		private string rootPath_;
		private string windowsPath_;
		private string usersPath_;
		public string SoftwareRegistryHiveFilename;
		public string SystemRegistryHiveFilename;
		public readonly List<string> UserRegistryHives = new List<string>();
		public readonly List<string> SetupApiLogs = new List<string>();
		public static readonly string SetupApiLogFileNameFilter = @"setupapi*.log";

		public string RootPath
		{
			get { return rootPath_; }
			set { rootPath_ = FileHelper.EnsureTrailingSeparator(value); }
		}
		public string WindowsPath
		{
			get { return windowsPath_; }
			set { windowsPath_ = FileHelper.EnsureTrailingSeparator(value); }
		}
		public string UsersPath
		{
			get { return usersPath_; }
			set { usersPath_ = FileHelper.EnsureTrailingSeparator(value); }
		}

		public void Clear()
		{
			RootPath = null;
			WindowsPath = null;
			UsersPath = null;
			SoftwareRegistryHiveFilename = null;
			SystemRegistryHiveFilename = null;
			UserRegistryHives.Clear();
			SetupApiLogs.Clear();
		}
		public bool AutoDetect(string rootPath)
		{
			RootPath = rootPath;

			// FindWindowsDir serves both lookups: it joins each candidate name to the stored root.
			return AutoDetect(
				FindWindowsDir(PossibleWindowsDirs),
				FindWindowsDir(PossibleUsersDirs));
		}
		public bool AutoDetect(string windowsPath, string usersPath)
		{
			WindowsPath = windowsPath;
			UsersPath = usersPath;

			// The non-short-circuit & runs both searches, so both lists are filled even when the
			// first search fails.
			return FindRegistryHives() & FindSetupApiLogs();
		}
		public bool FindRegistryHives()
		{
			bool result = false;
			string dir = null;
			string searchPath = null;
			DirectoryInfo[] userDirs = null;

			result = true;

			// Results from any earlier run are cleared, so stale hive paths are not left behind.
			if (windowsPath_ == null)
			{
				SoftwareRegistryHiveFilename = null;
				SystemRegistryHiveFilename = null;
				UserRegistryHives.Clear();
				return false;
			}

			dir = Path.Combine(windowsPath_, @"system32\config");

			// The field is set to the candidate path and then tested; if the file is missing, it
			// is reset to null.
			if (!File.Exists(SoftwareRegistryHiveFilename = Path.Combine(dir, @"software")))
			{
				SoftwareRegistryHiveFilename = null;
				result = false;
			}
			if (!File.Exists(SystemRegistryHiveFilename = Path.Combine(dir, @"system")))
			{
				SystemRegistryHiveFilename = null;
				result = false;
			}

			UserRegistryHives.Clear();
			searchPath = Path.Combine(dir, @"default");
			if (File.Exists(searchPath))
				UserRegistryHives.Add(searchPath);
			else
				result = false;

			// Any exception while listing user folders, such as one from a null users path, is
			// swallowed, and the hives already found are kept.
			try
			{
				userDirs = new DirectoryInfo(usersPath_).GetDirectories(@"*", SearchOption.TopDirectoryOnly);
				foreach (DirectoryInfo item in userDirs)
				{
					UserRegistryHives.AddRange(FileHelper.EnumerateFiles(item.FullName, @"ntuser.dat*", SearchOption.AllDirectories));
				}
			}
			catch
			{ }

			// Success needs more than two entries. For example, the default hive plus one matching
			// ntuser file gives a count of 2, which returns false.
			return result && UserRegistryHives.Count > 2;
		}
		public bool FindSetupApiLogs()
		{
			SetupApiLogs.Clear();
			if (windowsPath_ == null)
				return false;
			SetupApiLogs.AddRange(FileHelper.EnumerateFiles(windowsPath_, SetupApiLogFileNameFilter, SearchOption.TopDirectoryOnly));
			// The second folder's matches are appended after the top-level ones.
			SetupApiLogs.AddRange(FileHelper.EnumerateFiles(Path.Combine(windowsPath_, @"System32\Logfiles"), SetupApiLogFileNameFilter, SearchOption.TopDirectoryOnly));

			return SetupApiLogs.Count > 0;
		}
		private string FindWindowsDir(string[] dirNames)
		{
			string path = null;

			foreach (string item in dirNames)
			{
				// Returns the combined full path of the first match, or null when no candidate
				// exists.
				if (Directory.Exists(path = Path.Combine(rootPath_, item)))
					return path;
			}

			return null;
		}
	}
}

namespace Singletons
{
	internal static class InstanceHolder022
	{
		public static int Invoke(string s) { return s.Length; }
	}

	internal static class InstanceHolder028
	{
		public static string Invoke(string s, char[] chars) { return s.Trim(chars); }
	}

	internal static class InstanceHolder092
	{
		public static char Invoke(string s, int index) { return s[index]; }
	}

	internal static class Holder147
	{
		public static string Call(string s, char c) { return s + c; }
	}

	internal static class InstanceHolder011
	{
		public static bool Call(string path) { return System.IO.Directory.Exists(path); }
	}

	internal static class InstanceHolder112
	{
		public static System.IO.DirectoryInfo Call(string path) { return new System.IO.DirectoryInfo(path); }
	}

	internal static class Holder111
	{
		public static System.IO.FileInfo[] Call(System.IO.DirectoryInfo folder, string filter, System.IO.SearchOption scope) { return folder.GetFiles(filter, scope); }
	}

	internal static class Holder079
	{
		public static string Invoke(System.IO.FileInfo file) { return file.FullName; }

		public static string Normalize(string root) { return System.IO.Path.GetFullPath(root); }
	}

	internal static class DriveNameResolver
	{
		public static string Resolve(System.IO.DriveInfo drive) { return drive.RootDirectory.FullName; }
	}

	internal static class Holder0242
	{
		public static bool AreEqual(string a, string b) { return string.Equals(a, b); }

		public static bool Invoke(string a, string b) { return string.Equals(a, b); }
	}

	internal static class StringEqualityChecker
	{
		public static int Invoke(string a, string b) { return string.Compare(a, b); }
	}

	internal static class DispatchTable
	{
		public static System.Windows.Forms.OpenFileDialog Call() { return new System.Windows.Forms.OpenFileDialog(); }
	}

	internal static class YieldQueue
	{
		public static string Call(string a, string b) { return string.Concat(a, b); }
	}

	internal static class InstanceHolder140
	{
		public static void Invoke(System.Windows.Forms.OpenFileDialog dialog, string value) { dialog.Filter = value; }
	}

	internal static class InstanceHolder130
	{
		public static void Invoke(System.Windows.Forms.OpenFileDialog dialog, bool value) { dialog.Multiselect = value; }
	}

	internal static class InstanceHolder049
	{
		public static System.Windows.Forms.DialogResult Invoke(System.Windows.Forms.OpenFileDialog dialog) { return dialog.ShowDialog(); }
	}

	internal static class InstanceHolder020
	{
		public static string[] Invoke(System.Windows.Forms.OpenFileDialog dialog) { return dialog.FileNames; }
	}

	internal static class Holder0442
	{
		public static void Invoke(System.Windows.Forms.OpenFileDialog dialog) { dialog.Dispose(); }
	}

	internal static class Holder032
	{
		public static System.Windows.Forms.ListBox.SelectedObjectCollection Invoke(System.Windows.Forms.ListBox listBox) { return listBox.SelectedItems; }
	}

	internal static class ViewLayout
	{
		public static System.Windows.Forms.ListBox.ObjectCollection Invoke(System.Windows.Forms.ListBox listBox) { return listBox.Items; }
	}

	internal static class TransformCache
	{
		public static int Invoke(System.Windows.Forms.ListBox.SelectedObjectCollection selected) { return selected.Count; }
	}

	internal static class Holder042
	{
		public static void Invoke(System.Windows.Forms.ListBox.SelectedObjectCollection selected, object[] items, int index) { selected.CopyTo(items, index); }
	}

	internal static class Holder1302
	{
		public static void Invoke(System.Windows.Forms.ListBox.ObjectCollection items, object item) { items.Remove(item); }
	}

	internal static class Holder116
	{
		public static string Invoke(USB_Historian.USBDevices.USBDeviceProperties device) { return device.Vid; }
	}

	internal static class Holder105
	{
		public static string Invoke(USB_Historian.USBDevices.USBDeviceProperties device) { return device.Pid; }
	}

	internal static class MemoryArena
	{
		public static string Invoke(USB_Historian.USBDevices.USBDeviceProperties device) { return device.SerialNo; }
	}

	internal static class Holder1052
	{
		public static string Invoke(USB_Historian.USBDevices.USBDeviceProperties device) { return device.Vendor; }
	}

	internal static class InstanceHolder114
	{
		public static string Invoke(USB_Historian.USBDevices.USBDeviceProperties device) { return device.Product; }
	}

	internal static class DevicePropertyFiveReader
	{
		public static string Invoke(USB_Historian.USBDevices.USBDeviceProperties device) { return device.Version; }
	}

	internal static class Holder106
	{
		public static string Invoke(USB_Historian.USBDevices.USBDeviceProperties device) { return device.MountPoint; }
	}

	internal static class InstanceHolder089
	{
		public static void Invoke(USB_Historian.USBDevices.USBDeviceProperties device, ForensicLib.FormattedDateTime value) { device.SetupApiInstallDateTime = value; }
	}

	internal static class Holder0562
	{
		public static System.DateTime Invoke(string text, bool universal)
		{
			return System.DateTime.Parse(text, System.Globalization.CultureInfo.InvariantCulture,
				universal ? System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal : System.Globalization.DateTimeStyles.AssumeLocal);
		}
	}

	internal static class Holder0582
	{
		public static ForensicLib.FormattedDateTime Invoke(System.DateTime value, bool localTime = false) { return USB_Historian.USBDevices.FormatTimestamp(value, localTime); }
	}

	internal static class RegexCache
	{
		public static void Invoke(ForensicLib.Log log, string text) { log.Add(text); }
	}
}

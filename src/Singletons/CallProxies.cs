/*
 * Static wrappers whose methods each pass one call to a string, file-system, Windows Forms, USB
 * device or log member and hand back any result unchanged, so exceptions and null handling are
 * those of the wrapped member. The classes keep no state and need no order of calls. Two of them
 * do a little more: LogDateParser picks the culture and date styles from a flag, and
 * TimestampFormatter gives its localTime argument a default of false.
 */
namespace Singletons
{
	internal static class StringLength
	{
		public static int Invoke(string s) { return s.Length; }
	}

	internal static class StringTrim
	{
		/// <summary>
		/// With a null or empty chars array string.Trim removes white space instead; otherwise it
		/// strips only the listed characters from both ends, so "--a-b--" trimmed of '-' gives
		/// "a-b".
		/// </summary>
		public static string Invoke(string s, char[] chars) { return s.Trim(chars); }
	}

	internal static class StringCharAt
	{
		public static char Invoke(string s, int index) { return s[index]; }
	}

	internal static class StringAppendChar
	{
		/// <summary>
		/// A null s counts as empty, so the result is just the character.
		/// </summary>
		public static string Call(string s, char c) { return s + c; }
	}

	internal static class DirectoryExists
	{
		public static bool Call(string path) { return System.IO.Directory.Exists(path); }
	}

	internal static class DirectoryOpen
	{
		/// <summary>
		/// Creating the DirectoryInfo does not check that the folder exists; DirectoryFiles on a
		/// missing folder throws DirectoryNotFoundException.
		/// </summary>
		public static System.IO.DirectoryInfo Call(string path) { return new System.IO.DirectoryInfo(path); }
	}

	internal static class DirectoryFiles
	{
		/// <summary>
		/// SearchOption.AllDirectories also searches every subfolder; filter is a wildcard such as
		/// *.log, matched against file names.
		/// </summary>
		public static System.IO.FileInfo[] Call(System.IO.DirectoryInfo folder, string filter, System.IO.SearchOption scope) { return folder.GetFiles(filter, scope); }
	}

	internal static class FullPath
	{
		public static string Invoke(System.IO.FileInfo file) { return file.FullName; }

		/// <summary>
		/// A relative root is resolved against the current directory: with C:\work current, logs
		/// becomes C:\work\logs.
		/// </summary>
		public static string Normalize(string root) { return System.IO.Path.GetFullPath(root); }
	}

	internal static class DriveNameResolver
	{
		public static string Resolve(System.IO.DriveInfo drive) { return drive.RootDirectory.FullName; }
	}

	internal static class StringEquality
	{
		/// <summary>
		/// Ordinal and case-sensitive: two nulls are equal, but null and "" are not.
		/// </summary>
		public static bool AreEqual(string a, string b) { return string.Equals(a, b); }
	}

	internal static class StringCompare
	{
		/// <summary>
		/// Culture-sensitive and case-sensitive; null sorts before every string, the empty one
		/// included.
		/// </summary>
		public static int Invoke(string a, string b) { return string.Compare(a, b); }
	}

	internal static class OpenFileDialogFactory
	{
		public static System.Windows.Forms.OpenFileDialog Call() { return new System.Windows.Forms.OpenFileDialog(); }
	}

	internal static class StringConcat
	{
		public static string Call(string a, string b) { return string.Concat(a, b); }
	}

	internal static class DialogFilter
	{
		public static void Invoke(System.Windows.Forms.OpenFileDialog dialog, string value) { dialog.Filter = value; }
	}

	internal static class DialogMultiselect
	{
		public static void Invoke(System.Windows.Forms.OpenFileDialog dialog, bool value) { dialog.Multiselect = value; }
	}

	internal static class DialogShow
	{
		public static System.Windows.Forms.DialogResult Invoke(System.Windows.Forms.OpenFileDialog dialog) { return dialog.ShowDialog(); }
	}

	internal static class DialogFileNames
	{
		/// <summary>
		/// Gives every chosen path when Multiselect is true, and an empty array when nothing was
		/// chosen.
		/// </summary>
		public static string[] Invoke(System.Windows.Forms.OpenFileDialog dialog) { return dialog.FileNames; }
	}

	internal static class DialogDispose
	{
		public static void Invoke(System.Windows.Forms.OpenFileDialog dialog) { dialog.Dispose(); }
	}

	internal static class ListBoxSelectedItems
	{
		public static System.Windows.Forms.ListBox.SelectedObjectCollection Invoke(System.Windows.Forms.ListBox listBox) { return listBox.SelectedItems; }
	}

	internal static class ListBoxItems
	{
		public static System.Windows.Forms.ListBox.ObjectCollection Invoke(System.Windows.Forms.ListBox listBox) { return listBox.Items; }
	}

	internal static class SelectedItemsCount
	{
		public static int Invoke(System.Windows.Forms.ListBox.SelectedObjectCollection selected) { return selected.Count; }
	}

	internal static class SelectedItemsCopyTo
	{
		/// <summary>
		/// items needs room for SelectedItemsCount entries from index on; the copy stays fixed when
		/// ListBoxItemsRemove later takes items out, which also drops them from the live selection.
		/// </summary>
		public static void Invoke(System.Windows.Forms.ListBox.SelectedObjectCollection selected, object[] items, int index) { selected.CopyTo(items, index); }
	}

	internal static class ListBoxItemsRemove
	{
		/// <summary>
		/// An item not in the list is ignored; of duplicates only the first is removed.
		/// </summary>
		public static void Invoke(System.Windows.Forms.ListBox.ObjectCollection items, object item) { items.Remove(item); }
	}

	internal static class DeviceVid
	{
		public static string Invoke(USB_Historian.USBDevices.USBDeviceProperties device) { return device.Vid; }
	}

	internal static class DevicePid
	{
		public static string Invoke(USB_Historian.USBDevices.USBDeviceProperties device) { return device.Pid; }
	}

	internal static class DeviceSerialNo
	{
		public static string Invoke(USB_Historian.USBDevices.USBDeviceProperties device) { return device.SerialNo; }
	}

	internal static class DeviceVendor
	{
		public static string Invoke(USB_Historian.USBDevices.USBDeviceProperties device) { return device.Vendor; }
	}

	internal static class DeviceProduct
	{
		public static string Invoke(USB_Historian.USBDevices.USBDeviceProperties device) { return device.Product; }
	}

	internal static class DeviceVersion
	{
		public static string Invoke(USB_Historian.USBDevices.USBDeviceProperties device) { return device.Version; }
	}

	internal static class DeviceMountPoint
	{
		public static string Invoke(USB_Historian.USBDevices.USBDeviceProperties device) { return device.MountPoint; }
	}

	/// <summary>
	/// The only setter among the device wrappers; the others each read one string property.
	/// </summary>
	internal static class DeviceSetupApiInstallDateTime
	{
		public static void Invoke(USB_Historian.USBDevices.USBDeviceProperties device, ForensicLib.FormattedDateTime value) { device.SetupApiInstallDateTime = value; }
	}

	internal static class LogDateParser
	{
		/// <summary>
		/// InvariantCulture keeps parsing independent of the machine's locale. With universal true
		/// a time without a zone is taken as UTC and returned with Kind Utc; with false it is taken
		/// as local and returned with Kind Local. Unparseable text throws FormatException, and null
		/// throws ArgumentNullException.
		/// </summary>
		public static System.DateTime Invoke(string text, bool universal)
		{
			return System.DateTime.Parse(text, System.Globalization.CultureInfo.InvariantCulture,
				universal ? System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal : System.Globalization.DateTimeStyles.AssumeLocal);
		}
	}

	internal static class TimestampFormatter
	{
		public static ForensicLib.FormattedDateTime Invoke(System.DateTime value, bool localTime = false) { return USB_Historian.USBDevices.FormatTimestamp(value, localTime); }
	}

	internal static class LogAdd
	{
		public static void Invoke(ForensicLib.Log log, string text) { log.Add(text); }
	}
}

/*
 * Static helpers for file and folder work in a Windows Forms program: making a folder path end
 * with a separator, listing files under a folder, letting the user pick files through an
 * OpenFileDialog, showing an error box, and removing a list box's selected entries. Most steps go
 * through wrapper objects and read numeric thresholds from ResourceReader. Every method except
 * EnumerateFiles logs any exception together with its arguments and local state through
 * ExceptionLogger, then rethrows it unchanged.
 */
namespace Singletons
{
	internal static class FileHelper
	{
		public static string EnsureTrailingSeparator(string path)
		{
			char last = default;
			try
			{
				if (path is not null)
				{
					// Because path is reassigned inside the call, it holds the StringTrim result
					// from here on, so the later checks and the returned value both use that
					// result, not the caller's string.
					int length = StringLength.Invoke(path = StringTrim.Invoke(path, new char[ResourceReader.GetInt32(4044)]));
					if (length > ResourceReader.GetInt32(4048))
					{
						last = StringCharAt.Invoke(path, StringLength.Invoke(path) - ResourceReader.GetInt32(4052));
						// A separator is added only when the last character is neither the
						// platform's primary nor its alternate separator, so a path already ending
						// in either form is returned as is.
						if (last != System.IO.Path.DirectorySeparatorChar &&
						last != System.IO.Path.AltDirectorySeparatorChar)
							path = StringAppendChar.Call(path, System.IO.Path.DirectorySeparatorChar);
					}
				}
				// A null path skips every check and comes back as null.
				return path;
			}
			catch (System.Exception exception)
			{
				ExceptionLogger.Log(exception, path, last);
				throw;
			}
		}

		public static System.Collections.Generic.IEnumerable<string> EnumerateFiles(string directory, string filter, System.IO.SearchOption scope = System.IO.SearchOption.AllDirectories)
		{
			// As an iterator, this check and the listing below run only when the caller starts
			// enumerating, not when EnumerateFiles is called; a missing directory gives an empty
			// sequence.
			if (!DirectoryExists.Call(directory))
				yield break;

			System.IO.FileInfo[] files;
			try
			{
				System.IO.DirectoryInfo folder = DirectoryOpen.Call(directory);
				files = DirectoryFiles.Call(folder, filter, scope);
			}
			catch
			{
				// Any failure while opening or listing also ends the sequence quietly, so callers
				// see the same result as for a folder with no matching files.
				yield break;
			}

			foreach (System.IO.FileInfo file in files)
				yield return FullPath.Invoke(file);
		}

		public static string PickFile(string path = null)
		{
			string[] files = default;
			try
			{
				files = FileHelper.ShowOpenFileDialog(path, ResourceReader.GetInt32(4060) != 0);
				// A null array from ShowOpenFileDialog, which it returns when the dialog result
				// doesn't match the expected value, becomes null here instead of an exception.
				return files is not null && files.Length > ResourceReader.GetInt32(4064) ? files[ResourceReader.GetInt32(4068)] : null;
			}
			catch (System.Exception exception)
			{
				ExceptionLogger.Log(exception, path, files);
				throw;
			}

		}

		public static string[] ShowOpenFileDialog(string path = null, bool multiselect = true)
		{
			System.Windows.Forms.OpenFileDialog dialog = default;
			try
			{
				dialog = OpenFileDialogFactory.Call();
				string[] result;
				try
				{
					string directory;

					if (path == null)
						directory = string.Empty;
					else
						directory = StringConcat.Call(path, StringTable.GetString(11551));
					DialogFilter.Invoke(dialog, StringConcat.Call(directory, StringTable.GetString(11554)));
					DialogMultiselect.Invoke(dialog, multiselect);
					// File names are read only when the dialog result, cast to int, equals
					// ResourceReader value 4072; any other result gives null.
					result = (int)DialogShow.Invoke(dialog) == ResourceReader.GetInt32(4072) ? DialogFileNames.Invoke(dialog) : null;
				}
				finally
				{
					// This runs on every exit, so the dialog reaches DialogDispose even when showing
					// it throws.
					if (dialog is not null)
						DialogDispose.Invoke(dialog);
				}
				// result is returned only after the inner finally has run, so the dialog has
				// already gone through DialogDispose.
				return result;
			}
			catch (System.Exception exception)
			{
				ExceptionLogger.Log(exception, path, multiselect, dialog);
				throw;
			}

		}

		public static void ShowError(string message, string caption, System.Windows.Forms.Control control)
		{
			try
			{
				System.Windows.Forms.MessageBox.Show(message, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				// MessageBox.Show is modal, so Focus runs only after the box closes; a null
				// control throws here and is logged.
				control.Focus();
			}
			catch (System.Exception exception)
			{
				ExceptionLogger.Log(exception, message, caption, control);
				throw;
			}
		}

		public static void RemoveSelectedItems(System.Windows.Forms.ListBox listBox)
		{
			object[] items = default;
			object item = default;
			try
			{
				if (SelectedItemsCount.Invoke(ListBoxSelectedItems.Invoke(listBox)) == 0)
					return;
				// Selected items are copied into a separate array first, because removing entries
				// while walking the collection ListBoxSelectedItems returns can change that
				// collection mid-loop.
				items = new object[SelectedItemsCount.Invoke(ListBoxSelectedItems.Invoke(listBox))];
				SelectedItemsCopyTo.Invoke(ListBoxSelectedItems.Invoke(listBox), items, ResourceReader.GetInt32(4076));
				object[] array = items;
				for (int index = ResourceReader.GetInt32(4080);
				     index < array.Length;
				     index += ResourceReader.GetInt32(4084))
				{
					item = array[index];
					ListBoxItemsRemove.Invoke(ListBoxItems.Invoke(listBox), item);
				}
			}
			catch (System.Exception exception)
			{
				// item holds the entry being removed when the failure happened, so the log shows
				// where the loop stopped.
				ExceptionLogger.Log(exception, listBox, items, item);
				throw;
			}

		}
	}
}

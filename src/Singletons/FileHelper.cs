namespace Singletons
{
	internal static class FileHelper
	{
		/// <summary>
		/// Null comes back unchanged. A path that passes the length check keeps a trailing
		/// separator of either kind, and any other last character gets the platform separator
		/// appended.
		/// </summary>
		public static string EnsureTrailingSeparator(string path)
		{
			char last = default;
			try
			{
				if (path is not null)
				{
					int length = InstanceHolder022.Invoke(path = InstanceHolder028.Invoke(path, new char[ResourceReader.GetInt32(4044)]));
					if (length > ResourceReader.GetInt32(4048))
					{
						last = InstanceHolder092.Invoke(path, InstanceHolder022.Invoke(path) - ResourceReader.GetInt32(4052));
						if (last != System.IO.Path.DirectorySeparatorChar &&
						last != System.IO.Path.AltDirectorySeparatorChar)
							path = Holder147.Call(path, System.IO.Path.DirectorySeparatorChar);
					}
				}
				return path;
			}
			catch (System.Exception exception)
			{
				ExceptionLogger.Report2(exception, path, last);
				throw;
			}
		}

		/// <summary>
		/// Nothing here runs until enumeration starts. A failed directory check or a failure while
		/// listing ends the sequence empty instead of throwing.
		/// </summary>
		public static System.Collections.Generic.IEnumerable<string> EnumerateFiles(string directory, string filter, System.IO.SearchOption scope = System.IO.SearchOption.AllDirectories)
		{
			if (!InstanceHolder011.Call(directory))
				yield break;

			System.IO.FileInfo[] files;
			try
			{
				System.IO.DirectoryInfo folder = InstanceHolder112.Call(directory);
				files = Holder111.Call(folder, filter, scope);
			}
			catch
			{
				yield break;
			}

			// The yield sits outside the try because C# does not allow yield return inside a try
			// that has a catch.
			foreach (System.IO.FileInfo file in files)
				yield return Holder079.Invoke(file);
		}

		public static string PickFile(string path = null)
		{
			string[] files = default;
			try
			{
				files = FileHelper.ShowOpenFileDialog(path, ResourceReader.GetInt32(4060) != 0);
				// Only one file is kept, and null is returned when the dialog gives none.
				return files is not null && files.Length > ResourceReader.GetInt32(4064) ? files[ResourceReader.GetInt32(4068)] : null;
			}
			catch (System.Exception exception)
			{
				ExceptionLogger.Report2(exception, path, files);
				throw;
			}

		}

		public static string[] ShowOpenFileDialog(string path = null, bool multiselect = true)
		{
			System.Windows.Forms.OpenFileDialog dialog = default;
			try
			{
				dialog = DispatchTable.Call();
				string[] result;
				try
				{
					string directory;

					if (path == null)
						directory = string.Empty;
					else
						directory = YieldQueue.Call(path, StringTable.GetString(11551));
					InstanceHolder140.Invoke(dialog, YieldQueue.Call(directory, StringTable.GetString(11554)));
					InstanceHolder130.Invoke(dialog, multiselect);
					result = (int)InstanceHolder049.Invoke(dialog) == ResourceReader.GetInt32(4072) ? InstanceHolder020.Invoke(dialog) : null;
				}
				finally
				{
					// This runs on every exit, so the dialog reaches Holder0442 even when showing
					// it throws.
					if (dialog is not null)
						Holder0442.Invoke(dialog);
				}
				return result;
			}
			catch (System.Exception exception)
			{
				ExceptionLogger.Report3(exception, path, multiselect, dialog);
				throw;
			}

		}

		public static void ShowError(string message, string caption, System.Windows.Forms.Control control)
		{
			try
			{
				System.Windows.Forms.MessageBox.Show(message, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				control.Focus();
			}
			catch (System.Exception exception)
			{
				ExceptionLogger.Report3(exception, message, caption, control);
				throw;
			}
		}

		public static void CopyListBoxItems(System.Windows.Forms.ListBox listBox)
		{
			object[] items = default;
			object item = default;
			try
			{
				// An empty list returns before any array is allocated.
				if (TransformCache.Invoke(Holder032.Invoke(listBox)) == 0)
					return;
				items = new object[TransformCache.Invoke(Holder032.Invoke(listBox))];
				Holder042.Invoke(Holder032.Invoke(listBox), items, ResourceReader.GetInt32(4076));
				object[] array = items;
				for (int index = ResourceReader.GetInt32(4080);
				     index < array.Length;
				     index += ResourceReader.GetInt32(4084))
				{
					item = array[index];
					Holder1302.Invoke(ViewLayout.Invoke(listBox), item);
				}
			}
			catch (System.Exception exception)
			{
				ExceptionLogger.Report3(exception, listBox, items, item);
				throw;
			}

		}
	}
}

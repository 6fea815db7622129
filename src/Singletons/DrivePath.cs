/*
 * Holds a drive's normalized root path and a display label, and treats two instances as equal when
 * their normalized roots match.
 */
namespace Singletons
{
    internal sealed class DrivePath
	{
		public string DriveRoot;
		public string Label;
		public DrivePath(System.IO.DriveInfo drive, string label)
		{
			// Normalizing once at construction lets Equals compare the stored roots directly.
			DriveRoot = FullPath.Normalize(DriveNameResolver.Resolve(drive));
			Label = label;
		}
		public override string ToString()
		{
			try
			{
				return Label;
			}
			catch (System.Exception e)
			{
				ExceptionLogger.Log(e, this);
				throw;
			}
		}
		public override bool Equals(object obj)
		{
			DrivePath other = null;
			try
			{
				other = (obj as DrivePath);
				if (other != null)
				{
					return StringEquality.AreEqual(DriveRoot, other.DriveRoot);
				}
				return ResourceReader.GetInt32(3572) != 0;
			}
			catch (System.Exception e)
			{
				// Logs the failure along with the compared object, then rethrows so the caller
				// still sees it.
				ExceptionLogger.Log(e, this, obj, other);
				throw;
			}
		}
	}
}

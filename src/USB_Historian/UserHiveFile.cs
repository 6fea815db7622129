using System.IO;

namespace USB_Historian
{
    /// <summary>
    /// A user hive read into memory, with the name of the user it belongs to: the folder that
    /// holds it.
    /// </summary>
    public class UserHiveFile
    {
        public UserHiveFile(string path)
        {
            HiveStream = new MemoryStream(File.ReadAllBytes(path));
            UserName = Path.GetFileName(Path.GetDirectoryName(path));
        }

        public Stream HiveStream { get; private set; }

        public string UserName { get; private set; }
    }
}

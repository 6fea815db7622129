using System.IO;

namespace USB_Historian
{
    /// <summary>
    /// A user hive read into memory, with the name of the user it belongs to: the folder that
    /// holds it.
    /// </summary>
    public class TextPayload
    {
        public TextPayload(string path)
        {
            ContentStream = new MemoryStream(File.ReadAllBytes(path));
            DecodedText = Path.GetFileName(Path.GetDirectoryName(path));
        }

        public Stream ContentStream { get; private set; }

        public string DecodedText { get; private set; }
    }
}

using System.IO;

namespace USB_Historian
{
    /// <summary>
    /// The USB vendor and product list shipped in usb.ids, in the usb.ids text format.
    /// </summary>
    internal static class Content
    {
        internal static string usbvids
        {
            get
            {
                using (StreamReader reader = new StreamReader(typeof(Content).Assembly.GetManifestResourceStream("USB_Historian.usb.ids")))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}

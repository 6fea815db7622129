using System.Drawing;

namespace USB_Historian.Properties
{
    /// <summary>
    /// Blank placeholder images: the program's own images are not part of this source.
    /// </summary>
    internal static class Resources
    {
        internal static Image WizardHeader { get { return new Bitmap(1, 1); } }

        internal static Image Add { get { return new Bitmap(1, 1); } }

        internal static Image Remove { get { return new Bitmap(1, 1); } }
    }
}

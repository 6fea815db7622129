/*
 * Checks how UsbNames turns hex vendor and product IDs into names. GetName returns null as a whole
 * when either ID is unknown, while GetNames keeps a known vendor and nulls only the product.
 */
using Xunit;

namespace USB_Historian.Tests
{
    public class UsbNamesTests
    {
        [Fact]
        public void GetNameGivesTheVendorAloneOrJoinedWithTheProduct()
        {
            Assert.Equal("SanDisk Corp.", UsbNames.GetName("0781"));
            Assert.Equal("SanDisk Corp.; Cruzer Blade", UsbNames.GetName("0781", "5567"));
            // Surrounding spaces are trimmed and upper-case hex digits match the same entries.
            Assert.Equal("Logitech, Inc.; Unifying Receiver", UsbNames.GetName(" 046D ", "C52B "));
            Assert.Null(UsbNames.GetName("0781", "ffff"));
            Assert.Null(UsbNames.GetName("ffff"));
        }

        [Fact]
        public void GetNamesKeepsTheVendorAndLeavesAnUnknownProductNull()
        {
            UsbNames.GetNames("0951", "1666", out string vendor, out string product);
            Assert.Equal("Kingston Technology", vendor);
            Assert.Equal("DataTraveler 100 G3/G4/SE9 G2/50", product);

            UsbNames.GetNames("0951", "ffff", out vendor, out product);
            Assert.Equal("Kingston Technology", vendor);
            Assert.Null(product);

            // An unknown vendor makes both outputs null, whatever the product ID is.
            UsbNames.GetNames("ffff", "1666", out vendor, out product);
            Assert.Null(vendor);
            Assert.Null(product);
        }
    }
}

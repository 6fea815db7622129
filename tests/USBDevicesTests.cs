/*
 * Tests static helpers of USBDevices against registry hives built in memory or in a temporary
 * folder by HiveBuilder and read back through DiscUtils' RegistryHive. The control set readers
 * take values from the Select key, and the test expects them to return 1 when that key or its
 * values are absent. Run is given hive files on disk, and the test expects it to throw at the
 * hidden string table step. The string helpers are checked against literal inputs.
 */
using System;
using System.IO;
using DiscUtils.Registry;
using ForensicLib.Text;
using Xunit;

namespace USB_Historian.Tests
{
    public class USBDevicesTests
    {
        [Fact]
        public void ControlSetReadersReadSelectAndFallBackToOne()
        {
            HiveKey select = new HiveKey("Select");
            select.DwordValues["CurrentControlSet"] = 2;
            select.DwordValues["DefaultControlSet"] = 3;
            select.DwordValues["FailedControlSet"] = 4;
            select.DwordValues["LastKnownGoodControlSet"] = 5;
            // The root key must hold both Setup and Select so the readers find the values under
            // Select.
            RegistryHive hive = Open(new HiveKey("ROOT", new HiveKey("Setup"), select));
            Assert.Equal(2, USBDevices.GetCurrentControlSet(hive));
            Assert.Equal(3, USBDevices.GetDefaultControlSet(hive));
            Assert.Equal(4, USBDevices.GetFailedControlSet(hive));
            Assert.Equal(5, USBDevices.GetLastKnownGoodControlSet(hive));

            // An empty Select key and a missing Select key both give 1.
            Assert.Equal(1, USBDevices.GetCurrentControlSet(Open(new HiveKey("ROOT", new HiveKey("Select")))));
            Assert.Equal(1, USBDevices.GetCurrentControlSet(Open(new HiveKey("ROOT", new HiveKey("Setup")))));
        }

        [Fact]
        public void RunReadsEveryHiveThenStopsAtTheHiddenStringTable()
        {
            // A GUID in "N" form (32 hex digits) names the folder, so separate runs never share
            // files; the finally block deletes it recursively.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "alice"));
            string system = Path.Combine(folder, "system"), software = Path.Combine(folder, "software"), user = Path.Combine(folder, "alice", "NTUSER.DAT");
            File.WriteAllBytes(system, HiveBuilder.Build(new HiveKey("ROOT", new HiveKey("Select"))));
            File.WriteAllBytes(software, HiveBuilder.Build(new HiveKey("ROOT", new HiveKey("Microsoft", new HiveKey("Windows NT", new HiveKey("CurrentVersion"))))));
            File.WriteAllBytes(user, HiveBuilder.Build(new HiveKey("ROOT")));
            try
            {
                // The empty array is passed as the third argument; the user hive sits under its
                // own subfolder as NTUSER.DAT.
                NotSupportedException e = Assert.Throws<NotSupportedException>(() => USBDevices.USBDevice.Run(system, software, new string[0], new[] { user }));
                Assert.Contains("hidden string table", e.Message);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void RemoveHivePrefixTakesEachBranch()
        {
            // A path with a braced segment is cut to that segment, and a trailing bare brace gives
            // an empty string.
            Assert.Equal(@"{53f56307-b6bf-11d0-94f2-00a0c91efb8b}", USBDevices.RemoveHivePrefix(@"ControlSet001\Control\DeviceClasses\{53f56307-b6bf-11d0-94f2-00a0c91efb8b}"));
            Assert.Equal(string.Empty, USBDevices.RemoveHivePrefix(@"ControlSet001\Control\{"));
            // A path with no root prefix comes back unchanged, while a root prefix is dropped
            // together with its backslash.
            Assert.Equal(@"Microsoft\Windows NT", USBDevices.RemoveHivePrefix(@"Microsoft\Windows NT"));
            Assert.Equal(string.Empty, USBDevices.RemoveHivePrefix(@"HKEY_LOCAL_MACHINE\"));
            Assert.Equal(@"SOFTWARE", USBDevices.RemoveHivePrefix(@"HKEY_LOCAL_MACHINE\SOFTWARE"));
        }

        [Fact]
        public void ReplaceNullsDropsNulCharactersAndTurnsNullIntoEmpty()
        {
            // Nul characters are removed wherever they sit, including the trailing one.
            Assert.Equal("USBSTOR", USBDevices.ReplaceNulls("USB\0STOR\0"));
            Assert.Equal(string.Empty, USBDevices.ReplaceNulls(null));
        }

        [Fact]
        public void ByteArrayToStringDecodesEachEncodingType()
        {
            // Unicode decodes two bytes per character with the low byte first, so 41 00 42 00
            // gives "AB"; Utf8 turns the two bytes C3 A9 into the single character é.
            Assert.Equal("AB", USBDevices.ByteArrayToString(new byte[] { 0x41, 0x00, 0x42, 0x00 }, EncodingType.Unicode));
            Assert.Equal("AB", USBDevices.ByteArrayToString(new byte[] { 0x41, 0x42 }, EncodingType.Ascii));
            Assert.Equal("é", USBDevices.ByteArrayToString(new byte[] { 0xC3, 0xA9 }, EncodingType.Utf8));
            // An EncodingType value outside the handled cases is expected to end in a
            // NullReferenceException.
            Assert.Throws<NullReferenceException>(() => USBDevices.ByteArrayToString(new byte[0], (EncodingType)9));
        }

        private static RegistryHive Open(HiveKey root)
        {
            // Building into a MemoryStream lets a hive be read without any file on disk.
            return new RegistryHive(new MemoryStream(HiveBuilder.Build(root)));
        }
    }
}

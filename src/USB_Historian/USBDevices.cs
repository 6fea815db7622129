/*
 * Holds per-device records of USB storage history together with static helpers for reading a
 * registry hive and cleaning up strings. USBDeviceProperties is a flat set of string and
 * FormattedDateTime fields, exposed through properties for display. A static list of devices is
 * shared by the whole process, and IsNewDevice checks a candidate against it on five fields. The
 * control set getters read numbers from the hive's Select key through DiscUtils and fall back to
 * 1. The remaining helpers strip control characters, NULs and hive prefixes, and convert between
 * bytes and strings.
 */
namespace USB_Historian
{
    using ForensicLib;
    using ForensicLib.Text;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Text;
    using Encoding = System.Text.Encoding;
    using System.Windows.Forms;
    using DiscUtils.Registry;

    public partial class USBDevices
    {
        /// <summary>
        /// Static, so one log instance is shared by every caller in the process.
        /// </summary>
        public static Log ErrorLog = new Log();
        /// <summary>
        /// This list is static, so it is shared by every caller and IsNewDevice checks
        /// against it.
        /// </summary>
        private static List<USBDeviceProperties> cachedDevices = new List<USBDeviceProperties>();

        public partial class USBDeviceProperties : IEnumerable
        {
            private string computerName;
            private string friendlyName;
            private string serialNo;
            private FormattedDateTime setupApiInstallDateTime;
            private DisplayableList<USBDevices.MountPoint2> mountPoints2;
            private string driveLetter;
            private string volumeName;
            private string readyBoostVolumeName;
            private string readyBoostVolumeSerial;
            private FormattedDateTime readyBoostDateTime;
            private FormattedDateTime usbStorDateTime;
            private FormattedDateTime usbStorDateTime64;
            private FormattedDateTime usbStorDateTime65;
            private string vendor;
            private string product;
            private string version;
            private string vid;
            private string pid;
            private string vidLookup;
            private string pidLookup;
            private FormattedDateTime vidPidDateTime;
            private FormattedDateTime deviceClassesDateTime10497b1bba5144e58318a65c837b6661;
            private FormattedDateTime deviceClassesDateTime53f56307b6bf11d094f200a0c91efb8b;
            private string mountPoint;
            private string guid;
            private string parentPrefixId;
            private string deviceType;
            private string driveTypeID;
            private string currentControlSet;

            /// <summary>
            /// Only MountPoint2 is created here, so it starts as an empty list rather than null.
            /// Every other field stays null until it is assigned.
            /// </summary>
            public USBDeviceProperties()
            {
                this.MountPoint2 = new DisplayableList<USBDevices.MountPoint2>();
            }

            /// <summary>
            /// The System.ComponentModel DisplayName attribute supplies the label that grids and
            /// property views show. Properties without it, such as Vendor below, are shown under
            /// their own property name.
            /// </summary>
            [DisplayName("Computer Name")]
            public string ComputerName { get { return computerName; } set { computerName = value; } }

            [DisplayName("Friendly Name")]
            public string FriendlyName { get { return friendlyName; } set { friendlyName = value; } }

            [DisplayName("Serial No")]
            public string SerialNo { get { return serialNo; } set { serialNo = value; } }

            [DisplayName("Setup Api Install DateTime")]
            public FormattedDateTime SetupApiInstallDateTime { get { return setupApiInstallDateTime; } set { setupApiInstallDateTime = value; } }

            [DisplayName("Mount Point 2")]
            public DisplayableList<USBDevices.MountPoint2> MountPoint2 { get { return mountPoints2; } set { mountPoints2 = value; } }

            [DisplayName("Drive Letter")]
            public string DriveLetter { get { return driveLetter; } set { driveLetter = value; } }

            [DisplayName("Volume Name")]
            public string VolumeName { get { return volumeName; } set { volumeName = value; } }

            [DisplayName("Ready Boost Volume Name")]
            public string ReadyBoostVolumeName { get { return readyBoostVolumeName; } set { readyBoostVolumeName = value; } }

            [DisplayName("Ready Boost Volume Serial")]
            public string ReadyBoostVolumeSerial { get { return readyBoostVolumeSerial; } set { readyBoostVolumeSerial = value; } }

            [DisplayName("Ready Boost DateTime")]
            public FormattedDateTime ReadyBoostDateTime { get { return readyBoostDateTime; } set { readyBoostDateTime = value; } }

            [DisplayName("Usb Stor DateTime")]
            public FormattedDateTime UsbStorDateTime { get { return usbStorDateTime; } set { usbStorDateTime = value; } }

            [DisplayName("Usb Stor DateTime64")]
            public FormattedDateTime UsbStorDateTime64 { get { return usbStorDateTime64; } set { usbStorDateTime64 = value; } }

            [DisplayName("Usb Stor DateTime65")]
            public FormattedDateTime UsbStorDateTime65 { get { return usbStorDateTime65; } set { usbStorDateTime65 = value; } }
            public string Vendor { get { return vendor; } set { vendor = value; } }
            public string Product { get { return product; } set { product = value; } }
            public string Version { get { return version; } set { version = value; } }
            public string DeviceType { get { return deviceType; } set { deviceType = value; } }
            public string DriveTypeID { get { return driveTypeID; } set { driveTypeID = value; } }
            public string CurrentControlSet { get { return currentControlSet; } set { currentControlSet = value; } }
        }

        /// <summary>
        /// Returns the number stored in Select\CurrentControlSet, for example 1 for ControlSet001.
        /// The three getters below work the same way with other value names.
        /// </summary>
        public static int GetCurrentControlSet(RegistryHive systemHive)
        {
            return ReadControlSetValue(systemHive, "CurrentControlSet");
        }

        public static int GetDefaultControlSet(RegistryHive systemHive)
        {
            return ReadControlSetValue(systemHive, "DefaultControlSet");
        }

        public static int GetFailedControlSet(RegistryHive systemHive)
        {
            return ReadControlSetValue(systemHive, "FailedControlSet");
        }

        public static int GetLastKnownGoodControlSet(RegistryHive systemHive)
        {
            return ReadControlSetValue(systemHive, "LastKnownGoodControlSet");
        }

        /// <summary>
        /// Falls back to 1 at two points: when the Select key is absent, and, through the GetValue
        /// default, when the named value is absent. The stored object is converted with
        /// Convert.ToInt32, so a value that cannot convert to int throws instead of falling back.
        /// </summary>
        private static int ReadControlSetValue(RegistryHive hive, string valueName)
        {
            RegistryKey selectKey = hive.Root.OpenSubKey(@"Select");
            if (selectKey == null)
                return 1;
            return Convert.ToInt32(selectKey.GetValue(valueName, 1));
        }

        /// <summary>
        /// Determines whether the specified usb device properties are unique within the list.
        /// </summary>
        /// <param name="device">The usb device properties.</param>
        /// <returns>
        /// true if no device in the list matches; otherwise, false.
        /// </returns>
        private static bool IsNewDevice(USBDeviceProperties device)
        {
            // Linear scan over the shared cache. An empty cache makes every device count as new.
            foreach (USBDeviceProperties existing in cachedDevices)
            {
                // The non-short-circuit & evaluates all five comparisons. String == is ordinal and
                // case-sensitive, and two nulls compare equal. Timestamps, vendor, product and the
                // other fields play no part in deciding a match.
                if ((existing.ComputerName == device.ComputerName) & (existing.SerialNo == device.SerialNo) & (existing.FriendlyName == device.FriendlyName) & (existing.DriveLetter == device.DriveLetter) & (existing.VolumeName == device.VolumeName))
                {
                    return false;
                }
            }
            return true;
        }

        public static FormattedDateTime FormatTimestamp(DateTime timestamp, bool localTime)
        {
            // If the Kind is Unspecified, ToLocalTime treats the value as UTC and converts it. If
            // the Kind is already Local, the value comes back unchanged.
            return new FormattedDateTime(localTime ? timestamp.ToLocalTime() : timestamp);
        }

        public static string ConvertPortableObject(string name)
        {
            StringBuilder printable = new StringBuilder(name.Length);
            foreach (char c in name)
            {
                if (!char.IsControl(c))
                    printable.Append(c);
            }
            return printable.ToString();
        }

        public static string ByteArrayToString(byte[] bytes, EncodingType encodingType)
        {
            Encoding encoding = null;
            // Maps four EncodingType values to the matching .NET encodings. Unicode here is UTF-16
            // little-endian.
            switch (encodingType)
            {
                case EncodingType.Ascii:
                    encoding = Encoding.ASCII;
                    break;
                case EncodingType.Unicode:
                    encoding = Encoding.Unicode;
                    break;
                case EncodingType.Utf7:
                    encoding = Encoding.UTF7;
                    break;
                case EncodingType.Utf8:
                    encoding = Encoding.UTF8;
                    break;
            }
            return encoding.GetString(bytes);
        }

        public static string ReplaceNulls(string data)
        {
            if (data == null)
                return String.Empty;
            // A null input yields an empty string.
            return data.Replace("\0", String.Empty);
        }

        /// <summary>
        /// Copies raw bytes into chars two at a time, in the machine's byte order, with no
        /// decoding. On little-endian hardware, {0x41,0x00,0x42,0x00} becomes "AB". The input
        /// length must be even, because an odd count exceeds the char buffer and BlockCopy throws
        /// ArgumentException.
        /// </summary>
        private static string BytesToCharString(byte[] bytes)
        {
            char[] chars = new char[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            return new string(chars);
        }

        /// <summary>
        /// Inverse of BytesToCharString: each char becomes two bytes in machine order, so "AB"
        /// becomes 41 00 42 00 on little-endian hardware, and the two methods round-trip.
        /// </summary>
        private static byte[] StringToCharBytes(string value)
        {
            byte[] bytes = new byte[value.Length * 2];
            Buffer.BlockCopy(value.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        public static string RemoveHivePrefix(string name)
        {
            int index;
            // For names that begin with "ControlSet", keeps everything from the first "{" onward,
            // so "ControlSet001\Enum\{abc}" becomes "{abc}". When the brace is the last character,
            // the result is the empty string after it.
            if (name.IndexOf(@"ControlSet") == 0)
            {
                index = name.IndexOf(@"{");
                if (index + 1 == name.Length)
                    return name.Substring(index + 1);
                return name.Substring(index + 0);
            }
            // Otherwise strips the prefix only when it sits at position 0. Names that contain it
            // elsewhere, or not at all, are returned unchanged, so "HKEY_LOCAL_MACHINE\SYSTEM"
            // becomes "SYSTEM", and the bare prefix yields an empty string.
            index = name.IndexOf(@"HKEY_LOCAL_MACHINE\");
            if (index != 0)
                return name;
            if (name.Length == @"HKEY_LOCAL_MACHINE\".Length)
                return name.Substring(index + @"HKEY_LOCAL_MACHINE\".Length);
            return name.Substring(index + @"HKEY_LOCAL_MACHINE\".Length);
        }
    }
}

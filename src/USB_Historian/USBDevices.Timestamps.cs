/*
 * Adds USB device timestamps from a registry hive by walking the ControlSet00N\Enum\USBB key. Each
 * vendor subkey name is split on '#', and names whose first part is "disk" give three further
 * parts. Each child of that key yields a serial number, which is matched with those three parts
 * against USBDevices.cachedDevices. For a matched device, the "Capabilities" binary values under
 * its ParentIdPrefix subkey's LogConf and ComponentInformation keys are read as FILETIMEs. They
 * are stored, formatted, in UsbStorDateTime64 and UsbStorDateTime65.
 */
using System;
using System.IO;
using System.Text;
using DiscUtils;
using DiscUtils.Registry;

namespace USB_Historian
{
    public partial class USBDevices
    {
        #region Device Base Classes

        public abstract partial class USBDevice
        {
            /// <summary>
            /// Only updates devices already in USBDevices.cachedDevices, so that cache must be
            /// filled before this runs; with an empty cache nothing is changed.
            /// </summary>
            private static void ExtractDeviceTimestamps(RegistryHive hive, int CurrentControlSetIdentifer)
            {
                RegistryKey MountedDevices = null;

                string[] Component;
                string DriveLetter, DriveTypeID, EsentTimestamp;
                string MountedDevicesDataHex;
                string[] MountedDevicesData = new string[0];
                string DeviceSerialNumber;

                USBDeviceProperties matchingDevice;

                // The identifier is appended after a fixed "00", so 1 gives
                // ControlSet001\Enum\USBB.
                MountedDevices = (hive.Root.OpenSubKey(string.Format(@"ControlSet00{0}\Enum\USBB", CurrentControlSetIdentifer)));

                if (MountedDevices == null)
                {
                    // Logs the missing path and returns, leaving every cached device unchanged.
                    USBDevices.ErrorLog.Add("Linked User Account (MountedDevices): Missing Registry Value ControlSet00" + CurrentControlSetIdentifer + @"\Enum\USBB");
                    return;
                }
                //Iterate through each key of USBB (which will be the various vendors)
                foreach (RegistryKey key in (MountedDevices.SubKeys))
                {
                    //Get SubKey Names and split them into their parts.
                    Component = Path.GetFileName(key.Name).Replace("ControlSet00" + CurrentControlSetIdentifer + @"\Enum\USBB\", string.Empty).Split(@"#".ToCharArray());

                    if (Component.Length > 0)
                    {
                        // Lowercasing makes "Disk" and "DISK" match too; for a name like
                        // "Disk#A#B#C", DriveLetter is "A", DriveTypeID is "B" and EsentTimestamp
                        // is "C".
                        if (Component[0].ToLower() == "disk")
                        {
                            DriveLetter = Component[1];
                            DriveTypeID = Component[2];
                            EsentTimestamp = Component[3];

                            //Iterate through each Device Vendor Key
                            foreach (RegistryKey SerialNumberKey in (key.SubKeys))
                            {
                                // Strips the parent key path and backslashes to leave the child's
                                // own name.
                                MountedDevicesDataHex = SerialNumberKey.Name.Replace(key.Name, string.Empty).Replace(@"\", string.Empty);
                                MountedDevicesData = MountedDevicesDataHex.Split(@"&".ToCharArray());
                                DeviceSerialNumber = string.Empty;
                                // "XYZ&0" splits into two parts, so the serial is "XYZ"; "X&Y&Z"
                                // has three parts and keeps the whole name as the serial.
                                if (MountedDevicesData.Length == 2)
                                {
                                    DeviceSerialNumber = MountedDevicesData[0];
                                }
                                else
                                {
                                    DeviceSerialNumber = MountedDevicesDataHex;
                                }

                                matchingDevice = null;

                                // The scan has no break, so when several cached devices match, the
                                // last one is the one updated.
                                foreach (USBDevices.USBDeviceProperties device in USBDevices.cachedDevices)
                                {
                                    if (device.SerialNo == DeviceSerialNumber &&
                                        device.DriveLetter == DriveLetter &&
                                        device.DriveTypeID == DriveTypeID &&
                                        device.CurrentControlSet == EsentTimestamp)
                                    {
                                        matchingDevice = device;
                                    }
                                }

                                // Keys with no matching cached device are skipped without logging.
                                if (matchingDevice != null)
                                {
                                    foreach (RegistryKey subkey in (SerialNumberKey.SubKeys))
                                    {
                                        // The child name is compared in lowercase after removing
                                        // the parent path, so any casing of ParentIdPrefix is
                                        // accepted.
                                        if (subkey.Name.Replace(SerialNumberKey.Name, string.Empty).Replace(@"\", string.Empty).ToLower() == "parentidprefix")
                                        {
                                            RegistryKey ComponentInformation = (subkey.OpenSubKey("LogConf"));
                                            if (ComponentInformation != null)
                                            {
                                                // The "as byte[]" cast yields null for a missing or
                                                // non-binary value, which skips both timestamps for
                                                // this device.
                                                byte[] DeviceData = ComponentInformation.GetValue("Capabilities") as byte[];
                                                string DeviceParameters = DeviceData != null ? System.Text.ASCIIEncoding.ASCII.GetString(DeviceData) : null;
                                                if (DeviceParameters != null)
                                                {
                                                    try
                                                    {
                                                        // The first 8 bytes are a FILETIME (100 ns ticks
                                                        // since 1601 UTC), turned into local time by
                                                        // FromFileTime. Short data or an out-of-range value
                                                        // throws and is caught here, leaving
                                                        // UsbStorDateTime64 unchanged.
                                                        byte[] fileTimeBytes = USBDevices.StringToCharBytes(DeviceParameters);
                                                        long fileTime = BitConverter.ToInt64(fileTimeBytes, 0);
                                                        matchingDevice.UsbStorDateTime64 = USBDevices.FormatTimestamp(DateTime.FromFileTime(fileTime), true);
                                                    }
                                                    catch (Exception) { }

                                                    // Opened under the ParentIdPrefix key, not under
                                                    // LogConf, and only reached when LogConf held a
                                                    // binary Capabilities value.
                                                    RegistryKey Child = (subkey.OpenSubKey("ComponentInformation"));
                                                    if (Child != null)
                                                    {
                                                        byte[] ChildData = Child.GetValue("Capabilities") as byte[];
                                                        string ChildParameters = ChildData != null ? System.Text.ASCIIEncoding.ASCII.GetString(ChildData) : null;
                                                        if (ChildParameters != null)
                                                        {
                                                            try
                                                            {
                                                                // Decoded the same way as the LogConf value: the
                                                                // first 8 bytes are a FILETIME, and any exception
                                                                // leaves UsbStorDateTime65 unchanged.
                                                                byte[] childBinary = USBDevices.StringToCharBytes(ChildParameters);
                                                                long childValue = BitConverter.ToInt64(childBinary, 0);
                                                                matchingDevice.UsbStorDateTime65 = USBDevices.FormatTimestamp(DateTime.FromFileTime(childValue), true);
                                                            }
                                                            catch (Exception) { }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}

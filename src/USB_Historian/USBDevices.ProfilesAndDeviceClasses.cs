using System;
using System.Text;
using DiscUtils;
using DiscUtils.Registry;
using System.Security.Principal;
using Singletons;

namespace USB_Historian
{
    public partial class USBDevices
    {
        /// <summary>
        /// Abstract class for USB family classes
        /// </summary>
        public abstract partial class USBDevice
        {
            /// <summary>
            /// Matches the profile entries of the DiscUtils CurrentHive against the known USB devices.
            /// </summary>
            /// <param name="CurrentHive">A DiscUtils Registry Hive</param>
            private static void MatchProfileEntries(RegistryHive CurrentHive)
            {
                RegistryKey Key = null;
                RegistryKey UserKey = null;
                string UserName = null;
                string FileData = null;
                string Sid = null;
                string LastLogin = null;
                int intTemp = 0;
                string DateData = null;
                int tempInt = 0;
                USBDeviceProperties prop = null;
                string regKey = null;

                Key = CurrentHive.Root.OpenSubKey(@"Microsoft\Windows NT\CurrentVersion\ProfileList");

                // Without ProfileList the devices are left unchanged.
                if (Key == null)
                {
                    ErrorLog.Add(@"ProfileList Key was null after attempting to open it.");
                    return;
                }

                foreach (var subKey in Key.SubKeys)
                {
                    UserKey = subKey;

                    UserName = USBDevices.RemoveHivePrefix(UserKey.Name).Replace(StringTable.GetString(7226), string.Empty);

                    // Only names that begin with this prefix, compared case-insensitively, are
                    // treated as device profiles.
                    if (UserName.IndexOf(StringTable.GetString(7315), StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Reset for each profile so a value from the previous subkey is not
                        // carried into this match.
                        FileData = string.Empty;
                        Sid = string.Empty;
                        LastLogin = string.Empty;
                        intTemp = UserName.IndexOf(StringTable.GetString(7350), StringComparison.OrdinalIgnoreCase);

                        if (intTemp > -1)
                        {
                            // FileData keeps the name up to and including the marker, and DateData
                            // keeps the rest. For example, a 20-character name with a 3-character
                            // marker at index 5 gives an 8-character FileData and a 12-character
                            // DateData.
                            FileData = UserName.Substring(0, intTemp + StringTable.GetString(7350).Length);
                            DateData = UserName.Substring(intTemp + StringTable.GetString(7350).Length, UserName.Length - (intTemp + StringTable.GetString(7350).Length));
                            tempInt = DateData.LastIndexOf(StringTable.GetString(7427), StringComparison.OrdinalIgnoreCase);

                            // A separator at index 0 means the text after the marker holds only
                            // the SID, with no login part. Otherwise the text before the last
                            // separator becomes LastLogin and the text after it becomes Sid; with
                            // no separator both stay empty.
                            if (tempInt == 0)
                            {
                                Sid = DateData.Substring(1, DateData.Length - 1);
                            }
                            else if (tempInt > 0)
                            {//multi
                                LastLogin = DateData.Substring(0, tempInt);
                                Sid = DateData.Substring(tempInt + 1, DateData.Length - (tempInt + 1));
                            }
                        }

                        FileData = FileData.Replace(StringTable.GetString(7430), string.Empty);

                        // Every cached device with an equal SerialNo is updated, so duplicates
                        // all receive the same values.
                        foreach (var pNext in cachedDevices)
                        {
                            prop = pNext;
                            regKey = prop.SerialNo;
                            if (regKey == FileData)
                            {
                                // long.Parse throws on an empty, non-numeric or overflowing Sid,
                                // and the catch lets the loop go on. ReadyBoostDateTime and
                                // ReadyBoostVolumeName are assigned before the parse, so they keep
                                // their new values even when it throws.
                                try
                                {
                                    prop.ReadyBoostDateTime = USBDevices.FormatTimestamp(UserKey.Timestamp, true);
                                    prop.ReadyBoostVolumeName = LastLogin;
                                    prop.ReadyBoostVolumeSerial = long.Parse(Sid).ToString(StringTable.GetString(7439));
                                }
                                catch (Exception)
                                {//invalid file entry
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Loads the friendly names and volumes of the known USB devices from the DiscUtils CurrentHive.
            /// </summary>
            /// <param name="CurrentHive">A DiscUtils Registry Hive</param>
            private static void MatchUsbDeviceNames(RegistryHive CurrentHive)
            {
                RegistryKey Key = null;
                USBDeviceProperties currentUSB = null;
                string strResult = null, friendlyName = null, strInfo = null;

                Key = CurrentHive.Root.OpenSubKey("ControlSet00" + GetCurrentControlSet(CurrentHive) + @"\Enum\USBSTOR");

                if (Key == null)
                {
                    ErrorLog.Add(@"USBSTORE subeky was null after attempting to open it.");
                    return;
                }

                foreach (var device in cachedDevices)
                {
                    currentUSB = device;

                    // Every USBSTOR subkey is scanned for each device, so a later match overwrites
                    // VolumeName and FriendlyName.
                    foreach (var subKey in Key.SubKeys)
                    {
                        strResult = USBDevices.RemoveHivePrefix(subKey.Name).Replace(StringTable.GetString(7703), string.Empty);

                        if (strResult.IndexOf(StringTable.GetString(7790), StringComparison.OrdinalIgnoreCase) != -1)
                        {
                            if (strResult.IndexOf(currentUSB.SerialNo, StringComparison.OrdinalIgnoreCase) != -1)
                            {
                                friendlyName = subKey.GetValue(@"FriendlyName") as string;

                                // The `as` cast yields null for a missing or non-string value, and
                                // such a value is skipped.
                                if (friendlyName != null)
                                {
                                    //To many non utf-8 friendly name chars, decode as portable object
                                    strInfo = ConvertPortableObject(friendlyName);

                                    // Text before the marker becomes FriendlyName, and text after
                                    // it, with both strings removed, becomes VolumeName. For
                                    // example, a marker at index 10 leaves characters 0 to 9 as
                                    // FriendlyName.
                                    if (strInfo.IndexOf(StringTable.GetString(7838), StringComparison.OrdinalIgnoreCase) > -1)
                                    {
                                        currentUSB.VolumeName = strInfo.Substring(strInfo.IndexOf(StringTable.GetString(7838), StringComparison.OrdinalIgnoreCase));
                                        currentUSB.VolumeName = currentUSB.VolumeName.Replace(StringTable.GetString(7838), string.Empty);
                                        currentUSB.VolumeName = currentUSB.VolumeName.Replace(StringTable.GetString(7841), string.Empty);
                                        currentUSB.FriendlyName = strInfo.Substring(0, strInfo.IndexOf(StringTable.GetString(7838), StringComparison.OrdinalIgnoreCase));
                                    }
                                    else
                                    {
                                        currentUSB.FriendlyName = strInfo;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Loads the connection times of the known USB devices from the given control set.
            /// </summary>
            /// <param name="CurrentHive">A DiscUtils Registry Hive</param>
            /// <param name="ControlSetNumber">The current control set number being parsed</param>
            private static void LoadConnectionTimes(RegistryHive CurrentHive, int ControlSetNumber)
            {
                RegistryKey Key = null;
                USBDeviceProperties currentUSB = null;
                string result = null;
                USBDeviceProperties volumeUSB = null;
                string volumeResult = null;

                // The path is built from the number, so 1 gives the prefix "ControlSet001".
                Key = CurrentHive.Root.OpenSubKey("ControlSet00" + ControlSetNumber + StringTable.GetString(7869));

                // A missing key skips only the first-connection pass. The LastConnection pass
                // below still runs.
                if (Key != null)
                {
                    foreach (var device in cachedDevices)
                    {
                        currentUSB = device;

                        if (currentUSB.SerialNo != null)
                        {
                            foreach (var subKey in Key.SubKeys)
                            {
                                // The control-set prefix is removed so that only the child part of
                                // the name is searched.
                                result = USBDevices.RemoveHivePrefix(subKey.Name).Replace("ControlSet00" + ControlSetNumber + StringTable.GetString(7992), string.Empty);

                                // An empty SerialNo would match every name, because IndexOf of an
                                // empty string returns 0.
                                if (currentUSB.SerialNo.Length > 0)
                                {
                                    // Each matching subkey overwrites the earlier value, so the last
                                    // match in enumeration order wins.
                                    if (result.IndexOf(currentUSB.SerialNo, StringComparison.OrdinalIgnoreCase) > -1)
                                    {
                                        // The subkey's last-write timestamp stands in as the
                                        // connection time.
                                        currentUSB.DeviceClassesDateTime53f56307b6bf11d094f200a0c91efb8b = USBDevices.FormatTimestamp(subKey.Timestamp, true);
                                    }
                                    else if (currentUSB.SerialNo != null)
                                    {
                                        if (result.IndexOf(currentUSB.SerialNo, StringComparison.OrdinalIgnoreCase) > -1)
                                        {
                                            currentUSB.DeviceClassesDateTime53f56307b6bf11d094f200a0c91efb8b = USBDevices.FormatTimestamp(subKey.Timestamp, true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // This second pass sets LastConnection from a separate key, independent of the
                // FirstConnection pass.
                Key = CurrentHive.Root.OpenSubKey("ControlSet00" + ControlSetNumber + StringTable.GetString(8117));

                if (Key != null)
                {
                    foreach (var device in cachedDevices)
                    {
                        volumeUSB = device;

                        if (volumeUSB.SerialNo != null)
                        {
                            foreach (var subKey in Key.SubKeys)
                            {
                                volumeResult = USBDevices.RemoveHivePrefix(subKey.Name).Replace("ControlSet00" + ControlSetNumber + StringTable.GetString(8240), string.Empty);

                                if (volumeUSB.SerialNo.Length > 0)
                                {
                                    if (volumeResult.IndexOf(volumeUSB.SerialNo, StringComparison.OrdinalIgnoreCase) > -1)
                                    {
                                        volumeUSB.DeviceClassesDateTime10497b1bba5144e58318a65c837b6661 = USBDevices.FormatTimestamp(subKey.Timestamp, true);
                                    }
                                    else if (volumeResult.IndexOf(volumeUSB.SerialNo, StringComparison.OrdinalIgnoreCase) > -1)
                                    {
                                        volumeUSB.DeviceClassesDateTime10497b1bba5144e58318a65c837b6661 = USBDevices.FormatTimestamp(subKey.Timestamp, true);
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

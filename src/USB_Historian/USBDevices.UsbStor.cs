/*
 * Reads storage device entries from one numbered control set of a registry hive and adds each
 * newly seen device to a shared cache. Each subkey under the control set whose chosen name segment
 * matches a looked-up tag is parsed once for vendor, product and version. Each instance subkey
 * under it then becomes one USBDeviceProperties carrying those fields plus its timestamp, serial,
 * friendly name and parent prefix. Devices that USBDevices.IsNewDevice rejects are not cached;
 * their serial is written to USBDevices.ErrorLog instead.
 */
using System;
using System.Text;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using USB_Historian.Properties;
using DiscUtils.Registry;
using Singletons;

namespace USB_Historian
{
    public partial class USBDevices
    {
        public abstract partial class USBDevice
        {
            /// <summary>
            /// Hive is only read; every result lands in the static USBDevices.cachedDevices or
            /// USBDevices.ErrorLog, so callers see the outcome only through that shared state.
            /// </summary>
            private static void LoadDevicesFromHive(RegistryHive Hive, int ControlSetNumber, string DeviceType)
            {
                RegistryKey ControlSetKey;
                string DeviceName, InstanceId;
                string[] NameParts, IdParts;
                USBDeviceProperties Device;
                int VendorAt, ProductAt, RevisionAt;

                ControlSetKey = Hive.Root.OpenSubKey(StringTable.GetString(8582) + ControlSetNumber);

                // A hive without this control set number adds nothing and logs nothing.
                if (ControlSetKey == null) { return; }

                foreach (RegistryKey KeyUnderCS in ControlSetKey.SubKeys)
                {
                    // The two replacements run in turn with different suffixes, so whichever
                    // prefix the path carries is removed; a path carrying neither stays whole.
                    DeviceName = KeyUnderCS.Name.Replace(StringTable.GetString(7844) + ControlSetNumber + StringTable.GetString(8643), string.Empty).Replace(StringTable.GetString(7844) + ControlSetNumber + StringTable.GetString(8672), string.Empty);

                    char[] nameSeparator = new char[ResourceReader.GetInt32(3092)];
                    nameSeparator[ResourceReader.GetInt32(3096)] = (char)ResourceReader.GetInt32(3100);
                    NameParts = DeviceName.Split(nameSeparator);

                    if (NameParts.Length == 0)
                    {
                        continue;
                    }
                    else
                    {
                        // A subkey failing this check is skipped together with all of its instance
                        // subkeys.
                        if (NameParts[ResourceReader.GetInt32(3104)].ToUpper() != StringTable.GetString(8701))
                        {
                            continue;
                        }
                    }

                    foreach (RegistryKey InstanceKey in KeyUnderCS.SubKeys)
                    {
                        Device = new USBDeviceProperties();
                        // These marker positions depend only on DeviceName, so every instance of
                        // one subkey gets the same values.
                        VendorAt = DeviceName.IndexOf(StringTable.GetString(8710), (StringComparison)ResourceReader.GetInt32(3108));
                        ProductAt = DeviceName.IndexOf(StringTable.GetString(8721), (StringComparison)ResourceReader.GetInt32(3112));
                        RevisionAt = DeviceName.IndexOf(StringTable.GetString(8734), (StringComparison)ResourceReader.GetInt32(3116));

                        // When either check fails, DeviceType, Vendor, Product and Version keep
                        // their USBDeviceProperties defaults, yet the device still gets its serial
                        // and timestamp and may be cached below.
                        if (VendorAt >= ResourceReader.GetInt32(3120) && ProductAt >= ResourceReader.GetInt32(3124) && VendorAt < ProductAt)
                        {
                            if (!(RevisionAt >= ResourceReader.GetInt32(3128) && RevisionAt <= ProductAt))
                            {
                                Device.DeviceType = DeviceType;
                                // Vendor is the text between the vendor marker and the product
                                // marker, with both ends trimmed by looked-up offsets.
                                Device.Vendor = DeviceName.Substring(VendorAt + ResourceReader.GetInt32(3132), ProductAt - VendorAt - ResourceReader.GetInt32(3136));

                                // Without a usable revision position, Product runs to the end of
                                // the name and Version takes a fixed looked-up string.
                                if (RevisionAt < ResourceReader.GetInt32(3140))
                                {
                                    Device.Product = DeviceName.Substring(ProductAt + ResourceReader.GetInt32(3144));
                                    Device.Version = StringTable.GetString(8745);
                                }
                                else
                                {
                                    Device.Product = DeviceName.Substring(ProductAt + ResourceReader.GetInt32(3148), RevisionAt - ProductAt - ResourceReader.GetInt32(3152));
                                    Device.Version = DeviceName.Substring(RevisionAt + ResourceReader.GetInt32(3156));
                                }
                            }
                        }

                        // Beyond the same prefix removal, DeviceName plus a separator is also
                        // stripped, so only the instance part of the key path remains.
                        InstanceId = InstanceKey.Name.Replace(StringTable.GetString(7844) + ControlSetNumber + StringTable.GetString(8643), string.Empty).Replace(StringTable.GetString(7844) + ControlSetNumber + StringTable.GetString(8672), string.Empty).Replace(DeviceName + StringTable.GetString(6869), string.Empty);

                        char[] idSeparator = new char[ResourceReader.GetInt32(3160)];
                        idSeparator[ResourceReader.GetInt32(3164)] = (char)ResourceReader.GetInt32(3168);
                        IdParts = InstanceId.Split(idSeparator);

                        // The instance key's own registry timestamp is used, not the parent's, so
                        // instances of one model can differ.
                        Device.UsbStorDateTime = TimestampFormatter.Invoke(InstanceKey.Timestamp, ResourceReader.GetInt32(3172) != 0);

                        // SerialNo is set only when the split reaches the threshold. An exact
                        // count takes a single segment, and any larger count keeps the whole
                        // reduced name.
                        if (IdParts.Length >= ResourceReader.GetInt32(3176))
                        {
                            if (IdParts.Length == ResourceReader.GetInt32(3180))
                            {
                                Device.SerialNo = IdParts[ResourceReader.GetInt32(3184)];
                            }
                            else
                            {
                                Device.SerialNo = InstanceId;
                            }
                        }

                        // FriendlyName becomes null when the value is missing or not a string,
                        // because the as cast yields null.
                        Device.FriendlyName = InstanceKey.GetValue(StringTable.GetString(7813)) as string;

                        string ParentPrefix = InstanceKey.GetValue(StringTable.GetString(8754)) as string;
                        // ParentPrefixId is only assigned when a string value exists; otherwise it
                        // keeps its default.
                        if(ParentPrefix != null)
                        {
                            Device.ParentPrefixId = ParentPrefix;
                        }

                        // The whole Device is passed, so it is judged after every field, including
                        // a possibly unset SerialNo, has been filled.
                        if (USBDevices.IsNewDevice(Device))
                        {
                            USBDevices.cachedDevices.Add(Device);
                        }
                        else
                        {
                            USBDevices.ErrorLog.Add(StringTable.GetString(8783) + Device.SerialNo);
                        }
                    }
                }
            }
        }
    }
}

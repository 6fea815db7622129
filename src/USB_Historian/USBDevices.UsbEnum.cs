/*
 * Fills in vendor and product IDs, their looked-up names and a key timestamp for each cached USB
 * device, using a control set's Enum\USB key of a registry hive. Every cached device rescans all
 * instance keys under every VID/PID key, matching the instance key name to the device's serial
 * number. If the Enum\USB key is missing, an error is logged and no device is changed.
 */
using System;
using DiscUtils.Registry;

namespace USB_Historian
{
    public partial class USBDevices
    {
        public abstract partial class USBDevice
        {
            private static void LoadDeviceProperties(RegistryHive hive, int controlSet)
            {
                RegistryKey usbEnum = null;
                USBDeviceProperties usbDevice = null;

                string enumPrefix = null;
                string relativePath = null;
                string[] data = null;
                string[] ids = null;
                string vid = null;
                string pid = null;
                string manufacturer = null;
                string product = null;
                int idx1 = 0;
                int idx2 = 0;

                // USB
                usbEnum = hive.Root.OpenSubKey(String.Format(@"ControlSet{0:000}\Enum\USB", controlSet));
                // The key name uses three digits, so control set 1 becomes ControlSet001.
                if (usbEnum == null)
                {
                    ErrorLog.Add(string.Format(@"ControlSet{0:000}\Enum\USB Was Null!", controlSet));
                    return;
                }

                // When several instance keys match one serial, the last one scanned sets the final
                // values.
                foreach (USBDeviceProperties usbDevice2 in cachedDevices)
                {
                    usbDevice = usbDevice2;
                    foreach (RegistryKey rootDevices in usbEnum.SubKeys) // VID_XXXX&PID_XXXX
                    {
                        foreach (RegistryKey devInstanceKey in rootDevices.SubKeys) // S/N
                        {
                            enumPrefix = string.Format(@"ControlSet{0:000}\Enum\USB\", controlSet);
                            // Removing the prefix leaves, for example, "VID_0781&PID_5567\SN123",
                            // which splits into the ID part and the serial.
                            relativePath = devInstanceKey.Name.Replace(enumPrefix, string.Empty);

                            data = relativePath.Split(new char[] { '\\' });
                            if (data.Length != 2)
                                continue;
                            if (data[1] != usbDevice.SerialNo)
                                continue;

                            ids = data[0].Split(new char[] { '&' });
                            // A first part without exactly one '&' is skipped, so the device keeps
                            // its earlier values.
                            if (ids.Length != 2)
                                continue;

                            usbDevice.Vid = ids[0];
                            usbDevice.Pid = ids[1];
                            usbDevice.VidPidDateTime = FormatTimestamp(devInstanceKey.Timestamp, true);

                            vid = usbDevice.Vid;
                            pid = usbDevice.Pid;
                            // Text up to the first underscore is dropped before lookup, so
                            // "VID_0781" becomes "0781", and a value with no underscore is passed
                            // whole.
                            idx1 = vid.IndexOf('_');
                            idx2 = pid.IndexOf('_');
                            if (idx1 >= 0)
                                vid = vid.Substring(idx1 + 1);
                            if (idx2 >= 0)
                                pid = pid.Substring(idx2 + 1);

                            UsbNames.GetNames(vid, pid, out manufacturer, out product);
                            usbDevice.VidLookup = manufacturer;
                            usbDevice.PidLookup = product;
                        }
                    }
                }
            }
        }
    }
}

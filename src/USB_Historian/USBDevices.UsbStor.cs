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
            /// Reads one control set of a loaded hive and adds one record per child key of each
            /// matching device key. It returns without change when the control set key is absent.
            /// </summary>
            private static void LoadDevicesFromHive(RegistryHive REGFILE, int ControlSetNumber, string KeyType)
            {
                RegistryKey CSLocation, M;
                string NameOfD, IdOfD;
                string[] SplitNameIdOfD, SplitIdOfD;
                RegistryKey KeysInUSBSTOR;
                USBDeviceProperties CurD;
                int found000, found001, foundPlus;

                CSLocation = REGFILE.Root.OpenSubKey(StringTable.GetString(8582) + ControlSetNumber);

                if (CSLocation == null) { return; }

                foreach (RegistryKey KeyUnderCS in CSLocation.SubKeys)
                {
                    M = KeyUnderCS;

                    NameOfD = M.Name.Replace(StringTable.GetString(7844) + ControlSetNumber + StringTable.GetString(8643), string.Empty).Replace(StringTable.GetString(7844) + ControlSetNumber + StringTable.GetString(8672), string.Empty);

                    String UNameOfD = NameOfD;
                    char[] nameSeparator = new char[ResourceReader.GetInt32(3092)];
                    nameSeparator[ResourceReader.GetInt32(3096)] = (char)ResourceReader.GetInt32(3100);
                    SplitNameIdOfD = UNameOfD.Split(nameSeparator);

                    if (SplitNameIdOfD.Length == 0)
                    {
                        continue;
                    }
                    else
                    {
                        if (SplitNameIdOfD[ResourceReader.GetInt32(3104)].ToUpper() != StringTable.GetString(8701))
                        {
                            continue;
                        }
                    }

                    foreach (RegistryKey Child in KeyUnderCS.SubKeys)
                    {
                        KeysInUSBSTOR = Child; //1 level lower

                        CurD = new USBDeviceProperties();
                        found000 = NameOfD.IndexOf(StringTable.GetString(8710), (StringComparison)ResourceReader.GetInt32(3108));
                        found001 = NameOfD.IndexOf(StringTable.GetString(8721), (StringComparison)ResourceReader.GetInt32(3112));
                        foundPlus = NameOfD.IndexOf(StringTable.GetString(8734), (StringComparison)ResourceReader.GetInt32(3116));

                        // Vendor, Product and Revision are filled only when both markers are found
                        // in order. Otherwise they stay unset, but the record is still kept.
                        if (found000 >= ResourceReader.GetInt32(3120) && found001 >= ResourceReader.GetInt32(3124) && found000 < found001)
                        {
                            // A third marker at or before the second leaves all name fields unset.
                            if (!(foundPlus >= ResourceReader.GetInt32(3128) && foundPlus <= found001))
                            {
                                CurD.DeviceType = KeyType;
                                CurD.Vendor = NameOfD.Substring(found000 + ResourceReader.GetInt32(3132), found001 - found000 - ResourceReader.GetInt32(3136));

                                // Without the third marker the product runs to the end of the name
                                // and the revision gets a fixed value.
                                if (foundPlus < ResourceReader.GetInt32(3140))
                                {
                                    CurD.Product = NameOfD.Substring(found001 + ResourceReader.GetInt32(3144));
                                    CurD.Version = StringTable.GetString(8745);
                                }
                                else
                                {
                                    CurD.Product = NameOfD.Substring(found001 + ResourceReader.GetInt32(3148), foundPlus - found001 - ResourceReader.GetInt32(3152));
                                    CurD.Version = NameOfD.Substring(foundPlus + ResourceReader.GetInt32(3156));
                                }
                            }
                        }

                        // Strips the same path prefixes as the parent, then the parent's name,
                        // leaving only the child's own part.
                        IdOfD = KeysInUSBSTOR.Name.Replace(StringTable.GetString(7844) + ControlSetNumber + StringTable.GetString(8643), string.Empty).Replace(StringTable.GetString(7844) + ControlSetNumber + StringTable.GetString(8672), string.Empty).Replace(NameOfD + StringTable.GetString(6869), string.Empty);

                        String UIdOfD = IdOfD;
                        char[] idSeparator = new char[ResourceReader.GetInt32(3160)];
                        idSeparator[ResourceReader.GetInt32(3164)] = (char)ResourceReader.GetInt32(3168);
                        SplitIdOfD = UIdOfD.Split(idSeparator);

                        CurD.UsbStorDateTime = TimestampFormatter.Invoke(KeysInUSBSTOR.Timestamp, ResourceReader.GetInt32(3172) != 0);

                        // SerialNumber is set only when the split reaches the threshold. An exact
                        // count takes a single segment, and any larger count keeps the whole
                        // reduced name.
                        if (SplitIdOfD.Length >= ResourceReader.GetInt32(3176))
                        {
                            if (SplitIdOfD.Length == ResourceReader.GetInt32(3180))
                            {
                                CurD.SerialNo = SplitIdOfD[ResourceReader.GetInt32(3184)];
                            }
                            else
                            {
                                CurD.SerialNo = IdOfD;
                            }
                        }

                        // The "as" cast yields null when the value is missing or not a string.
                        CurD.FriendlyName = KeysInUSBSTOR.GetValue(StringTable.GetString(7813)) as string;

                        string REGFILE_OS_Info = KeysInUSBSTOR.GetValue(StringTable.GetString(8754)) as string;
                        if(REGFILE_OS_Info != null)
                        {
                            CurD.ParentPrefixId = REGFILE_OS_Info;
                        }

                        // Runs after every field is filled, so the match check sees the complete
                        // record. Duplicates go to the error log by serial number, which may be
                        // null.
                        if (!USBDevices.HasMatchingDevice(CurD))
                        {
                            USBDevices.cachedDevices.Add(CurD);
                        }
                        else
                        {
                            USBDevices.ErrorLog.Add(StringTable.GetString(8783) + CurD.SerialNo);
                        }
                    }
                }
            }
        }
    }
}

/*
 * Reconstructs a USB device history from offline Windows registry hives and setup logs. Run loads
 * the SYSTEM and SOFTWARE hive files into memory and derives the Windows version and current
 * control set. It then runs a fixed chain of loaders that fill and enrich the shared static
 * cachedDevices list. Next, each user hive's portable-device entries are matched to those devices
 * by friendly name to add mount points. Finally the concatenated setup log text is parsed. Both
 * methods log every local on failure and rethrow, so callers still see the exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DiscUtils.Registry;
using System.Security.Principal;
using System.Data;
using System.IO;
using Singletons;





namespace USB_Historian
{
    public partial class USBDevices
    {
        public abstract partial class USBDevice
        {
            /// <summary>
            /// Returns the shared cachedDevices list rather than a new one, so the result holds
            /// whatever the loaders and log parser added to it. Callers must pass existing file
            /// paths for both hives; each array argument is iterated, and an empty array simply
            /// skips that stage.
            /// </summary>
            public static List<USBDeviceProperties> Run(string SystemHive, string SoftwareHive, string[] SetUpAPILogs, string[] UserHives)
            {
                byte[] ByteArray = null;
                MemoryStream MemoryStream = null;
                RegistryHive System_RegHive = null;
                Byte[] ByteArray2 = null;
                MemoryStream MemoryStream2 = null;
                RegistryHive Software_RegHive = null;
                List<UserHiveFile> UserHiveFiles = null;
                string UserHive = null;
                RegistryKey Key = null;
                string Product_Name = null;
                decimal Version = 0;
                string Build = null;
                int ControlSetNumber = 0;
                RegistryKey Devices_Key = null;
                UserHiveFile UserFile = null;
                RegistryHive User_RegHive = null;
                string Log_Text = null;
                string Log = null;
                FileStream Log_Stream = null;
                StreamReader Log_Reader = null;
                string Log_Content = null;
                try
                {
                    // Each hive is read fully into a byte array and wrapped in a MemoryStream, so
                    // the RegistryHive parses an in-memory copy and the source file is not held
                    // open afterwards.
                    ByteArray = System.IO.File.ReadAllBytes(SystemHive);
                    MemoryStream = new MemoryStream(ByteArray);
                    System_RegHive = new RegistryHive(MemoryStream);

                    ByteArray2 = System.IO.File.ReadAllBytes(SoftwareHive);
                    MemoryStream2 = new MemoryStream(ByteArray2);
                    Software_RegHive = new RegistryHive(MemoryStream2);

                    UserHiveFiles = new List<UserHiveFile>();
                    // Only the path is wrapped here; the user hives are parsed later, after the
                    // device list is built.
                    foreach (string Hive_Path in UserHives)
                    {
                        UserHive = Hive_Path;
                        UserHiveFiles.Add(new UserHiveFile(UserHive));
                    } //foreach (string Hive_Path in UserHives)

                    Key = Software_RegHive.Root.OpenSubKey(@"Microsoft\Windows NT\CurrentVersion");
                    Product_Name = "";
                    // Using as leaves Product_Name null if the value is missing or not a string,
                    // and that null is passed on to the version lookup.
                    Product_Name = Key.GetValue("ProductName") as string;
                    Version = HF.Get_Windows_Version(Product_Name, HF.Get_HKLM_Current_CurrentVersion());

                    Build = "";
                    // The control set number is resolved once and reused for every lookup under
                    // the control set below.
                    ControlSetNumber = GetCurrentControlSet(System_RegHive);
                    Key = System_RegHive.Root.OpenSubKey(string.Format(StringTable.GetString(5457), ControlSetNumber));
                    if (Key != null)
                    {
                        // Build stays the empty string when the key is absent or the value is not
                        // a string.
                        Build = Key.GetValue("SystemFirmwareTableResourcesrcmd1") as string;
                    } //if (Key != null)

                    Devices_Key = System_RegHive.Root.OpenSubKey(StringTable.GetString(5270));
                    // The loaders only run when this key exists, and they run in this order:
                    // LoadDevicesFromHive comes first and receives Build, and the later steps take
                    // the control set number or a hive. If the key is absent, cachedDevices is
                    // left as it was before this call.
                    if (Devices_Key != null)
                    {
                        LoadDevicesFromHive(System_RegHive, ControlSetNumber, Build);
                        ExtractDeviceTimestamps(System_RegHive, ControlSetNumber);
                        LoadDeviceProperties(System_RegHive, ControlSetNumber);
                        CollectDeviceProperties(System_RegHive);
                        LoadConnectionTimes(System_RegHive, ControlSetNumber);
                        MatchUsbDeviceNames(System_RegHive);
                        MatchProfileEntries(Software_RegHive);
                    } //if (Devices_Key != null)

                    // This loop must follow the hive loaders, because ReadUsbKeys only attaches
                    // mount points to devices already in cachedDevices.
                    foreach (UserHiveFile Hive_File in UserHiveFiles)
                    {
                        UserFile = Hive_File;
                        User_RegHive = new RegistryHive(UserFile.HiveStream);
                        ReadUsbKeys(User_RegHive, UserFile.UserName);
                    }

                    Log_Text = "";
                    // Logs are appended in array order with no separator; for example, logs of 10
                    // and 20 characters give a 30-character text, with the second log starting
                    // right after the first.
                    foreach (string Log_Path in SetUpAPILogs)
                    {
                        Log = Log_Path;
                        // FileShare.ReadWrite lets a log be opened even while another process has
                        // it open for writing.
                        using (Log_Stream = new FileStream(Log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            using (Log_Reader = new StreamReader(Log_Stream, Encoding.GetEncoding(ResourceReader.GetInt32(2204))))
                            {
                                Log_Content = Log_Reader.ReadToEnd();
                                Log_Text = Log_Text + Log_Content;
                            }
                        }
                    }
                    // The parser receives the version computed from ProductName together with the
                    // combined log text.
                    ParseUsbDeviceRecords(Version, Log_Text);

                    return cachedDevices;

                } //try
                catch (System.Exception ex)
                {
                    // Every local is passed to the logger, so the record shows how far Run got;
                    // locals not yet reached are still null, zero or empty.
                    ExceptionLogger.Log(ex, SystemHive, SoftwareHive, SetUpAPILogs, UserHives, ByteArray, MemoryStream, System_RegHive, ByteArray2, MemoryStream2, Software_RegHive, UserHiveFiles, UserHive, Key, Product_Name, Version, Build, ControlSetNumber, Devices_Key, UserFile, User_RegHive, Log_Text, Log, Log_Stream, Log_Reader, Log_Content);
                    throw;
                } //catch (System.Exception ex)

            }// public static List<USBDeviceProperties> Run

            /// <summary>
            /// Compares every cached device against every subkey of the user's portable-devices
            /// key, so the work grows with devices times subkeys. Each match appends one
            /// MountPoint2 and never replaces one, so running it for several user hives can add
            /// several entries to the same device.
            /// </summary>
            private static void ReadUsbKeys(RegistryHive User_RegHive, string Username)
            {
                RegistryKey PortableDevices_Key = null;
                USBDeviceProperties USBDevice = null;
                RegistryKey RK_Sub = null;
                RegistryKey RK = null;
                string Name = null;
                string[] NameSplit = null;
                string DriveLetter = null;
                MountPoint2 Mount_Point = null;
                try
                {
                    PortableDevices_Key = User_RegHive.Root.OpenSubKey(@"Microsoft\Windows Portable Devices\Devices");
                    if (PortableDevices_Key == null)
                    {
                        // A missing key is recorded in ErrorLog and is not an error, so the
                        // remaining user hives are still processed.
                        ErrorLog.Add(@"No Windows Portable Devices Key found. Drive Letter Mount Points will be inaccurate");
                        return;
                    }
                    foreach (USBDeviceProperties Device_Item in cachedDevices)
                    {
                        USBDevice = Device_Item;
                        foreach (RegistryKey Sub_Key in PortableDevices_Key.SubKeys)
                        {
                            RK_Sub = Sub_Key;
                            // Subkeys without a Friendly Name value default to the empty string
                            // for this comparison.
                            if (RK_Sub.GetValue("Friendly Name", string.Empty).Equals(USBDevice.FriendlyName))
                            {
                                // The key opened here comes from a fixed string-table path and not
                                // from the matched subkey.
                                RK = User_RegHive.Root.OpenSubKey(StringTable.GetString(6063));
                                Name = (RK.GetValue("FriendlyName") as string);
                                NameSplit = Name.Split(' ');
                                DriveLetter = "";
                                // DriveLetter is taken from one space-separated part of the name
                                // only when the name has more parts than the threshold; otherwise
                                // it stays empty.
                                if (NameSplit.Length > ResourceReader.GetInt32(2328))
                                {
                                    DriveLetter = NameSplit[ResourceReader.GetInt32(2332)];
                                }
                                Mount_Point = new MountPoint2();
                                Mount_Point.DriveLetter = DriveLetter;
                                // The matched subkey's name is stored as the volume identifier.
                                Mount_Point.VolumeGuid = RK_Sub.Name;
                                USBDevice.MountPoint2.Add(Mount_Point);
                            }
                        } //foreach (RegistryKey Sub_Key in PortableDevices_Key.SubKeys)
                    } //foreach (USBDeviceProperties Device_Item in cachedDevices)
                } //try
                catch (System.Exception ex)
                {

                    ExceptionLogger.Log(ex, User_RegHive, Username, PortableDevices_Key, USBDevice, RK_Sub, RK, Name, NameSplit, DriveLetter, Mount_Point);
                    throw;
                } //catch (System.Exception ex)
            } // private static void ReadUsbKeys

        } //public abstract partial class USBDevice




    } //public partial class USBDevices

} //namespace USB_Historian

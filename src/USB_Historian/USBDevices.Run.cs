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
            /// Builds the device list in a fixed order: system and software hives first, then user
            /// hives, then the setup logs. Any failure is logged with every local and rethrown.
            /// </summary>
            public static List<USBDeviceProperties> Run(string SystemHive, string SoftwareHive, string[] SetUpAPILogs, string[] UserHives)
            {
                byte[] ByteArray = null;
                MemoryStream MemoryStream = null;
                RegistryHive a_RegistryHive = null;
                Byte[] ByteArray2 = null;
                MemoryStream MemoryStream2 = null;
                RegistryHive RegHive2 = null;
                List<TextPayload> c_UserAssistClass = null;
                string UserHive = null;
                RegistryKey Key = null;
                string Product_Name = null;
                decimal Version = 0;
                string Build = null;
                int Int_Major_Build_Version = 0;
                RegistryKey Devices_Key = null;
                TextPayload UC = null;
                RegistryHive User_RegHive = null;
                string Log_Text = null;
                string Log = null;
                FileStream Log_Stream = null;
                StreamReader Log_Reader = null;
                string Log_Content = null;
                try
                {
                    // The whole file is read into memory, so the hive is parsed from a copy and
                    // the file itself is not kept open.
                    ByteArray = System.IO.File.ReadAllBytes(SystemHive);
                    MemoryStream = new MemoryStream(ByteArray);
                    a_RegistryHive = new RegistryHive(MemoryStream);

                    ByteArray2 = System.IO.File.ReadAllBytes(SoftwareHive);
                    MemoryStream2 = new MemoryStream(ByteArray2);
                    RegHive2 = new RegistryHive(MemoryStream2);

                    c_UserAssistClass = new List<TextPayload>();
                    foreach (string Hive_Path in UserHives)
                    {
                        UserHive = Hive_Path;
                        // One payload per path, in array order, all created before any device work
                        // starts.
                        c_UserAssistClass.Add(new TextPayload(UserHive));
                    } //foreach (string Hive_Path in UserHives)

                    Key = RegHive2.Root.OpenSubKey(@"Microsoft\Windows NT\CurrentVersion");
                    Product_Name = "";
                    Product_Name = Key.GetValue("ProductName") as string;
                    Version = HF.Get_Windows_Version(Product_Name, HF.Get_HKLM_Current_CurrentVersion());

                    Build = "";
                    Int_Major_Build_Version = GetCurrentControlSet(a_RegistryHive);
                    Key = a_RegistryHive.Root.OpenSubKey(string.Format(StringTable.GetString(5457), Int_Major_Build_Version));
                    // The build-specific key may be absent; Build then stays an empty string
                    // rather than null.
                    if (Key != null)
                    {
                        Build = Key.GetValue("SystemFirmwareTableResourcesrcmd1") as string;
                    } //if (Key != null)

                    Devices_Key = a_RegistryHive.Root.OpenSubKey(StringTable.GetString(5270));
                    // Without this key the hive loaders are skipped and the later steps work on
                    // cachedDevices as it stands.
                    if (Devices_Key != null)
                    {
                        LoadDevicesFromHive(a_RegistryHive, Int_Major_Build_Version, Build);
                        ExtractDeviceTimestamps(a_RegistryHive, Int_Major_Build_Version);
                        LoadDeviceProperties(a_RegistryHive, Int_Major_Build_Version);
                        CollectDeviceProperties(a_RegistryHive);
                        UpdateUsbDeviceNames(a_RegistryHive, Int_Major_Build_Version);
                        MatchUsbDeviceNames(a_RegistryHive);
                        LoadUsbDevices(RegHive2);
                    } //if (Devices_Key != null)

                    // Runs after the hive loaders because ReadUsbKeys only attaches mount points
                    // to devices already in cachedDevices.
                    foreach (TextPayload Payload in c_UserAssistClass)
                    {
                        UC = Payload;
                        User_RegHive = new RegistryHive(UC.ContentStream);
                        ReadUsbKeys(User_RegHive, UC.DecodedText);
                    }

                    Log_Text = "";
                    // Logs are joined in array order into one string; an empty array passes an
                    // empty string to the parser.
                    foreach (string Log_Path in SetUpAPILogs)
                    {
                        Log = Log_Path;
                        // FileShare.ReadWrite lets a log be read while another process still has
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
                    ParseUsbDeviceRecords(Version, Log_Text);

                    return cachedDevices;

                } //try
                catch (System.Exception ex)
                {
                    // Locals not yet reached are still null here; the bare throw keeps the
                    // original stack trace for the caller.
                    ExceptionLogger.Log(ex, SystemHive, SoftwareHive, SetUpAPILogs, UserHives, ByteArray, MemoryStream, a_RegistryHive, ByteArray2, MemoryStream2, RegHive2, c_UserAssistClass, UserHive, Key, Product_Name, Version, Build, Int_Major_Build_Version, Devices_Key, UC, User_RegHive, Log_Text, Log, Log_Stream, Log_Reader, Log_Content);
                    throw;
                } //catch (System.Exception ex)

            }// public static List<USBDeviceProperties> Run

            /// <summary>
            /// Adds a MountPoint2 to each cached device for every Portable Devices subkey whose
            /// friendly name matches. A missing key is logged and leaves all devices unchanged.
            /// </summary>
            private static void ReadUsbKeys(RegistryHive RegHive2, string Username)
            {
                RegistryKey DriveLetters_Key = null;
                USBDeviceProperties USBDevice = null;
                RegistryKey RK_Sub = null;
                RegistryKey RK = null;
                string Name = null;
                string[] NameSplit = null;
                string DriveLetter = null;
                MountPoint2 Mount_Point = null;
                try
                {
                    DriveLetters_Key = RegHive2.Root.OpenSubKey(@"Microsoft\Windows Portable Devices\Devices");
                    if (DriveLetters_Key == null)
                    {
                        ErrorLog.Add(@"No Windows Portable Devices Key found. Drive Letter Mount Points will be inaccurate");
                        return;
                    }
                    foreach (USBDeviceProperties Device_Item in cachedDevices)
                    {
                        USBDevice = Device_Item;
                        foreach (RegistryKey Sub_Key in DriveLetters_Key.SubKeys)
                        {
                            RK_Sub = Sub_Key;
                            // A subkey without the value compares as an empty string, so it
                            // matches only a device whose friendly name is empty.
                            if (RK_Sub.GetValue("Friendly Name", string.Empty).Equals(USBDevice.FriendlyName))
                            {
                                RK = RegHive2.Root.OpenSubKey(StringTable.GetString(6063));
                                Name = (RK.GetValue("FriendlyName") as string);
                                NameSplit = Name.Split((char)32);
                                DriveLetter = "";
                                // With too few space-separated parts DriveLetter stays empty, but
                                // the mount point is still recorded.
                                if (NameSplit.Length > ResourceReader.GetInt32(2328))
                                {
                                    DriveLetter = NameSplit[ResourceReader.GetInt32(2332)];
                                }
                                Mount_Point = new MountPoint2();
                                Mount_Point.DriveLetter = DriveLetter;
                                Mount_Point.VolumeGuid = RK_Sub.Name;
                                // Nothing removes duplicates: each matching subkey adds its own
                                // entry.
                                USBDevice.MountPoint2.Add(Mount_Point);
                            }
                        } //foreach (RegistryKey Sub_Key in DriveLetters_Key.SubKeys)
                    } //foreach (USBDeviceProperties Device_Item in cachedDevices)
                } //try
                catch (System.Exception ex)
                {

                    ExceptionLogger.Log(ex, RegHive2, Username, DriveLetters_Key, USBDevice, RK_Sub, RK, Name, NameSplit, DriveLetter, Mount_Point);
                    throw;
                } //catch (System.Exception ex)
            } // private static void ReadUsbKeys

        } //public abstract partial class USBDevice




    } //public partial class USBDevices

} //namespace USB_Historian

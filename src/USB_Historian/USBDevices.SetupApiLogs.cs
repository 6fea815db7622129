/*
 * Reads a multi-entry log text and stamps an install date-time onto each cached USB device it can
 * tie to an entry. ParseUsbDeviceRecords splits the text into entries and scans them in order.
 * Depending on windowsVersion, it runs one of two regex pairs, where a value captured by the first
 * pattern waits until a later entry matches the second. Each completed pair is stored in a
 * Hashtable, which is then checked against every device in USBDevices.cachedDevices. Any exception
 * is passed to ExceptionLogger together with every local variable and then rethrown, so callers
 * still see the failure.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using Singletons;

namespace USB_Historian
{
	public partial class USBDevices
	{
		public abstract partial class USBDevice
		{
            /// <summary>
            /// The method returns nothing; its only effects are the DeviceSetupApiInstallDateTime
            /// calls on the cached devices and the error-log entries. Every local is declared
            /// before the try block so the catch can hand all of them to the exception logger,
            /// including ones still null when the failure happened.
            /// </summary>
            private static void ParseUsbDeviceRecords(decimal windowsVersion, string logText)
            {
                string[] logEntries = null;
                Regex regexLocalMassStorage = null;
                Regex regexPortableMediaPlayer = null;
                Regex regexMTP = null;
                Regex regexCameraMSCd = null;
                string FriendlyName = null;
                Hashtable table = null;
                int index = 0;
                string logEntry = null;
                Match matchLocalMassStorage = null;
                Match matchPortableMediaPlayer = null;
                string keyNameUnescaped = null;
                Match matchMTP = null;
                Match matchCameraMSCd = null;
                string dateText = null;
                DictionaryEntry entryInMyDictionary = default(DictionaryEntry);
                USBDevices.USBDeviceProperties device = null;
                string[] deviceIdParts = null;
                try
                {
                    // The text is split on one character. An empty logText still yields a single
                    // empty entry, so the loop below runs without special handling.
                    logEntries = logText.Split(new char[] { (char)ResourceReader.GetInt32(2344) });
                    regexLocalMassStorage = new Regex(StringTable.GetString(6208), (RegexOptions)ResourceReader.GetInt32(2348));
                    regexPortableMediaPlayer = new Regex(StringTable.GetString(6429), (RegexOptions)ResourceReader.GetInt32(2356));
                    regexMTP = new Regex(StringTable.GetString(6460), (RegexOptions)ResourceReader.GetInt32(2360));
                    regexCameraMSCd = new Regex(StringTable.GetString(6585), (RegexOptions)ResourceReader.GetInt32(2364));

                    // FriendlyName deliberately survives across loop iterations. A name captured
                    // from one entry is paired only with a later entry that matches the second
                    // pattern, so the order of entries in logText matters.
                    FriendlyName = string.Empty;
                    // Keys are unique. Because the code checks ContainsKey before each Add, the
                    // first pair stored for a key wins and later duplicates are dropped.
                    table = new Hashtable();
                    // Both the start index and the step are read from resources, so the loop need
                    // not visit every entry.
                    for (index = ResourceReader.GetInt32(2368); index < logEntries.Length; index += ResourceReader.GetInt32(2440))
                    {
                        // Regex.Unescape turns escape sequences into real characters before
                        // matching. A malformed escape throws here and ends up in the catch block.
                        logEntry = Regex.Unescape(logEntries[index]);
                        // windowsVersion picks the branch. In the first branch the captured name
                        // becomes the key and the entry text from the second match becomes the
                        // value. In the second branch the captured name is the key and the
                        // captured text is the value.
                        if (windowsVersion != new decimal(ResourceReader.GetInt32(2372)))
                        {
                            matchLocalMassStorage = regexLocalMassStorage.Match(logEntry);
                            if (matchLocalMassStorage.Success)
                            {
                                // The start position comes from one configured group and the
                                // length from another, so the substring depends on both group
                                // numbers together.
                                FriendlyName = logEntry.Substring(matchLocalMassStorage.Groups[ResourceReader.GetInt32(2376)].Index, matchLocalMassStorage.Groups[ResourceReader.GetInt32(2380)].Length);
                            }
                            // The second pattern is only tried once a name is waiting, so an entry
                            // that matches it before any name has been captured is ignored.
                            if (FriendlyName.Length > ResourceReader.GetInt32(2384))
                            {
                                matchPortableMediaPlayer = regexPortableMediaPlayer.Match(logEntry);
                                if (matchPortableMediaPlayer.Success)
                                {
                                    keyNameUnescaped = logEntry.Substring(matchPortableMediaPlayer.Groups[ResourceReader.GetInt32(2388)].Index, matchPortableMediaPlayer.Groups[ResourceReader.GetInt32(2392)].Length);
                                    // The non-short-circuit & makes both comparisons run every
                                    // time; each result is first turned into 1 or 0 and then
                                    // checked against a configured value.
                                    if ((StringCompare.Invoke(keyNameUnescaped, StringTable.GetString(6737)) == ResourceReader.GetInt32(2396) ? 1 : 0) == ResourceReader.GetInt32(2400) & (StringCompare.Invoke(keyNameUnescaped, StringTable.GetString(6746)) == ResourceReader.GetInt32(2404) ? 1 : 0) == ResourceReader.GetInt32(2408))
                                    {
                                        // Whichever way the check goes, the waiting name is
                                        // cleared. Each captured name is therefore used for at
                                        // most one pair.
                                        FriendlyName = string.Empty;
                                    }
                                    else
                                    {
                                        if (!table.ContainsKey(keyNameUnescaped))
                                        {
                                            table.Add(keyNameUnescaped, FriendlyName);
                                        }
                                        FriendlyName = string.Empty;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (logEntry.IndexOf(StringTable.GetString(6763), (StringComparison)ResourceReader.GetInt32(2412)) > ResourceReader.GetInt32(2416))
                            {
                                matchMTP = regexMTP.Match(logEntry);
                                if (matchMTP.Success)
                                {
                                    // A fixed prefix string is put before the captured text, so
                                    // the keys in this branch carry that prefix.
                                    FriendlyName = string.Concat(StringTable.GetString(6746), logEntry.Substring(matchMTP.Groups[ResourceReader.GetInt32(2420)].Index, matchMTP.Groups[ResourceReader.GetInt32(2424)].Length));
                                }
                            }
                            if (FriendlyName.Length > ResourceReader.GetInt32(2428))
                            {
                                matchCameraMSCd = regexCameraMSCd.Match(logEntry);
                                if (matchCameraMSCd.Success)
                                {
                                    dateText = logEntry.Substring(matchCameraMSCd.Groups[ResourceReader.GetInt32(2432)].Index, matchCameraMSCd.Groups[ResourceReader.GetInt32(2436)].Length);
                                    if (!table.ContainsKey(FriendlyName))
                                    {
                                        table.Add(FriendlyName, dateText);
                                    }
                                    // Clearing the name here means a later entry matching the date
                                    // pattern needs a new name capture before anything else is
                                    // stored.
                                    FriendlyName = string.Empty;
                                }
                            }
                        }
                    }
                    // Hashtable enumeration order is not defined. If a device matches several
                    // keys, the date it finally keeps depends on that order, because each match
                    // overwrites the last. An empty table leaves every device untouched.
                    IDictionaryEnumerator tableEnum = table.GetEnumerator();
                    while (tableEnum.MoveNext())
                    {
                        entryInMyDictionary = (DictionaryEntry)tableEnum.Current;
                        foreach (USBDevices.USBDeviceProperties listedDevice in USBDevices.cachedDevices)
                        {
                            device = listedDevice;
                            if (windowsVersion != new decimal(ResourceReader.GetInt32(2444)))
                            {
                                // The device's DeviceVid, DevicePid and DeviceSerialNo are joined
                                // with separator strings. The position of that joined string
                                // within the key is then compared against a configured threshold.
                                if (entryInMyDictionary.Key.ToString().IndexOf(string.Concat(DeviceVid.Invoke(device), StringTable.GetString(6866), DevicePid.Invoke(device), StringTable.GetString(6869), DeviceSerialNo.Invoke(device)), (StringComparison)ResourceReader.GetInt32(2472)) > ResourceReader.GetInt32(2476))
                                {
                                    // The stored text is parsed with a configured flag and then
                                    // formatted before being written to the device.
                                    DeviceSetupApiInstallDateTime.Invoke(device, TimestampFormatter.Invoke(LogDateParser.Invoke(entryInMyDictionary.Value.ToString(), ResourceReader.GetInt32(2480) != 0)));
                                }
                                else
                                {
                                    // A second attempt joins DeviceVendor, DeviceProduct,
                                    // DeviceVersion and DeviceSerialNo in the same way. It runs
                                    // only when the first form did not pass its check.
                                    if (entryInMyDictionary.Key.ToString().IndexOf(string.Concat(DeviceVendor.Invoke(device), StringTable.GetString(6866), DeviceProduct.Invoke(device), StringTable.GetString(6866), DeviceVersion.Invoke(device), StringTable.GetString(6869), DeviceSerialNo.Invoke(device)), (StringComparison)ResourceReader.GetInt32(2516)) > ResourceReader.GetInt32(2520))
                                    {
                                        DeviceSetupApiInstallDateTime.Invoke(device, TimestampFormatter.Invoke(LogDateParser.Invoke(entryInMyDictionary.Value.ToString(), ResourceReader.GetInt32(2524) != 0)));
                                    }
                                }
                            }
                            else if (DeviceMountPoint.Invoke(device) != null)
                            {
                                deviceIdParts = DeviceMountPoint.Invoke(device).Split(new char[] { (char)ResourceReader.GetInt32(2536) });
                                // The split must give exactly the configured number of parts.
                                // Three of those parts are then joined with separators and the
                                // result must equal the key exactly, not just contain it.
                                if (deviceIdParts.Length == ResourceReader.GetInt32(2540))
                                {
                                    if (StringEquality.AreEqual(entryInMyDictionary.Key.ToString(), string.Concat(deviceIdParts[ResourceReader.GetInt32(2552)], StringTable.GetString(6869), deviceIdParts[ResourceReader.GetInt32(2564)], StringTable.GetString(6869), deviceIdParts[ResourceReader.GetInt32(2576)])))
                                    {
                                        DeviceSetupApiInstallDateTime.Invoke(device, TimestampFormatter.Invoke(LogDateParser.Invoke(entryInMyDictionary.Value.ToString(), ResourceReader.GetInt32(2580) != 0)));
                                    }
                                }
                                else
                                {
                                    // This sits inside the loop over table entries, so a device
                                    // with a malformed mount point is logged once for every table
                                    // entry.
                                    LogAdd.Invoke(USBDevices.ErrorLog, string.Concat(StringTable.GetString(6872), DeviceMountPoint.Invoke(device)));
                                }
                            }
                        }
                    }
                }
                catch (Exception exceptionError)
                { ExceptionLogger.Log(exceptionError, new object[] { windowsVersion, logText, logEntries, regexLocalMassStorage, regexPortableMediaPlayer, regexMTP, regexCameraMSCd, FriendlyName, table, index, logEntry, matchLocalMassStorage, matchPortableMediaPlayer, keyNameUnescaped, matchMTP, matchCameraMSCd, dateText, entryInMyDictionary, device, deviceIdParts }); throw; }
            }
        }
    }
}

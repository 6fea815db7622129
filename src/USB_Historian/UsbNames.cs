/*
 * Builds a vendor and product name table once, in the static constructor, by parsing the embedded
 * usbvids text resource line by line. The result is a list of VidInfo entries, each holding its
 * PidInfo children, and lookups answer by a linear search over that list. A line with no leading
 * tab starts a new vendor, and a tab-indented line is attached to the most recent vendor as a
 * product. Lookups return null when nothing matches.
 */
using System;
using System.Collections.Generic;

namespace USB_Historian
{
    public static class UsbNames
    {
        /// <summary>
        /// Read-only view over vidList, so callers see every entry the constructor adds but cannot
        /// change the list.
        /// </summary>
        public static readonly IList<VidInfo> Vids;
        private static readonly List<VidInfo> vidList;

        static UsbNames()
        {
            vidList = new List<VidInfo>();
            Vids = vidList.AsReadOnly();

            string data = USB_Historian.Content.usbvids;
            string[] lines = data.Split('\n');
            VidInfo recentVidInfo = null;

            foreach (var line in lines)
            {
                string aLine = line.Trim();
                if (aLine.Length == 0) continue;
                // Comment lines are skipped, except that the first one whose text after the hash
                // starts with "Date:" stops parsing altogether.
                if (aLine.StartsWith("#"))
                {
                    if (aLine.Substring("#".Length).TrimStart().StartsWith("Date:"))
                    {
                        break;
                    }
                }
                else
                {
                    // Tabs are counted on the untrimmed line because Trim removed them from aLine.
                    // Zero tabs marks a vendor line, and one or more marks a product line.
                    int numOfTabs = 0;
                    while (numOfTabs < line.Length && line[numOfTabs] == '\t') numOfTabs++;
                    int idIndex = aLine.IndexOf(' ');
                    // For "ab12  Name", idIndex is 4, so vid is "ab12" and name is "Name". For
                    // "abc Name", idIndex is 3 and the line is dropped.
                    if (idIndex >= 4)
                    {
                        string vid = aLine.Substring(0, idIndex).TrimEnd();
                        string name = aLine.Substring(idIndex).Trim();
                        if (vid.Length == 4 && name.Length != 0)
                        {
                            if (numOfTabs == 0)
                            {
                                recentVidInfo = new VidInfo(vid, name);
                                vidList.Add(recentVidInfo);
                            }
                            else if (recentVidInfo != null)
                            {
                                // Product lines that appear before any vendor line are dropped,
                                // since recentVidInfo is still null.
                                recentVidInfo.AddPid(new PidInfo(vid, name));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns "vendor; product" from the first vendor entry with this ID that lists the
        /// product, and keeps searching past entries that do not. With an empty pid it returns the
        /// vendor name alone.
        /// </summary>
        public static string GetName(string vid, string pid = null)
        {
            var vidStr = new ComparableString(vid);
            var pidStr = new ComparableString(pid);
            foreach (var item in vidList)
            {
                if (item.Vid == vidStr)
                {
                    if (pidStr.Length == 0) return item.Name;
                    var pidInfo = item.FindPid(pidStr);
                    if (pidInfo != null)
                    {
                        return item.Name + "; " + pidInfo.Name;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike GetName, stops at the first vendor entry with this ID, leaving pidName null if
        /// that entry lacks the product.
        /// </summary>
        public static void GetNames(string vid, string pid, out string vidName, out string pidName)
        {
            vidName = null;
            pidName = null;
            var vidStr = new ComparableString(vid);
            var pidStr = new ComparableString(pid);
            foreach (var item in vidList)
            {
                if (item.Vid == vidStr)
                {
                    vidName = item.Name;
                    if (pidStr.Length == 0) return;
                    var pidInfo = item.FindPid(pidStr);
                    if (pidInfo != null)
                    {
                        pidName = pidInfo.Name;
                    }
                    return;
                }
            }
        }
    }

    public class VidInfo
    {
        public readonly IList<PidInfo> Pids;
        private readonly List<PidInfo> pidList;

        private ComparableString vidValue;
        public ComparableString Vid { get { return vidValue; } private set { vidValue = value; } }
        private string nameValue;
        public string Name { get { return nameValue; } private set { nameValue = value; } }

        public VidInfo(string vid, string name)
        {
            Vid = new ComparableString(vid);
            Name = name;
            pidList = new List<PidInfo>();
            Pids = pidList.AsReadOnly();
        }

        /// <summary>
        /// Null entries are ignored, so FindPid never meets a null item.
        /// </summary>
        public void AddPid(PidInfo pidInfo)
        {
            if (pidInfo != null)
            {
                pidList.Add(pidInfo);
            }
        }

        /// <summary>
        /// Linear search that returns the first product with an equal Pid, or null.
        /// </summary>
        public PidInfo FindPid(ComparableString pid)
        {
            foreach (var item in pidList)
            {
                if (item.Pid == pid)
                {
                    return item;
                }
            }
            return null;
        }
    }
}

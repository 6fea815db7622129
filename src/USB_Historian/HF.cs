/*
 * Works out the Windows version: one method reads CurrentVersion from the running machine's
 * registry, giving null when the key is missing or the value is not a string, and the other turns
 * a product name or such version text into a decimal.
 */
using System.Globalization;
using Microsoft.Win32;

namespace USB_Historian
{
    public static class HF
    {
        /// <summary>
        /// The number that follows "Windows " in the product name (7, 8.1, 10), else the
        /// CurrentVersion number (5.1, 6.0); 0 when neither is a number.
        /// </summary>
        public static decimal Get_Windows_Version(string productName, string currentVersion)
        {
            decimal version;
            string[] words = (productName ?? string.Empty).Split(' ');
            int index = System.Array.IndexOf(words, "Windows");
            // Example: "Windows 8.1 Pro" yields 8.1, while "Windows XP" fails the parse and falls
            // back to currentVersion; the invariant culture keeps "8.1" parsing alike under a
            // comma-decimal locale.
            if (index >= 0 && index + 1 < words.Length && decimal.TryParse(words[index + 1], NumberStyles.Number, CultureInfo.InvariantCulture, out version))
                return version;
            if (decimal.TryParse(currentVersion, NumberStyles.Number, CultureInfo.InvariantCulture, out version))
                return version;
            return 0;
        }

        public static string Get_HKLM_Current_CurrentVersion()
        {
            return Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CurrentVersion", null) as string;
        }
    }
}

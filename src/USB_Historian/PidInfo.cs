/*
 * Pairs a pid, matched ignoring case and surrounding whitespace, with a name set only at
 * construction.
 */
namespace USB_Historian
{
    public class PidInfo
    {
        public PidInfo(string pid, string name)
        {
            Pid = new ComparableString(pid);
            Name = name;
        }
        public ComparableString Pid { get; private set; }
        public string Name { get; private set; }
    }
}

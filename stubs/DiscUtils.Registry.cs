// Stand-in for DiscUtils.Registry, which no package registry here serves: a small read-only reader
// of Windows registry hive files (regf), with only the members that USB_Historian uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DiscUtils.Registry
{
    /// <summary>
    /// Read-only in this stub: it copies the whole stream into memory once and never writes, while
    /// DiscUtils.Registry can also create hives and change keys and values.
    /// </summary>
    public class RegistryHive
    {
        private const int BinsStart = 0x1000;
        private const int BigDataThreshold = 16344;
        private readonly byte[] data;

        public RegistryHive(Stream stream)
        {
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                data = copy.ToArray();
            }
            if (data.Length < BinsStart || Encoding.ASCII.GetString(data, 0, 4) != "regf")
                throw new IOException("Not a registry hive: the base block has no regf signature.");
            Root = new RegistryKey(this, BitConverter.ToInt32(data, 0x24), null);
        }

        public RegistryKey Root { get; private set; }

        internal byte[] Cell(int offset)
        {
            int start = BinsStart + offset;
            int size = Math.Abs(BitConverter.ToInt32(data, start)) - 4;
            byte[] cell = new byte[size];
            Buffer.BlockCopy(data, start + 4, cell, 0, size);
            return cell;
        }

        internal static string Signature(byte[] cell)
        {
            return Encoding.ASCII.GetString(cell, 0, 2);
        }

        internal static string Name(byte[] cell, int offset, int length, bool compressed)
        {
            return compressed ? Encoding.ASCII.GetString(cell, offset, length) : Encoding.Unicode.GetString(cell, offset, length);
        }

        internal List<int> SubKeyOffsets(int listOffset)
        {
            List<int> offsets = new List<int>();
            byte[] list = Cell(listOffset);
            string kind = Signature(list);
            int count = BitConverter.ToUInt16(list, 2);
            int step = kind == "lf" || kind == "lh" ? 8 : 4;
            for (int i = 0; i < count; i++)
            {
                int offset = BitConverter.ToInt32(list, 4 + i * step);
                if (kind == "ri")
                    offsets.AddRange(SubKeyOffsets(offset));
                else
                    offsets.Add(offset);
            }
            return offsets;
        }

        internal byte[] ValueData(byte[] vk)
        {
            uint size = BitConverter.ToUInt32(vk, 4);
            if ((size & 0x80000000) != 0)
            {
                byte[] inline = new byte[size & 0x7FFFFFFF];
                Buffer.BlockCopy(vk, 8, inline, 0, inline.Length);
                return inline;
            }
            byte[] cell = Cell(BitConverter.ToInt32(vk, 8));
            byte[] result = new byte[size];
            if (size > BigDataThreshold && Signature(cell) == "db")
            {
                byte[] segments = Cell(BitConverter.ToInt32(cell, 4));
                int copied = 0;
                for (int i = 0; i < BitConverter.ToUInt16(cell, 2) && copied < size; i++)
                {
                    byte[] segment = Cell(BitConverter.ToInt32(segments, i * 4));
                    int length = Math.Min(Math.Min(segment.Length, BigDataThreshold), (int)size - copied);
                    Buffer.BlockCopy(segment, 0, result, copied, length);
                    copied += length;
                }
                return result;
            }
            Buffer.BlockCopy(cell, 0, result, 0, (int)size);
            return result;
        }
    }

    public class RegistryKey
    {
        private readonly RegistryHive hive;
        private readonly byte[] nk;

        internal RegistryKey(RegistryHive hive, int offset, RegistryKey parent)
        {
            this.hive = hive;
            nk = hive.Cell(offset);
            string ownName = RegistryHive.Name(nk, 0x4C, BitConverter.ToUInt16(nk, 0x48), (BitConverter.ToUInt16(nk, 2) & 0x20) != 0);
            Name = parent == null ? string.Empty : parent.Name.Length == 0 ? ownName : parent.Name + @"\" + ownName;
            Timestamp = DateTime.FromFileTimeUtc(BitConverter.ToInt64(nk, 4));
        }

        public string Name { get; private set; }

        public DateTime Timestamp { get; private set; }

        private string OwnName
        {
            get { return Name.Substring(Name.LastIndexOf('\\') + 1); }
        }

        public IEnumerable<RegistryKey> SubKeys
        {
            get
            {
                List<RegistryKey> keys = new List<RegistryKey>();
                if (BitConverter.ToInt32(nk, 0x14) > 0)
                {
                    foreach (int offset in hive.SubKeyOffsets(BitConverter.ToInt32(nk, 0x1C)))
                        keys.Add(new RegistryKey(hive, offset, this));
                }
                return keys;
            }
        }

        public RegistryKey OpenSubKey(string path)
        {
            RegistryKey key = this;
            foreach (string part in path.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                RegistryKey found = null;
                foreach (RegistryKey child in key.SubKeys)
                {
                    if (string.Equals(child.OwnName, part, StringComparison.OrdinalIgnoreCase))
                    {
                        found = child;
                        break;
                    }
                }
                if (found == null)
                    return null;
                key = found;
            }
            return key;
        }

        private IEnumerable<byte[]> Values()
        {
            int count = BitConverter.ToInt32(nk, 0x24);
            if (count == 0)
                yield break;
            byte[] list = hive.Cell(BitConverter.ToInt32(nk, 0x28));
            for (int i = 0; i < count; i++)
                yield return hive.Cell(BitConverter.ToInt32(list, i * 4));
        }

        private static string ValueName(byte[] vk)
        {
            return RegistryHive.Name(vk, 0x14, BitConverter.ToUInt16(vk, 2), (BitConverter.ToUInt16(vk, 0x10) & 1) != 0);
        }

        public string[] GetValueNames()
        {
            List<string> names = new List<string>();
            foreach (byte[] vk in Values())
                names.Add(ValueName(vk));
            return names.ToArray();
        }

        public object GetValue(string name)
        {
            return GetValue(name, null);
        }

        public object GetValue(string name, object defaultValue)
        {
            foreach (byte[] vk in Values())
            {
                if (string.Equals(ValueName(vk), name ?? string.Empty, StringComparison.OrdinalIgnoreCase))
                    return Decode(BitConverter.ToInt32(vk, 0x0C), hive.ValueData(vk));
            }
            return defaultValue;
        }

        private static object Decode(int type, byte[] bytes)
        {
            switch (type)
            {
                case 1:
                case 2:
                    return Encoding.Unicode.GetString(bytes).Split('\0')[0];
                case 7:
                    List<string> strings = new List<string>(Encoding.Unicode.GetString(bytes).Split('\0'));
                    while (strings.Count > 0 && strings[strings.Count - 1].Length == 0)
                        strings.RemoveAt(strings.Count - 1);
                    return strings.ToArray();
                case 4:
                    return BitConverter.ToInt32(bytes, 0);
                case 11:
                    return BitConverter.ToInt64(bytes, 0);
                default:
                    return bytes;
            }
        }
    }
}

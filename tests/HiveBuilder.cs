/*
 * Writes a small registry hive file for tests from a tree of HiveKey objects with optional
 * REG_DWORD values. Build lays every cell into one hive bin and then puts the 4096-byte base
 * block, holding the root key's offset at 0x24, in front of it. WriteKey reserves a key's cell
 * first, then writes its values, value list, subkeys (depth-first) and subkey list, and fills the
 * key cell last, once those offsets are known. Offsets count from the start of the bin.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace USB_Historian.Tests
{
    internal sealed class HiveKey
    {
        public HiveKey(string name, params HiveKey[] subKeys)
        {
            Name = name;
            SubKeys = subKeys;
        }

        public string Name { get; }
        public HiveKey[] SubKeys { get; }
        public Dictionary<string, int> DwordValues { get; } = new Dictionary<string, int>();
    }

    /// <summary>
    /// Writes a registry hive file (regf): the base block, then one hive bin holding key cells,
    /// "li" subkey lists, value lists and REG_DWORD value cells with their data stored inline.
    /// </summary>
    internal static class HiveBuilder
    {
        private static readonly long Written = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc).ToFileTimeUtc();

        public static byte[] Build(HiveKey root)
        {
            List<byte> bin = new List<byte>(new byte[0x20]);
            int rootOffset = WriteKey(bin, root, -1, 0x2C);
            // Rounds up to whole 4096-byte blocks: 0x1A0 bytes give (0x1A0 + 0xFFF) / 0x1000 *
            // 0x1000 = 0x1000.
            int binSize = (bin.Count + 0xFFF) / 0x1000 * 0x1000;
            if (binSize > bin.Count)
            {
                // The rest of the block becomes one free cell with a positive size; as every cell
                // size and the 0x20 header are multiples of 8, free is at least 8 and free - 4 is
                // never negative.
                int free = binSize - bin.Count;
                bin.AddRange(BitConverter.GetBytes(free));
                bin.AddRange(new byte[free - 4]);
            }
            Put(bin, 0, Encoding.ASCII.GetBytes("hbin"), BitConverter.GetBytes(0), BitConverter.GetBytes(binSize));

            List<byte> file = new List<byte>(new byte[0x1000]);
            Put(file, 0, Encoding.ASCII.GetBytes("regf"), BitConverter.GetBytes(1), BitConverter.GetBytes(1), BitConverter.GetBytes(Written),
                BitConverter.GetBytes(1), BitConverter.GetBytes(5), BitConverter.GetBytes(0), BitConverter.GetBytes(1),
                BitConverter.GetBytes(rootOffset), BitConverter.GetBytes(binSize), BitConverter.GetBytes(1));
            int checksum = 0;
            for (int i = 0; i < 0x1FC; i += 4)
                checksum ^= BitConverter.ToInt32(file.GetRange(i, 4).ToArray(), 0);
            Put(file, 0x1FC, BitConverter.GetBytes(checksum));
            file.AddRange(bin);
            return file.ToArray();
        }

        private static int WriteKey(List<byte> bin, HiveKey key, int parent, short flags)
        {
            byte[] name = Encoding.ASCII.GetBytes(key.Name);
            int offset = Cell(bin, new byte[0x4C + name.Length]);

            List<byte> values = new List<byte>();
            foreach (KeyValuePair<string, int> value in key.DwordValues)
            {
                byte[] valueName = Encoding.ASCII.GetBytes(value.Key);
                List<byte> vk = new List<byte>(new byte[0x14]);
                // Value cell: name length at 2, size 0x80000004 at 4 (top bit set, so the reader
                // copies the 4 data bytes straight from offset 8), the value at 8, type 4 at 0x0C,
                // which Decode returns as an int, and flag 1 at 0x10 for an ASCII name, which
                // follows at 0x14.
                Put(vk, 0, Encoding.ASCII.GetBytes("vk"), BitConverter.GetBytes((short)valueName.Length), BitConverter.GetBytes(unchecked((int)0x80000004)),
                    BitConverter.GetBytes(value.Value), BitConverter.GetBytes(4), BitConverter.GetBytes((short)1));
                vk.AddRange(valueName);
                values.AddRange(BitConverter.GetBytes(Cell(bin, vk.ToArray())));
            }
            int valueList = values.Count > 0 ? Cell(bin, values.ToArray()) : -1;

            List<byte> subKeys = new List<byte>(Encoding.ASCII.GetBytes("li"));
            subKeys.AddRange(BitConverter.GetBytes((short)key.SubKeys.Length));
            foreach (HiveKey subKey in key.SubKeys)
                subKeys.AddRange(BitConverter.GetBytes(WriteKey(bin, subKey, offset, 0x20)));
            int subKeyList = key.SubKeys.Length > 0 ? Cell(bin, subKeys.ToArray()) : -1;

            // Fills the reserved cell past its size field at the positions RegistryKey reads:
            // flags at 2, write time at 4, parent at 0x10, subkey count and list at 0x14 and 0x1C,
            // value count and list at 0x24 and 0x28, name length at 0x48 and the name at 0x4C.
            Put(bin, offset + 4, Encoding.ASCII.GetBytes("nk"), BitConverter.GetBytes(flags), BitConverter.GetBytes(Written), BitConverter.GetBytes(0),
                BitConverter.GetBytes(parent), BitConverter.GetBytes(key.SubKeys.Length), BitConverter.GetBytes(0), BitConverter.GetBytes(subKeyList),
                BitConverter.GetBytes(-1), BitConverter.GetBytes(key.DwordValues.Count), BitConverter.GetBytes(valueList), BitConverter.GetBytes(-1),
                BitConverter.GetBytes(-1), new byte[0x14], BitConverter.GetBytes((short)name.Length), BitConverter.GetBytes((short)0), name);
            return offset;
        }

        private static int Cell(List<byte> bin, byte[] data)
        {
            int offset = bin.Count;
            // Size counts the 4-byte header and rounds up to 8: 6 data bytes give (6 + 4 + 7) & ~7
            // = 16. It is stored negative, marking the cell in use; the reader takes its absolute
            // value.
            int size = (data.Length + 4 + 7) & ~7;
            bin.AddRange(BitConverter.GetBytes(-size));
            bin.AddRange(data);
            bin.AddRange(new byte[size - 4 - data.Length]);
            return offset;
        }

        private static void Put(List<byte> buffer, int at, params byte[][] fields)
        {
            foreach (byte[] field in fields)
            {
                for (int i = 0; i < field.Length; i++)
                    buffer[at++] = field[i];
            }
        }
    }
}

// Stand-in for ForensicLib, a library that no package registry serves: only the members that
// USB_Historian uses.
using System;
using System.Collections.Generic;

namespace ForensicLib
{
    public class FormattedDateTime
    {
        public FormattedDateTime(DateTime value)
        {
            Value = value;
        }

        public DateTime Value { get; private set; }

        public override string ToString()
        {
            return Value.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }

    public class DisplayableList<T> : List<T>
    {
        public override string ToString()
        {
            return string.Join(Environment.NewLine, this);
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ExcludeFromClientExportAttribute : Attribute
    {
    }

    public class Log : List<string>
    {
    }
}

namespace ForensicLib.Text
{
    public enum EncodingType
    {
        Ascii,
        Unicode,
        Utf7,
        Utf8
    }

    public static class Encoding
    {
        public static char[] Convert(byte[] bytes, EncodingType encodingType)
        {
            switch (encodingType)
            {
                case EncodingType.Ascii:
                    return System.Text.Encoding.ASCII.GetChars(bytes);
                case EncodingType.Unicode:
                    return System.Text.Encoding.Unicode.GetChars(bytes);
                case EncodingType.Utf7:
                    return System.Text.Encoding.UTF7.GetChars(bytes);
                case EncodingType.Utf8:
                    return System.Text.Encoding.UTF8.GetChars(bytes);
                default:
                    throw new ArgumentOutOfRangeException("encodingType");
            }
        }
    }
}

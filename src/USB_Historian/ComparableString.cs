/*
 * Wraps a string so that equality and hashing ignore surrounding whitespace and letter case, while
 * ToString still returns the text as given. Each set of Value recomputes the trimmed, lower-cased
 * form that all comparisons use.
 */
using System;

namespace USB_Historian
{
    public class ComparableString
    {
        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                // Null maps to an empty string, so Length and GetHashCode never throw, and a null
                // value equals "" or "  "; for example "  ABC " compares as "abc".
                ComparableValue = (value != null) ? _value.Trim().ToLower() : String.Empty;
            }
        }
        public  string ComparableValue { get; private set; }
        public int Length { get { return ComparableValue.Length; } }
        private string _value;

        public ComparableString(string value = null) { Value = value; }

        #region Equals override
        public static bool operator ==(ComparableString a, ComparableString b)
        {
            // If both are null, return true.
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null)) { return true; }
            // Reached only when exactly one side is null, which makes them unequal.
            if (System.Object.ReferenceEquals(a, null) || System.Object.ReferenceEquals(b, null))
                return false;

            return (a.ComparableValue == b.ComparableValue);
        }

        public static bool operator !=(ComparableString a, ComparableString b)
        {
            return (a == b) == false;
        }

        public override bool Equals(object obj)
        {
            ComparableString comparableString = obj as ComparableString;
            if ((object)comparableString == null) { return false; }
            return this == comparableString;
        }

        public override int GetHashCode()
        {
            // Hashing the same normalized text that == compares keeps equal instances in the same
            // hash bucket.
            return ComparableValue.GetHashCode();
        }
        #endregion

        public override string ToString()
        {
            // May return null when the instance was built with null.
            return Value;
        }
    }
}

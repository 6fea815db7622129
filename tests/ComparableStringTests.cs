/*
 * Checks that ComparableString compares text ignoring case and leading or trailing spaces, hashes
 * equal texts alike, treats null text as empty, and still handles null references in ==, != and
 * Equals.
 */
using Xunit;

namespace USB_Historian.Tests
{
    public class ComparableStringTests
    {
        [Fact]
        public void MatchesRegardlessOfCaseAndSurroundingSpaces()
        {
            Assert.True(new ComparableString(" PID_ABC ") == new ComparableString("pid_abc"));
            Assert.True(new ComparableString("PID_ABC").Equals(new ComparableString("pid_abc ")));
            Assert.Equal(new ComparableString(" A1 ").GetHashCode(), new ComparableString("a1").GetHashCode());
            Assert.True(new ComparableString("abc") != new ComparableString("abd"));
        }

        [Fact]
        public void NullEqualsEmptyButNotANullReference()
        {
            Assert.True(new ComparableString(null) == new ComparableString(""));
            Assert.True(new ComparableString(null) == new ComparableString("   "));
            Assert.Equal(0, new ComparableString(null).Length);
            // A ComparableString built from null is still an object, so comparing it with a null
            // reference is false even though its text counts as empty.
            Assert.False(new ComparableString(null) == null);
            Assert.False(new ComparableString("a").Equals(null));
            Assert.True((ComparableString)null == null);
        }
    }
}

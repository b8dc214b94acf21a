/*
 * Checks how KEY turns a key into text and how it orders keys: shift takes its side from makecode,
 * control and menu take it from rightkey, ordering looks only at vkey, and codes with no name give
 * empty text.
 */
using GameSet;
using Xunit;

namespace Tests
{
    public class KeyTests
    {
        [Fact]
        public void NamesShowTheSideOfModifierKeys()
        {
            // makecode 0x36 names the right shift even with rightkey unset, and 0x2A names the
            // left shift even with rightkey set.
            Assert.Equal("VK_RSHIFT", new KEY { vkey = 0x10, makecode = 0x36 }.ToString());
            Assert.Equal("VK_LSHIFT", new KEY { vkey = 0x10, makecode = 0x2A, rightkey = true }.ToString());
            Assert.Equal("VK_RCONTROL", new KEY { vkey = 0x11, rightkey = true }.ToString());
            Assert.Equal("VK_LMENU", new KEY { vkey = 0x12, makecode = 0x36 }.ToString());
            Assert.Equal("A", new KEY { vkey = 0x41 }.ToString());
        }

        [Fact]
        public void KeysOrderByVkeyAlone()
        {
            KEY a = new KEY { vkey = 0x41 }, b = new KEY { vkey = 0x42, rightkey = true };
            Assert.Equal(-1, a.Compare(a, b));
            Assert.Equal(1, a.Compare(b, a));
            // Keys with equal vkey compare as 0 even when makecode differs.
            Assert.Equal(0, a.Compare(a, new KEY { vkey = 0x41, makecode = 0x1E }));
        }

        [Fact]
        public void CodeWithoutNameGivesEmptyText()
        {
            Assert.Equal("", new KEY { vkey = 0x3A }.ToString());
            Assert.Equal("", new KEY { vkey = -5 }.ToString());
        }
    }
}

/*
 * Tests for the plain-text event format and the macro summary line. They check that Serialize and
 * Parse round-trip the "E" tag, kind, delay, numeric fields and anchor, and that missing fields
 * get defaults. They also fix how Macro.ToString reports the event count and total delay.
 */
using System.Globalization;
using Xunit;

namespace EZMacro
{
    public class MacroModelTests
    {
        [Fact]
        public void SerializeWritesTagFieldsDelayAndAnchor()
        {
            InputEvent ev = new InputEvent { Kind = 1, Delay = 12.34567, Msg = 2, X = 3, Y = -4, Data = 5, Scan = 6, Flags = 7,
                                             DX = 8, DY = 9, WX = 10, WY = 11, Anchor = "Win" };
            // The delay 12.34567 is written rounded to three decimals as 12.346, and the anchor
            // follows a single "|".
            Assert.Equal("E 1 12.346 2 3 -4 5 6 7 8 9 10 11|Win", ev.Serialize());
        }

        [Fact]
        public void ParseReadsFullNineFieldAndAnchorlessLines()
        {
            InputEvent full = InputEvent.Parse("E 1 12.5 2 3 -4 5 6 7 8 9 10 11|A|B");
            Assert.Equal("E 1 12.5 2 3 -4 5 6 7 8 9 10 11|A|B", full.Serialize());
            // Only the first "|" splits off the anchor, so "A|B" is kept whole as the anchor.
            Assert.Equal("A|B", full.Anchor);

            InputEvent nine = InputEvent.Parse("E 1 2 3 4 5 6 7 8|W");
            // A line of nine tokens leaves DX, DY, WX and WY at zero.
            Assert.Equal("E 1 2 3 4 5 6 7 8 0 0 0 0|W", nine.Serialize());

            InputEvent bare = InputEvent.Parse("E 1 2 3 4 5 6 7 8 9 10 11 12");
            Assert.Equal(12, bare.WY);
            // With no "|", the anchor is empty rather than null.
            Assert.Equal("", bare.Anchor);
        }

        [Fact]
        public void ToStringShowsNameCountAndSeconds()
        {
            // The invariant culture fixes the decimal separator to a dot for the seconds figure on
            // this thread.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Macro macro = new Macro { Name = "Name" };
            macro.Events.Add(new InputEvent { Delay = 1500 });
            macro.Events.Add(new InputEvent { Delay = 250 });
            // The delays sum to 1750, which prints as 1.8s at one decimal.
            Assert.Equal("Name   (2 events, 1.8s)", macro.ToString());
        }
    }
}

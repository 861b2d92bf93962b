/*
 * Defines one recorded input event with a single-line text form, and a named macro that holds an
 * ordered list of such events. Serialize writes "E", then twelve space-separated fields, then "|"
 * and the anchor text. Parse reads that same layout back by token position. Macro sums the event
 * delays for its display text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace EZMacro
{
    class InputEvent
    {
        public int Kind;
        public double Delay; // milliseconds
        public int Msg;
        public int X, Y;
        public int Data;
        public int Scan;
        public int Flags;
        public int DX, DY;
        public int WX, WY;
        public string Anchor = "";

        public string Serialize()
        {
            // Delay is written with the invariant culture and at most three decimals, so 12.34567
            // becomes "12.346". That rounding stays after parsing.
            return string.Join(" ", new string[] { "E", I(Kind), Delay.ToString("0.###", CultureInfo.InvariantCulture), I(Msg),
                                                   I(X), I(Y), I(Data), I(Scan), I(Flags),
                                                   I(DX), I(DY), I(WX), I(WY) }) + "|" + Anchor;
        }

        static string I(int v) { return v.ToString(CultureInfo.InvariantCulture); }

        public static InputEvent Parse(string line)
        {
            int bar = line.IndexOf('|');
            // The anchor is cut off before splitting, so spaces inside it cannot shift token
            // positions. p[0] is the "E" marker and is never checked.
            string[] p = (bar < 0 ? line : line.Substring(0, bar)).Split(new char[] { ' ' });
            InputEvent ev = new InputEvent();
            ev.Kind = int.Parse(p[1]);
            ev.Delay = double.Parse(p[2], CultureInfo.InvariantCulture);
            ev.Msg = int.Parse(p[3]);
            ev.X = int.Parse(p[4]);
            ev.Y = int.Parse(p[5]);
            ev.Data = int.Parse(p[6]);
            ev.Scan = int.Parse(p[7]);
            ev.Flags = int.Parse(p[8]);
            // A line with only nine tokens leaves DX, DY, WX and WY at zero.
            if (p.Length >= 13)
            {
                ev.DX = int.Parse(p[9]);
                ev.DY = int.Parse(p[10]);
                ev.WX = int.Parse(p[11]);
                ev.WY = int.Parse(p[12]);
            }
            // Everything after the first bar becomes the anchor, including any further bars.
            if (bar >= 0) ev.Anchor = line.Substring(bar + 1);
            return ev;
        }
    }

    class Macro
    {
        public string Name;
        public List<InputEvent> Events = new List<InputEvent>();
        public override string ToString()
        {
            double ms = 0;
            foreach (InputEvent e in Events) ms += e.Delay;
            // Delays are summed in milliseconds, so delays of 1500 and 2500 give "(2 events,
            // 4.0s)".
            return string.Format("{0}   ({1} events, {2:0.0}s)", Name, Events.Count, ms / 1000.0);
        }
    }
}

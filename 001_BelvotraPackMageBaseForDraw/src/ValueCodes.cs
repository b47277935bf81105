/*
 * Interns values into a list and returns their positions, so callers can write indices into a
 * shared value table.
 */
using System;
using System.Collections.Generic;

namespace Belvotra.PackMage.BaseForDraw
{
    public class ValueCodes
    {
        public static int ValueIndex(float v, ref List<float> values)
        {
            int lps = values.Count;
            // Scans from both ends toward the middle for an exact match; if none is found, it
            // appends v and returns the old count. With [1.5, 2.0, 3.5], 2.0 returns 1 and 4.0 is
            // appended at 3; NaN never matches, so it is appended on every call.
            for (int i = 0, j = lps - 1; i <= j; i++, j--)
            {
                if (v == values[i]) return i;
                if (v == values[j]) return j;
            }
            values.Add(v);
            return lps;
        }

        public static int ValueIndex(double v, ref List<double> values)
        {
            int lps = values.Count;
            for (int i = 0, j = lps - 1; i <= j; i++, j--)
            {
                if (v == values[i]) return i;
                if (v == values[j]) return j;
            }
            values.Add(v);
            return lps;
        }

        public static int ValueIndex(string v, ref List<string> values)
        {
            int lps = values.Count;
            for (int i = 0, j = lps - 1; i <= j; i++, j--)
            {
                if (v.Equals(values[i])) return i;
                if (v.Equals(values[j])) return j;
            }
            values.Add(v);
            return lps;
        }
    }
}

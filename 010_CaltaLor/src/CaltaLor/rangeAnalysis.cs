/*
 * Merges ranges into a list so that a new range overlapping or touching stored ones is combined
 * with them. getNewRange makes one merge pass, removing the entries it absorbs from the list and
 * returning the widened range, or a both-zero range when nothing should be added. mergeRange
 * repeats the pass until the result stops changing, then stores it.
 */
namespace CaltaLor
{
    using System;
    using System.Collections.Generic;
    [Serializable]
    public class rangeAnalysis
    {
        public static void mergeRange(List<range> listRes, range r)
        {
            // Zero-length ranges are never stored.
            if (r.Start == r.End)
                return;
            r.FormatRange();
            range r_ex = getNewRange(r, listRes);
            if (listRes.Count > 0)
            {
                // Each getNewRange call deletes what it absorbs from listRes, so the calls in the
                // condition and body each see a shorter list; the loop ends when the first call
                // returns r_ex unchanged or the second returns both-zero.
                while (!r_ex.Equals(getNewRange(r_ex, listRes)) && !getNewRange(r_ex, listRes).Equals(new range()))
                {
                    r_ex = getNewRange(r_ex, listRes);
                }
            }
            if (!r_ex.Equals(new range()))
                listRes.Add(r_ex);
        }
        internal static range getNewRange(range r, List<range> resList)
        {
            range res = new range();
            // Entries holding r.Start, ends inclusive; their count picks the case below, and with
            // three or more res stays both-zero.
            var l_ele_IncludLeft = resList.FindAll(item => r.Start <= item.End && r.Start >= item.Start);
            bool removeSucsess = false;
            if (l_ele_IncludLeft.Count == 0)
            {
                // No entry holds r.Start, so r.End stretches to the furthest End among entries
                // holding r.End, e.g. list [3,6] with r [1,4] gives [1,6] and [3,6] is removed.
                var l_ele_IncudRight = resList.FindAll(item => r.End <= item.End && r.End >= item.Start);
                if (l_ele_IncudRight.Count > 0)
                    foreach (var e in l_ele_IncudRight)
                    {
                        removeSucsess = resList.Remove(e);
                        if (e.End > r.End)
                            r.End = e.End;
                    }
                res = r;
            }
            else if (l_ele_IncludLeft.Count == 1)
            {
                res = l_ele_IncludLeft[0];
                // r lies wholly inside the entry, so the pass returns both-zero and removes
                // nothing.
                if (r.Start <= res.End && r.Start >= res.Start && r.End <= res.End && r.End >= res.Start)
                {
                    res = new range();
                }
                else
                {
                    if (r.Start <= res.End && r.Start >= res.Start)
                    {
                        res.End = r.End;
                    }
                    else
                    {
                        res.Start = r.Start;
                    }
                    removeSucsess = resList.Remove(l_ele_IncludLeft[0]);
                }
            }
            else if (l_ele_IncludLeft.Count == 2)
            {
                // Two entries share r.Start when they touch, e.g. [1,3] and [3,5] with r [3,4];
                // both are removed and [1,5] is returned.
                res = l_ele_IncludLeft[0];
                if (r.Start <= res.End && r.Start >= res.Start)
                {
                    res.End = l_ele_IncludLeft[l_ele_IncludLeft.Count - 1].End;
                }
                else
                {
                    res.Start = l_ele_IncludLeft[l_ele_IncludLeft.Count - 1].Start;
                }
                removeSucsess = resList.Remove(l_ele_IncludLeft[0]);
                removeSucsess = resList.Remove(l_ele_IncludLeft[l_ele_IncludLeft.Count - 1]);
            }
            if (!res.Equals(new range()))
            {
                // Also drops any remaining entry that holds either end of the result or lies inside it.
                var resList_exls = resList.FindAll(item => res.Start <= item.End && res.Start >= item.Start || res.End <= item.End && res.End >= item.Start || item.Start >= res.Start && item.End <= res.End);
                if (resList_exls.Count > 0)
                    foreach (var e in resList_exls)
                    {
                        removeSucsess = resList.Remove(e);
                        // Widen res so each removed entry stays covered.
                        if (e.Start < res.Start)
                            res.Start = e.Start;
                        if (e.End > res.End)
                            res.End = e.End;
                    }
            }
            return res;
        }
    }
}

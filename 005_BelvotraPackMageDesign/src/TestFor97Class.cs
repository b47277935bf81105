/*
 * Builds one text block from a set of surfaces and a part table. Each surface gets a comment-style
 * header with its name and ID, then one DataString chunk for each part group in its Contain list,
 * then one for each group in its Cover list. Each group's part IDs are looked up in the part table
 * and passed to GoGetClosedLoop. GetNew3DData2 and GetNew3DData differ only in whether the parts
 * go in as a dictionary or as their concatenated ToLineExpressPoly text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Belvotra.PackMage.BaseForDraw;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Belvotra.PackMage.FsLib;

using Belvotra.Packmage.Blood;
using Newtonsoft.Json.Linq;
using Belvotra.PackMage.Resolution;

namespace Belvotra.PackMage.Design
{
    public static partial class TestFor97Class
    {
        #region New

        public static string GetNew3DData2(Dictionary<string, SurfaceDefine> facelist, Dictionary<int, Parts> partlist)
        {
            // One dictionary is reused for every group and cleared before each one, so no group's
            // parts carry over into the next.
            Dictionary<int, Parts> temppartlist = new Dictionary<int, Parts>();
            StringBuilder res = new StringBuilder();

            foreach (var itema in facelist)
            {
                res.Append(string.Format("//{0}---{1} -----------------\r\n\r\n", itema.Value.Name, itema.Value.ID));
                if (itema.Value.Contain != null)
                {
                    foreach (var itemb in itema.Value.Contain)
                    {
                        temppartlist.Clear();
                        // A null group still produces a DataString chunk, built from an empty
                        // dictionary.
                        if (itemb != null)
                        {
                            foreach (var p in itemb)
                            {
                                // This throws if a part ID is missing from partlist, or if the
                                // same ID appears twice in one group, because Dictionary.Add
                                // rejects duplicate keys.
                                temppartlist.Add(p, partlist[p]);
                            }
                        }

                       // The flag is true for Contain groups unless the surface ID starts with "H"
                       // in either case, so "h2" gives false and "S1" gives true.
                       res.Append(DataString(GoGetClosedLoop(temppartlist), !itema.Value.ID.StartsWith("H", StringComparison.CurrentCultureIgnoreCase)));
                    }

                }

                if (itema.Value.Cover != null)
                {
                    foreach (var itemb in itema.Value.Cover)
                    {
                        temppartlist.Clear();
                        if (itemb != null)
                        {
                            foreach (var p in itemb)
                            {
                                temppartlist.Add(p, partlist[p]);
                            }
                        }

                        // Cover groups always pass false, whatever the surface ID.
                        res.Append(DataString(GoGetClosedLoop(temppartlist),false));
                    }
                }

            }
            return res.ToString();

        }

        #endregion

        #region newdata

        public static string GetNew3DData(Dictionary<string, SurfaceDefine> facelist, Dictionary<int, Parts> partlist)
        {

            // This per-group buffer of concatenated part strings is cleared before each group.
            StringBuilder sb = new StringBuilder(); 


            StringBuilder res = new StringBuilder();
            foreach (var itema in facelist)
            {
                res.Append(string.Format("//{0}---{1} -----------------\r\n\r\n", itema.Value.Name, itema.Value.ID));
                if (itema.Value.Contain != null)
                {
                    foreach (var itemb in itema.Value.Contain)
                    {
                        sb.Clear();
                        if (itemb != null)
                        {
                            foreach (var p in itemb)
                            {
                                // Parts are appended in group order with no separator, so the
                                // group's order fixes the text passed to GoGetClosedLoop. A
                                // missing ID throws here, while a duplicate ID is simply appended
                                // twice.
                                sb.Append(partlist[p].ToLineExpressPoly());
                            }
                        }
                        res.Append(DataString(GoGetClosedLoop(sb.ToString()), !itema.Value.ID.StartsWith("H", StringComparison.CurrentCultureIgnoreCase)));
                    }
                }



                if (itema.Value.Cover != null)
                {
                    foreach (var itemb in itema.Value.Cover)
                    {
                        sb.Clear();
                        if (itemb != null)
                        {
                            foreach (var p in itemb)
                            {
                                sb.Append(partlist[p].ToLineExpressPoly());
                            }
                        }
                        // Cover groups pass the same fixed false flag as in GetNew3DData2.
                        res.Append(DataString(GoGetClosedLoop(sb.ToString()), false));
                    }
                }



            }
            return res.ToString();

        }


        #endregion
    }
}

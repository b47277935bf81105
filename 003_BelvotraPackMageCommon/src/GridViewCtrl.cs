/*
 * Copies a list of header captions onto a DataGridView's columns by position.
 */
using Belvotra.PackMage.FsLib;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Belvotra.PackMage.Common
{
    public class GridViewCtrl
    {
        public static void SetColumnText(DataGridView grid, List<string> columnText, bool setDefaultWhenEmpty)
        {
            // Stops at whichever count is smaller. With setDefaultWhenEmpty, an empty caption
            // leaves that column's current header unchanged.
            for (int i = 0; i < columnText.Count; i++)
            {
                if (grid.Columns.Count > i)
                {
                    if (setDefaultWhenEmpty && columnText[i] == "")
                        continue;
                    
                    grid.Columns[i].HeaderText = columnText[i];
                }
                else { break; }
            }
        }
    }
}

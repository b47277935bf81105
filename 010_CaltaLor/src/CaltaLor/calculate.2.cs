using System.Collections.Generic;

namespace CaltaLor
{
    public partial class calculate
    {
        /// <summary>
        /// Moves every line of the list by (dx, dy), in place.
        /// </summary>
        public static void moveLines(List<line> lines, double dx, double dy)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                lines[i] = lines[i].move(dx, dy);
            }
        }
    }
}

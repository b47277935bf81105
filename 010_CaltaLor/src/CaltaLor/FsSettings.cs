namespace CaltaLor
{
    /// <summary>
    /// Settings of the layout calculation: the precision, the band of moves tried and how often a
    /// layout repeats across and down the sheet.
    /// </summary>
    public static class FsSettings
    {
        /// <summary>Two values closer than this count as one.</summary>
        public static double digitV = 0.001;

        /// <summary>Moves shorter than total*movePerc or longer than total*(1+movePerc) are dropped.</summary>
        public static double movePerc = 0.1;

        /// <summary>Copies of a placement across (repeatW) and down (repeatH) the sheet.</summary>
        public static double repeatW = 2;

        public static double repeatH = 2;

        /// <summary>
        /// What the repeated copies take with no offsets: singleRes.occupy of a placement whose
        /// offsets are all zero.
        /// </summary>
        public static double baseOccupy(double w, double h)
        {
            return (w * repeatW) * (h * repeatH);
        }
    }
}

namespace Belvotra.PackMage.FSharp
{
    /// <summary>
    /// Starts the layout library: puts the default callbacks into DelClass
    /// (Layout.LayoutDelegates) and the shared LayoutCal settings (Layout.LayoutSearch). Safe to
    /// call again.
    /// </summary>
    public static class Setting
    {
        public static void Init()
        {
            Layout.LayoutDelegates.LayoutCount += 0;
            Layout.LayoutSearch.SearchDepth += 0;
        }
    }
}

namespace Belvotra.PackMage.FSharp
{
    /// <summary>
    /// The layout callbacks: the fit test and the rectangle count. Setting.Init puts the defaults
    /// in (Layout.LayoutDelegates); gz tells how far it got (1: fit test, 2: both).
    /// </summary>
    public static class DelClass
    {
        public static DelFitSize _IsFit;
        public static DelLayoutRectangle _LayoutRectangle;
        public static int gz;

        public static DelFitSize IsFit
        {
            get
            {
                Setting.Init();
                return _IsFit;
            }
        }
    }
}

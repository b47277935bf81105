using Belvotra.IxveLin.Common;
using Belvotra.PackMage.Common;
using System;

namespace Belvotra.IxveLin.Common
{
    public static class CommonEx
    {
        /// <summary>
        ///   Runs the action under the invariant culture. Exceptions are swallowed; in Arom mode they are logged.
        /// </summary>
        public static Action AddInCurrentCulture(this Action act)
        {
            // The culture is set inside the wrapper, so it applies to whichever thread invokes the
            // returned action, not to the thread that built it.
            return () =>
            {
                try
                {
                    Setting.SetCurrentCulture();
                    act();
                }
                catch (Exception e)
                {
                    // Outside Arom mode, failures are silently dropped.
                    if (Setting.IsAromMode) FileWriteClass.AddError(e, "Super Mode.AddInCurrentCulture");
                }
            };
        }
    }
}

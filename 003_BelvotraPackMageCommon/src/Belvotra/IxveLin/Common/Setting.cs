/*
 * Holds process-wide settings: IsAromMode, which CommonEx reads to decide whether swallowed errors
 * are logged, and two replaceable delegates that set the current thread, or a given one, to
 * invariant culture and UI culture.
 */
using System;

namespace Belvotra.IxveLin.Common
{
    public class Setting
    {
        public static bool IsAromMode = false;
        public static Action SetCurrentCulture = () => { System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture; System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture; };
        public static Action<System.Threading.Thread> SetThreadCurrentCulture = (System.Threading.Thread thread) => { thread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture; thread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture; };
        
    }
}

/*
 * Starts and stops arbitrary objects by calling their Start and Stop methods through dynamic
 * binding, using either the shared List or explicit arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Belvotra.PackMage.Common
{
    public class Loopers
    {
        public List<object> List = new List<object>();

        public void StartAll()
        {
            Start(List.ToArray());
        }

        public void StopAll()
        {
            Stop(List.ToArray());
        }

        public static void Start(params object[] loopers)
        {
            // A single object starts on the caller's thread. Several objects start through
            // Parallel.Invoke, which returns only after every Start call has returned. An object
            // without a callable Start throws at run time.
            if (loopers.Length == 0) return;
            else if (loopers.Length == 1)
            {
                ((dynamic)loopers[0]).Start();
            }
            else
            {
                Action[] acts = System.Array.ConvertAll(loopers, l => new Action(() => ((dynamic)l).Start()));
                Parallel.Invoke(acts.ToArray());
            }
        }

        public static void Stop(params object[] loopers)
        {
            // Stop calls run one after another, in array order.
            foreach(dynamic l in loopers)
            {
                l.Stop();
            }
        }
    }
}

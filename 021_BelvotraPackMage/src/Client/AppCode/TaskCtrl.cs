using System;
using System.Collections.Generic;
using System.Threading;

namespace Belvotra.PackMage.Client.AppCode
{
    /// <summary>
    /// Named cancellation sources for work that runs side by side (one per layout orientation in
    /// NBaseCalculate): each can be cancelled alone or all at once.
    /// </summary>
    public class TaskCtrl
    {
        private readonly Dictionary<string, CancellationTokenSource> _tasks = new Dictionary<string, CancellationTokenSource>();

        /// <summary>A fresh source for each name.</summary>
        public void GenerateTasks(string[] names)
        {
            lock (_tasks)
                foreach (string name in names)
                    _tasks[name] = new CancellationTokenSource();
        }

        public CancellationTokenSource this[string name]
        {
            get { lock (_tasks) return _tasks[name]; }
        }

        public void StopAll()
        {
            lock (_tasks)
                foreach (CancellationTokenSource c in _tasks.Values)
                    c.Cancel();
        }

        /// <summary>Forgets every source; GenerateTasks makes new ones.</summary>
        public void Reset()
        {
            lock (_tasks)
            {
                foreach (CancellationTokenSource c in _tasks.Values)
                    c.Dispose();
                _tasks.Clear();
            }
        }
    }

    public static class ExCancellationTokenSource
    {
        /// <summary>
        /// A cancellation point of a worker: under the worker's lock, if its source was cancelled,
        /// runs onCancel and throws OperationCanceledException, which ends the worker.
        /// </summary>
        public static void ExCheck(CancellationTokenSource ctrl, Action onCancel, object lockObj)
        {
            lock (lockObj)
            {
                if (!ctrl.IsCancellationRequested) return;
                if (onCancel != null) onCancel();
                ctrl.Token.ThrowIfCancellationRequested();
            }
        }
    }

    public static class UnitAnalyse
    {
        /// <summary>
        /// How many repeat steps (unitH - overlap each) it takes to clear one unit of height
        /// unitH: the rows 1-n to n-1 around a unit are the ones that can touch it.
        /// </summary>
        public static int RepeatY(double unitH, double overlap)
        {
            double step = unitH - overlap;
            if (step <= 0) return 1;
            return (int)Math.Ceiling(unitH / step);
        }
    }
}

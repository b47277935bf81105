/*
 * Gives every Action a Run extension method that only forwards the delegate to RunWithThread, from
 * the ExtendMethod namespace.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using Tao.OpenGl;
using Belvotra.PackMage.ExtendMethod;
using Belvotra.PackMage.Show3D.Control;
using System.Collections.Concurrent;

namespace Belvotra.PackMage.Show3D
{
    /// <summary>
    /// 扩展继承Action类
    /// </summary>
    public static class ClassEx
    {
        /// <summary>
        /// 扩展方法，新开线程
        /// </summary>
        public static void Run(this Action action)
        {
            // Run does no null check of its own and passes the action on as it is.
            action.RunWithThread();
        }
    }
}

/*
 * A simple timer built on DateTime.Now. The start is taken when the object is created, and each
 * EndTime call returns the milliseconds elapsed since then, always measured from that same start.
 */
using System;


namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 测试程序执行时间类
    /// </summary>
    public class TestLastTime
    {

        private DateTime _bg = DateTime.Now;
        private DateTime _ed = DateTime.Now;

        /// <summary>
        /// 计时开始
        /// </summary>
        public TestLastTime()
        {
            _bg = DateTime.Now;
        }



        /// <summary>
        /// 返回计时器页面停留总时间(ms)
        /// </summary>
        /// <returns></returns>
        public double EndTime()
        {
            _ed = DateTime.Now;
            return (_ed - _bg).TotalMilliseconds;
        }


    }
}

using System;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 隨機數（驗證碼圖片用）
    /// </summary>
    public static class RandomTool
    {
        private static readonly Random _random = new Random();

        /// <summary>
        /// 0 到 max（不含）的隨機整數
        /// </summary>
        public static int RandomInt(int max)
        {
            lock (_random)
                return _random.Next(max);
        }

        /// <summary>
        /// min 到 max（不含）的隨機整數
        /// </summary>
        public static int RandomInt(int min, int max)
        {
            lock (_random)
                return _random.Next(min, max);
        }
    }
}

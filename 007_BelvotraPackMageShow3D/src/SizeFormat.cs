/*
 * Splits a length into pieces of 1024 plus a remainder, and splits a screenshot size into tiles no
 * larger than a render size. The tiles come back as RenderArea values in column-by-column order.
 * RenderArea is a plain value struct holding each tile's offset and size.
 */
using System;
using System.Collections.Generic;

namespace Belvotra.PackMage.Show3D
{
    public class SizeFormat
    {
        /// <summary>
        /// GetSizeList halves max while it stays above min, so with 1024 and 512 the loop makes one
        /// pass and only 1024-sized pieces are produced.
        /// </summary>
        private const int max = 1024;
        private const int min = 512;

        /// <summary>
        /// 获取尺寸列表
        /// </summary>
        /// <param name="length">输入长度</param>
        /// <returns>尺寸列表</returns>
        public static float[] GetSizeList(float length)
        {
            List<float> szList = new List<float>();
            int max_int = max;
            // For example, 2500 gives floor(2500/1024)=2 pieces of 1024 and leaves 452, so the
            // result is {1024, 1024, 452}. For 2048 the result is {1024, 1024}, because a zero
            // remainder is not added. Zero or negative input gives an empty array.
            while (max_int > min)
            {
                if (length >= max_int)
                {
                    int n = (int)Math.Floor(length / max_int);
                    for (int i = 0; i < n; i++)
                    {
                        szList.Add(max_int);
                        length -= max_int;
                    }
                }
                max_int = max_int / 2;
            }
            if (length > 0)
                szList.Add(length); 
            
            float[] szL = new float[szList.Count];
            for (int i = 0; i < szList.Count; i++)
                szL[i] = szList[i];
            return szL;
        }

        public static void SetTexture(List<Plane> planeToDraw, ref int[] texture)
        {
            
        }
    }

    /// <summary>
    /// 截图帮助静态类
    /// </summary>
    public sealed class HdrScreenshot
    {
        /// <summary>
        /// 获取区域列表
        /// </summary>
        /// <param name="renderSize"></param>
        /// <param name="screenshotSize"></param>
        /// <returns></returns>
        public static List<RenderArea> GetRenderArea(System.Drawing.Size renderSize, System.Drawing.Size screenshotSize)
        {
            // Tiles are produced column by column. The outer loop uses up the screenshot width one
            // render width at a time, the inner loop uses up the height, and each tile is clipped
            // to what remains.
            List<RenderArea> areaList = new List<RenderArea>();
            if (renderSize.Width <= 0 || renderSize.Height <= 0
                || screenshotSize.Width <= 0 || screenshotSize.Height <= 0)
                return areaList;

            int x, y;
            x = y = 0;
            while (screenshotSize.Width > 0)
            {
                int width = screenshotSize.Width >= renderSize.Width ? renderSize.Width : screenshotSize.Width;//屏幕宽度小于winform边长最小值，则width为窗体宽度
                // screenshotSize is a struct passed by value, so this only decrements the local
                // copy. Going negative ends the loop after a narrower last column.
                screenshotSize.Width -= renderSize.Width;
                int height = screenshotSize.Height;
                while (height > 0)
                {
                    RenderArea area = new RenderArea();
                    area.x = x;
                    area.y = y;
                    area.width = width;
                    /* 如果buffer高大于画布高则将此buffer高设置为画布高度， */
                    area.height = height >= renderSize.Height ? renderSize.Height : height;
                    areaList.Add(area);
                    /* 渲染高度 */
                    height -= renderSize.Height;
                    // With render 800x600 and screenshot 2000x1000, the columns are 800, 800 and
                    // 400 wide, and each column has rows of 600 and 400. That gives six areas at
                    // (0,0), (0,600), (800,0), (800,600), (1600,0) and (1600,600).
                    y += area.height;
                }
                x += width;
                y = 0;
            }
            return areaList;
        }

    }


    /// <summary>
    /// 定义一个在Hdr渲染时需要用到的渲染范围的结构体
    /// </summary>
    public struct RenderArea
    {
        /// <summary>
        /// 左下坐标
        /// </summary>
        public int x;
        public int y;
        /* 渲染宽度与高度 */
        public int width;
        public int height;

        public override string ToString()
        {
            return string.Format("{0},{1},  {2},{3}", x, y, width, height);
        }
    }
}

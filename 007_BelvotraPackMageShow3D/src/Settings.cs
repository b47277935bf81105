/*
 * Global mutable settings: offset, surface quality, screenshot and render sizes, line thickness,
 * zoom and texture count, plus two Action hooks that stay null until assigned.
 */
using System;
using System.Drawing;

namespace Belvotra.PackMage.Show3D
{
    public class Settings
    {
        public static Vertex3D Offset = new Vertex3D(0,0,0);//底边中心点偏移量
        public static int Quality = 10;//曲面细化程度
        public static int ScreenshotMaxLength = 4096;
        public static Size RenderSize = new Size(512, 512);
        public static float Thickness = 0.5f;//线条厚度
        public static float zoom = 0.5f;
        public static int PublicTextureCount = 3;
        public static int LINHAI = 0;
        public static Action Render3D=null;
        public static Action Enter3D=null;
    }
}

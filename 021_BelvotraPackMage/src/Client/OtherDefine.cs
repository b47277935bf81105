/*
 * Shared client types, none with behavior of its own. Enums give named codes for edit operations,
 * layouts, editability, image display and axis. Structs carry line geometry, box file and picture
 * paths, data items, order lines, and a Win32 WM_COPYDATA payload.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace Belvotra.PackMage.Client
{
    public enum EOperationML
    {
        Move = 0,
        Delete = 1,
        Paste = 2,
        Transform = 3,
        Change = 4,
    }

    /// <summary>
    /// Point arrays split into solid and dashed groups per shape kind; a default AllLines has every
    /// list null until assigned.
    /// </summary>
    public struct AllLines
    {
        public List<PointF[]> listSolidLines;
        public List<PointF[]> listDashLines;
        public List<PointF[]> listSolidCurve;
        public List<PointF[]> listDashCurve;
        public List<PointF[]> listSolidArc;
        public List<PointF[]> listDashArc;
        public List<PointF[]> listSolidEllipse;
        public List<PointF[]> listDashEllipse;
        public List<ExLine> listExLine;
    }

    public struct ExLine
    {
        public string Kind;
        public string LinePlaneType;
        public PointF[] Lines;
    }

    public struct BoxItemPath
    {
        public string BoxFilePath;
        public string PicPath1;
        public string PicPath2;
        public string PicPathM;
    }

    public struct DataItem
    {
        public string BoxID;
        public string FilePath;
    }

    /// <summary>
    /// Field order mirrors the Win32 COPYDATASTRUCT used with WM_COPYDATA; lpData is marshaled as a
    /// null-terminated ANSI string.
    /// </summary>
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;
        public int cbData;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] public string lpData;
    }

    public enum Layout
    {
        横排 = 0,
        竖排 = 1,
        横竖排 = 2,
        混排 = 3,
    }


    public enum BoxComeWay
    {
        EnableEdit = 0,
        DisableEdit = 1,
    }

    internal enum ImageShowType
    {
        Expand = 0,
        Solid = 1,
        Img3D = 2,
        ExpandImg3D = 3,
    }

    public enum LStyle
    {
        X = 0,
        Y = 1,
    }

    public struct BoxSelectOrder
    {
        public int SerialNo;
        public string BoxID;
        public int BoxQty;
    }
}

namespace Belvotra.PackMage.Design
{
    #region 线型枚举
    /// <summary>
    /// 线型枚举
    /// </summary>
    public enum LineAttribute
    {
        /// <summary>
        /// 无
        /// </summary>
        None,
        /// <summary>
        /// 实线
        /// </summary>
        Solid,
        /// <summary>
        /// 虚线
        /// </summary>
        Dash,
        /// <summary>
        /// 不过刀线，线长1，空1
        /// </summary>
        Pinhole_1_1,
        /// <summary>
        /// 不过刀线，线长2，空2
        /// </summary>
        Pinhole_2_2,
        /// <summary>
        /// 不过刀线，线长3，空3
        /// </summary>
        Pinhole_3_3,
        /// <summary>
        /// 不过刀线，线长4，空2
        /// </summary>
        Pinhole_4_2,
        /// <summary>
        /// 不过刀线，线长6，空6
        /// </summary>
        Pinhole_6_6,
        /// <summary>
        /// 不过刀线，线长10，空10
        /// </summary>
        Pinhole_10_10,
        /// <summary>
        /// 不过刀线，线长12，空6
        /// </summary>
        Pinhole_12_6,
        /// <summary>
        /// 不过刀线，线长12，空12
        /// </summary>
        Pinhole_12_12,
        /// <summary>
        /// 不过刀线，线长18，空6
        /// </summary>
        Pinhole_18_6,
        /// <summary>
        /// 不过刀线
        /// </summary>
        Pinhole
    }
    #endregion

    /// <summary>
    /// Edit operations the designer can apply to drawn shapes.
    /// </summary>
    public enum EOperation { Move, Delete, Paste, Change }

    /// <summary>
    /// Shape kinds; lower-case members are referenced by name, so renaming them breaks callers.
    /// </summary>
    public enum Kind { none, line, arc, polyline, circle, ellipse };



    #region 用于建立连接关系的结构体
    /// <summary>
    /// Named numeric parameter with a string ID, used when building connections between shapes.
    /// </summary>
    public struct ParamValue
    {
        public string ID;
        public string Name;
        public float Value;
    }

    /// <summary>
    /// Values are distinct powers of two, so they can be combined as bit flags.
    /// </summary>
    public enum ParamType { None = 0x01, ToXY = 0x02, ToAL = 0x04, ToX = 0x08, ToY = 0x10 };

    internal struct ParamStruct
    {
        /// <summary>
        /// Integer shown to the user; NewID holds a renumbered ID separate from it.
        /// </summary>
        public int ID;// 显示ID
        public string Name;
        public float Value;
        public string Function;
        /// <summary>
        /// Marks the entry as removed while keeping it in place.
        /// </summary>
        public bool IsDelete;
        public int NewID;
    }

    #endregion 
}

namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 曲线绘图点之间的连接类型
    /// </summary>
    public enum Mode
    {        
        ///直线路线
        Line=1,      
        ///曲线路线        
        Curve,
        ///过渡曲线路线，使用时应该遵循点从大到小实行。        
        LineCurve,
        ///使用函数绘制曲线
        FuncLine,
    }
    
}

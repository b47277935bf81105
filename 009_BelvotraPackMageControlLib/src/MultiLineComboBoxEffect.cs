namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 设置组合框的阴影效果
    /// </summary>
    public enum MultiLineComboBoxEffect
    {
        /// <summary>标准效果</summary>
        Standard,
        /// <summary>去除效果</summary>
        Off
    }

}

namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 控制下拉列表子项的背景渲染效果
    /// </summary>
    public enum MultiLineComboBoxAppearance
    {
        /// <summary>标准效果</summary>
        Standard,    
        /// <summary>XP效果</summary>
        XP,
        /// <summary>经典效果</summary>
        Classic,
    }
}

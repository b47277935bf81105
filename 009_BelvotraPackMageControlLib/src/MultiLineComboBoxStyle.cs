namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 控制下拉列表的类型
    /// </summary>
    public enum MultiLineComboBoxStyle
    {
        /// <summary>下拉列表，其中包括一个编辑框</summary>
        DropDown,
        /// <summary>下拉列表</summary>
        DropDownList
    }
}

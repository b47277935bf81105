/*
 * Binds one DataTable row to controls inside a container. DoCorrespond stores the table and walks
 * the control tree recursively. Each control tagged with TagKey, whose name minus its first three
 * characters is a column, is filled from that column and writes edits back through TextChanged.
 * RowIndex picks the row that is shown, so set it before DoCorrespond; the write-back handler
 * reads it again on each change.
 */
namespace Belvotra.PackMage.Common
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// <example>
    /// public partial class OrderAdding : Form
    /// {
    ///     //声明datatable与控件相互响应对象
    ///     private DataTableRespondToCtrl dataRepond;
    /// 
    ///     public OrderAdding()
    ///     {
    ///         InitializeComponent();
    ///         //绑定datatable相互响应对象
    ///         dataRepond = new DataTableRespondToCtrl();
    ///     }
    /// 
    ///     public OrderAdding(DataTable dtOrders)
    ///     {
    ///         InitializeComponent();
    ///         this.Load += (sender, e) =>
    ///         {
    ///             //讲datatable绑定到控件
    ///             dataRepond.DoCorrespond(dtOrders, this);
    ///             //...
    ///         };
    ///     }
    /// }
    /// </example>
    /// </summary>
    public class DataTableRespondToCtrl
    {
        private List<Control> shareDataControl;
        private DataTable dtEdit;
        /// <summary>
        /// It is static, so changing it affects every instance. The comparison ignores case, so
        /// Share and SHARE both match.
        /// </summary>
        public static string TagKey = "Share";  //定义标记字符（设置为此字符的控件都绑定）
        public int RowIndex { get; set; }   //定义数据表中的行索引
        /// <summary>
        /// 绑定datatable到控件
        /// </summary>
        /// <param name="dt">待绑定的datatable</param>
        /// <param name="control">容器控件（窗体控件或面板控件）</param>
        public void DoCorrespond(DataTable dt, Control control)
        {
            shareDataControl = new List<Control>();     //初始化标记为绑定的控件列表
            dtEdit = dt;    //附赋值
            FillList(control);  //填充待绑定控件的控件列表
        }

        private void FillList(Control control)
        {
            if (control.Tag != null && control.Tag.ToString().Equals(TagKey, StringComparison.CurrentCultureIgnoreCase))
            {
                // Strips a three-letter prefix, e.g. txtOrderNo maps to the column OrderNo; a name
                // shorter than three characters makes Remove throw.
                string columnName = control.Name.Remove(0, 3);

                if (dtEdit.Columns.Contains(columnName))
                {
                    shareDataControl.Add(control);
                    // Text is set before the handler is attached, so this initial fill does not
                    // write back into the table.
                    control.Text = dtEdit.Rows[RowIndex][columnName].ToString();
                    control.TextChanged += (sender, e) =>
                    {
                        Control ctrlThis = (Control)sender;
                        dtEdit.Rows[RowIndex][columnName] = ctrlThis.Text;
                    };
                }
            }

            // Recursion happens whether or not this control matched, so tagged controls nested in
            // panels are found too.
            for (int i = 0; i < control.Controls.Count; i++)
                FillList(control.Controls[i]);
        }
    }
}

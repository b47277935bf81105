/*
 * A WinForms text box that shows a placeholder text in its own colour while it holds no user text.
 * The _isNull flag decides what the Text property reports and which colour is used. The Enter,
 * Leave and TextChanged handlers keep the flag, the shown text and ForeColor in step, and
 * TextChanged runs inside the other two whenever they rewrite base.Text.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 带描述性文字的文本框
    /// </summary>
    public class DescribeTextBox : TextBox
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// True while the box counts as empty. TextChanged recomputes it on every text change, so a
        /// value set anywhere else lasts only until the next change.
        /// </summary>
        private bool _isNull = true;  //值为假，文本框有值或号处于输入状
        private string _Describe = "默认描述";
        private Color _DescribeColor = SystemColors.InactiveCaption;
        private Color _UserColor = SystemColors.WindowText;


        /// <summary>
        /// 构造方法。
        /// </summary>
        public DescribeTextBox()
        {
            InitializeComponent();
            // The box starts in the placeholder colour, and Enter uses that colour to tell the
            // placeholder apart from user text.
            ForeColor = _DescribeColor;
            Enter += DescribeTextBox_Enter;
            Leave += DescribeTextBox_Leave;
            TextChanged += DescribeTextBox_TextChanged;
        }

        #region 处理释放
        /// <summary>  
        /// 清理所有正在使用的资源。  
        /// </summary>  
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>  
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }

        #endregion


        #region 属性复写

        /// <summary>
        /// 描述性文本的内容，设默认内容为"默认描述"
        /// </summary>
        [Category("New")]
        [Description("默认描述")]
        public string Describe
        {
            get
            {
                return _Describe;
            }

            set
            {
                _Describe = value;
                // The new placeholder is shown at once only while the box is empty. Setting Text
                // raises TextChanged, which keeps _isNull true because the text equals _Describe.
                if (_isNull)
                {
                    Text = _Describe;
                    ForeColor = _DescribeColor;
                }
            }
        }


        /// <summary>
        /// 描述文本的颜色
        /// </summary>
        [Category("New"), Description("默认描述使用的颜色")]
        public Color DescribeColor
        {
            get
            {
                return _DescribeColor;
            }

            set
            {
                _DescribeColor = value;
            }
        }

        /// <summary>
        /// 用户文本的颜色
        /// </summary>
        [Category("New"), Description("用户输入时使用的颜色")]
        public Color UserColor
        {
            get
            {
                return _UserColor;
            }

            set
            {
                _UserColor = value;
            }
        }


        public override string Text
        {
            get
            {
                // While the box is empty, Text reads as "" even though the box shows the
                // description.
                if (_isNull) return "";
                else return base.Text;
            }

            set
            {
                base.Text = value;
            }
        }
        #endregion


        #region 事件执行

        //获得焦点事件
        private void DescribeTextBox_Enter(object sender, EventArgs e)
        {
            if (ForeColor == _DescribeColor)
            {
                _isNull = false;  //设为输入态
                // Clearing the text raises TextChanged, which sets _isNull back to true and
                // applies the placeholder colour. The user colour on the next line must therefore
                // come after this one.
                base.Text = "";
                ForeColor = _UserColor;
            }
        }

        //失去焦点事件
        private void DescribeTextBox_Leave(object sender, EventArgs e)
        {
            // Only a truly empty box gets the placeholder back. Whitespace stays on screen but
            // still reads as empty through Text.
            if (String.IsNullOrEmpty(base.Text))
            {
                _isNull = true;  //设为描述态
                base.Text = _Describe;
                ForeColor = _DescribeColor;
            }
        }

        //内容改变事件
        private void DescribeTextBox_TextChanged(object sender, EventArgs e)
        {
            // Example: with Describe set to "Name", typing "Name" or "  " marks the box empty and
            // colours it as a placeholder, while "Nam" counts as user text.
            _isNull = String.IsNullOrWhiteSpace(base.Text) || base.Text.Equals(_Describe);
            if (_isNull)
                ForeColor = _DescribeColor;
            else
                ForeColor = _UserColor;
        }
        #endregion


    }
}

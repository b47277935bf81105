/*
 * Hooks a control's KeyDown and KeyUp events in the constructor. Only the key-up handler acts: it
 * shows a message box when the Ctrl key is released.
 */
using System.Windows.Forms;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 提示自定义键盘事件
    /// </summary>
    public class Ctrl
    {
        public Ctrl(Control control)
        {
            control.KeyDown += new KeyEventHandler(control_KeyDown);
            control.KeyUp += new KeyEventHandler(control_KeyUp);
            
        }

        void control_KeyUp(object sender, KeyEventArgs e)
        {
            // Key value 17 is the Ctrl key (Keys.ControlKey). The check runs on release, so
            // holding Ctrl shows nothing until it is let go.
            if (e.KeyValue == 17)
            {
                MessageBox.Show("ctrl!");
            }
        }

        void control_KeyDown(object sender, KeyEventArgs e)
        {
            
        }
    }
}

/*
 * Form with one link; clicking it passes the fixed key "CS.Box.DEFAULT" to the SearchWhat
 * callback, if a callback has been assigned.
 */
using System;
using System.Windows.Forms;

namespace Belvotra.IxveLin.MultiLanguage
{
    public partial class ChooseModular : Form
    {
        public ChooseModular()
        {
            InitializeComponent();
        }

        public Action<string> SearchWhat = null;

        private void lnkDefaultBox_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (SearchWhat!=null)SearchWhat("CS.Box.DEFAULT");
        }
    }
}

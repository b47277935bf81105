/*
 * A DescriptionAttribute whose argument is a resource key. Each read of Description looks that key
 * up in the assembly resources for the current UI culture, so the text follows the user's
 * language.
 */
using System;
using System.Text;
using System.Resources;
using System.ComponentModel;
using System.Globalization;

namespace Belvotra.PackMage.ControlLib
{
    /// <summary>  
    /// 重写DescriptionAttribute类  
    /// 主要是获取程序集资源信息。这些资源信息包含控件的描述信息与分类信息。（多国语言）  
    /// </summary>  
    internal class MyDescription : DescriptionAttribute
    {
        private String attribute;

        public MyDescription(String attribute)
        {
            this.attribute = attribute;
        }

        public override string Description
        {
            get { return Properties.Resources.ResourceManager.GetString(attribute, CultureInfo.CurrentUICulture); }
        }
    }
}

using System.ComponentModel.Design;
using System.Windows.Forms;
using Belvotra.PackMage.ControlLib;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.ExtendMethod;
namespace Belvotra.PackMage.MultiLanguage
{
    #region 添加语言文件
    public partial class LanguageConfig : Form
    {
    }
    #endregion
}

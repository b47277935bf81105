using System.Collections.Generic;
using System.Windows.Forms;
using Belvotra.PackMage.MultiLanguage.ServiceReference;

namespace Belvotra.PackMage.MultiLanguage
{
    public partial class LanguageConfig : Form
    {
        /// <summary>
        /// All rows of one language for the user (every modular), as Setting.Data holds them.
        /// </summary>
        public static List<Multi_Language_D> GetLanguageData(string userID, string languageName)
        {
            List<Multi_Language_D> data = null;
            Connect2WCF.RunSync(sc => data = sc.GetOneLanguageDs(userID, languageName, null, null));
            return data;
        }
    }
}

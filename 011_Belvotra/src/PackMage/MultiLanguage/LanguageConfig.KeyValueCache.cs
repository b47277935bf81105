using Belvotra.PackMage.MultiLanguage.ServiceReference;
using System.Windows.Forms;

namespace Belvotra.PackMage.MultiLanguage
{
    public partial class LanguageConfig : Form
    {
        private void UpdateKeyValueData(string key, string detail)
        {
            // A null cache means nothing is cached, so the pair is dropped.
            if (_cacheKeywordsData == null) return;
            // Only an exact key-and-detail pair is skipped; the same key with another detail adds
            // another entry.
            if (_cacheKeywordsData.Exists(x => x.Keywords == key && x.Detail == detail)) return;
            _cacheKeywordsData.Add(new F_Language_KeyValue() { Keywords = key, Detail = detail, Score = 1 });
        }
    }
}

/*
 * Wraps one BoxLibStruct in a public field that callers assign directly.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ServiceModel;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Resolution;

namespace Belvotra.PackMage.Client
{
    public class DataNBox
    {
        /// <summary>
        /// The constructor leaves this at its type's default.
        /// </summary>
        public BoxLibStruct Box;
        public DataNBox()
        {
        }
    }

}

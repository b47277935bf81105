using Belvotra.PackMage.Common;
using System.Drawing;
using System.IO;

namespace Belvotra.PackMage.Client
{
    /// <summary>The preview pictures of sent and received boxes, kept in the program's temp folder.</summary>
    static class BoxPreviewImageLoader
    {
        /// <summary>The stored preview of the box with this serial number, or null.</summary>
        public static byte[] Get(int serialNo)
        {
            string path = string.Format("{0}\\Temp\\MyTempPicBox\\{1}.png", EprConfig.PackMageDir, serialNo);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }
    }

    static class ParameterXmlFile
    {
        /// <summary>A picture from its file bytes; null for none.</summary>
        public static Image byteArrayToImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0) return null;
            using (var ms = new MemoryStream(bytes))
                return new Bitmap(Image.FromStream(ms));
        }
    }
}

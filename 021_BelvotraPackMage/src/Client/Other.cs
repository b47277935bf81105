using System.Diagnostics;

namespace Belvotra.PackMage.Client
{
    class Other
    {
        /// <summary>
        /// Open a specific URL using an external browser
        /// </summary>
        /// <param name="url">URL to open</param>
        public static void OpenUrl(string url)
        {
            try
            {
                // Relies on the shell opening the URL with the default handler.
                Process.Start(url);
            }
            catch
            {
                // If the shell call throws, the link is handed to Internet Explorer directly; an
                // exception from this call reaches the caller.
                Process.Start("iexplore.exe", url);
            }
        }
    }
}

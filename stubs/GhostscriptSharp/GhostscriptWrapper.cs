// Stand-in for the GhostscriptSharp library (not served): GhostscriptWrapper renders one page of a PDF or
// PostScript file to an image. Only the members the suite calls; the work is handed to the Ghostscript
// program (`gs`, Debian package ghostscript), which must be on the PATH.
using System;
using System.Diagnostics;
using System.IO;

namespace GhostscriptSharp
{
    public static class GhostscriptWrapper
    {
        /// <summary>The output device used by GeneratePageThumb.</summary>
        public static Settings.GhostscriptDevices OutputType { get; set; } = Settings.GhostscriptDevices.bmp256;

        /// <summary>
        /// Renders page <paramref name="page"/> of <paramref name="inputPath"/> at dpiX x dpiY into
        /// <paramref name="outputPath"/>; width and height, when not 0, fix the page size in pixels.
        /// </summary>
        public static void GeneratePageThumb(string inputPath, string outputPath, int page, int dpiX, int dpiY, int width, int height)
        {
            string args = string.Format("-dSAFER -dBATCH -dNOPAUSE -dQUIET -sDEVICE={0} -r{1}x{2} -dFirstPage={3} -dLastPage={3}",
                OutputType, dpiX, dpiY, page);
            if (width > 0 && height > 0)
                args += string.Format(" -g{0}x{1} -dPDFFitPage", width, height);
            args += string.Format(" -o \"{0}\" \"{1}\"", outputPath, inputPath);
            var psi = new ProcessStartInfo("gs", args) { UseShellExecute = false, CreateNoWindow = true, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0 || !File.Exists(outputPath))
                    throw new InvalidOperationException("gs failed (" + p.ExitCode + "): " + err);
            }
        }
    }
}

namespace GhostscriptSharp.Settings
{
    /// <summary>Ghostscript output devices, named as the -sDEVICE values.</summary>
    public enum GhostscriptDevices
    {
        bmp256,
        bmp16m,
        png16m,
        jpeg
    }
}

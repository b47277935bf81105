// Server.exe: the stand-in's box library files (see README.md). Boxes/<box id>.zwBox beside
// Server.exe holds the file of a box of data.xml (small ones made for the stand-in, in the box
// library's own format); they are served over HTTP at Prefix, where GetUpdateBoxes says they are.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace Belvotra.PackMage.Server
{
    public static class BoxFiles
    {
        public static readonly string Dir = Path.Combine(Path.GetDirectoryName(new Uri(typeof(BoxFiles).Assembly.CodeBase).LocalPath), "Boxes");

        /// <summary>The address the files are served at.</summary>
        public static string Prefix;

        /// <summary>Serves the files of Dir at prefix (on localhost), on a thread of its own.</summary>
        public static void Start(string prefix)
        {
            Prefix = prefix;
            var listener = new HttpListener();
            // The services' listener holds the port on every address (under Mono): this one shares it so.
            listener.Prefixes.Add(prefix.Replace("//localhost:", "//*:"));
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    var context = listener.GetContext();
                    // Only a file name is taken from the request: nothing outside Dir is served.
                    var file = Path.Combine(Dir, Path.GetFileName(Uri.UnescapeDataString(context.Request.Url.AbsolutePath)));
                    try
                    {
                        if (!File.Exists(file))
                            context.Response.StatusCode = 404;
                        else
                        {
                            var bytes = File.ReadAllBytes(file);
                            context.Response.ContentType = "application/octet-stream";
                            context.Response.ContentLength64 = bytes.Length;
                            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        }
                    }
                    finally { context.Response.Close(); }
                }
            }) { IsBackground = true }.Start();
        }
    }
}

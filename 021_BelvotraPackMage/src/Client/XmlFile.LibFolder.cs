using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// The folder tree of a box library: the library is a folder, its sub-folders are the kinds.
    /// </summary>
    public partial class XmlFile
    {
        static string _libDir = null;

        /// <summary>Chooses the library folder that the next calls read.</summary>
        public static void OpenLib(string libDir)
        {
            _libDir = libDir;
        }

        static IEnumerable<string> Folders()
        {
            if (string.IsNullOrEmpty(_libDir) || !Directory.Exists(_libDir)) return new string[0];
            return Directory.GetDirectories(_libDir, "*", SearchOption.AllDirectories)
                .Select(d => d.Substring(_libDir.Length).Trim('\\', '/'));
        }

        /// <summary>Each folder of the library and the folder above it ("" at the top).</summary>
        public static Dictionary<string, string> GetUpLayer()
        {
            return Folders().ToDictionary(f => f, f => Path.GetDirectoryName(f) ?? "");
        }

        /// <summary>Each folder of the library and the text shown for it.</summary>
        public static Dictionary<string, string> GetMessage()
        {
            return Folders().ToDictionary(f => f, f => Path.GetFileName(f));
        }

        /// <summary>
        /// Adds the folders under root's folder to root, and theirs below them; a root that is no
        /// folder of the library gets the top folders.
        /// </summary>
        public static void ReadFolder(TreeNode root, Dictionary<string, string> up, Dictionary<string, string> mess)
        {
            string key = root.Tag as string;
            string parent = key != null && up.ContainsKey(key) ? key : "";
            foreach (var folder in up.Where(t => t.Value == parent).Select(t => t.Key).OrderBy(t => t))
            {
                TreeNode node = new TreeNode(mess.ContainsKey(folder) ? mess[folder] : folder) { Tag = folder };
                root.Nodes.Add(node);
                ReadFolder(node, up, mess);
            }
        }
    }
}

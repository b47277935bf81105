/*
 * Reads and writes appSettings in the running executable's .config file, and exposes folder paths
 * under the directory that holds this assembly. PackMageDir is computed once and cached. Every
 * other path property builds on it and creates its folder when missing, so callers can use the
 * returned path at once; BoxImgDir checks only on its first read. Config reads return an empty
 * string and writes do nothing when anything throws, so failures are silent.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Configuration;

namespace Belvotra.PackMage.Common
{
    public class EprConfig
    {
        /// <summary>
        /// 取得某值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetConfig(string key)
        {
            // The config file is opened again on every call. A missing key and any exception both
            // yield "", so callers cannot tell an absent key from an empty value.
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath); 
                if (config.AppSettings.Settings[key] != null)
                    return config.AppSettings.Settings[key].Value;
            }
            catch { }
            return "";
        }

        /// <summary>
        /// 存入某值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetConfig(string key, string value)
        {
            try
            {
                // Updates an existing key or adds a new one, then writes the file. Any exception,
                // including one from Save, is swallowed, and the value is then not stored.
                Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                if (config.AppSettings.Settings[key] != null)
                    config.AppSettings.Settings[key].Value = value;
                else
                    config.AppSettings.Settings.Add(key, value);
                config.Save();
                return;
            }
            catch { }
        }

        private static string _PackMageDir = "";
        public static string PackMageDir
        {
            get
            {
                // Resolved once from the location of the executing assembly, which can differ from
                // Application.ExecutablePath used by the config methods.
                if (string.IsNullOrWhiteSpace(_PackMageDir))
                {
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    FileInfo fileInfo = new FileInfo(assembly.Location);
                    _PackMageDir = fileInfo.Directory.FullName;

                    // A trailing backslash, as returned for a drive root, is removed so the
                    // sub-paths below can append "\..." without doubling it.
                    if (_PackMageDir.EndsWith("\\"))
                        _PackMageDir = _PackMageDir.Remove(_PackMageDir.Length - 1);
                }

                return _PackMageDir;
            }
        }

        public static string AccreditDir
        {
            get
            {
                // Not cached: the check and creation run on every read, so a folder deleted while
                // running is recreated on the next access.
                string path = PackMageDir + @"\Content\Accredit";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string LanguageDir
        {
            get
            {
                string path = PackMageDir + @"\Content\Lang";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string CfgDir
        {
            get
            {
                string path = PackMageDir + @"\Content\Cfg";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string BoxLibDir
        {
            get
            {
                string path = PackMageDir + @"\Content\Lib";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string BoxMyLibDir
        {
            get
            {
                string path = PackMageDir + @"\Content\MyLib";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

        private static string _BoxImgDir = "";
        public static string BoxImgDir
        {
            get {
                // Unlike the neighbouring properties, this path is cached after the first read, so
                // the folder is checked and created only once per process.
                if (string.IsNullOrWhiteSpace(_BoxImgDir))
                {
                    string path = PackMageDir + @"\Content\Images";
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);

                    _BoxImgDir = path;
                }

                return _BoxImgDir;
            }
        }

        public static string TempDir
        {
            get
            {
                // Lies directly under PackMageDir rather than under Content, like ErrorDir.
                string path = PackMageDir + @"\TempDir";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string PackmageTempDir
        {
            get
            {
                // Uses only the drive letter (first character) of PackMageDir, so "D:\App" gives
                // "D:\PackmageTempDir".
                string tempPath = PackMageDir[0] + @":\PackmageTempDir";

                if (!Directory.Exists(tempPath))
                    Directory.CreateDirectory(tempPath);

                // Also ensures the TempDir under PackMageDir exists, although only the drive-level
                // path is returned.
                string path = PackMageDir + @"\TempDir";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                return tempPath;
            }
        }

        public static string TemplateDir
        {
            get
            {
                string path = PackMageDir + @"\Content\Template";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string MsgDir
        {
            get
            {
                string path = PackMageDir + @"\Content\Msg";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string ErrorDir
        {
            get
            {
                string path = PackMageDir + @"\Error";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string BoxOutputSettingDir
        {
            get
            {
                string path = PackMageDir + @"\Content\OutSetting";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

    }
}

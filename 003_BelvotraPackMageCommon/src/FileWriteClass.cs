/*
 * Appends text to files under configured directories with the gb2312 encoding: dated error logs, a
 * test-data file, a start-message file and per-box setting files. Error logging and box settings
 * go through WriteTxtFile, which opens in append mode and drops any exception. SaveBoxOutSetting
 * deletes the old file first so its append acts as a replace, and LoadBoxOutSetting reads the file
 * back through DescBsae64 with the same 7 but false.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;

namespace Belvotra.PackMage.Common
{
    public class FileWriteClass
    {

        public static void WriteTxtFile(string path, string data)
        {


            try
            {
                // Append mode creates the file when it is missing and writes after any existing
                // text.
                FileStream fs = new FileStream(path, FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("gb2312"));
                sw.Write(data);
                sw.Close();
                fs.Close();
            }
            catch
            {
            }
        }

        public static void WriteFile(string path, string data)
        {
            // Each entry starts with the local DateTime.Now and ends with a line break.
            WriteTxtFile(path, String.Format("{0} : {1} \r\n", DateTime.Now.ToString(), data));
        }

        public static void AddError(string data)
        {
            // The file name is the date of UTC shifted by eight hours, so all entries on that day
            // share one file.
            WriteFile(EprConfig.ErrorDir + "\\" + DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd") + ".txt", data);

        }

        public static void AddError(Exception ex, string data = "")
        {
            // Writes the caller's text, the stack trace and the message, each on its own line
            // after an arrow.
            AddError(String.Format("\r\n-->{0}\r\n  -->{1}\r\n  -->{2}\r\n", data, ex.StackTrace, ex.Message));
        }


        public static void RemoveError()
        {
            DateTime dt = DateTime.UtcNow.AddHours(8).AddDays(-7);
            // EnumerateFiles is outside the try, so a missing directory throws to the caller,
            // while a failure on one file only skips that file.
            IEnumerable<string> dirs = Directory.EnumerateFiles(EprConfig.ErrorDir);
            foreach (string dir in dirs)
            {
                try
                {
                    if (File.GetCreationTime(dir) < dt)
                        File.Delete(dir);
                }
                catch
                {
                }
            }
        }

        public static void AddData(string data, bool hasRN = true)
        {
            try
            {
                string path = EprConfig.ErrorDir + "\\TestData.txt";
                FileStream fs = new FileStream(path, FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("gb2312"));
                // With hasRN false no line break is added, so several calls can build one line.
                sw.Write(string.Format(hasRN ? "{0}\r\n" : "{0}", data));
                sw.Close();
                fs.Close();
            }
            catch
            {
            }
        }

        public static void PackmageStartMsg(string data)
        {
            try
            {
                string path = EprConfig.TempDir + "\\StartMsg.txt";
                // This file is only appended to, never created here.
                if (false == File.Exists(path))
                    return;
                FileStream fs = new FileStream(path, FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("gb2312"));
                sw.Write(string.Format("{0}\r\n", data));
                sw.Close();
                fs.Close();
            }
            catch
            {
            }
        }



        public static void SaveBoxOutSetting(string boxid, string orgstr)
        {
            string path = EprConfig.BoxOutputSettingDir + "\\" + boxid + ".data";
            // The delete is needed because WriteTxtFile appends; if it fails, the new text lands
            // after the old.
            try
            {
                if (File.Exists(path))
                    File.Delete(path);
            }
            catch
            {
            }
            WriteTxtFile(path, Common.UrlDescClass.DescBsae64(orgstr, 7, true));
        }


        public static string LoadBoxOutSetting(string boxid)
        {
            string path = EprConfig.BoxOutputSettingDir + "\\" + boxid + ".data";
            // A box with no saved file gives an empty string.
            if (false == System.IO.File.Exists(path))
                return "";
            using (StreamReader sr = new StreamReader(path, Encoding.GetEncoding("GB2312")))
            {
                return Common.UrlDescClass.DescBsae64(sr.ReadToEnd(), 7, false);
            }
        }
    }
}

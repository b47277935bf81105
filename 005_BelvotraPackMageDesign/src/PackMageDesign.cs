/*
 * Builds delegates that the form's load, place and upload paths invoke later with their own
 * inputs. The two pb readers turn raw bytes into text, optionally pass it through Decryption, and
 * apply an ownership check and a HasRight2LoadPb check before any parts reach the drawing. The
 * open reader replaces the design through InputData, while the place reader adds each part to the
 * current drawing. The zwBox reader goes through a temp file read by ReadNBox, and the uploader
 * sends text asynchronously, reporting whether the reply carried an error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using System.IO;
using Belvotra.PackMage.Common;
using System.Drawing;
using Belvotra.PackMage.Resolution;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.Chat;

namespace Belvotra.PackMage.Design
{
    public partial class PackMageDesign : Form
    {
        private Action CreateAngleLimitSetter(float tAngleMax)
        {
            // The limit is captured now but is only written to the fields when the returned action
            // runs, and checkMin is reset to zero at that point.
            return () =>
            {
                this.angleMax = tAngleMax;
                this.checkMin = 0f;
            };
        }

        private Func<byte[], bool> CreatePbOpenReader(string path, string finame)
        {
            return s =>
            {
                var sb = new StringBuilder();
                // Each byte becomes the char with the same code, so 0xE9 becomes U+00E9; bytes are
                // not decoded as UTF-8.
                foreach (byte i in s)
                {
                    sb.Append((char)i);
                }
                var content = sb.ToString();
                if (Decryption != null)
                {
                    content = Decryption.Invoke(content);
                }
                // Outside client-service mode, a pb flagged PbIsOnly opens only for the user whose
                // code matches PbUserId.
                if (!CacheChatData._IsClientService && PbBody.PbIsOnly && PbBody.PbUserId != XmlCommon.UserCode1)
                {
                    return false;
                }
                string boxName;
                PointF toOrg;
                var reader = new SLReadPB(content, this.picDesign.CenterP, out toOrg, out boxName);
                // The origin and zoom are applied before the right check below, so they stay
                // changed when that check returns false.
                this.picDesign._ToOrg = toOrg;
                this.picDesign.ResetZoom();
                if (!Connect2WCF.Connect2WCF.HasRight2LoadPb(boxName))
                {
                    return false;
                }
                Dictionary<int, Parts> parts = reader.PartsList();
                // InputData takes parts, surfaces, signs and extra faces together, loading them
                // into the design.
                this.InputData(parts, reader.SurfaceList(), reader.SignsList(), reader.ExfaceList);
                Connect2WCF.Connect2WCF.OperateLogDataIn(finame, "LoadinPdf", string.Format("CAD.pdf.pb.打开:{0}: {1}个线条", path, parts.Count));
                return true;
            };
        }

        private Func<byte[], bool> CreateZwBoxOpenReader(string path, string finame)
        {
            return s =>
            {
                // The same fixed path is reused and overwritten on every call.
                string tempFile = string.Concat(EprConfig.TempDir, "\\zwbox.zwBox");
                using (var fs = new FileStream(tempFile, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(s, 0, s.Length);
                    fs.Flush();
                }
                // Returning here leaves the temp file on disk because the delete step is skipped.
                if (this.ReadNBox == null)
                {
                    return false;
                }
                BoxLibStruct boxLib = this.ReadNBox.Invoke(tempFile);
                try
                {
                    if (File.Exists(tempFile))
                    {
                        File.Delete(tempFile);
                    }
                }
                catch
                {
                }
                // An empty or blank box number counts as a failed read.
                if (string.IsNullOrWhiteSpace(boxLib.NBox.BoxNo))
                {
                    return false;
                }
                this.InputBox(boxLib.NBox.BoxNo, CreateBoxLib.CreatePbContant(boxLib.NBox));
                Connect2WCF.Connect2WCF.OperateLogDataIn(finame, "LoadinPdf", string.Format("CAD.pdf.zwBox.打开: {0}", path));
                return true;
            };
        }

        private Func<byte[], bool> CreatePbPlaceReader(OpenFileDialog myOpenDialog, string finame)
        {
            return s =>
            {
                var sb = new StringBuilder();
                foreach (byte i in s)
                {
                    sb.Append((char)i);
                }
                var content = sb.ToString();
                if (Decryption != null)
                {
                    content = Decryption.Invoke(content);
                }
                if (!CacheChatData._IsClientService && PbBody.PbIsOnly && PbBody.PbUserId != XmlCommon.UserCode1)
                {
                    return false;
                }
                string boxName;
                PointF toOrg;
                var reader = new SLReadPB(content, this.picDesign.CenterP, out toOrg, out boxName);
                // Unlike the open reader, the zoom is not reset, so the current view is kept while
                // parts are placed.
                this.picDesign._ToOrg = toOrg;
                if (!Connect2WCF.Connect2WCF.HasRight2LoadPb(boxName))
                {
                    return false;
                }
                Dictionary<int, Parts> parts = reader.PartsList();
                foreach (KeyValuePair<int, Parts> w in parts)
                {
                    // Each part is added and selected in the current drawing, and existing content
                    // is kept.
                    this.picDesign.AddAndSelected(w.Value, 0d);
                }
                Connect2WCF.Connect2WCF.OperateLogDataIn(finame, "LoadinPdf", string.Format("CAD.pdf.pb.置入:{0}: {1}个线条", myOpenDialog.FileName, parts.Count));
                return true;
            };
        }

        private Action CreatePdfUploader(string finame, StringBuilder pdfsb)
        {
            // The builder is read only when the call runs, so its content at that moment is what
            // gets sent.
            return () => Connect2WCF.Connect2WCF.RunAsync(
                (sc2, ifError) =>
                {
                    // The error flag is true when the completed event reports an Error, and false
                    // on success.
                    sc2.ReceiveDsCompleted += (obj, ne) => ifError(ne.Error != null);
                },
                x => x.ReceiveDsAsync(Connect2WCF.Connect2WCF.User, finame, pdfsb.ToString()),
                2);
        }
    }
}

/*
 * Reads a PDF's page tree and any private application data attached to its page. It follows the
 * trailer's Root to the Pages object and then to a single object taken from Kids, and reads the
 * page size from that object's MediaBox. It then walks the page's PieceInfo entries and passes
 * each recognised entry's stream to the matching callback (OpenZwBox, OpenPb, OpenXml or
 * OpenImage) or to ReadAiData. When a case cannot be handled, a deferred ReadGeneralData call on
 * the page object is queued instead. The method returns whatever the last invoked callback
 * reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Belvotra.PackMage.FlateCompressZlib;


namespace Belvotra.PackMage.PdfReference.Read
{
    public partial class PdfReader
    {
        #region protected methods

        /// <summary>
        /// 读取文件数据
        /// </summary>
        /// <returns>成功：true；失败：false</returns>
        public Boolean ReadData(bool isForPackmage = false)
        {
            // Called first because every lookup below reads _tempTrailer and _dicXref.
            FillXref();

            #region 读取到目录
            string rootRef = _tempTrailer["Root"];
            // Root must be an indirect reference such as "3 0 R". The token from NextKeyword is
            // parsed as the object number, so that example opens _dicXref[3].
            if (!rootRef.EndsWith("R")) throw new Exception("No Root!");
            Dictionary<string, dynamic> pRootObj = ObjAnalyze(_dicXref[int.Parse(NextKeyword(rootRef, false))].Ps);
            if (!pRootObj.ContainsKey("Pages")) throw new Exception("No Pages!");
            string pagesNode = pRootObj["Pages"];
            
            Dictionary<string, dynamic> pPagesObj = ObjAnalyze(_dicXref[int.Parse(NextKeyword(pagesNode, false))].Ps);
            if (!pPagesObj.ContainsKey("Kids")) throw new Exception("No Kids!");
            string kidsNode = pPagesObj["Kids"];

            // Only one number is parsed from Kids, so MediaBox and PieceInfo always come from a
            // single page object.
            Dictionary<string, dynamic> pKidsObj = ObjAnalyze(_dicXref[int.Parse(NextKeyword(kidsNode, false))].Ps);
            if (!pKidsObj.ContainsKey("MediaBox")) throw new Exception("No MediaBox!");
            string mBoxNode = pKidsObj["MediaBox"];
            // The first and last characters (the brackets) are dropped before splitting. For "[0 0
            // 595 842]", s[2] is 595 and s[3] is 842. Fewer than four entries throws here.
            string[] s = mBoxNode.Substring(1, mBoxNode.Length - 2).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // The invariant culture makes "595.5" parse the same way on any system locale. The
            // upper-right corner is used directly as the size, without subtracting the lower-left
            // corner.
            _width = float.Parse(s[2], System.Globalization.CultureInfo.InvariantCulture);
            _height = float.Parse(s[3], System.Globalization.CultureInfo.InvariantCulture);
            #endregion

            #region 读取内置数据
            Boolean readSuccess = false;
            // Holds the fallback instead of running it at once, so it runs at most once after the
            // loop even if several entries queue it.
            Action act = null;
            if (pKidsObj.ContainsKey("PieceInfo"))
            {
                Dictionary<string, dynamic> pieceDic = ObjAnalyze(pKidsObj["PieceInfo"]);
                foreach (KeyValuePair<string, dynamic> kvp in pieceDic)
                {
                    switch (kvp.Key)
                    {
                        case "Illustrator":
                            // With isForPackmage set, Illustrator data is read generically instead
                            // of through ReadAiData, which does not change readSuccess.
                            if (isForPackmage) act = () => ReadGeneralData(pKidsObj);
                            else ReadAiData(ObjAnalyze(kvp.Value));
                            break;
                        case "AdobePhotoshop": break;
                        case "zwBox":
                            if (OpenZwBox == null) act = () => ReadGeneralData(pKidsObj);
                            else
                            {
                                Dictionary<string, dynamic> pDic = ObjAnalyze(kvp.Value);
                                if (pDic.ContainsKey("Private"))
                                {
                                    // This stream is taken with decodeStream and seeStream off
                                    // before it is handed to the callback.
                                    pDic = ObjAnalyze(pDic["Private"], decodeStream: false, seeStream: false);
                                    if (pDic.ContainsKey("Stream")) readSuccess = OpenZwBox(pDic["Stream"]);
                                    else act = () => ReadGeneralData(pKidsObj);
                                }
                                else act = () => ReadGeneralData(pKidsObj);
                            }
                            break;
                        case "zwPb":
                            if (OpenPb == null) act = () => ReadGeneralData(pKidsObj);
                            else
                            {
                                Dictionary<string, dynamic> pDic = ObjAnalyze(kvp.Value);
                                if (pDic.ContainsKey("Private"))
                                {
                                    pDic = ObjAnalyze(pDic["Private"], decodeStream: false, seeStream: false);
                                    if (pDic.ContainsKey("Stream")) readSuccess = OpenPb(pDic["Stream"]);
                                    else act = () => ReadGeneralData(pKidsObj);
                                }
                                else act = () => ReadGeneralData(pKidsObj);
                            }
                            break;
                        case "zwXml":
                            if (OpenXml == null) act = () => ReadGeneralData(pKidsObj);
                            else
                            {
                                Dictionary<string, dynamic> pDic = ObjAnalyze(kvp.Value);
                                if (pDic.ContainsKey("Private"))
                                {
                                    // Unlike zwBox and zwPb, this case uses the default ObjAnalyze
                                    // options and queues no fallback when Private or Stream is
                                    // missing.
                                    pDic = ObjAnalyze(pDic["Private"]);
                                    if (pDic.ContainsKey("Stream")) readSuccess = OpenXml(pDic["Stream"]);
                                }
                            }
                            break;
                        default:
                            // Any key not starting with "zwImage" is ignored, as are
                            // AdobePhotoshop entries.
                            if (!kvp.Key.StartsWith("zwImage"))
                            {
                                break;
                            }
                            if (OpenImage == null) break;
                            Dictionary<string, dynamic> pImgDic = ObjAnalyze(kvp.Value);
                            if (pImgDic.ContainsKey("Private"))
                            {
                                pImgDic = ObjAnalyze(pImgDic["Private"], decodeStream: false, seeStream: false);
                                // The id is the text after the first '.', so "zwImage.12" gives
                                // "12". With no '.', IndexOf returns -1 and the whole key is used.
                                string id = kvp.Key.Substring(kvp.Key.IndexOf('.') + 1);
                                if (pImgDic.ContainsKey("Stream")) readSuccess = OpenImage(id, pImgDic["Stream"]);
                            }
                            break;
                    }
                }
            }
            else act = () => ReadGeneralData(pKidsObj);

            // The fallback's result does not affect readSuccess.
            if (act != null) act();
            #endregion

            // Each callback overwrites readSuccess, so only the last one called decides the
            // result. If no callback ran, the result is false.
            return readSuccess;
        }

        #endregion

    }
}

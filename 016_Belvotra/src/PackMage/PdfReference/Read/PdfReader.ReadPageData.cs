/*
 * Reads a page's private data and its general data through the object table. ReadAiData follows
 * the Private reference to a dictionary and joins the streams of its numbered AIPDFPrivateData
 * entries into _aiStr. ReadGeneralData loads the page's font resources into the shared _font map.
 * It then splits the Contents stream into tokens and passes each one, with _height, to the
 * StepReadLineExp callback. Both methods resolve references by parsing the first keyword as a key
 * into _dicXref and passing that entry's Ps to ObjAnalyze.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing.Imaging;

namespace Belvotra.PackMage.PdfReference.Read
{
    public partial class PdfReader
    {
        private void ReadAiData(Dictionary<String, dynamic> nowObj)
        {
            if (!nowObj.ContainsKey("Private")) throw new Exception("No Private!");
            var privateRefer = (string)nowObj["Private"];
            var privateXref = _dicXref[Int32.Parse(NextKeyword(privateRefer))].Ps;
            nowObj = ObjAnalyze(privateXref, true, true);

            if (!nowObj.ContainsKey("NumBlock")) throw new Exception("No NumBlock!");
            int numBlock = Int32.Parse(NextKeyword(nowObj["NumBlock"]));
            string tempName = "";
            var ob = new Dictionary<string, dynamic>();
            var sb = new StringBuilder();
            // Blocks are numbered from 1 to NumBlock. A missing name stops the loop, and a block
            // without a Stream is skipped. For example, NumBlock 3 with only AIPDFPrivateData1
            // present yields just that block's stream.
            for (int i = 1; i <= numBlock; i++)
            {
                tempName = "AIPDFPrivateData" + i;
                if (!nowObj.ContainsKey(tempName)) break;
                privateRefer = nowObj[tempName];
                privateXref = _dicXref[Int32.Parse(NextKeyword(privateRefer))].Ps;
                ob = ObjAnalyze(privateXref, true, true);
                if (!ob.ContainsKey("Stream")) continue;
                sb.Append(ob["Stream"]);
            }
            _aiStr = sb.ToString();

            nowObj.Clear();
            ob.Clear();
            sb.Clear();
        }

        private void ReadGeneralData(Dictionary<String, dynamic> pageObj)
        {
            if (pageObj.ContainsKey("Resources"))
            {
                //<<字源>>
                Dictionary<string, dynamic> resource = ObjAnalyze(pageObj["Resources"]);
                if (resource.ContainsKey("XObject"))
                {
                    Dictionary<string, dynamic> XObject = ObjAnalyze(resource["XObject"]);
                }
                if (resource.ContainsKey("Font"))
                {
                    Dictionary<string, dynamic> font = ObjAnalyze(resource["Font"]);
                    // A font whose key is already in _font is replaced, so the most recently read
                    // page wins.
                    foreach (var item in font)
                    {
                        if (!_font.ContainsKey(item.Key))
                        {
                            _font.Add(item.Key, ReadFont(font[item.Key]));
                        }
                        else _font[item.Key] = ReadFont(font[item.Key]);
                    }
                }
            }
            // <<正文>>
            if (pageObj.ContainsKey("Contents"))
            {
                var references = (String)(pageObj["Contents"]);
                // Contents is taken as one reference string and resolved the same way as the
                // Private reference.
                var text = ObjAnalyze(_dicXref[Int32.Parse(NextKeyword(references))].Ps, true, true);
                if (!text.ContainsKey("Stream")) throw new Exception("No Kids!");
                var str = (String)text["Stream"];

                char temC = ' ';
                var sb = new StringBuilder();
                for (int i = 0; i < str.Length; i++)
                {
                    temC = str[i];
                    // Whitespace, NUL, brackets, angle brackets and parentheses end a token and
                    // are dropped. For example, "(Hi) Tj\n" emits "Hi" then "Tj".
                    if (temC == '\r' || temC == '\n' || temC == ' ' || temC == '\0' ||
                         temC == '[' || temC == ']' || temC == '<' || temC == '>' || temC == '(' || temC == ')')
                    {
                        // Consecutive delimiters produce no empty tokens.
                        if (sb.Length == 0) continue;
                        if (StepReadLineExp != null) StepReadLineExp(sb.ToString(), _height);
                        sb.Clear();
                        continue;
                    }
                    sb.Append(temC);
                }
            }
        }
    }
}

/*
 * Parses one PDF object at a byte offset in the shared reader stream _rf into a dictionary from
 * key to raw value text, then reads the object's stream data when a Length key is present. A
 * byte-by-byte state machine waits for '/' to start a key and collects the key until
 * IsEndOfRegular accepts a byte. It then picks a terminator closure for the value from the value's
 * first byte. Bracketed values share one depth counter. Some terminators step the stream back one
 * byte so the main loop reads the delimiter again.
 */
using Belvotra.PackMage.PdfReference.Code;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
namespace Belvotra.PackMage.PdfReference.Read
{
    public partial class PdfReader
    {
        /// <summary>
        /// 解析对象
        /// </summary>
        /// <param name="ps">对象在文件中的位置</param>
        /// <param name="decodeStream">是否解压缩内容</param>
        /// <param name="seeStream">是否以文本显示对象与其他文本流</param>
        /// <returns>对象</returns>
        public Dictionary<string, dynamic> ObjAnalyze(long ps, bool decodeStream = true, bool seeStream = true)
        {
            if (ps == 0) return new Dictionary<string, dynamic>();//对象为0，构造失败，返回空值
            // Skips 7 bytes past the given offset before looking for where the body starts.
            _rf.Seek(ps + 7, SeekOrigin.Begin);//定位起始点
            int a = FindSquareBrackets();//定位结束定位拼接
            int endnob = 62;//确定结束符
            string i = "";//临时变量
            bool isregular = false;//是否找到key
            bool isvalue = false;//value标记
            // When FindSquareBrackets returns -1 the body is a dictionary ending at '>'. Otherwise
            // it is an array ending at ']', stored whole under the single key 对象内容, with the
            // cursor stepped back so the '[' itself starts the value.
            if (a == -1)
            {
                endnob = 62;
                _rf.Seek(ps + 7, SeekOrigin.Begin);
                FindKeyword(new byte[] { 60, 60 });//如果不是数组正常定位
            }
            else
            {
                endnob = 93;
                _rf.Seek(-1, SeekOrigin.Current);//如果是数组则搜寻键值
                i = "对象内容";
                isregular = true;
                isvalue = false;
            }
            int ab = 0;//临时数据
            Dictionary<string, dynamic> obj = new Dictionary<string, dynamic>();//对象
            StringBuilder sb = new StringBuilder();//定位暂存
            int Numbers = 0;
            Func<int, bool> func = null;
            // Runs until ReadByte returns -1 at end of stream, or until the end marker is met
            // while searching for a key.
            while (!(ab < 0))
            {
                ab = _rf.ReadByte();//判断是否找到'/'标记，找到就进入key定位
                if (!isvalue && !isregular)//是否进入key定位
                {
                    if (ab == 47 /*/*/) isvalue = true;//如果找到第一个'/'则进入key定位
                    else if (ab == endnob) break;//如果找到结束标记则跳出
                }
                else if (isvalue && IsEndOfRegular(ab))//判断单字段结束
                {
                    // An empty key (a delimiter straight after '/') is taken as the name "".
                    i = sb.ToString();
                    // The byte that ended the key is not stepped back, so it never becomes the
                    // first byte of the value.
                    sb.Clear();
                    isregular = true;
                    isvalue = false;
                }
                else
                {
                    if (isregular)//搜索单个字段
                    {
                        if (func == null)
                        {
                            // The value's first byte chooses the terminator. A whitespace or '%'
                            // byte leaves func null and falls through to be appended, and Trim
                            // removes it when the value is stored.
                            switch (ab)//判断进入哪一个分支
                            {
                                case
                  47:
                                    func = c =>
                                    {
                                        // A name value ends at whitespace or any delimiter, and
                                        // the cursor steps back so the next key's '/' is found
                                        // again. The leading '/' is not kept because the continue
                                        // skips the append.
                                        switch (c)
                                        {
                                            case 0: case 9: case 10: case 12: case 13: case 32: case 37:
                                            case 40: case 41: case 47: case 60: case 62: case 91: case 93: case 123: case 125:
                                                _rf.Seek(-1, SeekOrigin.Current);
                                                return true;
                                        }
                                        return false;
                                    };
                                    continue;
                                case
                  60/*<*/:
                                    ++Numbers;
                                    // For "<<", the first '<' makes Numbers 1 and the next makes
                                    // 2. Each '>' lowers it, and the closing byte is appended when
                                    // it reaches 0. A hex string such as "<41>" closes at its
                                    // single '>'.
                                    func = c => { if (c == 60) ++Numbers; else if (c == 62) --Numbers; if (Numbers == 0) { sb.Append((char)c); return true; } return false; };
                                    break;
                                case
                  /*[*/
                    91:
                                    ++Numbers;
                                    // In array mode the outermost ']' is stepped back, so the main
                                    // loop reads it as the end marker and stops.
                                    func = c => { if (c == 91) ++Numbers; else if (c == 93) --Numbers; if (Numbers == 0) { sb.Append((char)c); if (endnob == 93) _rf.Seek(-1, SeekOrigin.Current); return true; } return false; };
                                    break;
                                case
                  40/*(*/:
                                    ++Numbers;
                                    bool esc = false;
                                    // A backslash makes the next byte skip the depth count, so
                                    // "\)" does not close the string. Both bytes are still
                                    // appended below.
                                    func = c => { if (esc) { esc = false; return false; } if (c == 92) { esc = true; return false; } if (c == 40) ++Numbers; else if (c == 41) --Numbers; if (Numbers == 0) { sb.Append((char)c); return true; } return false; };
                                    break;
                                case
                  /*{*/
                    123:
                                    ++Numbers;
                                    func = c => { if (c == 123) ++Numbers; else if (c == 125) --Numbers; if (Numbers == 0) { sb.Append((char)c); return true; } return false; };
                                    break;
                                default:
                                    // Numbers and references such as "12 0 R" are collected whole,
                                    // because space is not a terminator here. The value ends on
                                    // 'R', which is kept, or on a delimiter, which is stepped
                                    // back, so "/Length 42/Filter" gives "42".
                                    if (!CommonClass.IsSpace(ab) && ab != 37)
                                        func = c =>
                                        {
                                            if (c == 82) { sb.Append((char)c); return true; }
                                            switch (c)
                                            {
                                                case 0: case 9: case 10: case 12: case 13: case 37:
                                                case 40: case 41: case 47: case 60: case 62: case 91: case 93: case 123: case 125:
                                                    _rf.Seek(-1, SeekOrigin.Current);
                                                    return true;
                                            }
                                            return false;
                                        };
                                    break;
                            }
                        }
                        else
                        {
                            if (func(ab))
                            {
                                func = null;
                                // Dictionary.Add throws when a key repeats within the same object.
                                obj.Add(i, sb.ToString().Trim());//读取下一个
                                sb.Clear();
                                isregular = false;
                                continue;
                            }
                        }
                    }
                    else if (ab < 0)
                    {
                        continue;
                    }
                    // Appends key bytes while a key is read, and value bytes while a value is
                    // read.
                    sb.Append((char)ab);
                }
            }
            if (obj.ContainsKey("Length"))
            {
                // After the dictionary ends, the cursor moves on to the "stream" keyword.
                FindKeyword(new byte[] { 115, 116, 114, 101, 97, 109 });//定位到stream流
                long ps1 = _rf.Position;
                // The position after the keyword is saved and restored around GetLength, so the
                // read of the data starts there.
                int length = GetLength(obj["Length"]);//获取流长度
                _rf.Seek(ps1, SeekOrigin.Begin);
                // One byte after the keyword is consumed, and if it was CR one more is skipped, so
                // both "\r\n" and "\n" are passed over.
                if (13 == _rf.ReadByte()) _rf.Seek(1, SeekOrigin.Current);//看看有没有多余的空格
                long remaining = _rf.Length - _rf.Position;//文件剩余字节数
                // Clamps the length to the bytes left, so a Length of 500 with 300 bytes remaining
                // reads 300, and a negative Length reads none.
                if (length < 0) length = 0;
                else if (length > remaining) length = (int)Math.Max(0L, remaining);
                byte[] bb = new byte[length];//分配空间
                _rf.Read(bb, 0, length);//读取压缩流
                if (decodeStream)
                {
                    // A non-blank Filter sends the bytes to DecodeStream, with DecodeParms or ""
                    // when that key is absent.
                    if (obj.ContainsKey("Filter") && !string.IsNullOrWhiteSpace(obj["Filter"]))
                    {
                        obj.Add("Stream", DecodeStream(bb, NextKeyword(obj["Filter"], true), obj.ContainsKey("DecodeParms") ? obj["DecodeParms"] : "", seeStream));//调用解压缩
                    }
                    else
                    {
                        if (seeStream)
                        {
                            StringBuilder sb2 = new StringBuilder();
                            foreach (byte item in bb)
                            {
                                // When _isSee is set, zero bytes are dropped from the text view.
                                if (_isSee && item == 0)//格式化压缩流值
                                {
                                    continue;
                                }
                                sb2.Append((char)item);
                            }
                            obj.Add("Stream", sb2.ToString());
                        }
                        else obj.Add("Stream", bb);
                    }
                }
                else obj.Add("Stream", bb);
            }
            return obj;
        }
    }
}

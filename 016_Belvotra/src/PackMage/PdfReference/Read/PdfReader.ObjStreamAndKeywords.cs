/*
 * Reads PDF structures for PdfReader by pulling one object's dictionary out of an object stream
 * and resolving length values that may be indirect references. Several scanners read the shared
 * _rf stream, and each leaves it at a specific position, so the order of calls matters. GetLength,
 * for example, seeks through _dicXref, then calls FindKeyword, then NextKeyword. A separate group
 * splits a text argument into lines to tally node names, collect node name/value pairs and extract
 * the data block between BeginData and EndData markers.
 */
namespace Belvotra.PackMage.PdfReference.Read
{
	using System;
	
	using System.Text;
	
	using System.Collections.Generic;
	
	using System.IO;
	
	using System.Linq;
	
	using System.Linq.Expressions;
	
	using Belvotra.PackMage.PdfReference.Code;
	
	public partial class PdfReader
	{
		/// <summary>
		/// Gets the plain object result from the three-argument overload. If that result is an
		/// ObjStm with First and Stream, it parses and returns the dictionary of the idx-th object
		/// packed in the stream instead.
		/// </summary>
		public Dictionary<string, dynamic> ObjAnalyze(long ps, int idx)
		{
			var d = this.ObjAnalyze(ps, true, true);
			if (((d.ContainsKey("Type") && (d["Type"] == "ObjStm")) && (d.ContainsKey("First") && d.ContainsKey("Stream"))))
			{
				var f = int.Parse(d["First"]);
				var ss = ((string)(d["Stream"]));
				// The stream header is a run of integer pairs (object number, offset), tokenized
				// on the separators below.
				var c = ' ';
				var lst = new List<string>();
				var sb = new StringBuilder();
				int i = 0;
				while ((i < ss.Length))
				{
					c = ss[i];
					var isSeparator = false;
					switch (c)
					{
						case '\r':
						case '\n':
						case ' ':
						case '\0':
						case '[':
						case ']':
						case '/':
							isSeparator = true;
							break;
					}
					if (isSeparator)
					{
						if ((sb.Length > 0))
						{
							lst.Add(sb.ToString());
							sb.Clear();
							// Tokenizing stops once idx*2+2 tokens exist, so for idx 1 the list
							// holds four tokens and lst[3] is the second object's offset.
							if ((lst.Count >= ((idx * 2) + 2)))
							{
								break;
							}
						}
					}
					else
					{
						sb.Append(c);
					}
					i++;
				}
				
				// Offsets are relative to First. With First 20 and lst[3] "35", the text is cut at
				// 55. If the header has too few tokens, the list index throws.
				f += int.Parse(lst[((idx * 2) + 1)]);
				ss = ss.Substring(f);
				// vv means a key name is being read, and kk means the key is complete and its
				// value is pending.
				var dnd = new Dictionary<string, dynamic>();
				string key = "";
				bool kk = false;
				bool vv = false;
				int square_brackets_cnt = 0; // []的层级
				int less_than_greater_than_sign_cnt = 0; // << >>的层级
				int parentheses_cnt = 0; // ()的层级
				int curly_braces_cnt = 0; // {}的层级
				// Chosen from the first character of a value, it returns true once the value is
				// complete.
				Func<int, bool> trimFun = null;
				for (int i2 = 0; (i2 < ss.Length); i2++)
				{
					c = ss[i2];
					// Between entries, '/' starts a key and '>' ends the dictionary.
					if (!((vv || kk)))
					{
						if ((c == '/'))
						{
							vv = true;
						}
						else if ((c == '>'))
						{
							break;
						}
					}
					else
					{
						if ((vv
									&& ((c) == '\0'
									|| (c) == '\t'
									|| (c) == '\n'
									|| (c) == '\f'
									|| (c) == '\r'
									|| (c) == ' '
									|| (c) == '('
									|| (c) == ')'
									|| (c) == '<'
									|| (c) == '>'
									|| (c) == '['
									|| (c) == ']'
									|| (c) == '{'
									|| (c) == '}'
									|| (c) == '/'
									|| (c) == '%')))
						{
							// Stepping back makes the delimiter that ended the key be read again
							// as the value's first character.
							int tm_ix = i2 - 1;
							i2 = tm_ix;
							key = sb.ToString();
							sb.Clear();
							kk = true;
							vv = false;
						}
						else
						{
							if (kk)
							{
								if ((trimFun == null))
								{
									// A name value drops its '/' through continue and ends at the
									// next delimiter. i2-- pushes that delimiter back so it is
									// re-read as the next key's '/' or the closing '>'.
									if ((c == '/'))
									{
										trimFun = delegate(int ch)
										{
											if ((ch == '\0'
														|| (ch) == '\t'
														|| (ch) == '\n'
														|| (ch) == '\f'
														|| (ch) == '\r'
														|| (ch) == ' '
														|| (ch) == '('
														|| (ch) == ')'
														|| (ch) == '<'
														|| (ch) == '>'
														|| (ch) == '['
														|| (ch) == ']'
														|| (ch) == '{'
														|| (ch) == '}'
														|| (ch) == '/'
														|| (ch) == '%'))
											{
												i2--;
												return true;
											}
											return false;
										};
										continue;
									}
									else if ((c == '<'))
									{
										// The opening '<' is appended at the bottom of the loop.
										// For "<</A 1>>" the counter goes 1, 2, 1, 0, and the
										// value ends including the final '>'.
										less_than_greater_than_sign_cnt++;
										trimFun = delegate(int ch)
										{
											if ((ch == '<'))
											{
												less_than_greater_than_sign_cnt++;
											}
											else if ((ch == '>'))
											{
												less_than_greater_than_sign_cnt--;
											}
											if ((less_than_greater_than_sign_cnt == 0))
											{
												sb.Append(((char)(ch)));
												return true;
											}
											return false;
										};
									}
									else if ((c == '['))
									{
										// Arrays are counted the same way, so nested brackets stay
										// inside one value.
										square_brackets_cnt++;
										
										//	从'['开始匹配，直到']'结束，包含[
										trimFun = delegate(int ch)
										{
											if ((ch == '['))
											{
												square_brackets_cnt++;
											}
											else if ((ch == ']'))
											{
												square_brackets_cnt--;
											}
											
											if ((square_brackets_cnt == 0))
											{
												sb.Append(((char)(ch)));
												return true;
											}
											
											return false;
										};
									}
									else if ((c == '('))
									{
										// A backslash makes the next character skip counting, so
										// an escaped parenthesis neither opens nor closes the
										// string.
										parentheses_cnt++;
										var esc = false;
										trimFun = delegate(int ch)
										{
											if (esc) { esc = false; return false; }
											if (ch == '\\') { esc = true; return false; }
											if ((ch == '('))
											{
												parentheses_cnt++;
											}
											else if ((ch == ')'))
											{
												parentheses_cnt--;
											}
											if ((parentheses_cnt == 0))
											{
												sb.Append(((char)(ch)));
												return true;
											}
											return false;
										};
									}
									else if ((c == '{'))
									{
										curly_braces_cnt++;
										trimFun = delegate(int ch)
										{
											if ((ch == '{'))
											{
												curly_braces_cnt++;
											}
											else if ((ch == '}'))
											{
												curly_braces_cnt--;
											}
											if ((curly_braces_cnt == 0))
											{
												sb.Append(((char)(ch)));
												return true;
											}
											return false;
										};
									}
									else if (!((c) == '\0'
												|| (c) == '\t'
												|| (c) == '\n'
												|| (c) == '\f'
												|| (c) == '\r'
												|| (c) == ' '
												|| (c) == '%'))
									{
										trimFun = delegate(int ch)
										{
											// Space does not end this value, so "12 0 R" is
											// collected up to and including 'R'. "3/Next" ends at
											// '/', which is pushed back.
											if ((ch == 'R'))
											{
												sb.Append(((char)(ch)));
												return true;
											}
											if (((ch) == '\0'
														|| (ch) == '\t'
														|| (ch) == '\n'
														|| (ch) == '\f'
														|| (ch) == '\r'
														|| (ch) == '('
														|| (ch) == ')'
														|| (ch) == '<'
														|| (ch) == '>'
														|| (ch) == '['
														|| (ch) == ']'
														|| (ch) == '{'
														|| (ch) == '}'
														|| (ch) == '/'
														|| (ch) == '%'))
											{
												i2--;
												return true;
											}
											return false;
										};
									}
								}
								else if (trimFun(c))
								{
									// Dictionary.Add throws if the same key appears twice.
									trimFun = null;
									dnd.Add(key, sb.ToString().Trim());
									sb.Clear();
									kk = false;
									continue;
								}
							}
							sb.Append(c);
						}
					}
				}
				return dnd;
			}
			
			// Anything that is not an object stream is returned unchanged.
			return d;
		}
		
		/// <summary>
		/// A value ending in R is an indirect reference, read from the file at the referenced
		/// object's xref position. Anything else is parsed as a literal integer.
		/// </summary>
		private int GetLength(string dv)
		{
			if (dv.EndsWith("R"))
			{
				// The first token of "12 0 R" is 12, the xref key. Seeking moves the shared _rf
				// stream.
				this._rf.Seek((this._dicXref[int.Parse(this.NextKeyword(dv, false))].Ps + 4), SeekOrigin.Begin);
				this.FindKeyword(new byte[] {
							111,
							98,
							106});
				// Reads the first whitespace-delimited token after the byte sequence found above.
				return int.Parse(this.NextKeyword());
			}
			else
			{
				return int.Parse(dv);
			}
		}
		
		/// <summary>
		/// Each char becomes one byte; Convert.ToByte throws OverflowException for characters above
		/// 255.
		/// </summary>
		private List<byte> StrToByte(string strIn)
		{
			var bls = new List<byte>();
			for (var i = 0; (i < strIn.Length); i++)
				bls.Add(Convert.ToByte(strIn[i]));
			return bls;
		}
		
		/// <summary>
		/// Counts lines containing "xmlnode-nodename", keyed by each line's first NextKeyword
		/// token. It returns "key : count" lines sorted with the default string comparer.
		/// </summary>
		public string FindAiKeyWordName(string strAi)
		{
			var srd = new StringReader(strAi);
			var sb = new StringBuilder();
			var dic = new Dictionary<string, int>();
			var olStr = string.Empty;
			var strKey = string.Empty;
			while ((srd.Peek() != -1))
			{
				olStr = srd.ReadLine();
				if ((olStr.Contains("xmlnode-nodename")))
				{
					strKey = this.NextKeyword(olStr, false);
					if ((!string.IsNullOrWhiteSpace(strKey)))
					{
						if ((dic.ContainsKey(strKey)))
						{
							dic[strKey] = (dic[strKey] + 1);
						}
						else
						{
							dic.Add(strKey, 1);
						}
					}
				}
			}
			
			var lstK = dic.Keys.ToList();
			lstK.Sort();
			for (var i = 0; i < lstK.Count; i++)
			{
				sb.Append(lstK[i]);
				sb.Append(" : ");
				sb.Append(dic[lstK[i]]);
				sb.Append("\r\n");
			}
			
			srd.Close();
			srd.Dispose();
			return sb.ToString();
		}
		
		/// <summary>
		/// Pairs each "xmlnode-nodevalue" line's first token with the name token on the line right
		/// after it, then returns sorted "name : value" lines.
		/// </summary>
		public string FindAiKeyWordValue(string strAi)
		{
			var sR = new StringReader(strAi);
			var sB = new StringBuilder();
			var d = new Dictionary<string, string>();
			var strOk = String.Empty;
			var strOn = String.Empty;
			var strOv = String.Empty;
			while ((sR.Peek() != -1))
			{
				strOk = sR.ReadLine();
				if ((strOk.Contains("xmlnode-nodevalue")))
				{
					strOv = this.NextKeyword(strOk, false);
					// The following line is consumed here, so it is never itself tested as a value
					// line.
					strOk = sR.ReadLine();
					if (strOk != null && strOk.Contains("xmlnode-nodename"))
					{
						strOn = this.NextKeyword(strOk, false);
						// A blank name is skipped. For a repeated name, only a non-blank value
						// replaces the earlier one.
						if (!((string.IsNullOrWhiteSpace(strOn)
							|| d.ContainsKey(strOn))))
						{
							d.Add(strOn, strOv);
						}
						else
						{
							if ((d.ContainsKey(strOn)
										&& !string.IsNullOrWhiteSpace(strOv)))
							{
								d[strOn] = strOv;
							}
						}
					}
				}
			}
			
			var lstK = d.Keys.ToList();
			lstK.Sort();
			for (var i = 0; (i < lstK.Count); i++)
			{
				sB.Append(lstK[i]);
				sB.Append(" : ");
				sB.Append(d[lstK[i]]);
				sB.Append("\r\n");
			}
			
			sR.Close();
			sR.Dispose();
			return sB.ToString();
		}
		
		/// <summary>
		/// Joins, without line breaks, every line after the first line containing the BeginData
		/// marker up to, but not including, a line with "%%EndData". It returns empty if the marker
		/// never appears.
		/// </summary>
		public string FindAiImg(string strAi)
		{
			var sR = new StringReader(strAi);
			var sb = new StringBuilder();
			var isBegin = false;
			var ss = string.Empty;
			while ((sR.Peek() != -1))
			{
				ss = sR.ReadLine();
				if (isBegin)
				{
					if (ss.Contains("%%EndData"))
					{
						break;
					}
					else
					{
						sb.Append(ss);
					}
				}
				else
				{
					if (ss.Contains("%%BeginData: 9967 Hex Bytes"))
					{
						isBegin = true;
					}
				}
			}
			
			sR.Close();
			sR.Dispose();
			return sb.ToString();
		}
		
		/// <summary>
		/// Takes the same line range as FindAiImg, expands it through TenSix2Two and writes the
		/// bytes to aaa.bmp in the working directory, replacing any existing file.
		/// </summary>
		public void FindAiImg2(string strAi)
		{
			var sR = new StringReader(strAi);
			var bls = new List<byte>();
			var isBegin = false;
			var ss = string.Empty;
			while ((sR.Peek() != -1))
			{
				ss = sR.ReadLine();
				if (isBegin)
				{
					if (ss.Contains("%%EndData"))
					{
						break;
					}
					else
					{
						bls.AddRange(this.TenSix2Two(ss));
					}
				}
				else
				{
					if (ss.Contains("%%BeginData: 9967 Hex Bytes"))
					{
						isBegin = true;
					}
				}
			}
			
			sR.Close();
			sR.Dispose();
			using (var fl = new FileStream("aaa.bmp", FileMode.Create, FileAccess.Write))
			{
				fl.Write(bls.ToArray(), 0, bls.Count);
				fl.Flush();
				fl.Close();
			}
		}
		
		/// <summary>
		/// Each uppercase hex digit becomes four bytes holding 0 or 1, high bit first, so 'A' gives
		/// 1,0,1,0. Any character without a case adds nothing.
		/// </summary>
		private List<byte> TenSix2Two(string a)
		{
			var bls = new List<byte>();
			for (var i = 0; i < a.Length; i++)
			{
				if ((a[i] == '%' || a[i] == '\r' || a[i] == '\n' || a[i] == ' '))
				{
					continue;
				}
				switch (a[i])
				{
					case '0':
						bls.Add(0);
						bls.Add(0);
						bls.Add(0);
						bls.Add(0);
						break;
					case '1':
						bls.Add(0);
						bls.Add(0);
						bls.Add(0);
						bls.Add(1);
						break;
					case '2':
						bls.Add(0);
						bls.Add(0);
						bls.Add(1);
						bls.Add(0);
						break;
					case '3':
						bls.Add(0);
						bls.Add(0);
						bls.Add(1);
						bls.Add(1);
						break;
					case '4':
						bls.Add(0);
						bls.Add(1);
						bls.Add(0);
						bls.Add(0);
						break;
					case '5':
						bls.Add(0);
						bls.Add(1);
						bls.Add(0);
						bls.Add(1);
						break;
					case '6':
						bls.Add(0);
						bls.Add(1);
						bls.Add(1);
						bls.Add(0);
						break;
					case '7':
						bls.Add(0);
						bls.Add(1);
						bls.Add(1);
						bls.Add(1);
						break;
					case '8':
						bls.Add(1);
						bls.Add(0);
						bls.Add(0);
						bls.Add(0);
						break;
					case '9':
						bls.Add(1);
						bls.Add(0);
						bls.Add(0);
						bls.Add(1);
						break;
					case 'A':
						bls.Add(1);
						bls.Add(0);
						bls.Add(1);
						bls.Add(0);
						break;
					case 'B':
						bls.Add(1);
						bls.Add(0);
						bls.Add(1);
						bls.Add(1);
						break;
					case 'C':
						bls.Add(1);
						bls.Add(1);
						bls.Add(0);
						bls.Add(0);
						break;
					case 'D':
						bls.Add(1);
						bls.Add(1);
						bls.Add(0);
						bls.Add(1);
						break;
					case 'E':
						bls.Add(1);
						bls.Add(1);
						bls.Add(1);
						bls.Add(0);
						break;
					case 'F':
						bls.Add(1);
						bls.Add(1);
						bls.Add(1);
						bls.Add(1);
						break;
				}
			}
			
			return bls;
		}
		
		private void EditAi(string strAi)
		{
			var srd = new StringReader(strAi);
			var sb = new StringBuilder();
			
			var lstP = new List<string>();
			var olStr = string.Empty;
			var strKey = string.Empty;
			while ((srd.Peek() != -1))
			{
				olStr = srd.ReadLine();
				sb.Append(olStr);
				if ((olStr.Contains("Begin")))
				{
					strKey = this.FindNextwordAfterKeyword(olStr, (new char[] {
										'B',
										'e',
										'g',
										'i',
										'n'}));
					if ((!string.IsNullOrWhiteSpace(strKey)))
						lstP.Add(strKey);
					break;
				}
				if ((olStr.Contains("End")))
				{
					if ((lstP.Count > 0))
					{
						if ((olStr.Contains(lstP[(lstP.Count - 1)])))
						{
						}
					}
					else
					{
					}
				}
			}
			
			srd.Close();
			srd.Dispose();
		}
		
		/// <summary>
		/// The caller must have just read c from _rf. On a delimiter or whitespace, the stream
		/// steps back one byte so the next read returns c again.
		/// </summary>
		private bool IsEndOfRegular(int c)
		{
			if ((((false
							|| c == '\0'
							|| c == '\t'
							|| c == '\n'
							|| c == '\f'
							|| c == '\r'
							|| c == ' '
							|| c == '('
							|| c == ')'
							|| c == '<'
							|| c == '>'
							|| c == '['
							|| c == ']'
							|| c == '{'
							|| c == '}'
							|| c == '/'
							|| c == '%'))))
			{
				this._rf.Seek(-1, SeekOrigin.Current);
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// Compares only the first length bytes, and throws if either array is shorter.
		/// </summary>
		private bool IsByteEqual(byte[] b1, byte[] b2, int length)
		{
			for (var i = 0; (i < length); i++)
				if (b1[i] != b2[i]) return false;
			return true;
		}
		
		/// <summary>
		/// Skips leading bytes for which CommonClass.IsSpace is true. It returns the next token as
		/// chars, consuming the byte that ends it, or "" at end of stream with nothing read.
		/// </summary>
		private string NextKeyword()
		{
			var c = 0;
			var sb = new StringBuilder();
			while ((c >= 0))
			{
				c = this._rf.ReadByte();
				if (CommonClass.IsSpace(c)
							|| (c < 0))
				{
					if ((sb.Length != 0))
						return sb.ToString();
				}
				else
				{
					sb.Append(((char)(c)));
				}
			}
			
			return "";
		}
		
		/// <summary>
		/// Uses the ref overload and discards its end index.
		/// </summary>
		private string NextKeyword(string olStr, bool returnAll = false)
		{
			var tmIdx = 0;
			return this.NextKeyword(olStr, ref tmIdx, returnAll);
		}
		
		///<summary>
		///查找下一个关键字，'/'做为关键字分割符号
		///</summary>
		private string NextKeyword(string olStr, ref int idx, bool returnAll = false)
		{
			// Splits on the listed separators; the incoming idx value is never read. Without
			// returnAll it returns the first token and sets idx just past its terminator. With
			// returnAll, "a b/c" gives "a/b/c", and "/Type /Page\n" gives "Type/Page/".
			var c = ' ';
			var sb = new StringBuilder();
			var sb2 = new StringBuilder();
			for (var i = 0; (i < olStr.Length); i++)
			{
				c = olStr[i];
				switch (c)
				{
					case '\r':
					case '\n':
					case ' ':
					case '\0':
					case '[':
					case ']':
					case '<':
					case '>':
					case '(':
					case ')':
					case '/':
						if ((sb2.Length > 0))
						{
							if ((!returnAll))
							{
								idx = i + 1;
								return sb2.ToString();
							}
							else
							{
								sb.Append(sb2.ToString());
								sb2.Clear();
								sb.Append('/');
							}
						}
						break;
					default:
						sb2.Append(c);
						break;
				}
			}
			
			if ((sb2.Length != 0))
				sb.Append(sb2.ToString());
			// Reaching here means the last token ran to the end of the text, or returnAll was set.
			idx = olStr.Length;
			return sb.ToString();
		}
		
		/// <summary>
		/// Reads _rf until the byte sequence tg matches and leaves the stream just past it. It
		/// returns the match's start, counted from the starting position, or -1 at end of stream.
		/// </summary>
		private int FindKeyword(byte[] tg)
		{
			var tgIx = 0;
			int c = 0;
			int offset = 0;
			while ((c >= 0))
			{
				c = this._rf.ReadByte();
				offset++;
				if ((c == tg[tgIx]))
				{
					tgIx++;
					if (tgIx >= tg.Length)
					{
						return (offset - tg.Length);
					}
				}
				else
				{
					tgIx = 0;
				}
			}
			
			return -1;
		}
		
		/// <summary>
		/// Reads at most five bytes looking for 0x5b. It returns the count of bytes before it, or
		/// -1, and the stream stays advanced either way.
		/// </summary>
		private int FindSquareBrackets()
		{
			var sb = 0x5b;
			var cur = 0;
			var offset = 0;
			while (((cur >= 0)
						&& (offset < 5)))
			{
				cur = this._rf.ReadByte();
				offset++;
				if ((cur == sb))
				{
					return (offset - 1);
				}
			}
			
			return -1;
		}
		
		/// <summary>
		/// 查找指定关键字前最近的一个对象
		/// </summary>
		private int FindStrBeforeKeyword(byte[] tg, out string str)
		{
			// str receives the last whitespace-delimited token before tg, and the return value is
			// that token's start from the starting position. For " x ab key" with tg "key", str is
			// "ab" and the result is 3; -1 means end of stream.
			var tgIx = 0;
			int c = 0;
			int offset = 0;
			var bt = 0;
			var offset2 = 0;
			
			str = "";
			var str2 = "";
			var sb = new StringBuilder();
			var sb2 = new StringBuilder();
			while ((c >= 0))
			{
				c = this._rf.ReadByte();
				offset++;
				offset2++;
				bt++;
				if ((c == tg[tgIx]))
				{
					tgIx++;
					if (tgIx >= tg.Length)
					{
						return (offset - offset2);
					}
				}
				else
				{
					if (tgIx > 0)
					{
						// A broken partial match restores the current token from sb2, so its
						// matched bytes are kept. offset2 = bt points back to str2's start; in "ab
						// kx key", str becomes "kx" at 3.
						str = (string.IsNullOrWhiteSpace(str2) ? str : str2);
						offset2 = bt;
						sb.Clear();
						sb.Append(sb2.ToString());
					}
					
					tgIx = 0;
					if ((CommonClass.IsSpace(c) || c < 0))
					{
						if ((sb.Length != 0))
						{
							str = (sb.ToString());
							// offset2 counts bytes from this token's first byte through the space
							// after it. Later reads add to it, so offset - offset2 is the token's
							// start.
							offset2 = str.Length + 1;
						}
						
						sb.Clear();
					}
					else
					{
						sb.Append(((char)(c)));
					}
				}
				
				if ((CommonClass.IsSpace(c) || (c < 0)))
				{
					if ((sb2.Length > 0))
					{
						str2 = sb2.ToString();
						// bt follows offset2 in the same way for the last token of sb2, which
						// includes bytes that matched tg.
						bt = (str2.Length + 1);
					}
					sb2.Clear();
				}
				else
				{
					sb2.Append(((char)(c)));
				}
			}
			
			return -1;
		}
	}
}

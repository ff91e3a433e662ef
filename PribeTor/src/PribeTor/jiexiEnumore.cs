/*
 * Parses resume text into a jiexiPersume record. `test` first rewrites colons, line breaks, pipes,
 * tabs and double spaces into '^' separators. It then splits the text into segments and fills each
 * field through keyword helpers that share no state: `baohanvar`, `location2full`, `EXfull`,
 * `twopossi`, `phonevar` and `emailvar`. The work-experience section found by `EXfull` goes on to
 * `workEX`, which splits it into date-led entries and returns them as a DataTable. `findend` and
 * `findstr` both locate the nearest separator after a position and serve the extraction methods.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace PribeTor
{
     /// <summary>
     /// All members are static and work only on the strings passed in, so the helpers can be called
     /// in any order and share nothing between calls.
     /// </summary>
     public class jiexiEnumore
     {
          #region 获得关键词
          /// <summary>
          /// 获得关键词
          /// </summary>
          /// <param name="arr"></param>
          /// <param name="bfulltext"></param>
          /// <returns></returns>
          public static string baohanvar(string[] arr, string bfulltext)
          {
               // Returns the first element of arr, in arr's own order rather than text order, that
               // occurs anywhere in bfulltext. For example, arr {"男","女"} against text holding
               // both returns "男". It returns an empty string when nothing matches, so the order
               // of keywords in arr decides ties.
               int b = -1;
               string _shuzu0 = "";
               for (int i = 0; i < arr.Length; i++)
               {
                    b = bfulltext.IndexOf(arr[i]);
                    if (b != -1)
                    {
                         _shuzu0 = arr[i];
                         return _shuzu0;
                    }
               }
               return _shuzu0;
          }
          /// <summary>
          /// 获得关键词
          /// </summary>
          /// <param name="arr"></param>
          /// <param name="bfulltext"></param>
          /// <returns></returns>
          public static string baohanvar3(string[] arr, string bfulltext)
          {
               // Same scan as `baohanvar`, but it returns the whole of bfulltext once any keyword
               // is found, and an empty string otherwise; `workEX` relies on this to take a
               // complete segment as a job title.
               int b = -1;
               string _shuzu0 = "";
               for (int i = 0; i < arr.Length; i++)
               {
                    b = bfulltext.IndexOf(arr[i]);
                    if (b != -1)
                    {
                         _shuzu0 = bfulltext;
                         return _shuzu0;
                    }
               }
               return _shuzu0;
          }
          /// <summary>
          /// 获得关键词
          /// </summary>
          /// <param name="Ivar"></param>
          /// <param name="textvar"></param>
          /// <returns></returns>
          public static string baohanvar2(string[] Ivar, string[] textvar)
          {
               // The outer loop runs over the segments, so the earliest segment in text order that
               // contains any keyword wins, returned whole. Unlike `baohanvar`, the result is null
               // when nothing matches.
               string b = "";
               for (int j = 0; j < textvar.Length; j++)
               {
                    int a = -1;
                    for (int i = 0; i < Ivar.Length; i++)
                    {
                         a = textvar[j].IndexOf(Ivar[i]);
                         if (a != -1)
                         {
                              b = textvar[j];
                              return b;
                         }
                    }

               }

               return null;
          }
          /// <summary>
          /// 获得电话
          /// </summary>
          /// <param name="bfulltextvar">所有字符串组合</param>
          /// <returns>电话</returns>
          public static string phonevar(string[] bfulltextvar)
          {
               // The length check runs before spaces are removed. After stripping, the pattern
               // needs exactly 11 digits, starting with 1 and then one of 3, 4, 5, 7 or 8. For
               // example, "138 1234 5678" (13 characters) becomes "13812345678" and is returned
               // without spaces. The result is null when no segment qualifies.
               for (int i = 0; i < bfulltextvar.Length; i++)
               {
                    if (bfulltextvar[i].Length >= 11)
                    {
                         string temp = bfulltextvar[i];
                         temp = temp.Replace(" ", "");
                         Regex phoneReg = new Regex(@"^1[34578][0123456789]\d{8}$");
                         if (phoneReg.IsMatch(temp))
                         {
                              return temp;

                         }
                    }
               }
               return null;
          }

          /// <summary>
          /// 获得电子邮件
          /// </summary>
          /// <param name="bfulltextvar">所有字符串组合</param>
          /// <returns>电子邮件</returns>
          public static string emailvar(string[] bfulltextvar)
          {
               // Each segment has its spaces removed and must then match the anchored address
               // pattern as a whole. A segment that holds other words besides an address therefore
               // fails, which is why `test` retries with space-split tokens.
               for (int i = 0; i < bfulltextvar.Length; i++)
               {
                    {
                         string temp = bfulltextvar[i];
                         temp = temp.Replace(" ", "");
                         Regex emailReg = new Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
                         if (emailReg.IsMatch(temp))
                         {
                              return temp;
                         }
                    }
               }
               return null;
          }

          public static int findend(int Istart, string[] Iarry, string ffulltext)
          {

               // Starts at the text length, so that length comes back when no marker occurs at or
               // after Istart; callers treat that as "no end marker". Otherwise the smallest
               // position over all markers is kept. For example, markers {"^"," "} on "ab cd^e"
               // from 0 give 2.
               int findEnd = ffulltext.Length;
               for (int k = 0; k < Iarry.Length; k++)
               {
                    string tipe = Iarry[k];
                    int findPos = ffulltext.IndexOf(tipe, Istart);
                    if ((findPos < findEnd) && (findPos != -1))
                    {
                         findEnd = findPos;
                    }
               }
               return findEnd;
          }
          #endregion


          /// <summary>
          /// 2种可能的提取
          /// </summary>
          /// <param name="Ifront">第一种可能前驱词</param>
          /// <param name="Imiddle">第二种可能的词汇</param>
          /// <param name="ffulltext">全文</param>
          /// <param name="fulltextvar">全文划分分词</param>
          /// <param name="Iend">分隔词</param>
          /// <returns>String</returns>
          public static string twopossi(string[] Ifront, string[] Imiddle, string ffulltext, string[] fulltextvar, string[] Iend)
          {

               // `location2full` signals "not found" with a single space, not null or empty. Only
               // then does the fallback run, returning the first segment that contains any Imiddle
               // keyword, or null.
               string _shuzu0 = location2full(Ifront, ffulltext, Iend);
               if (_shuzu0 == " ")
               {
                    _shuzu0 = baohanvar2(Imiddle, fulltextvar);
                    return _shuzu0;
               }
               else
               {
                    return _shuzu0;
               }
          }



          /// <summary>
          /// 2种可能的提取
          /// </summary>
          /// <param name="named">第一种可能前驱词</param>
          /// <param name="text">全文</param>
          /// <param name="textvar">全文划分分词</param>
          /// <returns>String</returns>


          public static string twopossiName(string[] named,string text, string[] textvar)
          {
               string _shuzu0 = " ";
              
              
               if (_shuzu0 == " " )
               { 
                    // Takes at most the first 95 segments. It returns the first one made only of
                    // characters in the 一–龥 range and exactly 2 or 3 characters long, or a single
                    // space when none is.
                    for (int i = 0; i < 95 && i < textvar.Length; i++)
                    {
                         Regex Chineseregex = new Regex("^[一-龥]+$");
                         Regex englishReg = new Regex(@"^[A-Za-z]+$");
                         Regex digit2 = new Regex(@"^[0-9]*$");
                         if (Chineseregex.IsMatch(textvar[i]))
                         {
                              if (textvar[i].Length == 3 || textvar[i].Length == 2)
                              {
                                   _shuzu0 = textvar[i];
                                   return _shuzu0;
                              }
                         }
                    }

                    return _shuzu0;
               }
               return _shuzu0;


          }
          /// <summary>
          /// 在后面的字符中尝试提取文字
          /// </summary>
          /// <param name="location"></param>
          /// <param name="bfulltextvar"></param>
          /// <param name="endtipe"></param>
          /// <returns></returns>
          public static string EXfull(string[] location, string bfulltextvar, string[] endtipe)
          {
               // Labels are tried in array order, and the first label found anywhere decides the
               // result. A single space comes back when no label occurs.
               string _shuzu0 = " ";
               int findEnd = -1;
               for (int i = 0; i < location.Length; i++)
               {
                    int findPos = bfulltextvar.IndexOf(location[i]);
                    // With no end markers, the rest of the text is returned from the first label
                    // found.
                    if (findPos != -1 && endtipe == null)
                    {
                         // The + 1 skips the one character right after the label, typically the
                         // '^' separator. Everything after it, to the end of the text, is
                         // returned.
                         _shuzu0 = bfulltextvar.Substring(findPos + location[i].Length + 1);
                         return _shuzu0;
                    }
                    if ((findPos != -1) && (endtipe != null))
                    {
                         // The end search starts one character past the label's start, so an end
                         // marker equal to the label at that same spot is not taken as the end.
                         // For example, in "工作经历^ A公司^ 教育经历" with end marker "教育经历", findEnd is 11
                         // and mstart is 5, giving " A公司^ ".
                         findEnd = findend(findPos + 1, endtipe, bfulltextvar);
                         // Clamped so a label at the very end of the text yields a start equal to
                         // the text length rather than past it.
                         int mstart = Math.Min(findPos + location[i].Length + 1, bfulltextvar.Length);
                         _shuzu0 = bfulltextvar.Substring(mstart, findEnd - mstart);
                         return _shuzu0;
                    }
               }
               return _shuzu0;
          }

          #region 获得全文
          public static string location2full(string[] location, string bfulltextvar, string[] endtipe)
          {
               string _shuzu0 = " ";
               int findEnd = 0;
               for (int i = 0; i < location.Length; i++)
               {
                    // Only the first occurrence of each label is used. If no letter or digit
                    // follows it, the next label in the array is tried.
                    int findPos = bfulltextvar.IndexOf(location[i]);
                    if ((findPos != -1))
                    {
                         // Walks forward from just after the label, skipping separators, spaces
                         // and punctuation. The value starts at the first CJK, ASCII letter or
                         // digit character, j.
                         for (int j = findPos + location[i].Length; j < bfulltextvar.Length; j++)
                         {
                              Regex Chineseregex = new Regex("^[一-龥]+$");
                              Regex englishReg = new Regex(@"^[A-Za-z]+$");
                              Regex digit2 = new Regex(@"^[0-9]*$");
                              String tempCount = bfulltextvar[j].ToString();
                              // Each test is applied to a single character, so `digit2` here
                              // simply accepts one digit.
                              if ((Chineseregex.IsMatch(tempCount) || englishReg.IsMatch(tempCount) || digit2.IsMatch(tempCount)))
                              {
                                   _shuzu0 = bfulltextvar[j] + _shuzu0;
                                   if (endtipe != null)
                                   {
                                        // When an end marker follows, the value runs from j up to
                                        // it and may contain spaces. For example, "Location^ 上海
                                        // 浦东^ …" with marker "^" gives j=10 and findEnd=15, so "上海
                                        // 浦东" is returned.
                                        findEnd = findend(j + 1, endtipe, bfulltextvar);
                                        // findend returns the text length when no end marker
                                        // follows; the value then ends at the first whitespace.
                                        if (findEnd == bfulltextvar.Length)
                                        {
                                             endtipe = new string[] { " ", "\r", "\n" };
                                             findEnd = findend(j + 1, endtipe, bfulltextvar);
                                             _shuzu0 = bfulltextvar.Substring(j, findEnd - j);
                                             return _shuzu0;
                                        }
                                        else
                                        {
                                             _shuzu0 = bfulltextvar.Substring(j, findEnd - j);
                                             return _shuzu0;
                                        }
                                   }
                                   else
                                   {
                                        // With no end markers supplied (for example, `hukou` in
                                        // `test`), the value stops at the next space, CR or LF, or
                                        // at the end of the text.
                                        endtipe = new string[] { " ", "\r", "\n" };
                                        findEnd = findend(j + 1, endtipe, bfulltextvar);
                                        _shuzu0 = bfulltextvar.Substring(j, findEnd - j);
                                        return _shuzu0;
                                   }

                              }
                         }
                    }
               }

               return _shuzu0;
          }
          #endregion

          #region WorkExperince

          /// <summary>
          /// 取单行中首个文字片段
          /// </summary>
          /// <param name="text">文本</param>
          /// <param name="fenge">有效字符集合</param>
          /// <returns></returns>
          public static Point Netchar(string text, string[] fenge)
          {
               // Scans for the first CJK character other than 至 or 今, or the first ASCII letter.
               // It then returns the text from there to the nearest separator in fenge. The
               // returned Point holds that text, its start index and the separator's index;
               // Point("",0,0) means nothing was found.
               Point myData = new Point("", 0, 0);
               for (int i = 0; i < text.Length; i++)
               {
                    Regex Chineseregex = new Regex("^[一-龥]+$");
                    Regex englishReg = new Regex(@"^[A-Za-z]+$");
                    if ((   Chineseregex.IsMatch(text.Substring(i, 1)) && text.Substring(i, 1) != "至" && text.Substring(i, 1) != "今") || (englishReg.IsMatch(text.Substring(i, 1))))
                    {
                         // `findstr` returns {0,0} when no separator follows. The later check that
                         // the separator lies after i then fails, and the scan moves on to the
                         // next character.
                         int[] mainstart=findstr(i, text.Length, text, fenge);

                              if ((i < text.Length) && (i + mainstart[0] - i < text.Length) && (mainstart[0] - i > 0))
                              {
                                   myData.shuzu0 = text.Substring(i, mainstart[0] - i);
                                   myData.shuzu1 = i;
                                   myData.shuzu2 = mainstart[0];
                                   return myData;
                              }
                    }


               }
               return myData;
          }

          public static bool panduan(string leixing,string text)
          {
               // True when leixing occurs anywhere in text.
               if (text.IndexOf(leixing)>-1)
               {
                   return true;
	               }
               return false;

        }

          public static bool IsNum(string Str)
          {
               bool result = false;
               // Needs one or more digits: the first must be ASCII 0–9, and the rest may be any
               // decimal digit that `\d` accepts.
               string str1 = "^[0-9]\\d*$";
               if (System.Text.RegularExpressions.Regex.IsMatch(Str, str1))
               {
                    result = true;
               }
               else
               {
                    result = false;
               }
               return result;
          }

          #region Point类

          /// <summary>
          /// Holds one extracted piece of text and two positions. In `Netchar` and `NETworkEX`,
          /// shuzu0 is the text, shuzu1 its start index in the source, and shuzu2 the index of the
          /// separator that ends it.
          /// </summary>
          public class Point
          {
               public string shuzu0;
               public int shuzu1;
               public int shuzu2;

               // Constructor
               public Point(string shuzu0, int shuzu1, int shuzu2)
               {
                    this.shuzu0 = shuzu0;
                    this.shuzu1 = shuzu1;
                    this.shuzu2 = shuzu2;
               }
          }
          #endregion

          #region 起止寻找


          /// <summary>
          /// 起止寻找
          /// </summary>
          /// <param name="startnum">取样开始位置</param>
          /// <param name="endnum">取样截止位置</param>
          /// <param name="text">全文</param>
          /// <param name="Regvar">分隔词数组</param>
          /// <returns></returns>
          public static int[] findstr(int startnum, int endnum, string text, string[] Regvar)
          {
               // Only occurrences at indices below 2000 are recorded. If no separator is found
               // there, the result stays {0,0}.
               int match = 2000;
               int[] location;
               int index;
               int a;
               int[] arry = new int[2];
               location = arry;

               for (index = 0; index < Regvar.Length; index++)
               {
                    a = text.IndexOf(Regvar[index], startnum);
                    // The strict comparison keeps the earlier array entry when two separators
                    // start at the same index. For example, with {"--",…,"-"} on "2010--2012",
                    // "--" wins and the result is {4,6}. The second element is the separator's
                    // end, its position plus its length.
                    if (a != -1 && match > a)
                    {
                         match = a;
                         location[0] = match;
                         location[1] = Regvar[index].Length + a;
                    }
               }
               return location;
          }
          #endregion

          #region NETworkEX

          /// <summary>
          /// NETworkEX
          /// </summary>
          /// <param name="missingexperincess"></param> 
          /// <param name="fenge"></param>
          /// <param name="fen1ge"></param>
          /// <param name="dataReg1"></param>
          /// <param name="dataReg2"></param>
          /// <param name="lastEX"></param>
          /// <returns></returns>
          public static Point NETworkEX(string missingexperincess, string[] fenge, string[] fen1ge, Regex dataReg1, Regex dataReg2, int lastEX)
          {
               Point myData = new Point("", 0, 0);

               string mainsss = "";
               // Every digit position is tried as the start of a date. The candidate runs up to
               // the nearest fen1ge separator.
               for (int i = 0; i < missingexperincess.Length; i++)
               {
                    if (IsNum(missingexperincess[i].ToString()))
                    {
                         int[] mainstart = findstr(i, i + 10, missingexperincess, fen1ge);
                         if (mainstart[0] - i > 0)
                         {
                              // When no separator follows position i, mainsss keeps the value from
                              // an earlier position and is tested again.
                              mainsss = missingexperincess.Substring(i, mainstart[0] - i);
                         }
                         string mainsss1 = mainsss.Replace("/r", "");
                         mainsss1 = mainsss.Replace(" ", "");
                         // With the year patterns passed from `test`, only a bare four-digit year
                         // from 1900 to 2099 matches. For example, "2010-2012" gives
                         // Point("2010",0,4).
                         if ((dataReg1.IsMatch(mainsss1) || dataReg2.IsMatch(mainsss1)))
                         {
                              myData.shuzu0 = mainsss1;
                              myData.shuzu1 = i;
                              myData.shuzu2 = mainstart[0];
                              return myData;
                         }
                    }
                    
               }
               return myData;
          }
          #endregion
          #region riqi

          /// <summary>
          /// 判断字符串开头是否为年份日期
          /// </summary>
          /// <param name="varstring">待处理字符</param>
          /// <param name="dataReg1">正则 1-2位日期</param>
          /// <param name="dataReg2">正则 2-4位日期</param>
          /// <returns>是否以年份开头</returns>
          public static bool riqi(string varstring,   Regex dataReg1, Regex dataReg2)
          {

               varstring = varstring.Replace(" ", "");

               // The length is checked after spaces are removed, so "2010年" (too short) is
               // rejected. Only the first four characters are tested, against dataReg2;
               // "2010.03-2012.05" yields true.
               if ((varstring.Length >= 7))  //筛选长度大于等于7的字符串
               {
                    string mainsss =varstring.Substring(0,4);
                    if (( (dataReg2.IsMatch(mainsss))))
                    {

                         return true;
                    }
                    return false;
               }
               else
               {
                    return false;
               }


          }
          #endregion
          #region workEX
          /// <summary>
          /// 工作经历处理主程序
          /// </summary>
          /// <param name="experiences">工作经历</param>
          /// <param name="dataReg1">1-2位日期正则</param>
          /// <param name="dataReg2">2-4位日期正则</param>
          /// <param name="Exfenge1">公司参考词数组</param>
          /// <param name="zhiwei">角色参考词数组</param>
          /// <returns>data.Table结果</returns>
          /// 
          public static System.Data.DataTable workEX(string experiences, Regex dataReg1, Regex dataReg2, string[] Exfenge1, string[] zhiwei)
          {
               Point myData = new Point("", 0, 0);
               Point myData1 = new Point("", 0, 0);
               // Every column holds strings, and one row is produced per detected entry.
               DataTable workTable = new DataTable("datatable");
               workTable.Columns.Add("start", typeof(String));
               workTable.Columns.Add("end", typeof(String));
               workTable.Columns.Add("company_name", typeof(String));
               workTable.Columns.Add("description", typeof(String));
               workTable.Columns.Add("title", typeof(String));
               workTable.Columns.Add("is_current", typeof(String));
               // The input is the work section from `EXfull`, still holding the '^' separators
               // from `test`; each piece is one line or field.
               string[] fenge = experiences.Split(new char[] { '^' });
               int[] intArray = new int[10];
               int[] Nu = intArray;
               int index = 0;
               int _shuzix = -1;
               // The last two segments are never taken as an entry start. A segment counts as one
               // when it begins with a year, contains no 月, and fewer than 10 starts are stored so
               // far.
               for (int i = 0; i < fenge.Length-2; i++)
               {
                    string temp = fenge[i];
                    _shuzix = temp.IndexOf("月");
                    if (riqi(temp,dataReg1,dataReg2)&&(index < 10)&&(_shuzix==-1))
                    {

                         Nu[index] = i;
                         index++;
                         // Together with the loop's own increment, the two segments after a start
                         // are skipped, so the next start can be no closer than three segments on.
                         i = i+ 2;
                    }

               }

               // A row is built for each recorded start; every row reads the next start, or the end
               // of the text for the last one, as its boundary.
               for (int i = 0; i < index; i++)
               {
                    // Any exception while building a row, such as an out-of-range Substring, drops
                    // only that row; the remaining entries are still processed.
                    try
                    {
                         DataRow myRow = workTable.NewRow();
                         int shuzu = Nu[i];
                         int shuzux = i + 1 < index ? Nu[i + 1] : fenge.Length;
                         int jump = 1;
                         int matchpos = 0;
                          //起始提取
                         string tempfenge = fenge[shuzu].Replace(" ", "");
                         tempfenge = baohanvar(Exfenge1, tempfenge);
                         int _shuzix2 = 0;
                         ///截止提取
                         matchpos = fenge[shuzu].IndexOf(tempfenge);
                         Regex numberreg = new Regex("^[a-zA-Z]");
                         Regex chinesereg = new Regex(@"^[^\x00-\xff]");
                         string fenge11 = "啊aaa";

                         int findflage = 0;
                         // From two characters past the separator, this finds the first ASCII
                         // letter or non-Latin-1 character, such as CJK. findflage is that
                         // absolute index, or 0 if there is none.
                         for (int j = 0; j < fenge[shuzu].Length - matchpos - 2; j++)
                         {
                              fenge11 = fenge[shuzu].Substring(matchpos + 2);
                              fenge11 = fenge11.Substring(j, 1);
                              if (numberreg.IsMatch(fenge11) || chinesereg.IsMatch(fenge11))
                              {
                                   findflage = j + matchpos + 2;
                                   break;
                              }
                         }

                         // For example, "2010.03-2012.05 ABC公司" gives matchpos 7 and findflage 16.
                         // So start is "2010.03" and end is "2012.05 ", the text between the
                         // separator and the first letter, trailing space included.
                         if ((matchpos != -1) && (findflage > matchpos + 4))
                         {
                              myRow["start"] = fenge[shuzu].Substring(0, matchpos);
                              myRow["end"] = fenge[shuzu].Substring(matchpos + tempfenge.Length, findflage - matchpos - tempfenge.Length);
                         }
                         else if ((matchpos != -1) && (findflage != 0))
                         {
                              // A letter within four characters of the separator, as in "2010.03 -
                              // 至今 …", means the text after the dash is not a date. The entry is
                              // then marked "Present" and flagged for the company lookup below.
                              myRow["start"] = fenge[shuzu].Substring(0, matchpos);
                              myRow["end"] = "Present";
                              _shuzix2 = 1;
                         }
                         // No letters after the separator means the whole tail is taken as the end
                         // date.
                         if ((matchpos != -1) && (findflage == 0))
                         {
                              myRow["start"] = fenge[shuzu].Substring(0, matchpos);
                              myRow["end"] = fenge[shuzu].Substring(matchpos + tempfenge.Length);
                         }

                         //第一个公司提取
                         if (fenge[shuzu].Length > 20 && _shuzix2 == 0)
                         {
                              // A segment over 20 characters is assumed to carry the company after
                              // the dates. In the example above, length 21 gives Substring(16),
                              // which is "ABC公司".
                              myRow["company_name"] =fenge[shuzu].Substring(findflage != 0 ? findflage : fenge[shuzu].Length);
                              
                         }
                         else if  (fenge[shuzu].Length > 20 && _shuzix2 == 1)
                         {
                              // For "Present" entries, the company starts after the first space
                              // past findflage. In "2010.03 - 至今 ABC公司有限公司", that space is at 12,
                              // so the company is "ABC公司有限公司".
                              int companyPos = fenge[shuzu].IndexOf(' ', findflage);
                              myRow["company_name"] = fenge[shuzu].Substring(companyPos != -1 ? companyPos + 1 : findflage + 8);
                         }
                         else
                         {
                              // For short segments, up to five following segments are tried in
                              // turn, stopping at the first non-empty one. jump records its offset
                              // so the title search starts after it.
                              for (int j = 1; j < 6 && j < fenge.Length - shuzu; j++)
                              {
                                   myRow["company_name"] = fenge[shuzu + j];
                                   if (myRow["company_name"] != "")
                                   {
                                        jump = j;
                                        break;
                                   }
                              }
                         }

                         // Searches from the segment after the company up to offset 7 for one
                         // containing a title word, and takes that whole segment. If none is
                         // found, title ends as an empty string.
                         for (int j = jump + 1; j < 8 && j < fenge.Length - shuzu; j++)
                         {

                              myRow["title"] = baohanvar3(zhiwei, fenge[shuzu + j]);
                              if (myRow["title"] != "")
                              {
                                   break;
                              }
                         }
                         if (shuzux == 0 && shuzu != 0)
                         {
                              shuzux = fenge.Length;
                         }
                         // Segments from offset 2 up to the next entry's start are appended, each
                         // preceded by CRLF. The value therefore begins with a line break and can
                         // repeat the company or title segment.
                         for (int j = 2; j < shuzux - shuzu && j < fenge.Length - shuzu; j++)
                         {
                              myRow["description"] += "\r\n" + fenge[shuzu + j];
                         }
                         // is_current is "1" when end is set to "Present" (the job is ongoing), else "0".
                         myRow["is_current"] = myRow["end"].ToString() == "Present" ? "1" : "0";

                         workTable.Rows.Add(myRow);
                    }
                    catch (Exception)
                    {
                    }
               }

               return workTable;

          }
          #endregion
          #endregion

          public static jiexiPersume test(string fulltext)
          {
               #region 替换操作
               // Colons, line breaks, pipes, tabs, double spaces and the literal
               // backslash-r-backslash-n text all become '^'. Colons leave a following space, so
               // the value after a label starts with a space. Opening parentheses get a space
               // before them so they split from the preceding word.
               fulltext = fulltext.Replace(":", @"^ ");
               fulltext = fulltext.Replace("：", "^ ");
               fulltext = fulltext.Replace("(", " (");
               fulltext = fulltext.Replace("（", " （");
               fulltext = fulltext.Replace("\r\n", @"^");
               fulltext = fulltext.Replace("|", "^");
               fulltext = fulltext.Replace("  ", "^");
               fulltext = fulltext.Replace(@"\r\n", "^");
               fulltext = fulltext.Replace("	", "^");
               fulltext = fulltext.Replace(@"^^^", "^");
               fulltext = fulltext.Replace(@"^^", "^");
               fulltext = fulltext.Replace(@"^^", "^");
               string fulltextx = fulltext;
               string fulltext1 = fulltextx;
               // fulltext1arr holds the '^' segments, and fulltextarr splits the same text on
               // spaces after '^' is turned into a space. fulltext and fulltext1 keep the
               // separators.
               string[] fulltext1arr = fulltext.Split(new char[] { '^' });
               fulltextx = fulltextx.Replace("^", " ");
               string[] fulltextarr = fulltextx.Split(new char[] { ' ' });
               #endregion
               #region 提取候选词
               // Serves as the end-marker set for most `location2full` calls, so a value usually
               // ends at the next '^'.
               string[] mainChineseName = { "PROFILE ", "^" };
               string[] mainChineseName1 = { "Name", "fc6699cc", @"pfd=#" };
               string[] mainChineseName2 = { "^", "_files/" };
               // The order matters because `baohanvar` returns the first keyword found. "FEMALE"
               // must come before "MALE", which also occurs inside it.
               string[] mainSex = { "男", "女", "Male", "Female", "FEMALE", "MALE" };
               string[] mainpCity = { "Location", "Residency", "Address", "现居住地" };
               string[] mainCity = { "Desired Location", "期望工作地区", "期望工作地点" };
               string[] mainBirth = { "Age", "岁", "Born in", "生" };
               string[] mainBirth1 = { "Date of Birth", "年龄" };
               string[] mainHukou = { "Hukou", "户口所在地", "户口" };
               string[] mainJJingyan = { "years", "年工作经验", "年以上", ">" };
               string[] mainJJingyan1 = { "Work Experience", "工作年限" };
               string[] mainXinzi = { "Current Salary", "Desired Salary", "期望薪水", "期望月薪" };
               string[] mainXinzi1 = { "Current Salary", "Desired Industry", "期望从事行业" };
               string[] mainZhi = { "Desired Position", "期望从事职业" };
               string[] mainMarrige = { "已婚", "未婚", "Unmarried", " Married", "Married", "Single" };
               // Both patterns accept only a four-digit year from 1900 to 2099. `riqi` and
               // `NETworkEX` use them to spot entry dates.
               Regex dataReg1 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");
               Regex dataReg2 = new Regex(@"^(1[9][0-9][0-9]|2[0][0-9][0-9])$");
               // These are date-range separators, passed to `workEX` as Exfenge1. Array order
               // decides which one is taken when several occur in a segment.
               string[] fenge = { "--","--", " - ", @"–", @"-", @"～", @"—" };


               // These title words go to `workEX` as zhiwei. Short entries such as "er" and "or"
               // match inside many English words.
               string[] Exfenge = { "Sales", "manager", "Manager", "Assistant", "Supervisor", "er", "or", "Student", "Part-time", "Trainee", "助理", "顾问", "工程师", "负责人", "经理", "主管", "师", "销售", "行政", "后勤","CEO" };

               // Each pair of arrays gives the start headings and the end headings for one section
               // that `EXfull` cuts out.
               string[] py1key = { "EDUCATION", "Education Background", "Education experience", @"Education" + "\r", "教育经历", @"教育经历" + "\r", "教育背景", "教育经历" };
               string[] py1 = { "WORKING EXPERIENCE", "Self assessment", "Language Skills", @"Training" + "\r", "Awards/Scholarship", "Language Skills", "Professional Skills", "Interests & Hobbies", "Training", "培训经历" , "求职意向", "个人评价", "证书及奖项", "语言能力", "专业技能","工作经验" };
               
               string[] py1key1 = { @"Project Experience" + "\r", "技能专长"+ "\r", "项目经验"+ "\r", "项目经历", "项目经验" };
               string[] py2 = { @"Education" + "\r", @"Training", "Awards/Scholarship", "Language Skills", "Professional Skills", "Interests & Hobbies", "培训经历"+ "\r", "自我评述"+ "\r", "语言能力" };

               string[] py1key2 = { "WORKING EXPERIENCE", "Work Experience", "工作经历" };
               string[] py1key2P = { "COMMUNITY SERVICES", "Certifications", "Education experience", "Education Background", "OTHER DATA","Project Experience\r","Education\r","Training\r", "Awards/Scholarship", "Language Skills", "Professional Skills", "Interests & Hobbies", "项目经历" , "教育经历" , "求职意向" , "个人评价" , "证书及奖项" , "自我评述"};
            
               string[] UniversitySchool = { "University", "大学", "学院", "学校", "校" };
               string[] Major = { "专业" };
               string[] Degree = { "博士", "Bachelor", "MBA", "Associate", "Master", "Doctor", "EMBA", "Secondary Specialized", "Skilled Workers Training", "Senior High School", "Junior High School", "硕士", "本科", "大专", "中专", "中技", "高中", "初中" };
               string[] Language = { "英语精通", "英语一般", "普通话一般", "粤语一般", "普通话精通", "粤语精通" };
               string[] errorzz = { "Tel", "Mobile Phone", "Mobile" };
               string[] Enders = {"^"};
               #endregion
               #region 实例化
               jiexiPersume newResume = new jiexiPersume();
               // For sex, marital status, language, degree and school, the field is just the
               // keyword or segment found, with no label needed.
               newResume.sex = baohanvar(mainSex, fulltext);
               newResume.yuyan = baohanvar(Language, fulltext);
               newResume.xinzi = location2full(mainXinzi, fulltext, mainChineseName);
               newResume.marrige = baohanvar(mainMarrige, fulltext);
               // The number is first taken after a Tel/Mobile label, up to the next '^'. If
               // `location2full` returns its single-space "not found" value, the regex search over
               // segments is used instead.
               newResume.phone = location2full(errorzz, fulltext, Enders);  //手机电话提取位置1
               if (newResume.phone == " ")
               {
                    newResume.phone = phonevar(fulltext1arr);
               }
               // '^' segments are tried first. Space-split tokens are tried second, for addresses
               // that share a segment with other words.
               newResume.email = emailvar(fulltext1arr);
               if (newResume.email == null)
               {
                    newResume.email = emailvar(fulltextarr);
               }
               newResume.location = location2full(mainpCity, fulltext, mainChineseName);
              
               newResume.city = location2full(mainCity, fulltext, mainChineseName);
               // The label-based value is tried first. If it is absent, the first segment holding
               // an age or birth keyword is used whole, or null.
               newResume.dateOfBirth = twopossi(mainBirth1, mainBirth, fulltext, fulltext1arr, mainChineseName);
               newResume.chineseName = location2full(mainChineseName1, fulltext, mainChineseName2);
               // Without a name label, the first segment of the text is taken as the name.
               if (newResume.chineseName == " ")
               {
                    newResume.chineseName = fulltext1arr[0];
               }
               newResume.jjingyan = twopossi(mainJJingyan1, mainJJingyan, fulltext, fulltext1arr, mainChineseName);
               // Passing null as the end markers makes the value stop at the first space or line
               // break after the label.
               newResume.hukou = location2full(mainHukou, fulltext, null);
               newResume.school = baohanvar2(UniversitySchool, fulltext1arr);
               newResume.major = location2full(Major, fulltext, mainChineseName);
               newResume.degree = baohanvar(Degree, fulltext);
               // `EXfull` returns a single space when a section heading is missing. The work
               // section then reaches `workEX` as " ", which finds no entries and gives an empty
               // table.
               newResume.schoolexperience = EXfull(py1key, fulltext1, py1);
               newResume.projectexperience = EXfull(py1key1, fulltext1, py2);
               newResume.workexperience = EXfull(py1key2, fulltext1, py1key2P);
               newResume.industry = location2full(mainXinzi1, fulltext, mainChineseName);
               newResume.zhineng = location2full(mainZhi, fulltext, mainChineseName);
               // The date separators fill `workEX`'s Exfenge1 parameter and the title words fill
               // zhiwei.
               System.Data.DataTable workEXp1 = workEX(newResume.workexperience, dataReg1, dataReg2, fenge, Exfenge);
               newResume.dt = workEXp1;

               #endregion
               

               return newResume;
          }




     }
}

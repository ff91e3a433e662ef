/*
 * Normalizes free text by removing every character outside the CJK range U+4E00–U+9FA5, ASCII
 * letters and digits. One variant also lowercases the result. The last variant additionally
 * removes fixed Chinese labels, benefit phrases and numbered-list markers, and keeps '+' and '#'.
 */
using System;
using System.Text.RegularExpressions;

namespace SelsaRio.Logic
{
  public class CleanStringHelper
  {
    public static string KeepOnlyChineseEnglishNumbers(string input)
    {
      if (string.IsNullOrEmpty(input)) return input;
      string pattern = @"[^\u4e00-\u9fa5a-zA-Z0-9]";
      return Regex.Replace(input, pattern, "");
    }

    public static string KeepOnlyChineseEnglishNumbersToLower(string input)
    {
      if (string.IsNullOrEmpty(input)) return input;
      string pattern = @"[^\u4e00-\u9fa5a-zA-Z0-9]";
      return Regex.Replace(input, pattern, "").ToLowerInvariant();
    }

    public static string KeepOnlyChineseEnglishNumbersToLowerRemovePatterns(string input)
    {
      if (string.IsNullOrEmpty(input)) return input;
      // Labels are removed before lowercasing because "职位基本情况(JD):" only matches while "JD" is
      // still upper case. They are also removed before the final pattern, which would drop only
      // the colon and leave the label's Chinese characters.
      input = input.Replace("项目名称:", "").Replace("职位基本情况(JD):", "").Replace("城市:", "").Replace("行业:", "").Replace("职能:", "").Replace("第一学历:", "").Replace("职位介绍", "").Replace("其他信息", "").Replace("语言要求", "").Replace("不限", "");
      //福利
      input = input.Replace("周末双休", "").Replace("五险一金", "").Replace("定期体检", "").Replace("免费班车", "").Replace("员工旅游", "").Replace("高温补贴", "").Replace("节日福利", "").Replace("带薪年假", "");
      input = input.ToLowerInvariant();
      //清理: 数字加 : ： . 、
      input = RemoveNumberPunctuationPatterns(input);
      // Only lowercase letters are needed because the text is already lowered; '+' and '#'
      // survive, so "C++" ends as "c++".
      string pattern = @"[^\u4e00-\u9fa5a-z0-9\+\#]";
      return Regex.Replace(input, pattern, "");
    }

    static string RemoveNumberPunctuationPatterns(string input)
    {
      char[] punctuationMarks = { ':', '：', '.', '、' };
      return RemoveNumberPunctuationPatterns(input, punctuationMarks, false);
    }

    static string RemoveNumberPunctuationPatterns(string input, char[] punctuationMarks, bool keepNumbers)
    {
      if (punctuationMarks == null || punctuationMarks.Length == 0) return input;
      string punctuationPattern = "[" + Regex.Escape(new string(punctuationMarks)) + "]";

      if (keepNumbers)
      {
        string patternkeep = @"(?<=\d)\s*" + punctuationPattern + @"\s*";
        return Regex.Replace(input, patternkeep, "");
      }
      // Removes the digits together with their marker and any spaces around it. "1、java 2. c#"
      // becomes "javac#" after the final pattern, and "3.5" becomes "5".
      string pattern = @"\d+\s*" + punctuationPattern + @"\s*";
      return Regex.Replace(input, pattern, "");
    }

  }
}

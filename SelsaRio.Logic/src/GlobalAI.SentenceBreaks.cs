/*
 * Splits text into lines after each sentence-ending period or semicolon, then rejoins the breaks
 * that follow list markers.
 */
using System;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using Newtonsoft.Json;

namespace SelsaRio.Logic {
    public partial class GlobalAI : BaseLogic {
        private string FormatString(string strContent) {
            // A CRLF is appended after both ASCII and full-width marks, including periods inside
            // numbers, so "2.5" briefly becomes "2.\r\n5".
            strContent = strContent.Replace(".", ".\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n");
            // Rejoins numbered markers such as "4." to their item text, which also restores "2.5".
            strContent = strContent.Replace("1.\r\n", "1.").Replace("2.\r\n", "2.").Replace("3.\r\n", "3.").Replace("4.\r\n", "4.").Replace("5.\r\n", "5.").Replace("6.\r\n", "6.").Replace("7.\r\n", "7.").Replace("8.\r\n", "8.").Replace("9.\r\n", "9.").Replace("10.\r\n", "10.").Replace("11.\r\n", "11.").Replace("12.\r\n", "12.");
            // A full-width mark after a digit is also rewritten as an ASCII period, so "3。" ends
            // up as "3.".
            strContent = strContent.Replace("1。\r\n", "1.").Replace("2。\r\n", "2.").Replace("3。\r\n", "3.").Replace("4。\r\n", "4.").Replace("5。\r\n", "5.").Replace("6。\r\n", "6.").Replace("7。\r\n", "7.").Replace("8。\r\n", "8.").Replace("9。\r\n", "9.").Replace("10。\r\n", "10.").Replace("11。\r\n", "11.").Replace("12。\r\n", "12.");
            // Only a lone marker a–e or A–E is matched, so "the end." keeps its break.
            strContent = System.Text.RegularExpressions.Regex.Replace(strContent, "(?<![A-Za-z])([a-eA-E])\\.\r\n", "$1.");
            return strContent;
        }
    }
}

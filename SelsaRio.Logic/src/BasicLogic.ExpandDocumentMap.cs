/*
 * Flips the expanded flag of one document map entry in BM_DocumentMapAll, found by list ID and
 * bm0000 code, then reloads that entry through GetOneNodeForDocumentMap and returns it with a
 * success flag and message. The list ID used is also handed back by reference.
 */
using System;
using System.Web;
using SelsaRio.Core;
using LsDataAccess;
using SelsaRio.Entity;
using System.Data;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using System.Linq;

using System.Net.Mail;
using SelsaRio.UI.Model;
using MailBee.SmtpMail;
using MailBee.Mime;
using MailBee;
using System.Data.SqlClient;

namespace SelsaRio.Logic
{
    public partial class BasicLogic : BaseLogic
    {
        /// <summary>
        /// 文档大纲条目展开
        /// </summary>
        public object ExpandedDocumentMap(dynamic data, ref int ListID)
        {
            int Expanded;
            // An empty bm returns success at once, without touching the table or ListID.
            if (data.bm == "")
            {
                return new bl<bool, string>(true, "操作成功");
            }
            TDataAccess tda = new TDataAccess();
            string Sql = "";
            // Reset first, so a missing or empty projectid queries list 0.
            ListID = 0;
            if (data.projectid != null && data.projectid != "")
            {
                ListID = int.Parse(data.projectid);
            }
            // Single quotes are doubled so the code fits inside the quoted SQL literal below.
            string bm = Convert.ToString((object)data.bm).Replace("'", "''");
            Expanded = 1;
            Sql = ("select isnull(expanded,1) from BM_DocumentMapAll where ListID="+ ListID + " and bm0000='"+ bm + "'");
            object Oexpanded = tda.ExecuteScalar(Sql);
            // A NULL column reads as 1 through isnull; with no matching row the scalar is null and
            // Expanded keeps its default of 1.
            if (!Convert.IsDBNull(Oexpanded)&&Oexpanded!=null)
            {
                // Stored 0 becomes 1; any other value, such as 1, becomes 0.
                if (Oexpanded.ToString() == "0")
                {
                    Expanded = 1;
                }
                else
                {
                    Expanded = 0;
                }
            }
            Sql = ("update BM_DocumentMapAll set expanded="+ Expanded+" where ListID="+ ListID+" and bm0000='"+ bm + "'");
            tda.ExecuteNonQuery(Sql);
            Sql = ("select id from BM_DocumentMapAll where ListID=" + ListID + " and bm0000='" + bm + "'");
            var ID = tda.ExecuteScalar(Sql);
            return new c<bool, object, string>(true,GetOneNodeForDocumentMap(ID.ToString(),ListID), "操作成功");
        }
    }
}

/*
 * Saves and deletes rows in AICallScriptInfo, only for a user whose UserID is -99. Each method
 * builds SQL text, runs it through a new TDataAccess and returns an an<bool,string> pair of
 * success flag and message.
 */
using System;
using System.Linq;
using SelsaRio.Core;
using System.Net.Mail;
using SelsaRio.Entity;
using LsDataAccess;
using System.Transactions;
using System.Web;
using System.Web.Caching;
using System.Collections.Concurrent;
using System.Drawing.Imaging;
using Tesseract;
using ThoughtWorks.QRCode.Codec;
using System.Web.Configuration;
using BelteRix;
using Newtonsoft.Json;
using SelsaRio.Entity.OA;
using SelsaRio.UI.Model;

namespace SelsaRio.Logic.OA
{
    public partial class AICallLogic:BaseLogic
    {

        //添加话术脚本
        public object addscript(dynamic post)
        {
            TDataAccess da = new TDataAccess();
            // Any other user gets a permission-denied result before any SQL runs.
            if (user.UserID !=-99)
            {
                return new an<bool, string>(false, "无操作权限");
            }
            string sql = "";
            bool isok = false;
            try
            {
                // An id of 0 inserts a new row; any other id updates that row.
                if (post.id == 0)
                {
                    // Single quotes are doubled so a name such as O'Neil stays inside its SQL
                    // string literal.
                    sql = "insert into AICallScriptInfo(scriptId,scriptName) values('" + Convert.ToString((object)post.scriptId).Replace("'", "''") + "','" + Convert.ToString((object)post.scriptName).Replace("'", "''") + "')";
                    isok = da.ExecuteNonQuery(sql);
                }
                else
                {
                    sql = "update AICallScriptInfo set scriptId='" + Convert.ToString((object)post.scriptId).Replace("'", "''") + "',scriptName='" + Convert.ToString((object)post.scriptName).Replace("'", "''") + "' where id=" + Convert.ToInt32((object)post.id) + "";
                    isok = da.ExecuteNonQuery(sql);


                }
            }
            catch (Exception ex)
            {
                // Any exception, such as Convert.ToInt32 failing on a non-numeric id, returns the
                // same failure message as a false result.
                return new an<bool, string>(false, "操作失败");
            }


            if (isok)
            {
                return new an<bool, string>(true, "操作成功");
            }
            else
            {
                return new an<bool, string>(false, "操作失败");
            }
        }


        //删除
        public object deletescript(int id)
        {
            TDataAccess da = new TDataAccess();
            if (user.UserID != -99)
            {
                return new an<bool, string>(false, "无操作权限");
            }
            string sql = "";
          
                sql = "delete from AICallScriptInfo where id="+id+"";
            // Unlike addscript, there is no try/catch, so an exception here reaches the caller.
            bool isok = da.ExecuteNonQuery(sql);
            if (isok)
            {
                return new an<bool, string>(true, "操作成功");
            }
            else
            {
                return new an<bool, string>(false, "操作失败");
            }
        }
    }
}

/*
 * These UserLogic members back account settings: Administrator-only resets of a user's fingerprint
 * and lock records, a function-right check, SMS gateway credentials and email signatures. Each
 * method that writes to the database builds raw SQL text and runs it on its own new TDataAccess
 * instance. Results come back as a BaseEntity carrying a status flag and a message. The
 * Administrator gate reads UserID from the class's user field and compares it with -99.
 */
using System;
using System.Linq;
using SelsaRio.Entity;
using log4net;
using Newtonsoft.Json.Linq;
using BelteRix;
using SelsaRio.Core;
using ThoughtWorks.QRCode.Codec;

namespace SelsaRio.Logic
{
    public partial class UserLogic : BaseLogic
    {
		 /// <summary>
        /// 取消指纹绑定
        /// </summary>
        public BaseEntity<string, string> CalcelFingerPrint(int id)
        {
            LsDataAccess.TDataAccess td = new LsDataAccess.TDataAccess();
            string sql = "";
         
            // Only the account whose UserID is -99 passes. Any other caller gets status false, and
            // nothing is deleted.
            if (user.UserID != -99)
                return new BaseEntity<string, string>()
                {
                    status = false,
                    data = "",
                    message = "只有Administrator帐号才能操作。"
                };

            // Removes every KeyLockComputerRY row for A0188 equal to id. If there is no such row,
            // the delete affects zero rows and the method still reports success.
            sql = "delete from KeyLockComputerRY where A0188=" + id.ToString();         
            td.ExecuteNonQuery(sql);
             return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "刷新成功"
            };
        }
      
        /// <summary>
        /// 取消附件锁
        /// </summary>
        public BaseEntity<string, string> CalcelLock(int id)
        {
            LsDataAccess.TDataAccess td = new LsDataAccess.TDataAccess();
            string sql = "";
            if (user.UserID != -99)
                return new BaseEntity<string, string>()
                {
                    status = false,
                    data = "",
                    message = "只有Administrator帐号才能操作。"
                };

            // The two statements are joined with a space into one batch, so a single
            // ExecuteNonQuery runs both.
            sql = "update A01 set LoginErrCnt=0 where A0188=" + id.ToString();
            // Only today's counter row is reset, because it is matched by the current date
            // formatted as yyyy-MM-dd. Rows for earlier days keep their counts.
            sql += " update KeyCVPRCUCnt set CVDetailCnt=0,PreviewCVCnt=0 where YyyyMmDd='" + DateTime.Now.ToString("yyyy-MM-dd") + "' and  A0188=" + id.ToString();
            td.ExecuteNonQuery(sql);
            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "刷新成功"
            };
        }

        public BaseEntity<string, string> GetFuncRight(string func)
        {
     
            // The whole decision is left to TWebUser.HaveRight for the current user. Only a
            // refusal carries a message.
            if (TWebUser.HaveRight(func, user.UserID))
            {
                return new BaseEntity<string, string>()
                {
                    status = true,
                    data = "",
                    message = ""
                };
            }
            else
            {
        
                return new BaseEntity<string, string>()
                {
                    status = false,
                    data = "",
                    message = "没有权限操作，请联系系统管理员授权"
                };
            }
        }
        public object SMSSet(dynamic data)
        {
            try
            {
                LsDataAccess.TDataAccess td = new LsDataAccess.TDataAccess();
                string sql = "";

                // The table is cleared first, so after a successful call it holds just the one
                // inserted row. If the insert then throws, the table is left empty and the method
                // reports status false.
                sql = "delete from MSGLoginCenter";
                td.ExecuteNonQuery(sql);
                // Each of username, pw and url is turned into a string, and its single quotes are
                // doubled so it stays inside its SQL literal. A null member becomes an empty
                // string.
                sql = "insert into MSGLoginCenter (MSGName,MSGPW,URL) values ('" + Convert.ToString((object)data.username).Replace("'", "''") + "','" + Convert.ToString((object)data.pw).Replace("'", "''") + "','" + Convert.ToString((object)data.url).Replace("'", "''") + "')";
                td.ExecuteNonQuery(sql);
                return new BaseEntity<string, string>()
                {
                    status = true,
                    data = "",
                    message = "操作成功"
                };
            }
            catch (Exception ex)
            {
                // Any exception from either statement ends here, including a member missing from
                // the dynamic input. Its details are not passed back.
                return new BaseEntity<string, string>()
                {
                    status = false,
                    data = "",
                    message = "操作失败"
                };
            }
        }
        /// <summary>
        /// 登录前端随时获取登记登录模拟按钮是否显示
        /// </summary>
        public string Loginsimulation1Flag()
        {
            return GlobalView.GetLoginsimulation1FlagParam();
        }
        /// <summary>
        /// 开启弹屏
        /// </summary>
        public BaseEntity<bool, string> EnablePop(object  data)
        {
            // The result is fixed: status and data are both true whatever is passed in.
            return new BaseEntity<bool, string>()
            {
                status = true,
                data = true,
            
            };
        }
        /// <summary>
        /// 测试账户
        /// </summary>
        public BaseEntity<bool, string> TestEmail()
        {
            return new BaseEntity<bool, string>()
            {
                status = true,
                data = true,
 
            };
        }
        /// <summary>
        ///绑定手机
        /// </summary>
        public BaseEntity<bool, string> BindingPhone(string strPhone)
        {
            return new BaseEntity<bool, string>()
            {
                status = true,
                data = true,
 
            };
        }
        /// <summary>
        ///邮件签名
        /// </summary>
        public BaseEntity<bool, string> AddSignature(dynamic data)
        {
            LsDataAccess.TDataAccess td = new LsDataAccess.TDataAccess();
            string sql = "";

            // The user's old signature is deleted before the insert, so each call leaves one
            // signature row for this A0188.
            sql = "delete from KeyEmailSignature where A0188=" + user.UserID;
            // There is no catch here, so if emailSignature is null its ToString call throws
            // straight to the caller.
            sql += " insert into KeyEmailSignature (A0188,Content) values (" + user.UserID + ",'" + data.emailSignature.ToString().Replace("'", "''") + "')";
            td.ExecuteNonQuery(sql);
            return new BaseEntity<bool, string>()
            {
                status = true,
                data = true,
            };
        }
    }
}

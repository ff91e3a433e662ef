/*
 * Saves one named configuration value, and only an administrator may do so. Four lock-type names
 * replace the LockTiemParams row for a fixed flag number, and every other name updates the
 * editformat column of the matching ysysparams row. After a write, the matching GlobalView cached
 * field is set to -1. Each outcome is returned as a bl<bool, string> holding success and a
 * message, and nothing is written unless GlobalView.GetDemoSystemFlagParam() returns "0".
 */
using System;
using System.Linq;
using LsDataAccess;
using System.Web;

namespace SelsaRio.Logic
{
   public partial class CompanyLogic : BaseLogic
   {
     


       public object SetEditFormat(dynamic data)
       {
           // Any UserID other than -99 gets a failure result before validation or any database
           // access.
           if (user.UserID!=-99) return  new bl<bool, string>(false,"只有Administrator才能参数配置。");
           if (data.paramname == "DesktopShowCntFlag")
           {
               // DesktopShowCntFlag must be non-null, non-empty and pass TWebShareData.IsNum,
               // otherwise nothing is written.
               if (!(data.value != null && data.value != "" && TWebShareData.IsNum(data.value)))
               {
                  return   new bl<bool, string>(false, "只能输入数字");
               }
           }
           TDataAccess das = new TDataAccess();
           string das1 = "";
           if (GlobalView.GetDemoSystemFlagParam() == "0")
           {
               if (data.paramname == "lockType1" || data.paramname == "lockType2" || data.paramname == "lockType3" || data.paramname == "lockType4")
               {
                   if (data.paramname == "lockType1")
                   {
                      // The delete and the insert run as one batch, so a lockType1 value of 30
                      // leaves one row with Flag 1 and LockTime '30'.
                      das1 = "delete from LockTiemParams where Flag=" +"1";
                           das1+= " insert into LockTiemParams (Flag,LockTime) values (1,'" + ToSqlText(data.value) + "')";

                           das.ExecuteNonQuery(das1);
                           GlobalView._LockFlag1 = -1;
                   }
                   else if (data.paramname == "lockType2")
                   {
                       das1 = "delete from LockTiemParams where Flag=" +"5";
                       das1 += " insert into LockTiemParams (Flag,LockTime) values (5,'" + ToSqlText(data.value) + "')";

                       das.ExecuteNonQuery(das1);
                       GlobalView._LockFlag5 = -1;
                   }
                   else if (data.paramname == "lockType3")
                   {
                       das1 = "delete from LockTiemParams where Flag=" +"7";
                       das1 += " insert into LockTiemParams (Flag,LockTime) values (7,'" + ToSqlText(data.value) + "')";

                       das.ExecuteNonQuery(das1);
                       GlobalView._LockFlag7 = -1;
                   }
                   else if (data.paramname == "lockType4")
                   {
                       das1 = "delete from LockTiemParams where Flag=" +"19";
                       das1 += " insert into LockTiemParams (Flag,LockTime) values (19,'" + ToSqlText(data.value) + "')";

                       das.ExecuteNonQuery(das1);
                       GlobalView._LockFlag19 = -1;
                   }
                   // Lock types report success without checking the ExecuteNonQuery result.
                   return new bl<bool, string>(true, "配置成功。");
               }
               das1 = "update ysysparams set editformat='" + ToSqlText(data.value) + "' where paramname='" + ToSqlText(data.paramname) + "'";
               // When ExecuteNonQuery returns false, control skips to the final return and its
               // message.
               if (das.ExecuteNonQuery(das1))
               {
                   if (data.paramname == "WatermarkFlag")
                   {
                       GlobalView._WatermarkFlag = "-1";
                   }
                   else
                   {
                        if (data.paramname == "DesktopShowCntFlag")
                        {
                            GlobalView._DesktopShowCntFlag = "-1";
                        }
                   }
                   return new bl<bool, string>(true, "配置成功。");
               }
           }
           return new bl<bool, string>(false, "试用系统不能配置。");
           }

       private static string ToSqlText(object value)
       {
           // A null value becomes an empty string, and each single quote is doubled, so a'b
           // becomes a''b inside the quoted SQL literal.
           return value == null ? "" : value.ToString().Replace("'", "''");
       }

    }
}

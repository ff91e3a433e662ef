using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using LsDataAccess;
using System;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace SelsaRio.Logic
{
    //******************对专题操作******************************
    public partial class TodoLogic : BaseLogic
    {
        public BaseEntity<string, string> AddFIDForTodo(dynamic data)
        {
            TDataAccess tDataAccess = new TDataAccess();
            int todoidValue;
            // Converting through a string accepts a number or numeric text; anything else returns
            // success without touching the database.
            if (!int.TryParse(Convert.ToString((object)data.todoid), out todoidValue))
            {
                return new BaseEntity<string,string>() { status=true,data="",message="操作成功"};
            }
            //type 1简历 2项目 3客户 4职位
            string strSql = "";
            if (data.type == 1) {
                // Copies name, company, title, city and phone from each matching ZPResumeInfo row
                // into a type-1 detail row.
                strSql = "insert into KeyTodoDetails (Todoid,fid,fname,type,creuser,credate,CompanyName,Title,City,Phone) select " +
                          todoidValue.ToString() + ",ID,A0101,1,"+user.UserID.ToString()+
                         ",getdate(),F4,A0206,A0112,A0118 from ZPResumeInfo where ID in (";
                // Each id is converted to int at runtime before being appended, so ids [5, 9] give
                // "... ID in (5,9,".
                foreach (var id in data.ids)
                {
                    int todoid= id;
                    strSql = strSql + todoid.ToString() + ",";
                }
                // Drops the trailing comma and closes the list, turning "in (5,9," into "in
                // (5,9)".
                strSql = strSql.Substring(0, strSql.Length - 1) + ")";
                strSql += " and not exists (select * from KeyTodoDetails where Todoid=" + todoidValue.ToString() + " and FID=ZPResumeInfo.ID)";
                // The result of the call is not checked, so a failed insert still ends in the
                // success return.
                if (tDataAccess.ExecuteNonQuery(strSql))
                {
                    
                }
            }
            else if (data.type == 2)
            {
                if (data.addflag != null && data.addflag == "pro")
                {
                    strSql = "insert into KeySameProject (Val,MPID,SPID,MatchDate,CreUser,SelectInsertPID)  select 50," + todoidValue.ToString() +
                        ",ID,getdate(),"+user.UserID +",1 from KeyProject where ID in (";

                    foreach (var id in data.ids) {
                        int proid = id;
                        strSql = strSql + proid.ToString() + ",";
                    }

                    strSql = strSql.Substring(0, strSql.Length - 1) + ")";
                    strSql += " and not exists (select * from KeySameProject where MPID=" + todoidValue.ToString() + " and SPID=KeyProject.ID)";

                    if (tDataAccess.ExecuteNonQuery(strSql))
                    {

                    }
                }
                else
                {
                    // Without the "pro" flag, the project is linked as a type-2 detail, taking its
                    // name and customer name.
                    strSql = "insert into KeyTodoDetails (Todoid,fid,fname,type,creuser,credate,CompanyName) select " +
                              todoidValue.ToString() + ",ID,PName,2,"
                   + user.UserID + ",getdate(),PCustomerName from KeyProject where ID in (";
                    foreach (var id in data.ids) {
                        int proid = id;
                        strSql = strSql + proid.ToString() + ",";
                    }
                    strSql = strSql.Substring(0, strSql.Length - 1) + ")";
                    strSql += " and not exists (select * from KeyTodoDetails where Todoid=" + todoidValue.ToString() + " and FID=KeyProject.ID)";

                    if (tDataAccess.ExecuteNonQuery(strSql))
                    {

                    }
                }
            }
            else if(data.type == 3)
            {
                // Customer links carry only the customer name and no company, title, city or
                // phone.
                strSql = "insert into KeyTodoDetails (Todoid,fid,fname,type,creuser,credate) select "
                 + todoidValue.ToString() + ",ID,CName,3," + user.UserID.ToString() + ",getdate() from KeyCustomer where ID in (";

                foreach (var id in data.ids) {
                    int cusid = id;
                    strSql = strSql + cusid.ToString() + ",";
                }
                strSql = strSql.Substring(0, strSql.Length - 1) + ")";
                strSql += " and not exists (select * from KeyTodoDetails where Todoid=" + todoidValue.ToString() + " and FID=KeyCustomer.ID)";
               
                if (tDataAccess.ExecuteNonQuery(strSql))
                {

                }
            }
            else
            {
                
                
                // Only type 4 writes here; any other type value falls through and inserts nothing.
                if (data.type == 4) {
                    strSql = "insert into KeyTodoDetails (Todoid,fid,fname,type,creuser,credate) select " +
                    todoidValue.ToString() + ",ID,Title,4,"
                    + user.UserID + ",getdate() from ZPListInfo where ID in (";
                    foreach (var id in data.ids) {
                        int jobid = id;
                        strSql = strSql + jobid.ToString() + ",";
                    }
                    strSql = strSql.Substring(0, strSql.Length - 1) + ")";
                    strSql += " and not exists (select * from KeyTodoDetails where Todoid=" + todoidValue.ToString() + " and FID=ZPListInfo.ID)";
                    tDataAccess.ExecuteNonQuery(strSql);
                }
            }
            
            return new BaseEntity<string,string>() { status=true,data="",message="操作成功"};
        }
    }
}

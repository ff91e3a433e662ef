using System;
using System.Collections.Generic;
using SelsaRio.Core;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Add or edit a job order (KeyProject) from the job form: the fields are those GlobalProject.GetProjectInfoBy…
    /// returns (jobTitle, client, jobStatus, priority, city, function, …); data.id &gt; 0 edits that job.
    /// The "ByHr" forms are the client contact's own jobs: client and contact are the contact's company and self.
    /// </summary>
    public partial class JobOrderLogic : BaseLogic
    {
        public object AddJobOrder(dynamic data)
        {
            return SaveJobOrder(data, false, false);
        }

        public object AddJobOrderByHr(dynamic data)
        {
            return SaveJobOrder(data, false, true);
        }

        public object AddJobOrderMoreField(dynamic data)
        {
            return SaveJobOrder(data, true, false);
        }

        public object AddJobOrderMoreFieldByHR(dynamic data)
        {
            return SaveJobOrder(data, true, true);
        }

        private BaseEntity<string, string> SaveJobOrder(dynamic data, bool moreField, bool byHr)
        {
            Dictionary<string, object> cols = new Dictionary<string, object>();
            if (data.jobTitle != null) cols["PName"] = data.jobTitle.ToString();
            int customer = 0;
            if (byHr)
            {
                customer = IntOf(ParamSql.Scalar("select FID from KeyConnect where ID=@p0", user.UserID));
                cols["PCManagerID"] = user.UserID;
                cols["PCManager"] = TextOf(ParamSql.Scalar("select CName from KeyConnect where ID=@p0", user.UserID));
            }
            else
            {
                if (data.client != null && data.client.id != null) customer = IntOf(data.client.id);
                if (data.contact != null && data.contact.id != null)
                {
                    cols["PCManagerID"] = IntOf(data.contact.id);
                    cols["PCManager"] = TextOf(ParamSql.Scalar("select CName from KeyConnect where ID=@p0", IntOf(data.contact.id)));
                }
            }
            if (customer > 0)
            {
                cols["PCustomer"] = customer.ToString();
                cols["PCustomerName"] = TextOf(ParamSql.Scalar("select CName from KeyCustomer where ID=@p0", customer));
            }
            if (data.jobStatus != null) cols["PStatus"] = GetFormstPStatus(data.jobStatus.ToString());
            if (data.priority != null)
            {
                string p = data.priority.ToString();
                cols["POrder"] = p == "High priority" ? 5 : p == "Medium priority" ? 3 : 1;
            }
            if (data.totalCount != null) cols["PNumber"] = IntOf(data.totalCount).ToString();
            if (data.city != null)
            {
                string names = "", codes = "";
                foreach (var c in data.city)
                {
                    codes += c.ToString() + ",";
                    names += GlobalView.GetGlobalCityMC(c.ToString()) + ",";
                }
                cols["F2"] = names.TrimEnd(',');
                cols["F2BMList"] = codes.TrimEnd(',');
            }
            if (data.function != null) cols["A0204"] = JsonParser.Part(data.function, "id").ToString();
            if (data.industry != null) cols["F1"] = JsonParser.Part(data.industry, "id").ToString();
            if (data.tags != null)
            {
                string tags = "";
                foreach (var t in data.tags) tags += t.ToString() + ";";
                cols["Tags"] = tags;
            }
            if (data.startDate != null) cols["PBegin"] = DateOrNull(data.startDate);
            if (data.endDate != null) cols["PEnd"] = DateOrNull(data.endDate);
            Text(cols, "salaryFrom", data.salaryFrom);
            Text(cols, "salaryEnd", data.salaryEnd);
            Text(cols, "basicsalaryFrom", data.basicSalaryFrom);
            Text(cols, "basicsalaryEnd", data.basicSalaryEnd);
            Text(cols, "annualSalaryFrom", data.annualSalaryFrom);
            Text(cols, "annualSalaryEnd", data.annualSalaryEnd);
            Text(cols, "PResponse", data.PResponse);
            Text(cols, "F4", data.gender);
            if (data.education != null) cols["education"] = JsonParser.Part(data.education, "code").ToString();
            if (data.englishlevel != null) cols["F3"] = JsonParser.Part(data.englishlevel, "code").ToString();
            if (data.nationality != null) cols["nationality"] = JsonParser.Part(data.nationality, "code").ToString();
            if (data.bestBG != null) cols["bestBG"] = JsonParser.Part(data.bestBG, "id").ToString();
            if (data.projectSalary != null) cols["PMoney"] = NumOf(data.projectSalary);
            if (data.share != null) cols["Share"] = data.share.ToString() == "1" ? 1 : 0;
            for (int i = 1; i <= 5; i++)
            {
                var ext = data["ext" + i];
                if (ext != null) cols["FT" + i] = TextOf(JsonParser.Part(ext, "value"));
            }
            if (moreField)
            {
                for (int i = 1; i <= 15; i++)
                {
                    Text(cols, "MoreF" + i, data["moref" + i]);
                }
            }

            int id = IntOf(data.id);
            List<object> vals = new List<object>(cols.Values);
            string sql;
            if (id > 0)
            {
                if (byHr && ParamSql.Scalar("select count(1) from KeyProject where ID=@p0 and PCManagerID=@p1", id, user.UserID).ToString() == "0")
                {
                    return new BaseEntity<string, string> { status = false, data = id.ToString(), message = "没有权限操作" };
                }
                sql = "update KeyProject set LastUpdateDate=getdate(),PEditTime=getdate()";
                int n = 0;
                foreach (string c in cols.Keys) sql += "," + c + "=@p" + n++;
                vals.Add(id);
                ParamSql.Exec(sql + " where ID=@p" + n, vals.ToArray());
                if (cols.ContainsKey("PStatus"))
                {
                    ParamSql.Exec("update KeyProjectResume set ProjectStatus=@p1 where PID=@p0", id, int.Parse(cols["PStatus"].ToString()));
                }
            }
            else
            {
                if (!cols.ContainsKey("PName") || !cols.ContainsKey("PCustomer"))
                {
                    return new BaseEntity<string, string> { status = false, data = "", message = "职位名称和所属客户不能为空" };
                }
                if (!cols.ContainsKey("PStatus")) cols["PStatus"] = "0";
                if (!cols.ContainsKey("PBegin")) cols["PBegin"] = DateTime.Now;
                vals = new List<object>(cols.Values);
                vals.Add(user.UserID.ToString());
                string names = "", ps = "";
                int n = 0;
                foreach (string c in cols.Keys)
                {
                    names += c + ",";
                    ps += "@p" + n++ + ",";
                }
                sql = "insert into KeyProject (" + names + "PCreater,MainConsultant,PCreateTime,lastUpdateDate,PEditTime,CVCnt,ReCnt,IV3Cnt,LYCnt,MatchCnt,TCCnt,RemarkCnt,todocnt,AnnexCount) values ("
                    + ps + "@p" + n + ",@p" + n + ",getdate(),getdate(),getdate(),0,0,0,0,0,0,0,0,0); SELECT @@IDENTITY";
                object o = ParamSql.Scalar(sql, vals.ToArray());
                id = Convert.ToInt32(o);
                ParamSql.Exec("insert into keyprojectgroup (PID,A0188,Type) values (@p0,@p1,'1')", id, user.UserID);
            }
            if (data.users != null)
            {
                foreach (var u in data.users)
                {
                    int a0188 = IntOf(u.user != null ? u.user.id : u.id);
                    ParamSql.Exec("insert into keyprojectgroup (PID,A0188,Type) select @p0,@p1,@p2 where not exists (select * from keyprojectgroup where PID=@p0 and A0188=@p1)",
                        id, a0188, TextOf(u.type ?? "2"));
                }
            }
            if (customer > 0)
            {
                GlobalCompany.UpdateKeyCustomerProCnt(customer.ToString());
            }
            return new BaseEntity<string, string> { status = true, data = id.ToString(), message = "操作成功" };
        }

        private static void Text(Dictionary<string, object> cols, string column, object value)
        {
            if (value != null) cols[column] = value.ToString();
        }
    }
}

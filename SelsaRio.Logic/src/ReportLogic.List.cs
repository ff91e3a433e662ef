using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Report tables on screen: the columns and rows of the sheet GetExportFile builds for query.table_type (so a
    /// table shows what its export holds, under the same right), and saving one desktop/job plan.
    /// </summary>
    public partial class ReportLogic : BaseLogic
    {
        /// <summary>Columns of report table_type: id n, value/code "COLUMNn", name the sheet's header.</summary>
        public List<Option> GetTableFields(string table_type)
        {
            List<Option> fields = new List<Option>();
            Aspose.Cells.Cells cells = ReportSheet(new ReportQuery() { table_type = table_type, start = DateTime.Now.ToString("yyyy-MM-01"), end = DateTime.Now.ToString("yyyy-MM-dd") });
            for (int c = 0; cells != null && c <= cells.MaxDataColumn; c++)
                fields.Add(new Option() { id = c + 1, code = "COLUMN" + (c + 1), value = "COLUMN" + (c + 1), name = cells[0, c].StringValue });
            return fields;
        }

        /// <summary>
        /// One page (query.page, query.paginate_by) of report query.table_type, each row det1..detN
        /// (Item column "COLUMNn"); count gets the number of rows of the whole report; strOldQuery the query text.
        /// </summary>
        public List<dynamic> GetList(ReportQuery query, ref int count, ref string strOldQuery)
        {
            strOldQuery = query.table_type + "|||" + query.start + "|||" + query.end + "|||" + query.type + "|||" + query.seluser + "|||" + query.seldept + "|||";
            List<dynamic> rows = GetListByHr(query);
            count = rows.Count;
            int size = query.paginate_by > 0 ? query.paginate_by : 10;
            int skip = (Math.Max(query.page, 1) - 1) * size;
            return rows.GetRange(Math.Min(skip, rows.Count), Math.Max(0, Math.Min(size, rows.Count - skip)));
        }

        /// <summary>All rows of report query.table_type (client view: no paging), shaped as in GetList.</summary>
        public List<dynamic> GetListByHr(ReportQuery query)
        {
            List<dynamic> rows = new List<dynamic>();
            Aspose.Cells.Cells cells = ReportSheet(query);
            if (cells == null) return rows;
            int cols = cells.MaxDataColumn;
            for (int r = 1; r <= cells.MaxDataRow; r++)
            {
                Dictionary<string, object> row = new Dictionary<string, object>();
                for (int c = 0; c <= cols; c++)
                    row["det" + (c + 1)] = new SelsaRio.Entity.Reoprt.Item { id = c + 1, column = "COLUMN" + (c + 1), text = cells[r, c].StringValue, url = "" };
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>The sheet of GetExportFile, null without its right (24010230).</summary>
        private Aspose.Cells.Cells ReportSheet(ReportQuery query)
        {
            byte[] file = GetExportFile(query);
            if (file == null) return null;
            return new Aspose.Cells.Workbook(new System.IO.MemoryStream(file)).Worksheets[0].Cells;
        }

        /// <summary>
        /// Adds (data.id 0) or changes a plan (KeyDesktopPlan): data.type, data.planvalue, data.startDate, data.endDate,
        /// data.pid (job, for a job plan), data.user (default the current user), data.remark. A locked plan stays as is.
        /// </summary>
        public object SavePlanForDesktopOne(dynamic data)
        {
            if (!TWebUser.HaveRight("2401021202", user.UserID))
            {
                return new bl<bool, string>(false, "功能权限没有授权,请联系管理员");
            }
            int id = Convert.ToInt32(ParamSql.Str(data.id) == "" ? "0" : ParamSql.Str(data.id));
            int a0188 = ParamSql.Str(data.user) == "" ? user.UserID : Convert.ToInt32(ParamSql.Str(data.user));
            int pid = ParamSql.Str(data.pid) == "" ? 0 : Convert.ToInt32(ParamSql.Str(data.pid));
            object[] values = { "@id", id, "@a0188", a0188, "@pid", pid, "@type", ParamSql.Str(data.type),
                "@value", Convert.ToDouble(ParamSql.Str(data.planvalue) == "" ? "0" : ParamSql.Str(data.planvalue)),
                "@begin", Convert.ToDateTime(ParamSql.Str(data.startDate)), "@end", Convert.ToDateTime(ParamSql.Str(data.endDate)), "@remark", ParamSql.Str(data.remark) };
            if (id == 0)
            {
                id = ParamSql.Insert(ParamSql.Cmd("insert into KeyDesktopPlan (A0188,Dept_Code,PID,PName,PlanType,PlanValue,ResultValue,DateBegin,DateEnd,LockFlag,Remark) "
                    + "values (@a0188,(select Dept_Code from A01 where A0188=@a0188),@pid,(select PName from KeyProject where ID=@pid),@type,@value,0,@begin,@end,0,@remark)", values));
                return new bl<bool, string>(id > 0, id > 0 ? id.ToString() : "");
            }
            if (Convert.ToInt32(ParamSql.Scalar(ParamSql.Cmd("select count(1) from KeyDesktopPlan where ID=@id and isnull(LockFlag,0)=1", "@id", id))) > 0)
            {
                return new bl<bool, string>(false, "计划已锁定");
            }
            SqlCommand cmd = ParamSql.Cmd("update KeyDesktopPlan set A0188=@a0188,Dept_Code=(select Dept_Code from A01 where A0188=@a0188),PID=@pid,PName=(select PName from KeyProject where ID=@pid),"
                + "PlanType=@type,PlanValue=@value,DateBegin=@begin,DateEnd=@end,Remark=@remark where ID=@id", values);
            return new bl<bool, string>(new LsDataAccess.TDataAccess().ExecuteNonQuery(cmd), id.ToString());
        }
    }
}

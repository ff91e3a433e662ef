/*
 * Deletes a user's saved query filters by building a SQL delete from the request's numeric id and
 * the current user's ID and running it through TDataAccess. Each method then returns an anonymous
 * object that echoes the id back with a success flag.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using LsDataAccess;
using Newtonsoft.Json;

namespace SelsaRio.Logic
{
    public partial class FilterLogic : BaseLogic
    {

        public object DelCandidateQueryFilter(dynamic data)
        {
            TDataAccess da = new TDataAccess();
            string strSql = "";
            // long.Parse turns an id such as "42" into 42, so only a number is placed in the SQL
            // text, and a non-numeric id throws before the delete runs. The QCreUser condition
            // limits the delete to rows created by the current user.
            strSql = "delete from QuickResumeFilterMaster where id=" + long.Parse(data.id.ToString()) + " and QCreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSql);

            // The incoming data.id is returned as given, whether or not any row matched.
            return new { success = true, id = data.id };
        }

        public object DelJobOrderQueryFilter(dynamic data)
        {
            TDataAccess da = new TDataAccess();
            string strSql = "";
            // Job order and pipeline filters both live in QuickFilterMaster, so this delete and
            // the pipeline one are identical.
            strSql = "delete from QuickFilterMaster where ID=" + long.Parse(data.id.ToString()) + " and QCreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSql);

            return new { success = true, id = data.id };
        }

        public object DelPipelineQueryFilter(dynamic data)
        {
            TDataAccess da = new TDataAccess();
            string strSql = "";
            strSql = "delete from QuickFilterMaster where ID=" + long.Parse(data.id.ToString()) + " and QCreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSql);

            return new { success = true, id = data.id };
        }

        public object DelUserQueryFilter(dynamic data)
        {
            // Returns the same success shape as the other deletes without making a database call.
            return new { success = true, id = data.id };
        }

        public object DelLinkedinQueryFilter(dynamic data)
        {
            return new { success = true, id = data.id };
        }

        public object DelLinkedinCompanyQueryFilter(dynamic data)
        {
            return new { success = true, id = data.id };
        }

    }
}

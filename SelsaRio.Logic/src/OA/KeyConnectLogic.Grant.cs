/*
 * Marks a pay record as issued: the id must parse as a long, the date and note go into one SQL
 * batch that sets status 32 with issue details on the KeyCusHT_Pay row and on KeyLYMoneyCash rows
 * linked by PayID, and a success entity is returned.
 */
using System;
using System.Linq;
using LsDataAccess;
using System.Data.SqlClient;
using SelsaRio.Entity;
using System.Web;
using System.Web.Security;
using Newtonsoft.Json;
using SelsaRio.Core.Security;
using System.IO.Compression;
using Tesseract;
using ThoughtWorks.QRCode.Codec;
using Newtonsoft.Json.Linq;
using Aspose.Cells;


namespace SelsaRio.Logic.OA
{
    public partial class KeyConnectLogic : BaseLogic
    {
        public BaseEntity<string, string> Grant(dynamic data)
        {
            string idText = Convert.ToString((object)data.id);
            long id;
            // An id that does not parse as a long, such as "12a" or an empty value, returns a
            // failure entity before any database call.
            if (!long.TryParse(idText, out id))
            {
                return new BaseEntity<string, string>()
                {
                    status = false,
                    data = "",
                    message = "参数错误"
                };
            }
            // Doubling single quotes keeps a value like O'Neil inside its SQL string literal as
            // O''Neil.
            string date = Convert.ToString((object)data.date).Replace("'", "''");
            string note = Convert.ToString((object)data.note).Replace("'", "''");

            LsDataAccess.TDataAccess db = new LsDataAccess.TDataAccess();
            string sql = "";
            sql = "select isnull(ResumeID,0) ResumeID,isnull(PID,0) PID from KeyCusHT_Pay where ID=" + id.ToString();
            SqlDataReader dr = db.ExecuteReader(sql);
            while (dr.Read())
            {
                string PID = dr["PID"].ToString();
                string ResumeID = dr["ResumeID"].ToString();
            }
            dr.Close();
            db.Close();
            sql = "update KeyCusHT_Pay set PayStatus='32',IssueDate='" + date + "',IssueA0188=" + this.user.UserID + ",IssueRemark='" + note + "' where ID=" + id.ToString();
            // Appended to the same batch so both tables receive status 32 in one ExecuteNonQuery
            // call.
            sql += " update KeyLYMoneyCash set Status='32',IssueDate='" + date + "' where PayID=" + id.ToString();
            db.ExecuteNonQuery(sql);

            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "发放成功"
            };
        }
    }
    
}

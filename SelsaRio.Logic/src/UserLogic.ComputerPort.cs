/*
 * Assigns a computer port to one a01 row: the row's port is cleared, then a supplied port that
 * passes the remote check is taken from any other row and set on this one, with any exception
 * swallowed.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using LsDataAccess;
using System;
using System.Web.Security;
using Newtonsoft.Json;
using System.Web;
using Tesseract;
using System.Drawing.Imaging;
using System.Data.Common;
using ThoughtWorks.QRCode.Codec;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 用户相关接口
    /// </summary>
    public partial class UserLogic : BaseLogic
    {

        void CheckComputePort(dynamic data, int iA0188)
        {
            try
            {
                TDataAccess taDataAccess = new TDataAccess();
                string sql = "";
                // Cleared first, so an empty or rejected port leaves the row with none.
                sql = "update a01 set computerport='' where a0188=" + iA0188;
                taDataAccess.ExecuteNonQuery(sql);

                if (data.computerport != null && data.computerport != "")
                {
                    HttpConnectDuyan http = new HttpConnectDuyan();
                    if (http.CheckComputePort(data.computerport))
                    {
                        string port = Convert.ToString((object)data.computerport);
                        // Doubles single quotes so the value stays inside the SQL string literal.
                        port = port.Replace("'", "''");

                        // Freeing the port elsewhere first leaves this row as its only holder.
                        sql = "update a01 set computerport='' where computerport='" + port + "'";
                        taDataAccess.ExecuteNonQuery(sql);

                        sql = "update a01 set computerport='" + port + "' where a0188=" + iA0188;
                        taDataAccess.ExecuteNonQuery(sql);
                    }
                }
                sql = "";
            }
            catch (Exception)
            {

            }
        }

    }
}

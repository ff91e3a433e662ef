/*
 * Records a candidate's invoice and splits its revenue among assigned users, working from one
 * shortlist row. It finds the project and resume behind the row and writes the fee onto the
 * matching KeyProject_LY placement record. It then deletes that record's earlier payment, note and
 * cash rows and writes a new payment row with up to seven user and percent pairs, plus one cash
 * row for each pair. Each numeric input passes through ToSqlNumber, which returns
 * invariant-culture text or "0".
 */
using SelsaRio.Entity;
using System;
using System.Globalization;
using System.Linq;
using System.Data.OleDb;
using System.Data.SqlClient;
using SelsaRio.Core;
using System.Transactions;
using System.Web;
using Newtonsoft.Json;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        public object Addinvoice(dynamic data,int shortlistid)
        {
           
            LsDataAccess.TDataAccess b = new LsDataAccess.TDataAccess();
            string sqlString = "";

            string pid = "0";
            string rid = "0";
            // If no row matches, pid and rid stay "0".
            sqlString = "select PID,RID from KeyProjectResume where ID=" + shortlistid.ToString();
            SqlDataReader objReader = b.ExecuteReader(sqlString);
            while (objReader.Read())
            {
                pid = objReader["PID"].ToString();
                rid = objReader["RID"].ToString();
            }
            objReader.Close();
            b.Close();

            string customerid = "0";

            sqlString = "select PCustomer from KeyProject where ID=" + pid;
            // A null or non-numeric customer value becomes "0".
            customerid = ToSqlNumber(b.ExecuteScalar(sqlString));
            sqlString= "update KeyProject_LY set ProjectMoney=" + ToSqlNumber(data.feeCharge) + " where PID="+ pid + " and ResumeID="+ rid;
            b.ExecuteNonQuery(sqlString);

            sqlString = "select ID from KeyProject_LY where PID=" + pid + " and ResumeID=" + rid;
            string lyid = b.ExecuteScalar(sqlString).ToString();

            sqlString = "delete from KeyLY_Pay where LYID=" + lyid.ToString();
            sqlString = sqlString + " delete from KeyProjectPRNote where FID in (select ID from KeyLY_Pay where LYID=" + lyid.ToString() + " )";
            sqlString = sqlString + " delete from KeyLYMoneyCash where LYID=" + lyid.ToString();
            b.ExecuteNonQuery(sqlString);

            // @@IDENTITY returns the new payment row's key, which the column update and the note
            // below both point to.
            sqlString = "insert into KeyLY_Pay (LYID) values (" + lyid.ToString() + "); SELECT   @@IDENTITY";
            Object objKey = b.ExecuteScalar(sqlString);

            int a = 0;


            sqlString = "update KeyLY_Pay set ";
            string  sqlString2 = "";
            string  sqlString3 = "";
            foreach (dynamic d in data.assignments)
            {
                a++;
                // The counter advances for every entry, including skipped ones, so slots follow
                // list position: if the second entry has no percent, the third still fills FF3 and
                // leaves FF2 unset.
                if (a > 7)
                {
                    break;
                }
                if (d.user_id != null && d.percent != null && d.percent.ToString() != "")
                {
                    string userId = ToSqlNumber(d.user_id);
                    string revenue = ToSqlNumber(d.revenue);

                    sqlString2 += userId + ",";
                    // Every pair starts with " ,", so the first one yields "set  ,FF1=…". The
                    // replace below removes that leading comma.
                    sqlString += " ,FF" + a.ToString()+"="+ userId;
                    sqlString += " ,FF" + a.ToString()+ "1="+ ToSqlNumber(d.percent);

                    // Revenue and Cash both receive the same value, and a missing revenue becomes
                    // 0.
                    sqlString3 += "insert into KeyLYMoneyCash (LYID,PID,CustomerID,A0188,Revenue,Cash,OfferDate,WorkDate) select ID,PID,"+ customerid + ",";
                    sqlString3 += userId + ",";
                    sqlString3 += revenue + ",";
                    sqlString3 += revenue + ",LYDate,WorkDate2 from KeyProject_LY where ID=" + lyid;
                }
            }
            if (sqlString!= "update KeyLY_Pay set ") {
                sqlString = sqlString.Replace("update KeyLY_Pay set  ,", "update KeyLY_Pay set ")+ " where ID=" + objKey.ToString();
                b.ExecuteNonQuery(sqlString);
            }
            if (sqlString3 != "")
            {
                b.ExecuteNonQuery(sqlString3);

            }
            
            // The 'RevenueAllocation' note is linked to the new payment row through FID, and the
            // shortlist row is moved to status 79.
            sqlString = " insert into KeyProjectPRNote (FID,PID,RID,Type,ModifyUser,ModifyDate) values ("+ objKey.ToString()+","+ pid + "," + rid + ",'RevenueAllocation'," + user.UserID.ToString()+",getdate())";
            sqlString = sqlString + " update KeyProjectResume set Status='79' where ID=" + shortlistid.ToString();
            b.ExecuteNonQuery(sqlString);
         

            if (sqlString2 != "")
            {
                // Drops the trailing comma, so "12,15," becomes "12,15".
                sqlString2 = sqlString2.Substring(0, sqlString2.Length - 1);
                ExeKeyKPIMoney(sqlString2, lyid);
            }
            return new { success = true, result = true };


        }

        /// <summary>
        /// Parses with NumberStyles.Number in the invariant culture, so "1,250.5" yields "1250.5".
        /// Null or unparseable input yields "0".
        /// </summary>
        private static string ToSqlNumber(object value)
        {
            decimal number;
            if (value != null && decimal.TryParse(value.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return "0";
        }
    }
}

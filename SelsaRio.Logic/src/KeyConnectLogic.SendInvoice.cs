/*
 * Creates or refreshes the payment row in KeyCusHT_Pay for one project-resume note. Sendinvoice
 * reads the note's project and resume IDs, then the project's customer, and inserts a row if none
 * points at the note or updates the row it finds. The SqlText and SqlNumber helpers turn each
 * incoming value into SQL text before it is put into the statement.
 */
using SelsaRio.Entity;
using LsDataAccess;
using System;
using System.Data.SqlClient;
using System.Globalization;

namespace SelsaRio.Logic
{
	public partial class KeyConnectLogic : BaseLogic
	{

		public BaseEntity<string, string> Sendinvoice(dynamic data,int id){
			TDataAccess ctd = new TDataAccess();
			string strSQL = "";
			string projectid = "0";
			string resumeid = "0";
			string customer = "0";
			// If no note has this ID, projectid and resumeid stay "0". If several rows match, the
			// last one read wins.
			strSQL = "select PID,RID from KeyProjectPRNote where ID=" + id.ToString();
			SqlDataReader msd = ctd.ExecuteReader(strSQL);
			while (msd.Read())
			{
				projectid = msd["PID"].ToString();
				resumeid = msd["RID"].ToString();
			}
			msd.Close();
			ctd.Close();
			strSQL = "select PCustomer from KeyProject where ID=" + projectid;
			customer = ctd.ExecuteScalar(strSQL).ToString();
			strSQL = "select ID from KeyCusHT_Pay where PRNoteID=" + id.ToString();
			object s = ctd.ExecuteScalar(strSQL);
			// A null or DBNull result means no payment row exists for this note yet. Both branches
			// read the contract's invoice title and the project money in the same way.
			if(Convert.IsDBNull(s)||null == s){
				strSQL = "select isnull(invoiceTitle,'') from keycustomer_ht where ID="+ SqlNumber(data.clientContract);
				string payTitle = Convert.ToString(ctd.ExecuteScalar(strSQL));
				strSQL = "select isnull(ProjectMoney,0) from keyproject_ly where PID="+projectid+" and ResumeID="+ resumeid;
                string PayMoney= ctd.ExecuteScalar(strSQL).ToString();
				// New rows get PayStatus '02' and record the current user with the server time.
				strSQL = "insert into KeyCusHT_Pay (CustomerID,PRNoteID,PayStatus,PayMoney,PayTitle,HTID,PID,UpA0188,UpTime,ResumeID,EstimateDate,PayNo,finance,PayLSR ) values ("+customer+","+id.ToString()+",'02',"+PayMoney+",'"+SqlText(payTitle)+"',"+ SqlNumber(data.clientContract);
				strSQL = strSQL + "," + projectid + "," + user.UserID.ToString() + ",getdate()," + resumeid + ",'" + SqlText(data.estimatepaymentReceivedDate) + "','" + SqlText(data.note) + "'," + SqlNumber(data.finance) + ",'" + SqlText(data.customReceiver) + "')";
				ctd.ExecuteNonQuery(strSQL);
            }else{
				strSQL = "select isnull(invoiceTitle,'') from keycustomer_ht where ID=" + SqlNumber(data.clientContract);
				string payTitle = Convert.ToString(ctd.ExecuteScalar(strSQL));
                strSQL = "select isnull(ProjectMoney,0) from keyproject_ly where PID=" + projectid + " and ResumeID=" + resumeid;
				string PayMoney = ctd.ExecuteScalar(strSQL).ToString();
				strSQL = "update KeyCusHT_Pay set PayMoney="+PayMoney+",PayTitle='"+SqlText(payTitle)+"',HTID="+ SqlNumber(data.clientContract);
				strSQL = strSQL + ",EstimateDate='" + SqlText(data.estimatepaymentReceivedDate) + "',PayNo='" + SqlText(data.note) + "',finance=" + SqlNumber(data.finance) + ",PayLSR='" + SqlText(data.customReceiver) + "' where ID=" + s.ToString();
				ctd.ExecuteNonQuery(strSQL);
			}
			return new BaseEntity<string, string>() { status = true, data = "", message = "" };
		}

		private static string SqlText(object value)
		{
			// Doubles single quotes so the value can sit inside a quoted SQL literal. A null value
			// becomes an empty string.
			return Convert.ToString(value).Replace("'", "''");
		}

		private static string SqlNumber(object value)
		{
			decimal number;
			// NumberStyles.Number accepts thousands separators, so "1,234.5" gives 1234.5. Empty
			// or unparseable input yields the literal NULL.
			if (decimal.TryParse(Convert.ToString(value), NumberStyles.Number, CultureInfo.InvariantCulture, out number))
			{
				return number.ToString(CultureInfo.InvariantCulture);
			}
			return "NULL";
		}

    }
}

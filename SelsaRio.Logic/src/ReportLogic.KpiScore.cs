/*
 * Builds per-user report snapshots in the database from SQL text run through
 * LsDataAccess.TDataAccess. One routine rebuilds KeyProjectTZ rows for the projects of the user's
 * mapped customer created in a date range, then fills their columns with per-project counts and
 * sums from activity tables. Two scoring routines read per-person rows already in KeyRYResultTZ,
 * write a per-item breakdown to KeyKPIItemRY and put the total back into KeyRYResultTZ. Every
 * table is scoped by CreUser, so one user's rebuild leaves other users' rows alone. Both scoring
 * routines first clear the same KeyKPIItemRY rows, so the breakdown left behind is from whichever
 * ran last.
 */
using System;
using System.Net.Sockets;
using System.Data;
using System.Web;
using System.Security.Cryptography;
using SelsaRio.Logic;
using SelsaRio.Entity.Query;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {

        /// <summary>
        /// Fills this user's KeyProjectTZ snapshot in a fixed order: delete and insert the project
        /// rows first, then run one UPDATE per column, each joined on ProjectID and limited to this
        /// CreUser. The later updates only touch rows the insert created.
        /// </summary>
        private void ExeProjectTJByHr(ReportQuery query)
        {

            LsDataAccess.TDataAccess BaseDataAccess = new LsDataAccess.TDataAccess();
            // Round-trips user_id through Int64, so a non-numeric value throws before any SQL
            // runs, and only digits (and a sign) reach the statements below.
            string strUserID = Convert.ToInt64(query.user_id).ToString();
            string strSQL = "";
            // This maps the user ID to the customer the report covers. If no row exists, this
            // user's snapshot is cleared and no tally is filled.
            strSQL = "select FID from keyconnect where ID=" + strUserID;
            object objTmp = BaseDataAccess.ExecuteScalar(strSQL);
            if (objTmp == null || Convert.IsDBNull(objTmp))
            {
                BaseDataAccess.ExecuteNonQuery("delete from KeyProjectTZ where CreUser=" + strUserID);
                return;
            }

            string strStart = "", strEnd = "";
            // Pads a date-only value to a full day: start becomes midnight and end becomes
            // 23:59:59 of its day, so each BETWEEN below includes both end days whole.
            strStart = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
            strEnd = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");
            strSQL = "delete from KeyProjectTZ where CreUser=" + strUserID;
            // Delete and insert go to the server as one batch. Only projects of the mapped
            // customer with PStatus '0' and a PCreateTime inside the range get a row.
            strSQL = strSQL + " insert into KeyProjectTZ (CreUser,ProjectID,CustomerID,PGA0101,PResponse,CTime,PStatus) select "+strUserID  + ",KeyProject.ID,PCustomer,PGA0101,PResponse,PCreateTime,PStatus from KeyProject where PCreateTime between '" + strStart + "' and '" + strEnd + "' and PCustomer="+objTmp.ToString();
            strSQL = strSQL + " and PStatus='0'";
            BaseDataAccess.ExecuteNonQuery(strSQL);


            // Copies PNumber into F1 and PMoney into F6 with no date filter.
            strSQL = "update KeyProjectTZ set F1=KeyProject.PNumber,F6=KeyProject.PMoney from KeyProjectTZ,KeyProject where KeyProjectTZ.ProjectID=KeyProject.ID and KeyProjectTZ.CreUser="+strUserID;
            BaseDataAccess.ExecuteNonQuery(strSQL);

            strSQL = "update KeyProjectTZ set KPC=t2.NewContent from KeyProjectCustomer t2 where t2.pid=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser="+ strUserID
               + " and t2.LastDate between '" + strStart + "' and '" + strEnd + "'";
            BaseDataAccess.ExecuteNonQuery(strSQL);

            // This and the following count updates share one pattern: group the source table by
            // PID inside the range and write the count. A project with no matching rows is not
            // updated, so its column keeps whatever the insert left there.
            strSQL = "update KeyProjectTZ set F2=T1.F1 from KeyProjectTZ,(select count(*) F1,PID from KeyProject_CC1 where Date between '"
                + strStart + "' and '" + strEnd + "'  group by PID ) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser="+ strUserID;
            BaseDataAccess.ExecuteNonQuery(strSQL);


            strSQL = "update KeyProjectTZ set F12=T1.F1 from KeyProjectTZ,(select count(*) F1,PID from KeyProject_CC_R_N where LastDate between '"
                    + strStart + "' and '" + strEnd + "'  group by PID ) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser="+ strUserID;

            BaseDataAccess.ExecuteNonQuery(strSQL);

            strSQL = "update KeyProjectTZ set F9=T1.F1 from KeyProjectTZ,(select count(*) F1,PID from keyprojectresume where LastDate between '"
                + strStart + "' and '" + strEnd + "'  group by PID ) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser="+ strUserID;

            BaseDataAccess.ExecuteNonQuery(strSQL);

            strSQL = "update KeyProjectTZ set F13=T1.F1 from KeyProjectTZ,(select count(*) F1,PID from ZPResumeInfo_R_N where LastDate between '"
               + strStart + "' and '" + strEnd + "'  group by PID ) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser=" + strUserID;

            BaseDataAccess.ExecuteNonQuery(strSQL);
            //拟定进程

            strSQL = "update KeyProjectTZ set F3=T1.F1 from KeyProjectTZ,(select count(*) F1,PID from KeyInterviewNew where (IVDate1 between '"
                + strStart + "' and '" + strEnd + "') or (IVDate2 between '" + strStart + "' and '" + strEnd + "')   group by PID ) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser="+strUserID;

            // F3 counts interview rows with IVDate1 or IVDate2 in range. A row where both dates
            // match is counted once, because the OR is applied per row before grouping.
            BaseDataAccess.ExecuteNonQuery(strSQL);

            //约面
            strSQL = "update KeyProjectTZ set F15=T1.F1 from KeyProjectTZ,(select count(*) F1,PID from KeyInterviewNew where ( (IVDate1 between '"
                + strStart + "' and '" + strEnd + "') or (IVDate2 between '" + strStart + "' and '" + strEnd + "')) and FF1='14'   group by PID ) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser=" + strUserID;

            // F15 uses the same date test as F3 plus FF1='14', so for any project it can be at
            // most F3.
            BaseDataAccess.ExecuteNonQuery(strSQL);
            //复面
            strSQL = "update KeyProjectTZ set F8=T1.F1 from KeyProjectTZ,(select count(*) F1,PID from KeyInterviewNew where (IVDate3 between '"
                + strStart + "' and '" + strEnd + "')    group by PID ) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser="+strUserID;

            // F8 counts rows by IVDate3 alone.
            BaseDataAccess.ExecuteNonQuery(strSQL);

            //笔/机/终
            strSQL = "update KeyProjectTZ set F14=T1.F1 from KeyProjectTZ,(select count(*) F1,PID from KeyInterviewNew where "
                    + " (IVDate4 between '" + strStart + "' and '" + strEnd + "') ";

            // F14 counts a row once if any of IVDate4, IVDate5, IVDate7 or IVDate8 falls in range.
            strSQL = strSQL + " or (IVDate5 between '" + strStart + "' and '" + strEnd + "') ";
            strSQL = strSQL + " or (IVDate7 Between '" + strStart + "' and '" + strEnd + "') ";
            strSQL = strSQL + " or (IVDate8 Between '" + strStart + "' and '" + strEnd + "') ";

            strSQL = strSQL + "  group by PID ) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser=" + strUserID;

            BaseDataAccess.ExecuteNonQuery(strSQL);


            //举荐
            strSQL = "update KeyProjectTZ set F4=T1.F1 from KeyProjectTZ,(select count(*) F1,PID from KeyPR_Recommend where RDate between '"
                + strStart + "' and '" + strEnd + "' group by PID ) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser="+strUserID;

            // F4 counts KeyPR_Recommend rows by RDate.
            BaseDataAccess.ExecuteNonQuery(strSQL);

            //签单
            strSQL = "update KeyProjectTZ set F5=T1.F1 from KeyProjectTZ,(select count(*) F1,PID from KeyProject_LY where LYDate between '"
                + strStart + "' and '" + strEnd + "'  group by PID ) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser="+strUserID;

            // F5 counts KeyProject_LY rows by LYDate.
            BaseDataAccess.ExecuteNonQuery(strSQL);

            //扣款
            strSQL = "update KeyProjectTZ set FDeduMoney=T1.F1 from KeyProjectTZ,(select sum(isnull(DeduMoney,0)) F1,PID from KeyProject_LY " +
                "  group by PID ) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser=" + strUserID;

            // FDeduMoney sums DeduMoney over every KeyProject_LY row of the project, with no date
            // limit. A null amount adds 0.
            BaseDataAccess.ExecuteNonQuery(strSQL);

            //回款
            strSQL = "update KeyProjectTZ set F7=T1.F1 from KeyProjectTZ,(select sum(isnull(PayMoney,0)) F1,PID from KeyCusHT_Pay " +
                " group by PID ) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser=" + strUserID;

            // F7 sums PayMoney from KeyCusHT_Pay over all dates, also treating null as 0.
            BaseDataAccess.ExecuteNonQuery(strSQL);

        }


        /// <summary>
        /// Scores each KeyRYResultTZ row of the current user against target-based items. Each item
        /// gives IVNum / ItemV1 * ItemV2, capped at ItemV2, and the scores add up into KPIValue.
        /// For example, with ItemV1 5 and ItemV2 20, a value of 3 scores 12 and a value of 10
        /// scores 40, capped to 20. Only items with both ItemV1 and ItemV2 set take part.
        /// </summary>
        private void ExeKPIResult(ReportQuery query)
        {
            try
            {

                LsDataAccess.TDataAccess BaseDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";

                // Clears the user's old breakdown so reruns do not pile up rows.
                strSQL = "delete from KeyKPIItemRY where CreUser=" + user.UserID;
                BaseDataAccess.ExecuteNonQuery(strSQL);


                strSQL = "select * from KeyRYResultTZ where CreUser=" + user.UserID;
                DataView dataView = BaseDataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

                strSQL = "select * from KeyKPIItem where ItemV1 is not null and ItemV2 is not null";
                DataView dataViewKPIItem = BaseDataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

                foreach (DataRowView rowView in dataView)
                {
                    try
                    {
                        double KPIValue = 0;
                        // A person without a KPIType gets no breakdown rows, but still reaches the
                        // update below with KPIValue 0.
                        if (!Convert.IsDBNull(rowView["KPIType"]) && rowView["KPIType"] != null)
                        {
                            string strScorrIn = "";


                            // The shared item view is re-filtered for each person, so only items
                            // of that person's KPIType are walked.
                            dataViewKPIItem.RowFilter = "ItemType='" + rowView["KPIType"].ToString() + "'";
                            foreach (DataRowView r in dataViewKPIItem)
                            {
                                try
                                {
                                    // ItemName is used as a column name in the person's row. If no
                                    // such column exists, the indexer throws and the inner catch
                                    // skips the item without writing a row for it.
                                    if (!Convert.IsDBNull(rowView[r["ItemName"].ToString()]) && rowView[r["ItemName"].ToString()] != null)
                                    {
                                        float IVNum = float.Parse(rowView[r["ItemName"].ToString()].ToString());
                                        float Total = float.Parse(r["ItemV1"].ToString());

                                        double Score = Convert.ToDouble(IVNum) / Convert.ToDouble(Total) * Convert.ToDouble(r["ItemV2"].ToString());
                                        if (Score > Convert.ToDouble(r["ItemV2"].ToString()))
                                        {
                                            Score = Convert.ToDouble(r["ItemV2"].ToString());
                                        }

                                        KPIValue = KPIValue + Score;


                                        // ResultV1 holds the raw value, ResultV2 this item's score
                                        // and ResultV3 the running total so far, so the last row
                                        // of a person carries the full KPIValue.
                                        strScorrIn = strScorrIn + " insert into KeyKPIItemRY (A0188,ItemType,ItemName,ItemV1,ItemV2,ResultV1,ResultV2,ResultV3,CreUser) values ( " + 
                                            rowView["A0188"].ToString()  + "," +
                                            "'" + r["ItemType"].ToString() + "'," + 
                                            "'" + r["ItemName"].ToString() + "'," + 
                                            r["ItemV1"].ToString()+ "," + 
                                            r["ItemV2"].ToString() + "," +   
                                            rowView[r["ItemName"].ToString()].ToString() + "," +
                                            Score.ToString() + "," + 
                                            KPIValue.ToString() + "," + 
                                            user.UserID + ")";
                                    }
                                    else
                                    {
                                        // A null value still gets a row with zeros for value and
                                        // score, plus the running total unchanged.
                                        strScorrIn = strScorrIn + " insert into KeyKPIItemRY (A0188,ItemType,ItemName,ItemV1,ItemV2,ResultV1,ResultV2,ResultV3,CreUser) values ( " + rowView["A0188"].ToString() + "," +
                                            "'" + r["ItemType"].ToString() + "'," + "'" + r["ItemName"].ToString() + "'," + r["ItemV1"].ToString()
                                            + "," + r["ItemV2"].ToString() + "," + 0 + "," + 0 + "," + KPIValue.ToString() + "," + user.UserID + ")";
                                    }
                                }
                                catch (Exception ex)
                                {

                                }
                            }
                            // All inserts for one person are sent as one batch, and only if at
                            // least one item produced text.
                            if (strScorrIn != "")
                            {
                                BaseDataAccess.ExecuteNonQuery(strScorrIn);
                            }
                        }

                        
                        // Runs per person even after item failures, saving the total of the items
                        // that succeeded.
                        strSQL = "update KeyRYResultTZ set KPIValue=" + KPIValue.ToString() + " where ID=" + rowView["ID"].ToString();
                        BaseDataAccess.ExecuteNonQuery(strSQL);

                    }
                    catch (Exception ex)
                    {

                    }

                }
            }
            catch (Exception ex)
            {

            }
        }


        /// <summary>
        /// Same flow as ExeKPIResult, but each item scores value × OneValue with an optional cap,
        /// and it can add a text grade. For example, value 4 with OneValue 2.5 gives 10, and a
        /// MaxValue of 8 lowers it to 8.
        /// </summary>
        private void CalculatedFraction(ReportQuery query)
        {
            try
            {

                LsDataAccess.TDataAccess BaseDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";

                strSQL = "delete from KeyKPIItemRY where CreUser=" + user.UserID;
                BaseDataAccess.ExecuteNonQuery(strSQL);


                strSQL = "select * from KeyRYResultTZ where CreUser=" + user.UserID;
                DataView dataView = BaseDataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

                // isnull turns missing ItemV1, ItemV2, ModifyUser and MaxValue into 0. Only items
                // with a OneValue take part.
                strSQL = "select ID,ItemType,ItemName,isnull(ItemV1,0) ItemV1,isnull(ItemV2,0) ItemV2,isnull(ModifyUser,0) ModifyUser,ModifyDate,OneValue,isnull(MaxValue,0) MaxValue from KeyKPIItem where OneValue is not null";
                DataView dataViewKPIItem = BaseDataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

                foreach (DataRowView rowView in dataView)
                {
                    try
                    {
                        double KPIValue = 0;
                        if (!Convert.IsDBNull(rowView["KPIType"]) && rowView["KPIType"] != null)
                        {
                            string strScorrIn = "";


                            dataViewKPIItem.RowFilter = "ItemType='" + rowView["KPIType"].ToString() + "'";
                            foreach (DataRowView r in dataViewKPIItem)
                            {
                                try
                                {
                                    if (!Convert.IsDBNull(rowView[r["ItemName"].ToString()]) && rowView[r["ItemName"].ToString()] != null)
                                    {
                                        float IVNum = float.Parse(rowView[r["ItemName"].ToString()].ToString());
                                        float OneValue = float.Parse(r["OneValue"].ToString());

                                        double Score = Convert.ToDouble(IVNum) * Convert.ToDouble(OneValue);
                                        //万
                                        if (r["ItemName"].ToString() == "F76")
                                        {
                                            // For item F76 the value is divided by 10000 first, so
                                            // 50000 with OneValue 2 scores 10 instead of 100000.
                                            Score = Convert.ToDouble(IVNum)/10000 * Convert.ToDouble(OneValue);
                                        }

                                        // A MaxValue of 0, including a null mapped to 0 by the
                                        // query, means no cap.
                                        if (!Convert.IsDBNull(r["MaxValue"]) && r["MaxValue"] != null && r["MaxValue"].ToString() != "0" && r["MaxValue"].ToString() != "0.0")
                                        {
                                            float MaxValue = float.Parse(r["MaxValue"].ToString());
                                            if (Score > MaxValue && MaxValue != 0)
                                            {
                                                Score = MaxValue;
                                            }
                                        }

                                        KPIValue = KPIValue + Score;

                                        strScorrIn = strScorrIn + " insert into KeyKPIItemRY (A0188,ItemType,ItemName,ItemV1,ItemV2,ResultV1,ResultV2,ResultV3,CreUser) values ( " +
                                            rowView["A0188"].ToString() + "," +
                                            "'" + r["ItemType"].ToString() + "'," +
                                            "'" + r["ItemName"].ToString() + "'," +
                                            r["ItemV1"].ToString() + "," +
                                            r["ItemV2"].ToString() + "," +
                                            rowView[r["ItemName"].ToString()].ToString() + "," +
                                            Score.ToString() + "," +
                                            KPIValue.ToString() + "," +
                                            user.UserID + ")";
                                    }
                                    else
                                    {
                                        strScorrIn = strScorrIn + " insert into KeyKPIItemRY (A0188,ItemType,ItemName,ItemV1,ItemV2,ResultV1,ResultV2,ResultV3,CreUser) values ( " + 
                                            rowView["A0188"].ToString() + "," +
                                            "'" + r["ItemType"].ToString() + "'," + "'" + r["ItemName"].ToString() + "'," + r["ItemV1"].ToString()
                                            + "," + r["ItemV2"].ToString() + "," + 0 + "," + 0 + "," + KPIValue.ToString() + "," + user.UserID + ")";
                                    }
                                }
                                catch (Exception ex)
                                {

                                }
                            }
                            if (strScorrIn != "")
                            {
                                BaseDataAccess.ExecuteNonQuery(strScorrIn);
                            }
                        }

                        string flagStr = "";
                        // The grade is computed only when this parameter is "1". Otherwise flagStr
                        // stays empty and KPIValueText is cleared to an empty string.
                        if (GlobalView.GetKPIValueFlagParam() =="1")
                        {
                            try { 
                                TimeSpan ts = Convert.ToDateTime(query.end) - Convert.ToDateTime(query.start);
                                // The day count includes both ends, so equal start and end give 1
                                // day.
                                var intDays = ts.Days + 1;
                                // Divides the sum of F6_3, F5, F8, F3 and F23 (nulls as 0) by 40/7
                                // per day. For a 7-day range the divisor is 40, so a sum of 32
                                // gives 0.8.
                                strSQL = "select (isnull(F6_3,0)+  isnull(F5,0) +isnull(F8,0)+isnull(F3,0)+isnull(F23,0)) / ((40.0/7)*" + intDays.ToString() + ") from KeyRYResultTZ where ID=" + rowView["ID"].ToString();
                                float ryValue= float.Parse(BaseDataAccess.ExecuteScalar(strSQL).ToString());
                                // At 1 or above the first label is chosen, from 0.7 up to below 1
                                // the second, and below 0.7 the third. The 0.8 example gets the
                                // second. If the query or parse throws, the catch leaves flagStr
                                // empty.
                                if (ryValue >= 1)
                                {
                                    flagStr = "达标";
                                }
                                else if (ryValue < 1 && ryValue >= 0.7)
                                {
                                    flagStr = "合格";
                                }
                                else if (ryValue < 0.7)
                                {
                                    flagStr = "不达标";
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                        }

                        // Writes the summed score and the grade text together for the person's
                        // row.
                        strSQL = "update KeyRYResultTZ set KPIValue=" + KPIValue.ToString() + ",KPIValueText='" + flagStr + "' where ID=" + rowView["ID"].ToString();
                        BaseDataAccess.ExecuteNonQuery(strSQL);

                    }
                    catch (Exception ex)
                    {

                    }

                }
            }
            catch (Exception ex)
            {

            }
        }

    }
}

/*
 * Maps invoice rows to the Invoice entity and recomputes the yearly KPI revenue tables.
 * GetInvoiceByDataRowView reads columns defensively, optionally looks up linked names and counts,
 * and derives its action flags from PayStatus. Refresh builds a single batch: it first inserts
 * rows for people with revenue in the year who have none yet, then sets every month column from
 * KeyLYMoneyCash sums. ExeKeyKPIMoney1Detail derives seasons, the year total and ranks from those
 * month columns, so it has to run after they are refreshed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using SelsaRio.Entity.OA;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Invoices (KeyCusHT_Pay rows) as the OA pages show them, and the yearly KPI money tables:
    /// KeyKPIMoney (MonthNR, payments by OfferDate) and KeyKPIMoney1 (MonthN, seasons, year total
    /// and ranks, payments by WorkDate), both summed from KeyLYMoneyCash.
    /// </summary>
    class GlobalInvoice
    {
        /// <summary>
        /// Returns an empty string for a column the view lacks or for a DBNull value, so callers
        /// never receive null.
        /// </summary>
        private static string Text(DataRowView row, string column)
        {
            return row.DataView.Table.Columns.Contains(column) && !Convert.IsDBNull(row[column]) ? row[column].ToString() : "";
        }

        /// <summary>
        /// Empty stays empty. Any other text goes through Convert.ToDateTime, which throws on
        /// unparsable text, and is then reformatted as yyyy-MM-dd.
        /// </summary>
        private static string Date(DataRowView row, string column)
        {
            string text = Text(row, column);
            return text == "" ? "" : Convert.ToDateTime(text).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Codes not listed here are returned unchanged.
        /// </summary>
        private static string StatusName(string payStatus)
        {
            switch (payStatus)
            {
                case "02": return "applying";
                case "04": return "chargeing";
                case "06": return "overdue";
                case "07": return "refund invoice";
                case "10": return "success";
                case "11": return "partRefund";
                case "12": return "refund money";
                case "22": return "success allot";
                case "32": return "success issue";
                default: return payStatus;
            }
        }

        /// <summary>
        /// withLinks: job, company and candidate with their names; withCounts: attachment and note
        /// counts; canEdit: the action flags the user may use.
        /// </summary>
        public static Invoice GetInvoiceByDataRowView(DataRowView row, bool withLinks, bool withCounts, bool canEdit)
        {
            Invoice invoice = new Invoice();
            // ID has to be present and numeric, because int.Parse throws on an empty or
            // non-numeric value.
            invoice.id = int.Parse(Text(row, "ID"));
            invoice.title = Text(row, "PayTitle");
            invoice.invoiceNumber = Text(row, "PayNo");
            decimal number;
            // A missing or unparsable amount becomes 0 instead of throwing.
            invoice.money = decimal.TryParse(Text(row, "PayMoney"), out number) ? number : 0;
            invoice.charged = decimal.TryParse(Text(row, "ReturnMoney"), out number) ? number : 0;
            invoice.note = Text(row, "PayRemark");
            invoice.invoiceType = Text(row, "type");
            invoice.RevenueAllocation = Text(row, "RevenueAllocation");
            // An empty AssignID gives 0, but non-numeric text makes int.Parse throw.
            invoice.assignid = Text(row, "AssignID") == "" ? 0 : int.Parse(Text(row, "AssignID"));
            invoice.createTime = Date(row, "UpTime");
            // applicationDate and createTime both come from UpTime.
            invoice.applicationDate = Date(row, "UpTime");
            invoice.makeDate = Date(row, "IssueDate");
            invoice.expectTime = Date(row, "EstimateDate");
            invoice.collectionDate = Date(row, "collectionDate");
            invoice.lastChargedDate = Date(row, "MoneyTime");
            invoice.spresult = Text(row, "SPRemark");
            // value holds the English name and text holds the raw code; for example "04" gives
            // value chargeing and text 04.
            invoice.status = new select { value = StatusName(Text(row, "PayStatus")), text = Text(row, "PayStatus") };
            string up = Text(row, "UpA0188");
            // An empty UpA0188 gives id 0 and skips the name lookup.
            invoice.applicant = new user { id = up == "" ? 0 : int.Parse(up), name = up == "" ? "" : GlobalView.GetChineseA0101byA0188(up) };
            if (withLinks)
            {
                invoice.job = new Invoice_ext { id = Text(row, "PID"), name = Text(row, "PID") == "" ? "" : GlobalProject.GetPNameByID(Text(row, "PID")) };
                invoice.company = new Invoice_ext { id = Text(row, "CustomerID"), name = Text(row, "CustomerID") == "" ? "" : GlobalCompany.GetCNameByID(Text(row, "CustomerID")) };
                invoice.candidate = new Invoice_ext { id = Text(row, "ResumeID"), name = Text(row, "ResumeID") == "" ? "" : GlobalCandidate.GetResumeA0101ByID(Text(row, "ResumeID")) };
            }
            if (withCounts)
            {
                // Each count is a separate query per invoice, so mapping many rows with withCounts
                // costs two queries per row.
                invoice.attachment_count = Count("select count(1) from KeyCusHT_Pay_Annex where FID=@id", invoice.id);
                invoice.note_count = Count("select count(1) from KeyProjectPRNote where FID=@id and Type='Invoice'", invoice.id);
            }
            string status = Text(row, "PayStatus");
            // With canEdit false every flag is false. Otherwise the status decides: 02 allows
            // edit, approve and back; 32 allows make; 04 or 06 allow charge; 10 allows both
            // refunds, assign and grant; any other code allows nothing.
            invoice.action = new Invoice_action
            {
                edit = canEdit && status == "02",
                approve = canEdit && status == "02",
                make = canEdit && status == "32",
                charge = canEdit && (status == "04" || status == "06"),
                refundinvoice = canEdit && status == "10",
                refundmoney = canEdit && status == "10",
                assign = canEdit && status == "10",
                grant = canEdit && status == "10",
                back = canEdit && status == "02"
            };
            return invoice;
        }

        private static DataTable Run(string sql, params SqlParameter[] parameters)
        {
            // The command is built without a connection, and ParamSql.Table is left to execute it.
            SqlCommand cmd = new SqlCommand(sql);
            cmd.Parameters.AddRange(parameters);
            return ParamSql.Table(cmd);
        }

        private static int Count(string sql, int id)
        {
            // A SqlException gives a count of 0 rather than failing the whole invoice mapping;
            // other exceptions still propagate.
            try
            {
                return Convert.ToInt32(Run(sql, new SqlParameter("@id", id)).Rows[0][0]);
            }
            catch (SqlException)
            {
                return 0;
            }
        }

        /// <summary>"12,15," → " and A0188 in (12,15)"; only numbers are kept; empty means everyone.</summary>
        private static string Users(string a0188List)
        {
            // Only runs of digits with an optional minus sign are kept. For example, "12,a15;x"
            // yields " and A0188 in (12,15)".
            MatchCollection ids = Regex.Matches(a0188List ?? "", @"-?\d+");
            if (ids.Count == 0)
            {
                // With no number found, no filter is added and every person is included.
                return "";
            }
            string[] list = new string[ids.Count];
            for (int i = 0; i < ids.Count; i++)
            {
                list[i] = ids[i].Value;
            }
            return " and A0188 in (" + string.Join(",", list) + ")";
        }

        /// <summary>Sums each person's KeyLYMoneyCash revenue per month of the year into table.MonthN{suffix}.</summary>
        internal static void Refresh(string table, string suffix, string dateColumn, int year, string a0188List)
        {
            string users = Users(a0188List);
            // Adds one row per person with revenue dated in the year who has no row for that
            // YearID yet, so running this again does not duplicate people.
            string sql = "insert into " + table + " (A0188,YearID) select distinct A0188,@y from KeyLYMoneyCash where " + dateColumn + ">=@yb and " + dateColumn + "<@ye" + users
                + " and A0188 not in (select A0188 from " + table + " where YearID=@y)";
            for (int month = 1; month <= 12; month++)
            {
                // Each month appends an update that sets MonthN plus the suffix to that person's
                // revenue from the first day of the month up to, but not including, the first day
                // of the next, or 0 when there is none. With suffix R, month 3 writes Month3R.
                sql += " update " + table + " set Month" + month + suffix + "=(select isnull(sum(Revenue),0) from KeyLYMoneyCash c where c.A0188=" + table + ".A0188 and c." + dateColumn
                    + ">=@b" + month + " and c." + dateColumn + "<@e" + month + ") where YearID=@y" + users;
            }
            // There are 27 parameters: @y, @yb and @ye, then a pair per month at indexes 1+2m and
            // 2+2m. Month 1 uses indexes 3 and 4, and month 12 uses 25 and 26.
            SqlParameter[] parameters = new SqlParameter[27];
            parameters[0] = new SqlParameter("@y", year);
            parameters[1] = new SqlParameter("@yb", new DateTime(year, 1, 1));
            parameters[2] = new SqlParameter("@ye", new DateTime(year + 1, 1, 1));
            for (int month = 1; month <= 12; month++)
            {
                parameters[1 + month * 2] = new SqlParameter("@b" + month, new DateTime(year, month, 1));
                // AddMonths(1) gives the exclusive end date; for December that is January 1 of the
                // next year.
                parameters[2 + month * 2] = new SqlParameter("@e" + month, new DateTime(year, month, 1).AddMonths(1));
            }
            // The whole batch runs as one command, and any rows it returns are ignored.
            Run(sql, parameters);
        }

        private static int Year(string date)
        {
            DateTime day;
            // An empty or unparsable date falls back to the current year.
            return DateTime.TryParse(date, out day) ? day.Year : DateTime.Now.Year;
        }

        /// <summary>Received payments per month (KeyKPIMoney.MonthNR) of this year for the given people.</summary>
        public static void ExeKeyKPIMoney(string a0188List, string flag)
        {
            // Always uses the current year, payments by OfferDate, written into the R month
            // columns.
            Refresh("KeyKPIMoney", "R", "OfferDate", DateTime.Now.Year, a0188List);
        }

        /// <summary>Monthly money with tax (KeyKPIMoney1) of the given people for the year of date (this year when empty).</summary>
        public static void ExeKeyKPIMoney1(string a0188List, string lyid, string date)
        {
            // The months are refreshed first so that the seasons, totals and ranks use the new
            // values.
            Refresh("KeyKPIMoney1", "", "WorkDate", Year(date), a0188List);
            // Detail covers every row of the year, not just the listed people, because the ranks
            // compare everyone.
            ExeKeyKPIMoney1Detail(Year(date).ToString());
        }

        /// <summary>Everyone's KeyKPIMoney1 for this year.</summary>
        public static void ExeKeyKPIMoney1()
        {
            // An empty list removes the people filter, and an empty date means the current year.
            ExeKeyKPIMoney1("", "", "");
        }

        /// <summary>The given people's months only; totals and ranks follow from ExeKeyKPIMoney1Detail.</summary>
        public static void ExeKeyKPIMoney1Simple(string a0188List, string lyid, string date)
        {
            Refresh("KeyKPIMoney1", "", "WorkDate", Year(date), a0188List);
        }

        /// <summary>Seasons, year total and the ranks of KeyKPIMoney1 for the year.</summary>
        public static void ExeKeyKPIMoney1Detail(string strYear)
        {
            // A null month counts as 0 in each quarter sum.
            string sql = "update KeyKPIMoney1 set Season1=isnull(Month1,0)+isnull(Month2,0)+isnull(Month3,0),Season2=isnull(Month4,0)+isnull(Month5,0)+isnull(Month6,0),"
                + "Season3=isnull(Month7,0)+isnull(Month8,0)+isnull(Month9,0),Season4=isnull(Month10,0)+isnull(Month11,0)+isnull(Month12,0) where YearID=@y";
            sql += " update KeyKPIMoney1 set YearTotal=isnull(Season1,0)+isnull(Season2,0)+isnull(Season3,0)+isnull(Season4,0) where YearID=@y";
            // Both YearTotalVFloat and YearTotalV receive a copy of the fresh YearTotal.
            sql += " update KeyKPIMoney1 set YearTotalVFloat=YearTotal,YearTotalV=YearTotal where YearID=@y";
            foreach (string column in new[] { "Season1", "Season2", "Season3", "Season4", "YearTotal" })
            {
                string order = column == "YearTotal" ? "YearOrder" : column + "Order";
                // A rank is one more than the number of rows in the year with a larger value, so
                // ties share a rank and the next rank is skipped. Totals of 500, 300, 300 and 100
                // rank 1, 2, 2 and 4.
                sql += " update KeyKPIMoney1 set " + order + "=(select count(1)+1 from KeyKPIMoney1 k where k.YearID=@y and isnull(k." + column + ",0)>isnull(KeyKPIMoney1." + column + ",0)) where YearID=@y";
            }
            // int.Parse throws on a non-numeric year; the callers in this class pass Year(date).
            Run(sql, new SqlParameter("@y", int.Parse(strYear)));
        }
    }
}

using System;
using System.Data;

namespace SelsaRio.Logic
{
    /// <summary>Turns an OANotice row (ID, Title, CreDate) into a news item.</summary>
    class GlobalNews
    {
        public static SelsaRio.Entity.news GetNewsInfoByDataRowView(DataRowView row)
        {
            SelsaRio.Entity.news item = new SelsaRio.Entity.news();
            item.id = int.Parse(row["ID"].ToString());
            item.title = row["Title"].ToString();
            // A NULL CreDate leaves dateAdded unset instead of making Convert.ToDateTime throw.
            if (!Convert.IsDBNull(row["CreDate"]))
            {
                item.dateAdded = Convert.ToDateTime(row["CreDate"]).ToString("yyyy-MM-dd HH:mm");
            }
            return item;
        }
    }
}

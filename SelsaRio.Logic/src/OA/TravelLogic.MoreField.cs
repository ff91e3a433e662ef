using SelsaRio.Entity;

namespace SelsaRio.Logic.OA
{
    public partial class TravelLogic : BaseLogic
    {
        /// <summary>Add saves the trip; then its extra fields moref1..moref8 (KeyTravel.MoreF1..8, read by
        /// GlobalOA.GetTravelByDataRowViewMoreField) go on the row saved (data.id, else the user's newest trip).</summary>
        public BaseEntity<string, string> AddMoreField(dynamic data)
        {
            BaseEntity<string, string> result = Add(data);
            object id = data.id != null ? (object)System.Convert.ToInt32(data.id.ToString())
                : ParamSql.Scalar("select max(ID) from KeyTravel where CreUser=@p0", user.UserID);
            for (int i = 1; i <= 8; i++)
            {
                var v = data["moref" + i];
                if (v != null)
                {
                    ParamSql.Exec("update KeyTravel set MoreF" + i + "=@p1 where ID=@p0", id, v.ToString());
                }
            }
            return result;
        }
    }
}

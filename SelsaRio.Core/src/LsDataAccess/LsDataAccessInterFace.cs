using System.Data;

namespace LsDataAccess
{
    /// <summary>The statement/query part of TDataAccess (CandidateLogic.DesktopList holds TDataAccess through it).</summary>
    public interface LsDataAccessInterFace
    {
        bool ExecuteNonQuery(string strSql);

        DataSet ExecuteWithQuery(string strSql);
    }
}

using System.Data.SqlClient;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>Document list actions: candidate's mapping remark, file name, list status, adding documents to job orders / clients.</summary>
    public partial class DocumentLogic : BaseLogic
    {
        /// <summary>Remark of a candidate on one of its mappings (id: mapping/job order/client id, type 1/2/3 as CandidateMappingList's Tag, rid, remark).</summary>
        public dynamic CandidateMappingNoteAdd(dynamic data)
        {
            object mid = long.Parse(((object)data.id).ToString()), rid = long.Parse(((object)data.rid).ToString()), type = ParamSql.Str(data.type);
            new LsDataAccess.TDataAccess().ExecuteNonQuery(ParamSql.Cmd("delete from KeyMappingCandidatNote where MappingID=@m and ResumeID=@r and MappingType=@t;" +
                " insert into KeyMappingCandidatNote (MappingID,ResumeID,MappingType,Remark) values (@m,@r,@t,@n)", "@m", mid, "@r", rid, "@t", type, "@n", ParamSql.Str(data.remark)));
            return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };
        }

        /// <summary>Renames a document (its Title, shown as originname in the list).</summary>
        public dynamic ModifyFileName(dynamic data)
        {
            bool ok = new LsDataAccess.TDataAccess().ExecuteNonQuery(ParamSql.Cmd("update ZPListInfo set Title=@t,LastDate=getdate() where ID=@id",
                "@t", ParamSql.Str(data.originname ?? data.title), "@id", long.Parse(((object)data.id).ToString())));
            return new BaseEntity<string, string> { status = ok, data = "", message = ok ? "操作成功" : "操作失败" };
        }

        /// <summary>Sets the status of the documents in ids; each change is also kept per user (KeyListStatusSelf, read by the list's status filter).</summary>
        public object ChangeListStatus(dynamic data)
        {
            string ids = ParamSql.Ids(data.ids);
            string status = ParamSql.Str(data.status ?? data.liststatus);
            new LsDataAccess.TDataAccess().ExecuteNonQuery(ParamSql.Cmd("update ZPListInfo set liststatus=@s where ID in (" + ids + ");" +
                " insert into KeyListStatusSelf (ListID,ListStatus,A0188) select ID,@s,@u from ZPListInfo where ID in (" + ids + ")", "@s", status, "@u", user.UserID));
            return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };
        }

        /// <summary>Adds documents (ids) to a job order (projectid) and recounts its ListCnt; reverse of JobOrderLogic.DeleteProjectList.</summary>
        public dynamic ListAddToProject(dynamic data)
        {
            return AddToOwner(data.ids, long.Parse(((object)data.projectid).ToString()), "KeyProjectList", "ProjectID", "KeyProject");
        }

        /// <summary>Adds documents (ids) to a client (customerid) and recounts its ListCnt; reverse of CompanyLogic.DeleteCustomerList.</summary>
        public dynamic ListAddToCustomer(dynamic data)
        {
            return AddToOwner(data.ids, long.Parse(((object)data.customerid).ToString()), "KeyCustomerList", "CustomerID", "KeyCustomer");
        }

        private BaseEntity<string, string> AddToOwner(object idList, long owner, string table, string col, string ownerTable)
        {
            string ids = ParamSql.Ids(idList);
            new LsDataAccess.TDataAccess().ExecuteNonQuery(ParamSql.Cmd("insert into " + table + " (" + col + ",ListID) select @o,ID from ZPListInfo where ID in (" + ids + ")" +
                " and ID not in (select ListID from " + table + " where " + col + "=@o);" +
                " update " + ownerTable + " set ListCnt=(select count(1) from " + table + " where " + col + "=@o) where ID=@o", "@o", owner));
            return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };
        }
    }
}

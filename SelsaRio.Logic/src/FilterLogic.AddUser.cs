/*
 * Saves a search filter from request data. The query string's key=value pairs are screened, the
 * surviving pairs are stored with the filter name and the current user's ID as a new
 * QuickFilterMaster row, and the new row's identity is returned with a status message. Both
 * LinkedIn methods return a fixed result without reading their input.
 */
using System;

using SelsaRio.Entity;
using LsDataAccess;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 简历搜索器操作逻辑
    /// </summary>
    public partial class FilterLogic : BaseLogic
    {
        /// <summary>
        /// 存储搜索器
        /// </summary>
        /// <param name="data">请求数据</param>
        /// <returns>操作结果</returns>
        public object AddUserFilter(object data)
        {
            TDataAccess dataAccess = new TDataAccess();
            string strSQL = "";
            string parameter = "";
            string parameterValue = "";
            //为搜索器内容赋值
            string getParameterValue = ((dynamic)data).query.ToString();
            //去掉空搜索器参数
            string filterbox = "";

            //字段
            string[] attr = (getParameterValue).Split('&');
            int mi = 0;
            string newstr1 = "";
            string newstr2 = "";
            foreach (string item in attr)
            {
                // Requiring mi > 0 drops pairs with no '=' and pairs whose key is empty.
                mi = item.IndexOf("=");
                if (mi > 0)
                {
                    newstr1 = item.Substring(mi + 1, item.Length - 1 - mi);
                    newstr2 = item.Substring(0, mi);
                    // A pair is kept only if both key and value are non-blank and the key is not a
                    // paging, ordering or display key. For example, "a=1&page=2&b=" keeps only
                    // "a=1".
                    if ((newstr2.Trim() != "") && (newstr1.Trim() != "") && (newstr2.Trim() != "ordering") && (newstr2.Trim() != "team_type") && (newstr2.Trim() != "paginate_by") && (newstr2.Trim() != "QuickFilterMasterID") && (newstr2.Trim() != "location_text") && (newstr2.Trim() != "r") && (newstr2.Trim() != "page") && (newstr2.Trim() != "byfilter"))
                    {

                        // Each kept pair carries a trailing '&', so "a=1&c=3" is stored as
                        // "a=1&c=3&".
                        filterbox += item + '&';


                    }
                }
            }
            // The F19 columns are added only when at least one pair survived. Single quotes in the
            // value are doubled for the SQL literal.
            if (filterbox.Trim() != "")
            {
                //为字段赋值
                parameter += "F19,F19C,";

                //为字段对应的参数赋值
                parameterValue = parameterValue + "'" + (filterbox).Trim().Replace("'", "''") + "',1,";

            }
            //变量，存储系统定义的值
            string QType = "1";
            //判断如果字段为空则返回
            if (parameter.Trim() == "")
            {
                // With no surviving pair, nothing is inserted and the result is false with 0.
                return new an<bool, int>(false, 0);
            }
            //去掉不需要的结尾
            parameter = parameter.Substring(0, parameter.Length - 1);
            // Drops the trailing comma from both lists so they line up in the column and values
            // clauses.
            parameterValue = parameterValue.Substring(0, parameterValue.Length - 1);

            //为搜索器名称赋值
            string name = Convert.ToString((object)((dynamic)data).name).Replace("'", "''");

            //添加搜索器过程
            strSQL = "insert into QuickFilterMaster (QName,QVisible,QCreUser,QCreDate,QType,ParentBM," + parameter + ") values ('" + name + "'," + QType + "," +(user.UserID)+ ",getdate(),10,'ROOT'," + parameterValue + "); select @@IDENTITY";
            // The batch ends with select @@IDENTITY, so the scalar is the new row's ID, which
            // Int32.Parse then reads.
            object queryFilterResult = dataAccess.ExecuteScalar(strSQL);

            //判断返回执行，处理并返回结果
            if (queryFilterResult != null)
            {
                return new c<bool, int, string>(true, Int32.Parse(queryFilterResult.ToString()), "搜索器保存成功");
            }
            else
            {
                return new c<bool, int, string>(false, 0, "搜索器保存失败");
            }
        }

        /// <summary>
        /// Returns the fixed pair (true, 11) without reading data.
        /// </summary>
        public object AddLinkedinQueryFilter(object data) {
            return new an<bool, int>(true, 11);
        }

        public object AddLinkedinCompanyQueryFilter(object data)
        {
            return new an<bool, int>(true, 11);
        }
    }
}

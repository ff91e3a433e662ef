using System.Web;
using Newtonsoft.Json.Linq;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>Candidate import from the uploaded Excel template (GetExportTemplate): first row headers, one candidate per row.</summary>
    public partial class FileLogic : BaseLogic
    {
        // template header -> candidate form field (CandidateLogic.CandidateColumns); a header may also be the field name itself
        private static readonly string[,] ExcelHeaders = {
            {"姓名","chineseName"},{"性别","gender"},{"出生日期","dateOfBirth"},{"所在地","location"},{"城市","location"},{"学历","education"},
            {"手机","mobile"},{"邮箱","email"},{"职位","title"},{"公司","company"},{"标签","tags"},{"国籍","nationality"},{"来源","sourceFrom"},
            {"QQ","qq"},{"微信","weixin"},{"年薪","annualSalary"},{"学校","school"},{"地址","address"},{"推荐理由","recommend"}};

        /// <summary>Adds each data row of each uploaded workbook's first sheet as a candidate (CandidateLogic.Modify: a mobile or
        /// e-mail on file is refused); data: the import options (unused by the candidate template).</summary>
        public object UploadExcelData(HttpFileCollectionBase files, dynamic data)
        {
            int added = 0, refused = 0;
            CandidateLogic candidates = new CandidateLogic { user = user };
            for (int f = 0; f < files.Count; f++)
            {
                Aspose.Cells.Cells cells = new Aspose.Cells.Workbook(files[f].InputStream).Worksheets[0].Cells;
                int cols = cells.MaxDataColumn;
                string[] fields = new string[cols + 1];
                for (int c = 0; c <= cols; c++)
                {
                    string h = cells[0, c].StringValue.Trim();
                    for (int i = 0; i < ExcelHeaders.GetLength(0); i++)
                        if (h == ExcelHeaders[i, 0] || h == ExcelHeaders[i, 1]) fields[c] = ExcelHeaders[i, 1];
                }
                for (int r = 1; r <= cells.MaxDataRow; r++)
                {
                    JObject cd = new JObject();
                    for (int c = 0; c <= cols; c++)
                    {
                        string v = cells[r, c].StringValue.Trim();
                        if (fields[c] != null && v != "") cd[fields[c]] = v;
                    }
                    if (cd.Count == 0) continue;
                    BaseEntity<string, string> ret = (BaseEntity<string, string>)candidates.Modify(cd);
                    if (ret.status) added++; else refused++;
                }
            }
            return new BaseEntity<string, string> { status = true, data = added.ToString(), message = "导入" + added + "条，未导入" + refused + "条" };
        }
    }
}

/*
 * Builds CommonFile results that point at a QR link, a saved QR image or a stored attachment;
 * bytes is null in every result, so callers go by path, type and mime. GetProjectWXFileByID can
 * register a project with a remote web service and save the returned WXPID before it builds the
 * link, while GetQRInfo and GetConnectQRInfo turn one database row into vCard text and draw it
 * through GetTwoDimensionCode. GetFileByID reads a two-letter prefix from the id to pick a source
 * table, keeps a per-user daily preview count for RC and CV ids, and rewrites RC ids into CV ids.
 * Most prefixes end in one shared reader loop that picks a path helper from the stored FileType
 * and the prefix. EM, PH, MO and most LS cases build their result directly.
 */
using System;
using System.Text;
using LsDataAccess;
using SelsaRio.Entity.Common;
using System.Data.SqlClient;
using System.Data;
using System.Text.RegularExpressions;
using System.Data.OleDb;
using log4net;
using Tesseract;
using SelsaRio.Core;
using System.Drawing;
using ThoughtWorks.QRCode.Codec;

namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {
        /// <summary>
        /// 根据项目ID得到其微官网二维码
        /// </summary>
        /// <param name="id">项目ID</param>
        /// <returns></returns>
        public CommonFile GetProjectWXFileByID(string id)
        {
            // openid is read before any branch because both link forms at the end append it.
            string openid = GlobalView.GetWXOpenID(this.user.UserID);

            // Registration with the remote service runs only when the service flag param is not
            // "1" and id is an integer string, optionally negative. For example "123" enters this
            // block and "PJ123" skips it, so id goes into the link unchanged.
            if (GlobalView.GetIsWXServiceFlagParam() != "1" && Regex.IsMatch(id, @"^-?\d+$"))
            {
                try
                {
                    TDataAccess da = new TDataAccess();
                    string sql = "";
                    // pF becomes true only when the service accepts the stored WXPID; while it
                    // stays false, a new remote project is created below.
                    Boolean pF = false;

                    //判断微信ID是否有效
                    sql = "select isnull(WXPID,0) from KeyProject where ID=" + id.ToString();
                    object obj = da.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(obj) && obj != null && obj.ToString() != "0")
                    {
                        WebReference.Service1 ws = new WebReference.Service1();
                        // When the service answers "1", id is replaced by the WXPID, so the link
                        // carries the remote id rather than the local project id.
                        if (ws.GetProjectIDRight(obj.ToString()) == "1")
                        {
                            pF = true;
                            id = obj.ToString();
                        }
                        else
                        {
                            // Clearing a rejected WXPID makes the next call create a fresh remote
                            // project instead of checking the same value again.
                            sql = "update KeyProject set WXPID=null where ID=" + id.ToString();
                            da.ExecuteNonQuery(sql);
                        }
                    }

                    // Reached when no WXPID was stored or when the stored one was just cleared.
                    if (!pF)
                    {
                        string ID = "";
                        string PName = "";
                        string PCustomerName = "";
                        string PIndustryName = "";
                        string A0206Name = "";
                        string annualsalaryFrom = "";
                        string annualSalaryEnd = "";
                        string PNumber = "";
                        string Education = "";
                        string basicsalaryFrom = "";
                        string basicSalaryEnd = "";
                        string FT1 = "";
                        string FT4 = "";

                        // isnull gives missing salary bounds the value 0 and a missing PNumber the
                        // value '1', so the remote call never receives empty numeric text for
                        // those fields.
                        sql = "select ID,0 PCustomer,PName,F2,F1,F1MC,A0204,A0204MC,isnull(annualsalaryFrom,0) annualsalaryFrom,isnull(annualSalaryEnd,0) annualSalaryEnd,isnull(PNumber,'1') PNumber,Education,isnull(basicsalaryFrom,0) basicsalaryFrom,isnull(basicSalaryEnd,0) basicSalaryEnd,FT1,FT4 from keyproject where id=" + id.ToString();
                        DataView dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                        // Only the first row is read. If the project id matches no row, ID stays
                        // "" and the creation block below is skipped, which leaves id as the local
                        // value.
                        foreach (DataRowView row in dv)
                        {
                            ID = row["ID"].ToString();
                            PName = row["PName"].ToString();
                            PCustomerName = row["F2"].ToString();
                            // Industry, function and education codes are converted to display text
                            // through GlobalView before they are sent to the service.
                            PIndustryName = GlobalView.GetGlobalIndustryMC(row["F1"].ToString());
                            A0206Name = GlobalView.GetGlobalFunctionMC(row["A0204"].ToString());
                            annualsalaryFrom = row["annualsalaryFrom"].ToString();
                            annualSalaryEnd = row["annualSalaryEnd"].ToString();
                            PNumber = row["PNumber"].ToString();
                            Education = GlobalView.GetEducationChineseMoreField(row["Education"].ToString());
                            basicsalaryFrom = row["basicsalaryFrom"].ToString();
                            basicSalaryEnd = row["basicSalaryEnd"].ToString();
                            FT1 = row["FT1"].ToString();
                            FT4 = row["FT4"].ToString();
                            break;
                        }


                        sql = "select ParamValue from ysysparams where ParamName='SystemGUID'";
                        object obj1 = da.ExecuteScalar(sql);
                        // Creation needs a non-empty SystemGUID param and a project row that was
                        // actually found.
                        if (!Convert.IsDBNull(obj1) && obj1 != null && obj1.ToString() != "" && ID != "")
                        {
                            // When the stored SystemGUID equals this fixed value, a new GUID is
                            // generated and saved first, so this and every later call send the new
                            // value.
                            if (obj1.ToString() == "87597b10-dd26-42d4-8c6c-705d75ec6e15")
                            {
                                obj1 = Guid.NewGuid().ToString();
                                sql = "update ysysparams set paramvalue='" + obj1.ToString() + "' where paramname='SystemGUID' ";
                                da.ExecuteNonQuery(sql);
                            }
                            WebReference.Service1 ws = new WebReference.Service1();
                            //新建微项目
                            int WXID = 0;
                            bool wxFlag = false;

                            // The remote project id comes back through the out parameter WXID.
                            ws.CreWXProject(obj1.ToString(), ID, PName, PCustomerName, PIndustryName, A0206Name, annualsalaryFrom, annualSalaryEnd, PNumber, Education, basicsalaryFrom, basicSalaryEnd, FT1, FT4, out WXID, out wxFlag);

                            // Storing WXID as WXPID lets the next call take the validation path
                            // above instead of creating another remote project.
                            sql = "update keyproject set WXPID=" + WXID.ToString() + " where id=" + ID;
                            da.ExecuteNonQuery(sql);

                            // From here on, the link is built with the remote id.
                            id = WXID.ToString();
                        }
                    }
                }
                catch (Exception ee)
                {
                }
            }

            // If anything above threw, id keeps whatever value it had reached, either the local id
            // or an already substituted remote id.
            CommonFile vo = new CommonFile();
            vo.id = id.ToString();
            vo.name = "";
            // A WXProject flag of "1" selects the http link with flag=yes; any other value selects
            // the https link on port 8078 without the flag. path holds the result of
            // _2weima.message for that link, not a file on disk.
            if (GlobalView.GetWXProjectFlagParam() == "1")
            {
                vo.path = _2weima.message("http://wx.example/webApp/wechatIndex.html#/job_detail?id=" + id.ToString() + "&openid=" + openid + "&flag=yes");
            }
            else
            {
                vo.path = _2weima.message("https://wx-secure.example:8078/webApp/wechatIndex.html#/job_detail?id=" + id.ToString() + "&openid=" + openid);
            }
            vo.bytes = null;
            vo.type = "png";
            vo.mime = "image/png";
            return vo;
        }


        /// <summary>
        /// 根据名称得到其微官网二维码
        /// </summary>
        /// <param name="username">用户名</param>
        /// <returns></returns>
        public CommonFile GetUserWXFileByID(string username)
        {
            string openid = GlobalView.GetWXOpenID(this.user.UserID);

            // The id is always "1", and username is concatenated into the trial link's query
            // string exactly as passed.
            CommonFile vo = new CommonFile();
            vo.id = "1";
            vo.name = "";
            vo.path = _2weima.message("http://wx.example/webApp/wechatIndex.html#/trial?username=" + username);
            vo.bytes = null;
            vo.type = "png";
            vo.mime = "image/png";

            return vo;
        }

        /// <summary>
        /// 生成带简历信息的二维码
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CommonFile GetQRInfo(int id)
        {
            try
            {

                // The right "11050289" is checked only when the CV QR right flag param is "1";
                // with any other value every caller gets the image.
                if (GlobalView.GetCVQRRightFlagParam() == "1" && !TWebUser.HaveRight("11050289", this.user.UserID))
                { return null; }

                TDataAccess da = new TDataAccess();
                string sql = "";
                // isnull turns missing mobile, email and work phone values into '' so the Trim
                // checks below can leave those vCard lines out. The other columns are written even
                // when they are empty.
                sql = "select A0101,F4,A0206,isnull(A0118,'') A0118,isnull(A0122,'') A0122,A0112,CVQQ,isnull(A0116,'') A0116 from zpresumeinfo where ID=" + id.ToString();
                DataView dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;

                StringBuilder builder = new StringBuilder();
                // Each row appends one complete vCard block. If no row matches, the builder stays
                // empty and an empty string is encoded.
                foreach (DataRowView row in dv)
                {
                    builder.Append("BEGIN:VCARD");
                    builder.Append("\r\nFN:" + row["A0101"].ToString());
                    builder.Append("\r\nTITLE:" + row["A0206"].ToString());
                    builder.Append("\r\nORG:" + row["F4"].ToString());
                    // TEL;CELL, TEL;WORK and EMAIL;WORK lines appear only for non-blank values,
                    // while FN, TITLE, ORG, ADR and X-QQ are always present.
                    if (row["A0118"].ToString().Trim() != "")
                    {
                        builder.Append("\r\nTEL;CELL:" + row["A0118"].ToString());
                    }
                    if (row["A0116"].ToString().Trim() != "")
                    {
                        builder.Append("\r\nTEL;WORK:" + row["A0116"].ToString());
                    }
                    builder.Append("\r\nADR;WORK:" + row["A0112"].ToString());
                    if (row["A0122"].ToString().Trim() != "")
                    {
                        builder.Append("\r\nEMAIL;WORK:" + row["A0122"].ToString());
                    }
                    builder.Append("\r\nX-QQ:" + row["CVQQ"].ToString());
                    // The PHOTO property is written with an empty value.
                    builder.Append("\r\nPHOTO;ENCODING=b;TYPE=JPEG:");
                    builder.Append("\r\nEND:VCARD\r\n");//这里非常重要
                }

                // The vCard text is drawn centered on a white 250 by 250 bitmap.
                System.Drawing.Bitmap img = GetTwoDimensionCode(builder.ToString(), string.Empty, 250, 250, "微软雅黑");

                // Each call writes a new PNG named by a GUID under BaseDirectory\file\. The
                // returned path is that absolute disk path, unlike the link text returned by the
                // project method.
                string fileNamePath = System.AppDomain.CurrentDomain.BaseDirectory + "file\\" + Guid.NewGuid().ToString() + ".png";
                img.Save(fileNamePath);
                CommonFile vo = new CommonFile();
                vo.id = id.ToString();
                vo.name = "";
                vo.path = fileNamePath;
                vo.bytes = null;
                vo.type = "png";
                vo.mime = "image/png";

                return vo;
            }
            catch (Exception ee)
            {
            }
            // The method returns null when the right check fails or when any step throws, for
            // example while reading the row, encoding or saving the file.
            return null;
        }


        /// <summary>
        /// 生成带客户关系信息的二维码
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CommonFile GetConnectQRInfo(int id)
        {
            try
            {
                TDataAccess da = new TDataAccess();
                string sql = "";
                // The keyconnect columns are aliased to the resume column names so the vCard code
                // mirrors GetQRInfo. A0112 is the constant '', so ADR;WORK is always empty here.
                sql = "select CName A0101,FID,CDuty A0206,CMobile A0118,CEmail A0122,'' A0112,CQQ CVQQ,CPhone A0116 from keyconnect where ID=" + id.ToString();
                DataView dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;

                StringBuilder builder = new StringBuilder();
                // There are no isnull guards or blank checks here, so every vCard line is written
                // even when its value is empty.
                foreach (DataRowView row in dv)
                {
                    builder.Append("BEGIN:VCARD");
                    builder.Append("\r\nFN:" + row["A0101"].ToString());
                    builder.Append("\r\nTITLE:" + row["A0206"].ToString());
                    // ORG comes from GlobalCompany.GetCNameByID using the contact's FID, not from
                    // a column of this row.
                    builder.Append("\r\nORG:" + GlobalCompany.GetCNameByID(row["FID"].ToString()));
                    builder.Append("\r\nTEL;CELL:" + row["A0118"].ToString());
                    builder.Append("\r\nTEL;WORK:" + row["A0116"].ToString());
                    builder.Append("\r\nADR;WORK:" + row["A0112"].ToString());
                    builder.Append("\r\nEMAIL;WORK:" + row["A0122"].ToString());
                    builder.Append("\r\nX-QQ:" + row["CVQQ"].ToString());
                    builder.Append("\r\nPHOTO;ENCODING=b;TYPE=JPEG:");
                    builder.Append("\r\nEND:VCARD\r\n");//这里非常重要
                }

                // Uses the same 250 by 250 encoding and the same GUID-named PNG saving as
                // GetQRInfo.
                System.Drawing.Bitmap img = GetTwoDimensionCode(builder.ToString(), string.Empty, 250, 250, "微软雅黑");

                string fileNamePath = System.AppDomain.CurrentDomain.BaseDirectory + "file\\" + Guid.NewGuid().ToString() + ".png";
                img.Save(fileNamePath);
                CommonFile vo = new CommonFile();
                vo.id = id.ToString();
                vo.name = "";
                vo.path = fileNamePath;
                vo.bytes = null;
                vo.type = "png";
                vo.mime = "image/png";

                return vo;
            }
            catch (Exception ee)
            {
            }
            // The method returns null when any step in the try block throws.
            return null;
        }


        /// <summary>
        /// The encoder uses byte mode with UTF-8, 3 pixels per module and error correction level M.
        /// Its image is centered by integer division: for a 123-pixel image on a 250 canvas, x =
        /// (250 - 123) / 2 = 63. An image larger than the canvas gets a negative offset and is
        /// clipped.
        /// </summary>
        public static Bitmap GetTwoDimensionCode(string strSource, string text, int width, int height, string fontName)
        {
            Bitmap bmp = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(bmp);
            g.FillRectangle(Brushes.White, 0, 0, bmp.Width, bmp.Height);
            QRCodeEncoder qrcodeEncoder = new QRCodeEncoder();
            qrcodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
            qrcodeEncoder.QRCodeScale = 3;
            qrcodeEncoder.QRCodeVersion = 0;
            qrcodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
            Image image = qrcodeEncoder.Encode(strSource, Encoding.GetEncoding("utf-8"));
            int x = (width - image.Width) / 2;
            int y = (height - image.Height) / 2;
            g.DrawImage(image, new Point(x, y));

            x = (width - image.Width) / 2;
            y = (height - image.Height) / 2;
            g.DrawImage(image, new Point(x, y));
            return bmp;
        }
        /// <summary>
        /// 根据附件ID得到附件信息
        /// </summary>
        /// <param name="id">附件ID</param>
        /// <returns></returns>
        public CommonFile GetFileByIDOpen(string id)
        {
            // The method returns null only when the CV analysis right flag param is exactly "0";
            // any other value falls through to GetFileByID.
            if (GlobalView.GetCVAnanlyRightFlagParam() == "0") { return null; }
            else
            {
                return GetFileByID(id);
            }
        }

        /// <summary>
        /// 根据附件ID得到附件信息
        /// </summary>
        /// <param name="id">附件ID</param>
        /// <returns></returns>
        public CommonFile GetFileByID(string id)
        {
            // The id must be a two-letter prefix, stored in D, followed by an integer; "CV123"
            // gives D = "CV" and id = "123". bytes is never assigned, so every result carries null
            // bytes.
            string path = "";
            string name = "";
            string type = "";
            byte[] bytes = null;
            TDataAccess da = new TDataAccess();
            string sql = "";

            try
            {
                // Preview counting runs only when GlobalDorneRenZhaoPin is not 1 and the id starts
                // with RC or CV.
                if (GlobalView.GlobalDorneRenZhaoPin != 1)//不是总公司
                {
                    if (id.IndexOf("RC") == 0 || id.IndexOf("CV") == 0)
                    {
                        // The counter row is keyed by user and by today's date formatted
                        // yyyy-MM-dd, so it restarts each day.
                        sql = "select isnull(PreviewCVCnt,0) from KeyCVPRCUCnt where A0188=" + this.user.UserID + " and YyyyMmDd='" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
                        object obj = da.ExecuteScalar(sql);

                        // The day's first preview inserts the row with 0 and does not increment
                        // it. Call k (k ≥ 2) reads k-2 and stores k-1.
                        if (Convert.IsDBNull(obj) || obj == null)
                        {
                            sql = "insert into KeyCVPRCUCnt (A0188,YyyyMmDd,PreviewCVCnt) values (" + this.user.UserID + ",'" + DateTime.Now.ToString("yyyy-MM-dd") + "',0)";
                            da.ExecuteNonQuery(sql);

                            obj = 0;
                        }
                        else
                        {
                            // Once the stored count exceeds 1500, LoginErrCnt is set to 110 and
                            // null is returned. By the count above, calls 1 through 1502 succeed
                            // and call 1503 is blocked.
                            if (int.Parse(obj.ToString()) > 1500)
                            {
                                sql = "update a01 set LoginErrCnt=110 where a0188=" + this.user.UserID;
                                da.ExecuteNonQuery(sql);
                                return null;
                            }
                            sql = "update KeyCVPRCUCnt set PreviewCVCnt=isnull(PreviewCVCnt,0)+1 where a0188=" + this.user.UserID + " and YyyyMmDd='" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
                            da.ExecuteNonQuery(sql);
                        }
                    }
                }
            }
            catch (Exception e1)
            {

            }

            // Any exception from the counting block is caught and ignored, and the lookup
            // continues. This Substring sits outside that try block, so an id shorter than two
            // characters throws to the caller.
            string D = id.Substring(0, 2);
            id = id.Substring(2, id.Length - 2);
            // A non-integer remainder returns null before any table is queried.
            if (!Regex.IsMatch(id, @"^-?\d+$"))
            {
                return null;
            }
            object tempObj3;
            object tempObj51;
            // RID keeps the resume id only for RC ids. For a direct CV id it stays 0, which turns
            // off click logging below.
            Int32 RID = 0;
            // An RC id is resolved to a CV id in three steps. It takes the row flagged
            // ResumeContentFlag=1; otherwise it takes a pdf row that has annex1 and flags it;
            // otherwise it uses "-" plus the resume id.
            if (D == "RC")
            {
                RID = Int32.Parse(id.ToString());
                sql = "select ID from ZPResumeInfo_Annex_Other where ZPResumeInfo_ID=" + id + " and isnull(ResumeContentFlag,0)=1";
                tempObj3 = da.ExecuteScalar(sql);
                if (Convert.IsDBNull(tempObj3) || tempObj3 == null)
                {
                    sql = "select ID from ZPResumeInfo_Annex_Other where ZPResumeInfo_ID=" + id + " and isnull(FileType,'')='pdf' and annex1 is not null";
                    tempObj3 = da.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(tempObj3) && tempObj3 != null)
                    {
                        sql = "update ZPResumeInfo_Annex_Other set ResumeContentFlag=1 where id=" + tempObj3.ToString();
                        da.ExecuteNonQuery(sql);

                        D = "CV";
                        id = tempObj3.ToString();
                    }
                    else
                    {
                        D = "CV";
                        // The leading minus tells the CV branch to build the content row from the
                        // resume attachment before looking it up.
                        id = "-" + id;
                    }
                }
                else
                {
                    D = "CV";
                    id = tempObj3.ToString();
                }
            }
            if (D == "CV")
            {
                // A negative id marks a resume whose content row still has to be produced. A
                // direct id such as "CV-5" also lands here, but with RID 0, so the queries below
                // look for zpresumeinfo_id=0.
                if (id.Substring(0, 1) == "-")
                {
                    id = id.Substring(1, id.Length - 1);

                    // A click is logged when the user is not -99, the demo flag is "1" or
                    // GlobalDorneRenZhaoPin is 0, and also only when RID is nonzero.
                    if (this.user.UserID != -99 || GlobalView.GetDemoSystemFlagParam() == "1" || GlobalView.GlobalDorneRenZhaoPin == 0)
                    {
                        if (RID != 0)
                        {
                            sql = " insert into ZPSS1_0 (ResumeID,A0188,ClickTime,HighLightString) values (" + RID.ToString() + "," + this.user.UserID + ",getdate(),'')";
                            da.ExecuteNonQuery(sql);
                        }
                    }

                    //把简历附件表的简历附件记录自动转到简历内容表中
                    ExeAnnexToAnnexOther(id);


                    // After ExeAnnexToAnnexOther, the flagged content row is preferred, then any
                    // row of the resume. If neither exists, id becomes "0", the final query finds
                    // nothing and name, type and path stay empty.
                    sql = "select id from ZPResumeInfo_Annex_Other where zpresumeinfo_id=" + RID.ToString() + " and isnull(ResumeContentFlag,0)=1";
                    tempObj3 = da.ExecuteScalar(sql);
                    if (Convert.IsDBNull(tempObj3) || tempObj3 == null)
                    {
                        id = "0";
                        sql = "select id from zpresumeinfo_annex_other where zpresumeinfo_id=" + RID.ToString();
                        object obj = da.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(obj) && obj != null)
                        {
                            id = obj.ToString();
                        }
                        sql = "select Annex,Annex1,FileName,FileType from ZPResumeInfo_Annex_Other where id=" + id.ToString();
                    }
                    else
                    {
                        id = tempObj3.ToString();
                        sql = "select Annex,Annex1,FileName,FileType from ZPResumeInfo_Annex_Other where id=" + id.ToString();
                    }

                }
                else
                {
                    // A positive CV id goes straight to its row; RID is nonzero here only when the
                    // id started as RC.
                    if (this.user.UserID != -99 || GlobalView.GetDemoSystemFlagParam() == "1" || GlobalView.GlobalDorneRenZhaoPin == 0)
                    {
                        if (RID != 0)
                        {
                            sql = " insert into ZPSS1_0 (ResumeID,A0188,ClickTime,HighLightString) values (" + RID.ToString() + "," + this.user.UserID + ",getdate(),'')";
                            da.ExecuteNonQuery(sql);
                        }
                    }
                    sql = "select Annex,Annex1,FileName,FileType from ZPResumeInfo_Annex_Other where id=" + id.ToString();
                }
            }

            else if (D == "CC")
            {
                // CC reads the auto-save tables. An existing content row is reused; otherwise
                // CreAForAutoSave runs first. The insert then copies the annex as an htm row
                // flagged ResumeContentFlag=1, and SELECT @@IDENTITY returns the new row's id.
                sql = "select id from ZPResumeInfo_Annex_OtherAutoSave where zpresumeinfo_id=" + id.ToString();
                tempObj3 = da.ExecuteScalar(sql);
                if (!Convert.IsDBNull(tempObj3) && tempObj3 != null)
                {
                    id = tempObj3.ToString();
                }
                else
                {
                    CreAForAutoSave(id.ToString(), "");
                    sql = " insert into ZPResumeInfo_Annex_OtherAutoSave (ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,AnnexType,CreDate,Annex1,EncodingType,ResumeContentFlag) select ZPResumeInfoAutoSave.ID,subject,'htm',Annex,1,CreUser,AnnexType,RDate,Annex,EncodingType,1 from ZPResumeInfo_AnnexAutoSave inner join ZPResumeInfoAutoSave on ZPResumeInfo_AnnexAutoSave.ZPResumeInfo_ID=ZPResumeInfoAutoSave.ID where ZPResumeInfoAutoSave.ID=" + id.ToString() + "; SELECT @@IDENTITY ";
                    id = da.ExecuteScalar(sql).ToString();
                }
                sql = "select Annex,Annex1,FileName,FileType from ZPResumeInfo_Annex_OtherAutoSave where id=" + id.ToString();
            }
            else if (D == "NV")
            {
                // NV, NE, NI and NP select by a parent id column rather than a row id, so several
                // rows may come back. The final loop keeps the last one.
                sql = "select Annex,Annex1,FileName,FileType from ZPResumeInfo_Annex_Other where ZPResumeInfo_id=" + id.ToString();
            }
            else if (D == "CU")
            {
                sql = "select Annex,Annex1,FileName,FileType from KeyCustomer_Annex where id=" + id.ToString();
            }
            else if (D == "CL")
            {
                sql = "select Annex,Annex1,FileName,FileType from KeyConnect_Annex where id=" + id.ToString();
            }
            else if (D == "HT")
            {
                sql = "select Annex,Annex1,FileName,FileType from keycustomer_ht_annex where id=" + id.ToString();
            }
            else if (D == "NE")
            {
                sql = "select Annex,Annex1,FileName,FileType from KeyMailNote_Annex where Fid=" + id.ToString();
            }
            else if (D == "PJ")
            {
                sql = "select Annex,Annex1,FileName,FileType from KeyProject_Annex where id=" + id.ToString();
            }
            else if (D == "IV")
            {
                sql = "select Annex,Annex1,FileName,FileType from KeyCusHT_Pay_Annex where id=" + id.ToString();
            }
            else if (D == "NI")
            {
                sql = "select Annex,Annex1,FileName,FileType from KeyCusHT_Pay_Annex where payid=" + id.ToString();
            }
            else if (D == "US")
            {
                sql = "select Annex,Annex1,FileName,FileType from KeyA01_Annex where id=" + id.ToString();
            }
            else if (D == "NJ")
            {
                sql = "select Annex,Annex1,FileName,FileType from OANotice_Annex where id=" + id.ToString();
            }
            else if (D == "TK")
            {
                sql = "select Annex,Annex1,FileName,FileType from KeyTodo_Annex where id=" + id.ToString();
            }
            else if (D == "KQ")
            {
                sql = "select Annex,Annex1,FileName,FileType from KeyLeave_Annex where id=" + id.ToString();
            }
            else if (D == "RM" || D == "JD" || D == "RF")
            {
                // RM, JD and RF share one table and, below, one annex1 update.
                sql = "select Annex,Annex1,FileName,FileType from ZPResumeRDModule where id=" + id.ToString();
            }
            else if (D == "NP")
            {
                sql = "select Annex,Annex1,FileName,FileType from KeyProject_Annex where PID=" + id.ToString();
            }

            else if (D == "LS")
            {
                // Viewing a list attachment is logged in ZPSS2_1 under the same user, demo and
                // GlobalDorneRenZhaoPin condition, without a RID check.
                if (this.user.UserID != -99 || GlobalView.GetDemoSystemFlagParam() == "1" || GlobalView.GlobalDorneRenZhaoPin == 0)
                {
                    sql = "insert into ZPSS2_1 (ListID,A0188,LookTime,HighLightString) values (" + id.ToString() + "," + this.user.UserID + ",getdate(),'')";
                    da.ExecuteNonQuery(sql);
                }
                sql = "select title from zplistinfo where id=" + id.ToString();
                // title is lowercased, so the extension checks below do not depend on case.
                string title = da.ExecuteScalar(sql).ToString().ToLower();

                sql = "select annextype from ZPListInfo_Annex where ZPListInfo_ID=" + id.ToString();
                tempObj51 = da.ExecuteScalar(sql);
                name = title;
                // A dot after the first character counts as an extension, and type takes the text
                // after the last dot: "job.doc" gives "doc".
                if (title.IndexOf(".") > 0)
                {
                    type = title.Substring(title.LastIndexOf(".") + 1, title.Length - title.LastIndexOf(".") - 1);
                }
                else
                {
                    //把职位附件表的职位附件记录自动转到职位内容表中
                    ExeAnnexToAnnexOtherForList(id);
                    // A title without an extension goes through ExeAnnexToAnnexOtherForList and
                    // returns an htm result here. If no row exists in ZPListInfo_Annex_Other2, id
                    // "0" is passed to the path helper.
                    sql = "select id from ZPListInfo_Annex_Other2 where ListID=" + id.ToString() + " ";
                    object obj = da.ExecuteScalar(sql);
                    if (Convert.IsDBNull(obj) || obj == null)
                    {
                        id = "0";
                    }
                    else
                    {
                        id = obj.ToString();
                    }

                    sql = "select Annex,Annex1,FileName,FileType from ZPListInfo_Annex_Other2 where id=" + id.ToString();
                    type = "htm";

                    title = title + ".htm";
                    string htmMime = Getmime("htm");
                    path = GetListAnnexPathForHtml2(id.ToLower(), "");

                    return new CommonFile { id = id, name = name, path = path, bytes = bytes, type = type, mime = htmMime };
                }
                string Gmime = Getmime("htm");
                // ".doc" also matches ".docx". The xls test has no dot and only applies when
                // annextype is DBNull; a missing row gives null, not DBNull, and fails this test.
                // For example "report.xlsx" with an annextype set moves on to the .xls branch.
                if (title.IndexOf(".doc") > 0 || title.IndexOf(".mp3") > 0 || title.IndexOf(".htm") > 0 || title.IndexOf(".txt") > 0 || ((title.IndexOf("xls") > 0 || title.IndexOf("xlsx") > 0) && Convert.IsDBNull(tempObj51)))
                {
                    path = GetListAnnexPathForHtml(id.ToLower(), "");
                    return new CommonFile { id = id, name = name, path = path, bytes = bytes, type = type, mime = Gmime };
                }
                else if (title.IndexOf(".xls") > 0)
                {
                    // A ".xlsx.xls" title takes the html helper and other Excel titles take the
                    // Excel helper. Both return the mime for "htm" whatever type holds.
                    if (title.ToLower().IndexOf(".xlsx.xls") > 0)
                    {
                        path = GetListAnnexPathForHtml(id.ToLower(), "");
                    }
                    else
                    {
                        path = GetListAnnexPathForExcel(id.ToLower(), "");
                    }
                    return new CommonFile { id = id, name = name, path = path, bytes = bytes, type = type, mime = Gmime };
                }

                // List titles with any other extension fall through to the shared loop, which
                // reads zplistinfo_annex_other by list id.
                sql = "select Annex,Annex1,FileName,FileType from zplistinfo_annex_other where ZPListInfo_ID=" + id.ToString();
            }

            else if (D == "KL")
            {
                sql = "select Annex,Annex1,FileName,FileType from ZPZSInfo_Annex_Other where zpzsinfo_id=" + id.ToString();
            }
            else if (D == "EM")
            {
                // EM takes type from the FileName extension, lowercased; a name without a dot
                // becomes its own type. Only htm or html paths get the BaseDirectory\file\Email\
                // prefix. sql is cleared so the shared loop is skipped.
                sql = "select FileName,FilePath from KeyMailNote_File where ID=" + id.ToString();
                SqlDataReader reader = da.ExecuteReader(sql);
                while (reader.Read())
                {
                    name = reader["FileName"].ToString();
                    type = reader["FileName"].ToString();
                    path = reader["FilePath"].ToString();
                }
                reader.Close();
                da.Close();

                int pointindex = type.LastIndexOf(".");
                type = type.Substring(pointindex + 1, type.Length - pointindex - 1).ToLower();
                if (type == "htm" || type == "html")
                {
                    path = System.AppDomain.CurrentDomain.BaseDirectory + "file\\Email\\" + path;
                }
                sql = "";
            }
            else if (D == "PH")
            {
                // PH reads a recording link. If it starts with http, the recording is downloaded:
                // with DownFlag "1" through downoladRecordforpp, otherwise through downoladRecord
                // with one retry and the new path written back. A "false" result keeps the old
                // path.
                sql = "select recordFileDownloadUrl RecordUrl from huaweirecord where id=" + id.ToString();
                SqlDataReader reader = da.ExecuteReader(sql);
                while (reader.Read())
                {
                    name = "录音文件.wav";
                    type = "wav";
                    path = reader["RecordUrl"].ToString();
                }
                reader.Close();
                da.Close();

                if (path.Trim() != "" && path.IndexOf("http") == 0)
                {
                    //把视频下载到云商
                    if (GlobalView.GetDownFlagParam() == "1")
                    {
                        PhoneLogic hlog = new PhoneLogic();

                        string newPathflag = "";
                        newPathflag = hlog.downoladRecordforpp(id, GlobalView.GetSystemGuid(), path);
                        if (!"false".Equals(newPathflag))
                        {
                            path = newPathflag;
                        }
                    }
                    else
                    {
                        PhoneLogic hlog = new PhoneLogic();
                        string newPath = "";
                        newPath = hlog.downoladRecord(path);
                        if (!"false".Equals(newPath))
                        {
                            sql = "update HuaWeiRecord set recordfiledownloadurl='" + newPath.Replace("'", "''") + "' where ID=" + id.ToString();
                            da.ExecuteNonQuery(sql);
                            path = newPath;
                        }
                        else
                        {
                            hlog = new PhoneLogic();
                            newPath = "";
                            newPath = hlog.downoladRecord(path);
                            if (!"false".Equals(newPath))
                            {
                                sql = "update HuaWeiRecord set recordfiledownloadurl='" + newPath.Replace("'", "''") + "' where ID=" + id.ToString();
                                da.ExecuteNonQuery(sql);
                                path = newPath;
                            }
                        }
                    }
                    // Any path that still contains that host or still starts with http is blanked,
                    // so a remote link is never returned as path.
                    if (path.IndexOf("duyansoft.com") >= 0 || path.IndexOf("http") == 0)
                    {
                        path = "";
                    }
                }
                sql = "";
            }
            else if (D == "MO")
            {
                // MO reads the same column with no download step and turns backslashes into
                // forward slashes.
                sql = "select recordFileDownloadUrl from huaweirecord where id=" + id.ToString();
                SqlDataReader reader = da.ExecuteReader(sql);
                while (reader.Read())
                {
                    name = "录音文件.wav";
                    type = "wav";
                    path = reader["recordFileDownloadUrl"].ToString().Replace("\\", "/");
                }
                reader.Close();
                da.Close();
                sql = "";
            }

            // Each returned row overwrites name, type and path, so when several rows match, the
            // last one determines the result.
            if (sql != "")
            {
                name = "";
                SqlDataReader reader = da.ExecuteReader(sql);
                while (reader.Read())
                {
                    name = reader["FileName"].ToString();
                    type = reader["FileType"].ToString().ToLower();
                    // These document types get a viewable path. When Annex1 already holds
                    // converted content, xls and xlsx use the Excel helper, pdf stays pdf with the
                    // html helper, and the rest become html.
                    if (type == "mht" || type == "msg" || type == "eml" || type == "html" || type == "htm" || type == "doc" || type == "docx" || type == "wps" || type == "rtf" || type == "xls" || type == "xlsx" || type == "pdf")
                    {
                        if (!Convert.IsDBNull(reader["Annex1"]) && reader["Annex1"] != null)
                        {
                            if (type == "xls" || type == "xlsx")
                            {
                                type = "html";
                                path = GetAnnexOtherPathForExcel(id, D);
                            }
                            else if (type == "pdf")
                            {
                                type = "pdf";
                                path = GetAnnexOtherPathForHtml(id, D);
                            }
                            else
                            {
                                type = "html";
                                path = GetAnnexOtherPathForHtml(id, D);
                            }
                        }
                        else if (type == "doc" || type == "docx" || type == "wps" || type == "rtf")
                        {
                            // For Word-family files without Annex1, the Annex bytes are converted
                            // with AsposeConvert.ConvertWordToHtml and saved into annex1 of the
                            // table chosen by D. For prefixes not listed, such as CC, NV or NE,
                            // sql stays "", no update runs and path stays empty.
                            TDataAccess daa = new TDataAccess();
                            sql = "";
                            if (D == "CV")
                            {
                                sql = "update ZPResumeInfo_Annex_Other set annex1=@photo where id=" + id.ToString();
                            }
                            else if (D == "CU")
                            {
                                sql = "update KeyCustomer_Annex set annex1=@photo where id=" + id.ToString();
                            }
                            else if (D == "CL")
                            {
                                sql = "update KeyConnect_Annex set annex1=@photo where id=" + id.ToString();
                            }
                            else if (D == "HT")
                            {
                                sql = "update keycustomer_ht_annex set annex1=@photo where id=" + id.ToString();
                            }
                            else if (D == "PJ")
                            {
                                sql = "update KeyProject_Annex set annex1=@photo where id=" + id.ToString();
                            }
                            else if (D == "IV")
                            {
                                sql = "update KeyCusHT_Pay_Annex set annex1=@photo where id=" + id.ToString();
                            }
                            else if (D == "US")
                            {
                                sql = "update KeyA01_Annex set annex1=@photo where id=" + id.ToString();
                            }
                            else if (D == "NP")
                            {
                                sql = "update KeyProject_Annex set annex1=@photo where id=" + id.ToString();
                            }
                            else if (D == "LS")
                            {
                                sql = "update zplistinfo_annex_other set annex1=@photo where id=" + id.ToString();
                            }
                            else if (D == "KL")
                            {
                                sql = "update zpzsinfo_annex_other set annex1=@photo where ZPZSInfo_ID=" + id.ToString();
                            }
                            else if (D == "RM" || D == "JD" || D == "RF")
                            {
                                sql = "update ZPResumeRDModule set annex1=@photo where id=" + id.ToString();
                            }
                            SqlCommand comm = new SqlCommand(sql);
                            SqlParameter param = comm.Parameters.Add("@photo", OleDbType.Variant);
                            param.Value = AsposeConvert.ConvertWordToHtml((byte[])reader["Annex"]);

                            // A successful update returns the html path. If the update fails,
                            // ZPResumeInfo_Annex_TempFile is checked by ZPResumeInfo_ID = id, and
                            // its tempfile value becomes the path.
                            if (sql != "" && daa.ExecuteNonQuery(comm))
                            {
                                type = "html";
                                path = GetAnnexOtherPathForHtml(id, D);
                            }
                            else if (sql != "")
                            {
                                sql = "select tempfile from ZPResumeInfo_Annex_TempFile where ZPResumeInfo_ID=" + id.ToString();
                                object obj = daa.ExecuteScalar(sql);
                                if (!Convert.IsDBNull(obj) && obj != null)
                                {
                                    type = "html";
                                    path = obj.ToString();
                                }
                            }
                        }
                        else if (type == "htm" || type == "html")
                        {
                            // htm and html rows without Annex1 use the helper meant for raw annex
                            // content.
                            type = "html";
                            path = GetAnnexOtherPathForHtmlForAnnex(id, D);
                        }
                        else if (type == "pdf")
                        {
                            // A pdf without Annex1 gets a path only for the CV, LS, KL, CU and HT
                            // prefixes; other prefixes return type pdf with an empty path.
                            if (D == "CV")
                            {
                                type = "pdf";
                                path = GetAnnexOtherPathForPDF(id, D);
                            }
                            else if (D == "LS")
                            {
                                type = "pdf";
                                path = GetAnnexOtherPathForPDF(id, D);
                            }
                            else if (D == "KL")
                            {
                                type = "pdf";
                                path = GetAnnexOtherPathForPDF(id, D);
                            }
                            else if (D == "CU")
                            {
                                type = "pdf";
                                path = GetAnnexOtherPathForPDF(id, D);
                            }
                            else if (D == "HT")
                            {
                                type = "pdf";
                                path = GetAnnexOtherPathForPDF(id, D);
                            }
                        }
                        else
                        {
                            // The remaining types here are mht, msg, eml, xls and xlsx. For CV,
                            // mht, msg and eml take type from the extension of the helper's
                            // returned path, so "a/b.html" gives "html". For other prefixes they
                            // get no path.
                            if (type == "mht" || type == "msg" || type == "eml")
                            {
                                if (D == "CV")
                                {
                                    path = GetAnnexOtherPathForMHTMSGEML(id, D, ref type);
                                    int pointindex = path.LastIndexOf(".");
                                    type = path.Substring(pointindex + 1, path.Length - 1 - pointindex);
                                    continue;
                                }
                            }
                            // xls and xlsx rows without Annex1 use the resume Excel helper, which
                            // receives the lowercased id.
                            if (type == "xls" || type == "xlsx")
                            {
                                type = "html";
                                path = GetZPResumeInfoAnnexOtherPathForExcel(id.ToLower(), D);
                            }
                        }
                    }
                    else
                    {
                        // Any FileType outside the list above goes to the generic
                        // GetAnnexOtherPath.
                        path = GetAnnexOtherPath(id, D);
                    }

                }
                sql = "";
                reader.Close();
                da.Close();
            }
            // mime is derived from the final type, which may have been rewritten to html or pdf
            // above.
            string mime = Getmime(type);
            return new CommonFile { id = id, name = name, path = path, bytes = bytes, type = type, mime = mime };

        }
    }
}

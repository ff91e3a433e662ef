/*
 * Builds embedding vectors for resume records, stores them in a vector collection, and searches
 * that collection by text. GetResumeInfoContent gathers resume text from several tables, choosing
 * the tables by a type code. The two AddEmbeddingsResumeInfo overloads send resume text to the
 * embeddings endpoint and wrap the returned vector and filter fields into one point. They hand
 * that point to upvectorData, then set qdupload on success or write the ResumeID into
 * ZPResumeInfo_3_Err on failure. QdrantSearch embeds a query text the same way and posts it with
 * optional gender, city, age and full-text filters, returning matching IDs with their scores.
 * Search and upload both name the collection by GlobalView.GetSystemGuid() and stop early when it
 * is null.
 */
using SelsaRio.UI.Model;
using LsDataAccess;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using SelsaRio.KeyWinControl;

namespace SelsaRio.Logic.Qdrant
{
    /// <summary>
    /// The only instance state is the credential used by QdrantSearch; the indexing helpers are
    /// static and share nothing through fields.
    /// </summary>
    public class GlobalQdrant
    {
        /// <summary>
        /// Passed as the last argument of the embedding POST in QdrantSearch; the static methods
        /// cannot read it and pass their own literal instead.
        /// </summary>
        private string key = "YOUR_SILICONFLOW_API_KEY";

        //将内容先生成vector 后再进行查询请求 返回结果
        public ArrayList QdrantSearch(string strContent,string strFullText ,dynamic cd, int iPageSize)
        {
            // The system GUID is the collection name for both search and upload, so with no GUID
            // there is nothing to query and the caller gets null.
            object value = GlobalView.GetSystemGuid();
            if (value == null)
            {
                return null;
            }
            // Stays null unless at least one hit comes back, so callers receive null both for
            // failures and for an empty result.
            ArrayList keyBeans=null;
            var url = "https://api.siliconflow.cn/v1/embeddings";
            // The request body is a JSON object of two strings, the model name and the raw query
            // text.
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("model", "BAAI/bge-m3");
            parameters.Add("input", strContent);
            //将参数列表序列化为JSON字符串
            string jsonData_search = JsonConvert.SerializeObject(parameters);
            //调用POST方法上传数据
            var response = HttpConnectDuyan.CreatePostHttpResponse(url, jsonData_search, Encoding.UTF8, "POST", key);
            // A null reply from the embedding call skips everything below and falls through to the
            // final null.
            if(response!=null)
            {
                // A malformed embedding reply or one without embedding data ends in null, like the
                // other failures of this method.
                VectorRootObject root = null;
                try
                {
                    root = JsonConvert.DeserializeObject<VectorRootObject>(response);
                }
                catch (Exception) { return null; }
                // Only the first embedding is used later, so every link down to its values must be
                // present.
                if (root == null || root.Data == null || !root.Data.Any() || root.Data[0] == null || root.Data[0].EmbeddingValues == null)
                {
                    return null;
                }
                // The same url variable is reused for the second request, which goes to the vector
                // service search endpoint.
                url = "http://vector-service.example/vector/searchList/content";
                QdrantSearchBean searchBean = new QdrantSearchBean();
                searchBean.collectionName = value.ToString();
                // A single input string was sent, so the first data entry holds its vector.
                searchBean.queryVector = root.Data[0].EmbeddingValues.ToList();
                // The limit is chosen in order: a non-zero iPageSize, then cd.pageSize when its
                // text is numeric, then 50. For example, iPageSize 0 with cd.pageSize "20" gives
                // 20, and iPageSize 0 with cd null gives 50.
                if (iPageSize != 0)
                {
                    searchBean.limit = iPageSize;
                }
                else
                {
                    // cd is dynamic, so assigning cd.pageSize to the int limit is converted at run
                    // time.
                    if(cd != null && cd.pageSize!=null && TWebShareData.IsNum(cd.pageSize.ToString()))
                        searchBean.limit = cd.pageSize;
                    else
                        searchBean.limit = 50;
                }
                searchBean.searchType = "AND";
                // searchMap starts empty, and each filter below adds one key, so a search with no
                // usable filters sends only the vector, limit and searchType.
                searchBean.searchMap = new Dictionary<string, object>();
                bool isFull = false;
                // Filters are applied only when this flag reads "0". Any other value leaves
                // searchMap empty and ignores strFullText and every cd field except pageSize.
                if(GlobalView.GetAIOtherFilterFlagParam() == "0")
                {
                    isFull = true;
                }
                // Null, empty or whitespace-only full text adds no content entry; otherwise the
                // trimmed text is sent.
                if (strFullText != null && strFullText.Trim() != "")
                {
                    if(isFull)
                         searchBean.searchMap.Add("content", strFullText.Trim());
                }
                // Because cd is dynamic, the comparisons below yield dynamic values, and the
                // (bool) casts turn them into plain conditions.
                var gender = cd == null ? null :cd.gender;
                if ((bool)(gender != null && isFull ))
                {
                    List<string> list = new List<string>();
                    string genderStr = "";
                    // Only "1" and "0" map to a gender word. Any other value, such as "2", leaves
                    // genderStr empty and adds no gender key.
                    if ((bool)(gender == "1"))
                    {
                        genderStr = "男";
                    }
                    else if ((bool)(gender == "0"))
                    {
                        genderStr = "女";
                    }
                    if (genderStr != "")
                    {
                        list.Add(genderStr);
                        searchBean.searchMap.Add("gender", list);
                    }
                    
                }
                // Both location_text and location must be set, but only location_text is sent, as
                // a one-element list under "city".
                if ((bool)(isFull && cd != null && cd.location_text != null && cd.location != null))
                {
                    List<string> cityList = new List<string>();
                    cityList.Add(cd.location_text);
                    searchBean.searchMap.Add("city", cityList);
                }
                // Both birth-year bounds are required. This step has no surrounding try, so a
                // bound that int.Parse rejects throws out of this method.
                if ((bool)(isFull && cd != null && cd.dateOfBirth__year_gt != null && cd.dateOfBirth__year_lt != null))
                {
                    List<string> list = new List<string>();
                    // Each year from the lower to the upper bound becomes one age, the current
                    // year minus that year, with the oldest age first. A three-year range gives
                    // three age strings; a lower bound above the upper adds an empty list.
                    for (int i = int.Parse(cd.dateOfBirth__year_gt); i <= int.Parse(cd.dateOfBirth__year_lt); i++)
                    {
                        int age = DateTime.Now.Year - i;
                        list.Add(age.ToString());
                    }
                    searchBean.searchMap.Add("age", list);

                }

                //将参数列表序列化为JSON字符串
                string jsonData = JsonConvert.SerializeObject(searchBean);
                //调用POST方法上传数据
                string json = HttpConnectDuyan.CreatePostHttpResponse(url, jsonData, Encoding.UTF8, "POST", null);
                // Parsing sits in a try, so a reply without meta.success or data ends in null
                // rather than an exception.
                if (json != null)
                {
                    try
                    {
                        JObject jo = JObject.Parse(json);
                        // The success text is compared in lower case, so "True" and "true" both
                        // pass.
                        if (jo != null && jo["meta"]["success"].ToString().ToLower() == "true")
                        {
                            // Each result becomes a ListItemClass whose Text is the point id and
                            // whose Value is the score as a string.
                            var list = JsonConvert.DeserializeObject<List<QdrantResultBean>>(jo["data"].ToString());
                            if (list != null && list.Count > 0)
                            {
                                keyBeans = new ArrayList();
                                foreach (var item in list)
                                {
                                    var keyBean = new ListItemClass();
                                    keyBean.Text = item.id;
                                    keyBean.Value = item.score.ToString();
                                    keyBeans.Add(keyBean);
                                }
                                return keyBeans;
                            }

                        }
                    }
                    catch (Exception) { return null; }
                }
            }
            
            return null;
        }

        /// <summary>
        /// 跑简历向量化选择1表示全部简历信息  2 表示工作经历、3 学历和技能、4 工作经历和学历技能  5专门对ZPResumeInfo_R_N表进行跑
        /// </summary>
        public static string GetResumeInfoContent(string strRID,int iType)
        {
            // Type codes work as follows: 1 takes the basic resume fields plus work, education and
            // project rows; 2 takes work only; 3 takes work and education; 4 takes work, education
            // and projects; 5 takes only ZPResumeInfo_R_N. Any other code gathers nothing before
            // the fallbacks below.
            long lRID;
            // A non-numeric ID returns "" before any query, so the text spliced into the SQL below
            // has already parsed as a whole number.
            if (!long.TryParse(strRID, out lRID))
            {
                return "";
            }
            TDataAccess DA = new TDataAccess();
            string sqlstr = "";
            System.Text.StringBuilder valuestr = new System.Text.StringBuilder("") ;

            // ISNULL turns database nulls into empty strings, so the ToString comparisons below
            // never see DBNull.
            sqlstr = "select id,isnull(A0112,'') A0112,isnull(A0203,'') A0203,isnull(A0204,'') A0204,isnull(F2,'') F2,isnull(A0102,'') A0102,isnull(A0124,'') A0124,isnull(A0103,'') A0103,isnull(F4,'') F4,isnull(A0206,'') A0206,isnull(advantage,'') advantage from zpresumeinfo where id=" + strRID;
            SqlDataReader dr = DA.ExecuteReader(sqlstr);
            while (dr.Read())
            {
                // Non-empty basic fields are concatenated with no separator, in the order written
                // here.
                if(iType==1)
                {
                    if (dr["A0112"].ToString() != "")
                    {
                        valuestr.Append(dr["A0112"].ToString());
                    }
                    if (dr["A0203"].ToString() != "")
                    {
                        valuestr.Append(dr["A0203"].ToString());
                    }
                    if (dr["A0204"].ToString() != "")
                    {
                        valuestr.Append(dr["A0204"].ToString());
                    }
                    if (dr["F2"].ToString() != "")
                    {
                        valuestr.Append(dr["F2"].ToString());
                    }
                    if (dr["A0102"].ToString() != "")
                    {
                        valuestr.Append(dr["A0102"].ToString());
                    }
                    if (dr["A0124"].ToString() != "")
                    {
                        valuestr.Append(dr["A0124"].ToString());
                    }
                    if (dr["A0103"].ToString() != "")
                    {
                        valuestr.Append(dr["A0103"].ToString());
                    }
                    if (dr["F4"].ToString() != "")
                    {
                        valuestr.Append(dr["F4"].ToString());
                    }
                    if (dr["A0206"].ToString() != "")
                    {
                        valuestr.Append(dr["A0206"].ToString());
                    }
                }
                              
            }
            // Each reader is closed, then DA, before the next query runs on the same TDataAccess.
            dr.Close();
            DA.Close();
            // One line per work row is appended as company, f1 and f5, for every type from 1 to 4.
            if (iType==1 || iType==2 || iType==3 || iType==4)
            {
                sqlstr = "select isnull(company,'') company,isnull(f1,'') f1,isnull(f5,'') f5  from ZPResumeWork where ResumeID=" + strRID;
                dr = DA.ExecuteReader(sqlstr);
                while (dr.Read())
                {
                    valuestr.Append(dr["company"].ToString());
                    valuestr.Append(dr["f1"].ToString());
                    valuestr.Append(dr["f5"].ToString());
                }
                dr.Close();
                DA.Close();
            }
            // Besides the raw columns, an education row appends fixed marker text when GeneralFlag
            // or the F10 and F11 flags are set.
            if(iType==1 || iType == 3 || iType==4)
            {
                sqlstr = "select isnull(school,'') school,isnull(f1,'') f1,isnull(f2,'') f2,isnull(detail,'') detail,isnull(GeneralFlag,'') GeneralFlag,isnull(F10,'') F10,isnull(F11,'') F11 from zpresumeedu where  ResumeID=" + strRID;
                dr = DA.ExecuteReader(sqlstr);
                while (dr.Read())
                {
                    valuestr.Append(dr["school"].ToString());
                    valuestr.Append(dr["f1"].ToString());
                    valuestr.Append(dr["f2"].ToString());
                    valuestr.Append(dr["detail"].ToString());
                    if(dr["GeneralFlag"].ToString()=="是")
                        valuestr.Append("统招是");
                    if(dr["F10"].ToString()=="1")
                        valuestr.Append("985学校");
                    if(dr["F11"].ToString()=="1")
                        valuestr.Append("211学校");
                    

                }
                dr.Close();
                DA.Close();
            }
            if(iType==1 || iType==4)
            {
                sqlstr = "select isnull(project,'') project,isnull(title,'') title,isnull(detail,'') detail from zpresumeproject where ResumeID=" + strRID;
                dr = DA.ExecuteReader(sqlstr);
                while (dr.Read())
                {
                    valuestr.Append(dr["project"].ToString());
                    valuestr.Append(dr["title"].ToString());
                    valuestr.Append(dr["detail"].ToString());

                }
                dr.Close();
                DA.Close();
            }
            // A type-5 result under 10 characters resets iType to 0, which lets the fallbacks
            // below run. For example, 6 characters become type 0 and fall back, while 12
            // characters keep type 5 and are returned as they are.
            if(iType==5)
            {
                sqlstr = "select isnull(F1,'') F1,isnull(F2,'') F2,isnull(F3,'') F3,isnull(F4,'') F4,isnull(F5,'') F5,isnull(F6,'') F6,isnull(F7,'') F7,isnull(F8,'') F8 from ZPResumeInfo_R_N where Resumeid=" + strRID;    
                dr = DA.ExecuteReader(sqlstr);
                while (dr.Read())
                {
                    valuestr.Append(dr["F1"].ToString());
                    valuestr.Append(dr["F2"].ToString());
                    valuestr.Append(dr["F3"].ToString());
                    valuestr.Append(dr["F4"].ToString());
                    valuestr.Append(dr["F5"].ToString());
                    valuestr.Append(dr["F6"].ToString());
                    valuestr.Append(dr["F7"].ToString());
                    valuestr.Append(dr["F8"].ToString());
                    
                }
                dr.Close();
                DA.Close();
            if (valuestr.ToString().Length < 10)
            {
                    iType = 0;
            }
                
            }
            // obj holds a string here, so the DBNull and null checks always pass and only the
            // length decides.
            object obj = valuestr.ToString() ;
            // Text under 80 characters is first replaced from zpresumeinfo, unless the type is
            // still 5.
            if((Convert.IsDBNull(obj)==false) && (obj!=null) && (obj.ToString().Length < 80) && iType!=5)
            {
                sqlstr = "select isnull(F1,'') F1,isnull(A0110,'') A0110,isnull(px1,'') PX1 from zpresumeinfo where id="+strRID;
                dr = DA.ExecuteReader(sqlstr);
                while (dr.Read())
                {
                    // A non-empty F1 replaces the collected text rather than adding to it; with
                    // several rows, the last matching row wins.
                    if(dr["F1"].ToString() !="")
                    {
                        valuestr.Clear();
                        valuestr.Append(dr["F1"].ToString());
                        valuestr.Append(dr["A0110"].ToString());
                        valuestr.Append(dr["PX1"].ToString());
                        obj = valuestr.ToString();
                    }
                    
                }
                dr.Close();
                DA.Close();
            }
            // The second fallback runs only if the text is still under 80 characters, and it
            // accepts zpresumeinfo_3 content only above 200 characters. For example, 50 characters
            // of work text with an empty F1 and 300 characters of content returns the 300; with
            // 150 characters of content, the 50 are kept.
            if ((Convert.IsDBNull(obj) == false) && (obj != null) && (obj.ToString().Length < 80) && iType != 5)
            {
                sqlstr = "select content from zpresumeinfo_3 where ResumeID="+strRID;
                obj = DA.ExecuteScalar(sqlstr);
                // The scalar may be null or DBNull when there is no row or no value; either leaves
                // the builder unchanged.
                if ((Convert.IsDBNull(obj) == false) && (obj != null) && obj.ToString().Length > 200)
                {
                    valuestr.Clear();
                    valuestr.Append(obj.ToString());
                }
                    
            }
            return valuestr.ToString();
        }

        /// <summary>
        /// 新增简历向量化 将传入的简历内容进行向量化处理
        /// </summary>
        public static void AddEmbeddingsResumeInfo(string strRID,System.Text.StringBuilder sbVector)
        {
            // DA is created before the guards, so an early return leaves it unused.
            TDataAccess DA = new TDataAccess();
            string sqlstr = "";
            object value = GlobalView.GetSystemGuid();
            // With no system GUID there is no collection, and the method returns without writing
            // an error row.
            if (value == null)
            {
                return;
            }
            long lRID;
            // A non-numeric ID also returns silently, with no error row.
            if (!long.TryParse(strRID, out lRID))
            {
                return;
            }
            // The list holds one point per upload and is cleared after each call to upvectorData.
            List<PointInsertRequest> points = new List<PointInsertRequest>();
           
            try
            {
                  string gender = "";
                  string city = "";
                  List<string> edus =new List<string>();
                  string age = "";
                  List<string> companyList = new List<string>();  
                  // A null sbVector throws here, and the outer catch records the ResumeID in
                  // ZPResumeInfo_3_Err.
                  object obj = sbVector.ToString();
                  if ((Convert.IsDBNull(obj) == false) && (obj != null))
                  {
                            var url = "https://api.siliconflow.cn/v1/embeddings";
                            Dictionary<string, string> parameters = new Dictionary<string, string>();
                            parameters.Add("model", "BAAI/bge-m3");
                            // The cleaned text is both embedded and stored as the content payload,
                            // so the stored text matches what was embedded.
                            string cleanStr= CleanStringHelper.KeepOnlyChineseEnglishNumbersToLowerRemovePatterns(obj.ToString());
                            parameters.Add("input", cleanStr);
                            //将参数列表序列化为JSON字符串
                            string jsonData_search = JsonConvert.SerializeObject(parameters);
                            //调用POST方法上传数据
                            var response = HttpConnectDuyan.CreatePostHttpResponse(url, jsonData_search, Encoding.UTF8, "POST", "YOUR_SILICONFLOW_API_KEY");
                            if(response!=null)
                            {
                                // A token-limit reply records the ResumeID in the error table,
                                // then the same reply is still deserialized below.
                                if(response.Contains("input must have less than 8192 tokens"))
                                {
                                    sqlstr = "insert into ZPResumeInfo_3_Err (ResumeID) values (" + strRID + ")";
                                    DA.ExecuteNonQuery(sqlstr);
                                }
                                // Deserialization is outside the inner try, so a malformed reply
                                // reaches the outer catch and records an error row.
                                VectorRootObject root = JsonConvert.DeserializeObject<VectorRootObject>(response);
                                try
                                {
                                    PointInsertRequest pb = new PointInsertRequest();
                                    // An ID that passed long.TryParse but exceeds the int range
                                    // throws here into the empty inner catch, so nothing is
                                    // recorded for it.
                                    pb.id = int.Parse(strRID);
                                    pb.vector = root.Data[0].EmbeddingValues;
                                    pb.payload = new Dictionary<string, object>();
                                    // The payload repeats the ID under the key spelled "ResumID",
                                    // next to the point id.
                                    pb.payload.Add("ResumID", int.Parse(strRID));
                                    if (companyList != null && companyList.Count > 0)
                                    {
                                        HashSet<string> set = new HashSet<string>(companyList);
                                        companyList = set.ToList();
                                    }
                                    pb.payload.Add("keywords", companyList);
                                    pb.payload.Add("content", cleanStr);
                                    if (edus != null && edus.Count > 0)
                                    {
                                        HashSet<string> set = new HashSet<string>(edus);
                                        edus = set.ToList();
                                    }
                                    pb.payload.Add("edu", edus);
                                    pb.payload.Add("gender", gender);
                                    pb.payload.Add("city", city);
                                    pb.payload.Add("age", age);

                                    points.Add(pb);
                                    // A true result sets qdupload=1 for the resume; false records
                                    // it in the error table.
                                    bool retflag = upvectorData(points,value.ToString());
                                    if(retflag==true)
                                    {   
                                        sqlstr = "update ZPResumeInfo set qdupload=1 where id=" + strRID;
                                        DA.ExecuteNonQuery(sqlstr);
                                    }
                                    else
                                    {
                                        sqlstr = "insert into ZPResumeInfo_3_Err (ResumeID) values (" + strRID.ToString() + ")";
                                        DA.ExecuteNonQuery(sqlstr);
                                    }
                                    points.Clear();


                                }
                                catch (Exception) { }
                                

                            }
                            else
                            {
                              
                                // A null embedding reply is recorded as an error with no message.
                                sqlstr = "insert into ZPResumeInfo_3_Err (ResumeID) values (" + strRID + ")";
                                DA.ExecuteNonQuery(sqlstr);
                            }
                            
                      

                  }
                  else
                  {
                        sqlstr = "insert into ZPResumeInfo_3_Err (ResumeID,Errmsg) values (" + strRID + ",'没有数据')";
                        DA.ExecuteNonQuery(sqlstr);
                  }
                    
               
            }
            catch (Exception ex)
            {
                sqlstr = "insert into ZPResumeInfo_3_Err (ResumeID) values (" + strRID + ")";
                DA.ExecuteNonQuery(sqlstr);
            }
        }

        /// <summary>
        /// 新增简历向量化 将ZPResumeInfo表里没有进行向量化的数据进行处理
        /// </summary>
        public static void AddEmbeddingsResumeInfo(string strRID)
        {
            // Same guards as the other overload: no GUID or a non-numeric ID returns without an
            // error row.
            TDataAccess DA = new TDataAccess();
            string sqlstr = "";
            object value = GlobalView.GetSystemGuid();
            if (value == null)
            {
                return;
            }
            long lRID;
            if (!long.TryParse(strRID, out lRID))
            {
                return;
            }

            // Each selected row is handled in its own try, so a failure records that row's ID and
            // the loop moves on.
            sqlstr = "select id,isnull(A0112,'') A0112,isnull(A0124,'') A0124,isnull(A0203,'') A0203,isnull(A0204,'') A0204,isnull(F2,'') F2,isnull(A0102,'') A0102,isnull(A0103,'') A0103,isnull(F4,'') F4,isnull(A0206,'') A0206,isnull(advantage,'') advantage from zpresumeinfo where ID=" + strRID.ToString();
            DataView dv = DA.ExecuteWithQuery(sqlstr).Tables[0].DefaultView;
            List<PointInsertRequest> points = new List<PointInsertRequest>();
            foreach (DataRowView dr in dv)
            {
                try
                {
                    string gender = "";
                    string city = "";
                    List<string> edus =new List<string>();
                    string age = "";
                    List<string> companyList = new List<string>();
            
                    // The text is built in a fixed order: city, A0203, A0204, F4, A0206,
                    // advantage, F2, gender, then work, education and project rows.
                    System.Text.StringBuilder sb= new System.Text.StringBuilder("");
                    #region 把简历的内容全部组合到sb拼串
                    if (dr["A0112"].ToString() != "")
                    {
                        sb.Append(dr["A0112"].ToString());
                        // A0112 is both appended to the text and kept whole as the city payload.
                        city = dr["A0112"].ToString();
                    }
                    if (dr["A0203"].ToString() != "")
                    {
                        sb.Append(dr["A0203"].ToString());
                    }
                    if (dr["A0204"].ToString() != "")
                    {
                        sb.Append(dr["A0204"].ToString());
                    }
                    if (dr["F4"].ToString() != "")
                    {
                        sb.Append(dr["F4"].ToString());
                    }
                    if (dr["A0206"].ToString() != "")
                    {
                        sb.Append(dr["A0206"].ToString());
                    }
                    if (dr["advantage"].ToString() != "")
                    {
                        sb.Append(dr["advantage"].ToString());
                    }
                    if (dr["F2"].ToString() != "")
                    {
                        sb.Append(dr["F2"].ToString());
                    }
                    // A0124 goes only into the edu payload, not into the embedded text.
                    if (dr["A0124"].ToString() != "")
                    {
                        edus.Add(dr["A0124"].ToString());
                    }
                    if (dr["A0102"].ToString() != "")
                    {
                        sb.Append(dr["A0102"].ToString());
                        // A0102 is appended to the text and also kept whole as the gender payload.
                        gender = dr["A0102"].ToString();
                    }
                    if (dr["A0103"].ToString() != "")
                    {
                        // The age payload keeps at most the first four characters: an
                        // eight-character value is cut to four, and a three-character value stays
                        // whole.
                        age = dr["A0103"].ToString();
                        age = age.Length >= 4 ? age.Substring(0, 4) : age;
                    }

                    #endregion

                    #region 处理工作经历
                    // Work rows add their text, and each non-empty company and f1 also goes into
                    // the keyword list in cleaned form.
                    sqlstr = "select isnull(company,'') company,isnull(f1,'') f1,isnull(f5,'') f5  from ZPResumeWork where ResumeID=" + dr["ID"].ToString();
                    SqlDataReader dr1 = DA.ExecuteReader(sqlstr);
                    while (dr1.Read())
                    {
                       
                        sb.Append(dr1["company"].ToString());
                        sb.Append(dr1["f1"].ToString());
                        sb.Append(dr1["f5"].ToString());
                        if (dr1["company"] != null && dr1["company"].ToString() != null && dr1["company"].ToString() != "")
                        {
                            companyList.Add(CleanStringHelper.KeepOnlyChineseEnglishNumbersToLowerRemovePatterns(dr1["company"].ToString()));
                        }
                        if (dr1["f1"] != null && dr1["f1"].ToString() != null && dr1["f1"].ToString() != "")
                        {
                            companyList.Add(CleanStringHelper.KeepOnlyChineseEnglishNumbersToLowerRemovePatterns(dr1["f1"].ToString()));
                        }
                        

                    }
                    dr1.Close();
                    DA.Close();
                    
                    #endregion

                    #region 处理简历的教育环境
                    // Each non-empty school, f1 and f2 becomes a cleaned keyword, and f2 is also
                    // added to edu next to A0124.
                    sqlstr = "select isnull(school,'') school,isnull(f1,'') f1,isnull(f2,'') f2,isnull(detail,'') detail,isnull(GeneralFlag,'') GeneralFlag,isnull(F10,'') F10,isnull(F11,'') F11 from zpresumeedu where  ResumeID=" + dr["ID"].ToString();
                    dr1 = DA.ExecuteReader(sqlstr);
                    while (dr1.Read())
                    {
                        sb.Append(dr1["school"].ToString());
                        sb.Append(dr1["f1"].ToString());
                        sb.Append(dr1["f2"].ToString());
                        sb.Append(dr1["detail"].ToString());
                        if (dr1["GeneralFlag"].ToString() == "是")
                            sb.Append("统招是");
                        if (dr1["F10"].ToString() == "1")
                            sb.Append("985学校");
                        if (dr1["F11"].ToString() == "1")
                            sb.Append("211学校");
                        if (dr1["school"] != null && dr1["school"].ToString() != null && dr1["school"].ToString() != "")
                        {
                            companyList.Add(CleanStringHelper.KeepOnlyChineseEnglishNumbersToLowerRemovePatterns(dr1["school"].ToString()));
                        }
                        if (dr1["f1"] != null && dr1["f1"].ToString() != null && dr1["f1"].ToString() != "")
                        {
                            companyList.Add(CleanStringHelper.KeepOnlyChineseEnglishNumbersToLowerRemovePatterns(dr1["f1"].ToString()));
                        }
                        if (dr1["f2"] != null && dr1["f2"].ToString() != null && dr1["f2"].ToString() != "")
                        {
                            companyList.Add(CleanStringHelper.KeepOnlyChineseEnglishNumbersToLowerRemovePatterns(dr1["f2"].ToString()));
                            edus.Add(CleanStringHelper.KeepOnlyChineseEnglishNumbersToLowerRemovePatterns(dr1["f2"].ToString()));
                        }

                    }
                    dr1.Close();
                    DA.Close();
                    #endregion

                    #region 处理简历的项目经历
                    // Project rows add text only, and nothing goes into the keyword lists.
                    sqlstr = "select isnull(project,'') project,isnull(title,'') title,isnull(detail,'') detail from zpresumeproject where ResumeID=" + dr["ID"].ToString();
                    dr1 = DA.ExecuteReader(sqlstr);
                    while (dr1.Read())
                    {
                        sb.Append(dr1["project"].ToString());
                        sb.Append(dr1["title"].ToString());
                        sb.Append(dr1["detail"].ToString());

                    }
                    dr1.Close();
                    DA.Close();
                    #endregion

                    object obj = sb.ToString();
                    // Text of 200 characters or fewer is swapped for the ZPResumeInfo_3 content,
                    // whatever its length. If no such row exists, obj becomes null and the "no
                    // data" error row is written.
                    if (obj.ToString().Length <= 200)
                    {
                        sqlstr = "select content from ZPResumeInfo_3 where ResumeID=" + dr["id"].ToString();
                        obj= DA.ExecuteScalar(sqlstr);
                    }
                    if ((Convert.IsDBNull(obj) == false) && (obj != null))
                    {
                        var url = "https://api.siliconflow.cn/v1/embeddings";
                        Dictionary<string, string> parameters = new Dictionary<string, string>();
                        parameters.Add("model", "BAAI/bge-m3");
                        string cleanStr = CleanStringHelper.KeepOnlyChineseEnglishNumbersToLowerRemovePatterns(obj.ToString());
                        parameters.Add("input", cleanStr);
                        //将参数列表序列化为JSON字符串
                        string jsonData_search = JsonConvert.SerializeObject(parameters);
                        //调用POST方法上传数据
                        var response = HttpConnectDuyan.CreatePostHttpResponse(url, jsonData_search, Encoding.UTF8, "POST", "YOUR_SILICONFLOW_API_KEY");
                        if (response != null)
                        {
                            // A limit-exceeded reply skips the row without an error row and
                            // without setting qdupload.
                            if (response.Contains("limit exceeded."))
                            {
                                continue;
                            }
                            else if (response.Contains("input must have less than 8192 tokens"))
                            {
                                sqlstr = "insert into ZPResumeInfo_3_Err (ResumeID) values (" + dr["id"].ToString() + ")";
                                DA.ExecuteNonQuery(sqlstr);
                                continue;
                            }
                            // This parse is outside the inner try, so a malformed reply is caught
                            // by the outer catch and recorded.
                            VectorRootObject root = JsonConvert.DeserializeObject<VectorRootObject>(response);

                            try
                            {
                                PointInsertRequest pb = new PointInsertRequest();
                                // An ID beyond the int range throws here, and the inner catch
                                // skips the row without recording it.
                                pb.id = int.Parse(dr["id"].ToString());
                                pb.vector = root.Data[0].EmbeddingValues;
                                pb.payload = new Dictionary<string, object>();
                                pb.payload.Add("ResumID", int.Parse(dr["id"].ToString()));
                                // Converting through a HashSet drops repeated keywords, such as a
                                // school that also appears as a company.
                                if (companyList != null && companyList.Count > 0)
                                {
                                    HashSet<string> set = new HashSet<string>(companyList);
                                    companyList = set.ToList();
                                }
                                pb.payload.Add("keywords", companyList);
                                pb.payload.Add("content", cleanStr);
                                if (edus != null && edus.Count > 0)
                                {
                                    HashSet<string> set = new HashSet<string>(edus);
                                    edus = set.ToList();
                                }
                                pb.payload.Add("edu", edus);
                                pb.payload.Add("gender", gender);
                                pb.payload.Add("city", city);
                                pb.payload.Add("age", age);

                                points.Add(pb);
                                bool retflag = upvectorData(points, value.ToString());
                                if(retflag==true)
                                {
                                    // The row was selected with ID = strRID, so updating by strRID
                                    // marks this same resume.
                                    sqlstr = "update ZPResumeInfo set qdupload=1 where id=" + strRID;
                                    DA.ExecuteNonQuery(sqlstr);
                                }
                                else
                                {
                                    sqlstr = "insert into ZPResumeInfo_3_Err (ResumeID) values (" + dr["id"].ToString() + ")";
                                    DA.ExecuteNonQuery(sqlstr);
                                }
                                points.Clear();


                            }
                            catch (Exception) { continue; }
                        }
                        else
                        {
                            sqlstr = "insert into ZPResumeInfo_3_Err (ResumeID) values (" + dr["id"].ToString() + ")";
                            DA.ExecuteNonQuery(sqlstr);
                        }

                    }
                    else
                    {
                        // Reached when the swapped-in content is null or DBNull; the row is
                        // recorded with an Errmsg literal.
                        sqlstr = "insert into ZPResumeInfo_3_Err (ResumeID,Errmsg) values (" + dr["id"].ToString() + ",'没有数据')";
                        DA.ExecuteNonQuery(sqlstr);
                    }
                }
                catch (Exception ex) 
                {
                    // Any other exception for this row, including a failed query or a bad reply,
                    // is recorded by its ID.
                    sqlstr = "insert into ZPResumeInfo_3_Err (ResumeID) values (" + dr["id"].ToString() + ")";
                    DA.ExecuteNonQuery(sqlstr);
                }
                

            }

        }


        /// <summary>
        /// Posts the collection name and points as one JSON object and returns true only when the
        /// reply's meta.success reads "true" in any letter case. A null reply, a missing meta field
        /// or a parse error all give false.
        /// </summary>
        private static bool upvectorData(List<PointInsertRequest> points ,string collectionName)
        {
            try
            {
                var url = "http://vector-service.example/vector/addVectorPoints";

                QdrantRequestBean qdb = new QdrantRequestBean();
                qdb.collectionName = collectionName;
                qdb.points=points;
                // 将对象序列化为 JSON 字符串
                string jsonString = JsonConvert.SerializeObject(qdb);

                string json = HttpConnectDuyan.CreatePostHttpResponse(url, jsonString, Encoding.UTF8, "POST", null);
                if (json != null)
                {
                    JObject jo = JObject.Parse(json);
                    if (jo["meta"]["success"].ToString().ToLower() == "true")
                    {
                        return true;

                    }
                    
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}

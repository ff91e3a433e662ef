/*
 * Reads one resume, given as raw HTML (sourceHtml) and as flattened text (getTxt), into the
 * partial class's profile members: name, sex, birth date, residence, contacts, household
 * registration, education, work history and job wishes. It first records where dozens of field
 * labels sit in getTxt as FlagItem markers in arrayList. Most fields are then read as the text
 * between a label's end and the nearest marker that starts after it, with regex patterns and
 * GetBaseInfo helpers as fallbacks. The work section is cut separately into dated entries that
 * become TWork objects in alWork. Steps run top to bottom and later ones reuse earlier results;
 * the returned bool is true only when the whole pass reaches its end.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
	{
        //flag：（新中国人力资源网）新中国人才库/简历文件夹
		public bool FlagFoxmailInfoForNewChinaHR(string sourceHtml, string getTxt, string getUser, int fromFlag)
		{
			// Stays false unless control reaches the end of the try block. An exception from a
			// step that has no inner try of its own falls to the outer catch, and the method
			// returns false; members assigned before the throw keep their new values.
			bool Success = false;
			try
			{
				// GBI runs the label lookups (GetMatchIndex) and most fallback extractors.
				// ClearHtml is used once, to strip tags from an HTML heading when the name has to
				// come from sourceHtml.
				GetBaseInfo GBI = new GetBaseInfo();
				ClearHtml ClearHtml = new ClearHtml();
					// arrayList holds FlagItem markers (position, label) for the labels searched
					// below and drives the extraction pattern used throughout. To read a field,
					// the code scans arrayList for the smallest Index greater than the field
					// label's own position, starting from the sentinel 1000000, and takes the text
					// from the label's end to that marker. Example: a two-character label at 10
					// with the next marker at 20 gives Substring(12, 8).
					ArrayList arrayList = new ArrayList();
					// Label texts. A label found in the text becomes a possible end marker for the
					// other fields, so adding a label here can shorten values read elsewhere.
					// Labels that end in a full-width colon, such as "公司名称：", need that colon to
					// match.
					string str22 = "姓名";
					string str23 = "性别";
					string str24 = "居住地";
					string str25 = "工作年限";
					string str26 = "户口";
					string str27 = "目前年薪";
					string str28 = "地址";
					string str29 = "邮编";
					string str30 = "家庭电话";
					string str31 = "移动电话";
					string str32 = "个人主页";
					string str33 = "公司电话";
					string str34 = "传呼机";
					string str35 = "证件类型";
					string str36 = "证件号";
					string str37 = "毕业学校";
					string str38 = "学历";
					string str39 = "联系电话";
					string str40 = "年龄";
					string str41 = "工作类型";
					string str42 = "教育程度";
					string str43 = "期望职位";
					string str44 = "期望薪资";
					string str45 = "期望工作地点";
					string str46 = "期望行业";
					string str47 = "职业专长";
					string str48 = "电子邮箱";
					string str49 = "电话";
					string str50 = "求职意向";
					string ss51 = "到岗所需时间";
					string str52 = "出生日期";
					string str53 = "现住址";
					string str54 = "专业";
					string str55 = "出生年月";
					string str56 = "出身年月";
					string str57 = "工作经验";
					string str58 = "学历以及专业";
					string str59 = "E-mail";
					string str60 = "原籍";
					string str61 = "政治面貌";
					string str62 = "民族";
					string str63 = "毕业院校";
					string str64 = "自我评价";
					string str65 = "教育背景";
					string str66 = "教育经历";
					string str67 = "项目经验";
					string str68 = "语言能力";
					string str69 = "手机";
					string str70 = "Email";
					string ITjn = "IT技能";
					string ss71 = "电子邮件";
					string str72 = "特长技能";
					string str73 = "籍贯";
					string str74 = "希望行业";
					string str75 = "目标地点";
					string str76 = "期望工资";
					string str77 = "目标职能";
					string str78 = "期望薪金";
					string str79 = "英语水平";
					string str80 = "技术特长";
					string str81 = "工作经历";
					string str82 = "出生地";
					string strDormPhone = "宿舍电话";
					string str83 = "户口所在地";
					string str84 = "期望工作地区";
					string str85 = "目前单位";
					string str86 = "个人评价";
					string str87 = "培训经历";
					string str88 = "项目经历";
					string str89 = "国籍";
					string str90 = "QQ";
					string str91 = "期望从事职业";
					string str92 = "教育培训";
					string str93 = "语言水平";
					string str94 = "目前状况";
					string str95 = "到岗时间";
					string str96 = "婚姻状况";
					string str97 = "期望年薪";
					string str98 = "家庭地址";
					string str99 = "附加信息";
					string str100 = "期望从事行业";
					string str101 = "期望月薪";
					string str102 = "性別";
					string str103 = "身高";
					string str104 = "公司性质";
					string str105 = "工作性质";
					string str106 = "期望薪水";
					string str107 = "身份证号";
					string str108 = "薪酬要求";
					string str109 = "目前从事工作情况";
					string str110 = "工作简历";
					string str111 = "个人技能及特长";
					string str112 = "学习简历";
					string str113 = "外语及水平";
					string str114 = "目前从事岗位";
					string str115 = "户籍所在地";
					string str116 = "从事现岗位时间";
					string str117 = "公司名称：";
					string str118 = "所任职位：";
					string str119 = "目前薪金：";
					string str120 = "职业发展意向：";
					string str121 = "期望地点：";
					string str122 = "期望月薪：";
					string str123 = "所在地：";
					string str124 = "个人信息";
					string str125 = "所属行业";
					string str126 = "职位：";
					string str127 = "目前岗位：";
					string str128 = "目前薪资：";
					string str129 = "公司：";
					string str130 = "行业：";
					string str131 = "]公司：";
					string str132 = "所在公司：";
					string str133 = "工作描叙：";
					string str134 = "工作职位：";
					string str136 = "最近工作";
					string str137 = "推荐职位：";
					string str138 = "CurrentWorkingPlace:";
					string str139 = "DateofBirth：";
					string str140 = "中文名：";
					string str141 = "学校：";
					string str142 = "汇报对象";
					// Position of the first date range in the text: a four-digit year starting
					// with 1 or 2, an optional separator and month, one to three range characters
					// (hyphen, tilde, 至, dashes), then a second date, as in "yyyy年m月-yyyy年m月" or
					// "yyyy.mm～yyyy.mm". It is used only to choose which "工作经历" heading comes
					// right before the first dated entry.
					int JobDate = GBI.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);
					// From here on, a label's position is looked up and stored with the label text
					// as a marker. Markers are added whether or not the label was found; because
					// the scans accept only markers whose Index is greater than the start
					// position, a result below that position never ends a field.
					int IndexA0117 = GBI.GetMatchIndex(str22, getTxt);
					arrayList.Add(new FlagItem(IndexA0117, str22));
					int flaga0121 = GBI.GetMatchIndex(str23, getTxt);
					arrayList.Add(new FlagItem(flaga0121, str23));
					int Indexa0112 = GBI.GetMatchIndex(str24, getTxt);
					arrayList.Add(new FlagItem(Indexa0112, str24));
					int IndexJobage = GBI.GetMatchIndex(str25, getTxt);
					arrayList.Add(new FlagItem(IndexJobage, str25));
					int Indexhkxz = GBI.GetMatchIndex(str26, getTxt);
					arrayList.Add(new FlagItem(Indexhkxz, str26));
					int IndexByfw = GBI.GetMatchIndex(str27, getTxt);
					arrayList.Add(new FlagItem(IndexByfw, str27));
					// IndexEmail holds the position of "地址", not an e-mail label; in the code
					// shown it serves only as an end marker for other fields.
					int IndexEmail = GBI.GetMatchIndex(str28, getTxt);
					arrayList.Add(new FlagItem(IndexEmail, str28));
					int POasta0112 = GBI.GetMatchIndex(str29, getTxt);
					arrayList.Add(new FlagItem(POasta0112, str29));
					// IndexHY holds the position of "移动电话". The order in which markers are added
					// does not change the scans, which take the smallest qualifying Index; only
					// the name step reads back the label of the winning marker.
					int IndexHY = GBI.GetMatchIndex(str31, getTxt);
					arrayList.Add(new FlagItem(IndexHY, str31));
					// IndexLocation holds the position of "家庭电话" and later drives the home-phone
					// value (LZB).
					int IndexLocation = GBI.GetMatchIndex(str30, getTxt);
					arrayList.Add(new FlagItem(IndexLocation, str30));
					int IndexA2101 = GBI.GetMatchIndex(str32, getTxt);
					arrayList.Add(new FlagItem(IndexA2101, str32));
					int IndexHC42 = GBI.GetMatchIndex(str33, getTxt);
					arrayList.Add(new FlagItem(IndexHC42, str33));
					int IndexJobstate = GBI.GetMatchIndex(str34, getTxt);
					arrayList.Add(new FlagItem(IndexJobstate, str34));
					int IndexNianxian = GBI.GetMatchIndex(str35, getTxt);
					arrayList.Add(new FlagItem(IndexNianxian, str35));
					int IndexHy = GBI.GetMatchIndex(str36, getTxt);
					arrayList.Add(new FlagItem(IndexHy, str36));
					int IndexGzfb = GBI.GetMatchIndex(str37, getTxt);
					arrayList.Add(new FlagItem(IndexGzfb, str37));
					// Indexhomephone holds the position of "学历" and later drives the
					// education-level fallback, not a phone number.
					int Indexhomephone = GBI.GetMatchIndex(str38, getTxt);
					arrayList.Add(new FlagItem(Indexhomephone, str38));
					// Indexsalary holds the position of "联系电话"; it is used only as an end marker.
					int Indexsalary = GBI.GetMatchIndex(str39, getTxt);
					arrayList.Add(new FlagItem(Indexsalary, str39));
					int IndexA0129 = GBI.GetMatchIndex(str40, getTxt);
					arrayList.Add(new FlagItem(IndexA0129, str40));
					int IndexA0117mz = GBI.GetMatchIndex(str41, getTxt);
					arrayList.Add(new FlagItem(IndexA0117mz, str41));
					int IndexA0121JG = GBI.GetMatchIndex(str42, getTxt);
					arrayList.Add(new FlagItem(IndexA0121JG, str42));
					int IndexA0215 = GBI.GetMatchIndex(str43, getTxt);
					arrayList.Add(new FlagItem(IndexA0215, str43));
					int IndexA0219 = GBI.GetMatchIndex(str44, getTxt);
					arrayList.Add(new FlagItem(IndexA0219, str44));
					int IndexA0212 = GBI.GetMatchIndex(str45, getTxt);
					arrayList.Add(new FlagItem(IndexA0212, str45));
					int IndexA0714 = GBI.GetMatchIndex(str46, getTxt);
					arrayList.Add(new FlagItem(IndexA0714, str46));
					int IndexA0612 = GBI.GetMatchIndex(str47, getTxt);
					arrayList.Add(new FlagItem(IndexA0612, str47));
					int IndexHC33 = GBI.GetMatchIndex(str48, getTxt);
					arrayList.Add(new FlagItem(IndexHC33, str48));
					int IndexA0121 = GBI.GetMatchIndex(str49, getTxt);
					arrayList.Add(new FlagItem(IndexA0121, str49));
					int IndexCandidateCCareer = GBI.GetMatchIndex(str50, getTxt);
					arrayList.Add(new FlagItem(IndexCandidateCCareer, str50));
					int IndexA0110 = GBI.GetMatchIndex(ss51, getTxt);
					arrayList.Add(new FlagItem(IndexA0110, ss51));
					int IndexA0107 = GBI.GetMatchIndex(str52, getTxt);
					arrayList.Add(new FlagItem(IndexA0107, str52));
					int IndexA0112curradd = GBI.GetMatchIndex(str53, getTxt);
					arrayList.Add(new FlagItem(IndexA0112curradd, str53));
					int IndexHC63 = GBI.GetMatchIndex(str54, getTxt);
					arrayList.Add(new FlagItem(IndexHC63, str54));
					int IndexA0113 = GBI.GetMatchIndex(str55, getTxt);
					arrayList.Add(new FlagItem(IndexA0113, str55));
					int IndexA0113chusheng = GBI.GetMatchIndex(str56, getTxt);
					arrayList.Add(new FlagItem(IndexA0113chusheng, str56));
					// "工作经验" is located with LastIndexOf, so the marker sits at its last
					// occurrence, unlike the GetMatchIndex lookups. The work-years and
					// work-history fallbacks below read from that position.
					int IndexWorkYears = getTxt.LastIndexOf(str57);
					arrayList.Add(new FlagItem(IndexWorkYears, str57));
					int IndexA0106 = GBI.GetMatchIndex(str58, getTxt);
					arrayList.Add(new FlagItem(IndexA0106, str58));
					int IndexA2102 = GBI.GetMatchIndex(str59, getTxt);
					arrayList.Add(new FlagItem(IndexA2102, str59));
					int IndexCandidate0006 = GBI.GetMatchIndex(str60, getTxt);
					arrayList.Add(new FlagItem(IndexCandidate0006, str60));
					int IndexHC50 = GBI.GetMatchIndex(str61, getTxt);
					arrayList.Add(new FlagItem(IndexHC50, str61));
					int IndexA0115mz = GBI.GetMatchIndex(str62, getTxt);
					arrayList.Add(new FlagItem(IndexA0115mz, str62));
					int IndexA0114 = GBI.GetMatchIndex(str63, getTxt);
					arrayList.Add(new FlagItem(IndexA0114, str63));
					int IndexA0124 = GBI.GetMatchIndex(str64, getTxt);
					arrayList.Add(new FlagItem(IndexA0124, str64));
					int IndexA0125 = GBI.GetMatchIndex(str65, getTxt);
					arrayList.Add(new FlagItem(IndexA0125, str65));
					int IndexA0110jy = GBI.GetMatchIndex(str66, getTxt);
					arrayList.Add(new FlagItem(IndexA0110jy, str66));
					int IndexA0128 = GBI.GetMatchIndex(str67, getTxt);
					arrayList.Add(new FlagItem(IndexA0128, str67));
					int IndexA0601 = GBI.GetMatchIndex(str68, getTxt);
					arrayList.Add(new FlagItem(IndexA0601, str68));
					int IndexA0111 = GBI.GetMatchIndex(str69, getTxt);
					arrayList.Add(new FlagItem(IndexA0111, str69));
					// Lower-casing the text lets this lookup match "Email", "EMAIL" or "email".
					// The marker stores str70 as its label, while the position comes from the
					// lower-cased copy. "E-mail" is looked up separately through str59.
					int IndexA2101Email = getTxt.ToLower().IndexOf("email");
					arrayList.Add(new FlagItem(IndexA2101Email, str70));
					// Same case-insensitive lookup for "IT技能", so "it技能" and "It技能" are found too.
					int IndexITskill = getTxt.ToLower().IndexOf("it技能");
					arrayList.Add(new FlagItem(IndexITskill, ITjn));
					int IndexA1401 = GBI.GetMatchIndex(ss71, getTxt);
					arrayList.Add(new FlagItem(IndexA1401, ss71));
					int IndexCandidate0011 = GBI.GetMatchIndex(str72, getTxt);
					arrayList.Add(new FlagItem(IndexCandidate0011, str72));
					int IndexHC23 = GBI.GetMatchIndex(str73, getTxt);
					arrayList.Add(new FlagItem(IndexHC23, str73));
					int IndexA0217 = GBI.GetMatchIndex(str74, getTxt);
					arrayList.Add(new FlagItem(IndexA0217, str74));
					int IndexA0213 = GBI.GetMatchIndex(str75, getTxt);
					arrayList.Add(new FlagItem(IndexA0213, str75));
					int IndexA0216 = GBI.GetMatchIndex(str76, getTxt);
					arrayList.Add(new FlagItem(IndexA0216, str76));
					int IndexA0211 = GBI.GetMatchIndex(str77, getTxt);
					arrayList.Add(new FlagItem(IndexA0211, str77));
					int IndexA0218 = GBI.GetMatchIndex(str78, getTxt);
					arrayList.Add(new FlagItem(IndexA0218, str78));
					int IndexA0603 = GBI.GetMatchIndex(str79, getTxt);
					arrayList.Add(new FlagItem(IndexA0603, str79));
					int IndexHC58 = GBI.GetMatchIndex(str80, getTxt);
					arrayList.Add(new FlagItem(IndexHC58, str80));
					// Picks the "工作经历" heading nearest before the first date range, so an earlier
					// mention of the words is passed over. Example: headings at 40 and 300 with
					// the first range at 310: Substring(0, 310).LastIndexOf gives 300. When
					// JobDate is not above 0, or no heading precedes it, GBI's lookup over the
					// whole text is used instead.
					int IndexWorkExperience = -1;
					if (JobDate > 0)
					{
						IndexWorkExperience = getTxt.Substring(0, JobDate).LastIndexOf(str81);
					}
					if (IndexWorkExperience == -1)
					{
						IndexWorkExperience = GBI.GetMatchIndex(str81, getTxt);
					}
					arrayList.Add(new FlagItem(IndexWorkExperience, str81));
					// Markers from here to the sex step follow the same lookup-and-add pattern;
					// some of them only bound other fields and are never read as values.
					int IndexA0111csd = GBI.GetMatchIndex(str82, getTxt);// 出身地 
					arrayList.Add(new FlagItem(IndexA0111csd, str82));
					int IndexA2117 = GBI.GetMatchIndex(strDormPhone, getTxt);
					arrayList.Add(new FlagItem(IndexA2117, strDormPhone));
					int IndexA0115 = GBI.GetMatchIndex(str83, getTxt);
					arrayList.Add(new FlagItem(IndexA0115, str83));
					int IndexA0218qwdidian = GBI.GetMatchIndex(str84, getTxt);
					arrayList.Add(new FlagItem(IndexA0218qwdidian, str84));
					int IndexA0104 = GBI.GetMatchIndex(str85, getTxt);
					arrayList.Add(new FlagItem(IndexA0104, str85));
					int IndexA0124gr = GBI.GetMatchIndex(str86, getTxt);
					arrayList.Add(new FlagItem(IndexA0124gr, str86));
					int IndexA0602 = GBI.GetMatchIndex(str87, getTxt);// 培训经系 
					arrayList.Add(new FlagItem(IndexA0602, str87));
					int IndexA0128xm = GBI.GetMatchIndex(str88, getTxt);
					arrayList.Add(new FlagItem(IndexA0128xm, str88));
					int IndexA0108 = GBI.GetMatchIndex(str89, getTxt);
					arrayList.Add(new FlagItem(IndexA0108, str89));
					int IndexA2116 = GBI.GetMatchIndex(str90, getTxt);
					arrayList.Add(new FlagItem(IndexA2116, str90));
					int IndexA0127 = GBI.GetMatchIndex(str91, getTxt);
					arrayList.Add(new FlagItem(IndexA0127, str91));
					int IndexA0110py = GBI.GetMatchIndex(str92, getTxt);
					arrayList.Add(new FlagItem(IndexA0110py, str92));
					int IndexA0601yy = GBI.GetMatchIndex(str93, getTxt);
					arrayList.Add(new FlagItem(IndexA0601yy, str93));
					int IndexA0120 = GBI.GetMatchIndex(str94, getTxt);
					arrayList.Add(new FlagItem(IndexA0120, str94));
					int IndexA0110dg = GBI.GetMatchIndex(str95, getTxt);
					arrayList.Add(new FlagItem(IndexA0110dg, str95));
					int IndexA0119 = GBI.GetMatchIndex(str96, getTxt);
					arrayList.Add(new FlagItem(IndexA0119, str96));
					int IndexA0218qwNx = GBI.GetMatchIndex(str97, getTxt);
					arrayList.Add(new FlagItem(IndexA0218qwNx, str97));
					int IndexCandidate0104 = GBI.GetMatchIndex(str98, getTxt);
					arrayList.Add(new FlagItem(IndexCandidate0104, str98));
					int IndexA0124added = GBI.GetMatchIndex(str99, getTxt);
					arrayList.Add(new FlagItem(IndexA0124added, str99));
					int IndexA0217hy = GBI.GetMatchIndex(str100, getTxt);
					arrayList.Add(new FlagItem(IndexA0217hy, str100));
					int IndexA0216yx = GBI.GetMatchIndex(str101, getTxt);
					arrayList.Add(new FlagItem(IndexA0216yx, str101));
					int IndexA0121zh1 = GBI.GetMatchIndex(str102, getTxt);
					arrayList.Add(new FlagItem(IndexA0121zh1, str102));
					int IndexA0163 = GBI.GetMatchIndex(str103, getTxt);
					arrayList.Add(new FlagItem(IndexA0163, str103));
					int IndexHC45 = GBI.GetMatchIndex(str104, getTxt);
					arrayList.Add(new FlagItem(IndexHC45, str104));
					int IndexA0218gz = GBI.GetMatchIndex(str105, getTxt);
					arrayList.Add(new FlagItem(IndexA0218gz, str105));
					int IndexA0218qw = GBI.GetMatchIndex(str106, getTxt);
					arrayList.Add(new FlagItem(IndexA0218qw, str106));
					int IndexA0107zh = GBI.GetMatchIndex(str107, getTxt);
					arrayList.Add(new FlagItem(IndexA0107zh, str107));
					int IndexA0216xz = GBI.GetMatchIndex(str108, getTxt);
					arrayList.Add(new FlagItem(IndexA0216xz, str108));
					int IndexWorkContent = GBI.GetMatchIndex(str109, getTxt);
					arrayList.Add(new FlagItem(IndexWorkContent, str109));
					int IndexWorkHistory = GBI.GetMatchIndex(str110, getTxt);
					arrayList.Add(new FlagItem(IndexWorkHistory, str110));
					int IndexJobsth = GBI.GetMatchIndex(str111, getTxt);
					arrayList.Add(new FlagItem(IndexJobsth, str111));
					int indexPA0124 = GBI.GetMatchIndex(str112, getTxt);
					arrayList.Add(new FlagItem(indexPA0124, str112));
					int IndexPA0128 = GBI.GetMatchIndex(str113, getTxt);
					arrayList.Add(new FlagItem(IndexPA0128, str113));
					int IndexA0714gzgw = GBI.GetMatchIndex(str114, getTxt);
					arrayList.Add(new FlagItem(IndexA0714gzgw, str114));
					int IndexA0115dz = GBI.GetMatchIndex(str115, getTxt);
					arrayList.Add(new FlagItem(IndexA0115dz, str115));
					int IndexA0218rzgwdate = GBI.GetMatchIndex(str116, getTxt);
					arrayList.Add(new FlagItem(IndexA0218rzgwdate, str116));
					int IndexA0104compan = GBI.GetMatchIndex(str117, getTxt);
					arrayList.Add(new FlagItem(IndexA0104compan, str117));
					int IndexA0720 = GBI.GetMatchIndex(str118, getTxt);
					arrayList.Add(new FlagItem(IndexA0720, str118));
					int Indexxzdt = GBI.GetMatchIndex(str119, getTxt);
					arrayList.Add(new FlagItem(Indexxzdt, str119));
					int Indexbasicinfo7 = GBI.GetMatchIndex(str120, getTxt);
					arrayList.Add(new FlagItem(Indexbasicinfo7, str120));
					int Indexbasicinfo9 = GBI.GetMatchIndex(str121, getTxt);
					arrayList.Add(new FlagItem(Indexbasicinfo9, str121));
					int Indexbasicinfo10 = GBI.GetMatchIndex(str122, getTxt);
					arrayList.Add(new FlagItem(Indexbasicinfo10, str122));
					int Indexfdszd = GBI.GetMatchIndex(str123, getTxt);
					arrayList.Add(new FlagItem(Indexfdszd, str123));
					int IndexwyPF4 = GBI.GetMatchIndex(str124, getTxt);
					arrayList.Add(new FlagItem(IndexwyPF4, str124));
					int indexPF4A0145 = GBI.GetMatchIndex(str125, getTxt);
					arrayList.Add(new FlagItem(indexPF4A0145, str125));
					int IndexMQZW = GBI.GetMatchIndex(str127, getTxt);
					arrayList.Add(new FlagItem(IndexMQZW, str127));
					int IndexXZ = GBI.GetMatchIndex(str128, getTxt);
					arrayList.Add(new FlagItem(IndexXZ, str128));
					int Indexcompany = GBI.GetMatchIndex(str129, getTxt);
					arrayList.Add(new FlagItem(Indexcompany, str129));
					// "职位：" is searched first in the text after "公司：", and a hit is shifted back
					// into full-text coordinates. Example: "公司：" at 50 and "职位：" at 8 in the tail
					// give 58. When that fails, or "公司：" was not found above 0, the whole text is
					// searched.
					int IndexPZW = 0;
					if (Indexcompany > 0 && Indexcompany < getTxt.Length)
					{
						IndexPZW = GBI.GetMatchIndex(str126, getTxt.Substring(Indexcompany, getTxt.Length - Indexcompany));
						if (IndexPZW > 0)
						{
							IndexPZW += Indexcompany;
						}
						// A marker is added even when the tail search fails; with a value at or
						// below 0 it cannot qualify as an end marker, and the whole-text result is
						// then added as a second marker.
						arrayList.Add(new FlagItem(IndexPZW, str126));
					}
					if (IndexPZW <= 0)
					{
						IndexPZW = GBI.GetMatchIndex(str126, getTxt);
						arrayList.Add(new FlagItem(IndexPZW, str126));
					}
					int Indexhy = GBI.GetMatchIndex(str130, getTxt);
					arrayList.Add(new FlagItem(Indexhy, str130));
					int Indexgzdw41205 = GBI.GetMatchIndex(str131, getTxt);
					arrayList.Add(new FlagItem(Indexgzdw41205, str131));
					int IndexgszwFor21605 = GBI.GetMatchIndex(str132, getTxt);
					arrayList.Add(new FlagItem(IndexgszwFor21605, str132));
					int Indexgzms = GBI.GetMatchIndex(str133, getTxt);
					arrayList.Add(new FlagItem(Indexgzms, str133));
					int flagCompanyTitle = GBI.GetMatchIndex(str134, getTxt);
					arrayList.Add(new FlagItem(flagCompanyTitle, str134));
					int flagZuiJinGZ = GBI.GetMatchIndex(str136, getTxt);
					arrayList.Add(new FlagItem(flagZuiJinGZ, str136));
					int IndexTJZW = GBI.GetMatchIndex(str137, getTxt);
					arrayList.Add(new FlagItem(IndexTJZW, str137));
					int IndexWCPA0145 = GBI.GetMatchIndex(str138, getTxt);// 当前工作地点 
					arrayList.Add(new FlagItem(IndexWCPA0145, str138));
					int IndexBirthday = GBI.GetMatchIndex(str139, getTxt);// 出生日期 
					arrayList.Add(new FlagItem(IndexBirthday, str139));
					int IndexPA0101 = GBI.GetMatchIndex(str140, getTxt);
					arrayList.Add(new FlagItem(IndexPA0101, str140));
					int IndexSchool = GBI.GetMatchIndex(str141, getTxt);
					arrayList.Add(new FlagItem(IndexSchool, str141));
					int IndexHb = GBI.GetMatchIndex(str142, getTxt);
					arrayList.Add(new FlagItem(IndexHb, str142));
					string str143 = "男";
					string str144 = "女";
					// The sex is read from the first "男" or "女" anywhere in the text.
					int IndexA0121_AK = GBI.GetMatchIndex(str143, getTxt);
					int IndexA0121_H = GBI.GetMatchIndex(str144, getTxt);
					string strSex = "";
					// "男" wins when it occurs above 0 and "女" is absent or comes later. Example: 男
					// at 30 and 女 at 90 give 男. A hit at position 0 counts as absent. flaga0121 is
					// moved two characters, the length of "性别", before the character found. When
					// neither character occurs above 0, "先生" or "小姐" decides and flaga0121 is left
					// as it was.
					if (IndexA0121_AK > 0 && (IndexA0121_H <= 0 || IndexA0121_AK < IndexA0121_H))
					{
						strSex = str143;
						flaga0121 = IndexA0121_AK - str23.Length;
					}
					else
					{
						if (IndexA0121_H > 0)
						{
							strSex = str144;
							flaga0121 = IndexA0121_H - str23.Length;
						}
						else if (GBI.GetMatchIndex("先生", getTxt) > 0)
						{
							strSex = "男";
						}
						else if (GBI.GetMatchIndex("小姐", getTxt) > 0)
						{
							strSex = "女";
						}
					}
					// reg, mch and gc are reused by the regex steps below. gc[0].Value is the
					// whole match and is empty when the pattern does not match; that emptiness is
					// the test used throughout.
					Regex reg = null;
					Match mch = null;
					GroupCollection gc = null;
					// ss09011 holds the part of the work section not yet split into entries and
					// shrinks as entries are cut off its front. strWorkText keeps the full section
					// for the company fallback near the end.
					string ss09011 = "";
					string strWorkText = "";
					try
					{
						// Finds the work-section heading. It prefers "工作经验" directly followed by a
						// four-digit year, then "工作经历" with a year, then "工作经验WorkingExperience"
						// (tried when the previous result is below 1), then a bare "工作经历".
						int IndexgzjlAY = GBI.GetMatchIndex("工作经验[0-9]{4}", getTxt);
						if (IndexgzjlAY < 0)
						{
							IndexgzjlAY = GBI.GetMatchIndex("工作经历[0-9]{4}", getTxt);
							if (IndexgzjlAY < 1)
							{
								IndexgzjlAY = GBI.GetMatchIndex("工作经验WorkingExperience", getTxt);
							}
							if (IndexgzjlAY < 0)
							{
								IndexgzjlAY = GBI.GetMatchIndex("工作经历", getTxt);
							}
						}
						// Project heading, needed to end the work section. "项目经验.-." accepts the
						// heading followed by any character, a hyphen and another character.
						int flagproject = GBI.GetMatchIndex("项目经验[0-9]{4}", getTxt);
						if (flagproject < 0)
						{
							flagproject = GBI.GetMatchIndex("项目经验ProjectExperience", getTxt);
							if (flagproject < 0)
							{
								flagproject = GBI.GetMatchIndex("项目经验.-.", getTxt);
							}
						}
						// Education heading, the second choice for ending the work section. The
						// bare "教育背景" is not tried here, only the form followed by a year.
						int indexjiaoyu = GBI.GetMatchIndex("教育背景[0-9]{4}", getTxt);
						if (indexjiaoyu < 0)
						{
							indexjiaoyu = GBI.GetMatchIndex("教育经历[0-9]{4}", getTxt);
							if (indexjiaoyu < 0)
							{
								indexjiaoyu = GBI.GetMatchIndex("教育经历", getTxt);
							}
						}
						// Language and self-evaluation headings are the last two candidates for
						// the section end; "个人评价" stands in when "自我评价" is absent.
						int flagLanguage = GBI.GetMatchIndex("语言能力", getTxt);
						int FlagPingJia = GBI.GetMatchIndex("自我评价", getTxt);
						if (FlagPingJia < 0)
						{
							FlagPingJia = GBI.GetMatchIndex("个人评价", getTxt);
						}
						// The section starts just past the heading (+4 skips its four Chinese
						// characters) and ends at the first candidate that lies after it: project,
						// education, language, then self-evaluation. Example: heading at 100 and
						// project heading at 500 give Substring(104, 396). When no candidate
						// qualifies, ss09011 stays empty and the loop below does not run.
						if (IndexgzjlAY > 0 && flagproject > 0 && flagproject - IndexgzjlAY - 4 > 0)
						{
							ss09011 = getTxt.Substring(IndexgzjlAY + 4, flagproject - IndexgzjlAY - 4);
						}
						else if (IndexgzjlAY > 0 && indexjiaoyu > 0 && indexjiaoyu - IndexgzjlAY - 4 > 0)
						{
							ss09011 = getTxt.Substring(IndexgzjlAY + 4, indexjiaoyu - IndexgzjlAY - 4);
						}
						else if ((IndexgzjlAY > 0 & flagLanguage > 0) && (flagLanguage > IndexgzjlAY && flagLanguage - IndexgzjlAY - 4 > 0))
						{
							ss09011 = getTxt.Substring(IndexgzjlAY + 4, flagLanguage - IndexgzjlAY - 4);
						}
						else if ((IndexgzjlAY > 0 & FlagPingJia > 0) && (FlagPingJia > IndexgzjlAY && FlagPingJia - IndexgzjlAY - 4 > 0))
						{
							ss09011 = getTxt.Substring(IndexgzjlAY + 4, FlagPingJia - IndexgzjlAY - 4);
						}
						strWorkText = ss09011;
						// alWork gets a new list on each call, so entries from a previous resume
						// do not carry over.
						alWork = new ArrayList();
						// Each pass cuts one entry off the front of ss09011. The loop runs only
						// when a work heading and a project or education heading were found and
						// the slice is non-empty. forCount stops it after 20 entries, and an
						// exception inside a pass ends the loop, not the method.
						int forCount = 0;
						while (IndexgzjlAY > 0 && ((indexjiaoyu > 0 || flagproject > 0) && ss09011.Length > 0))
						{
							try
							{
								forCount++;
								if (forCount > 20)
								{
									break;
								}
								string UWDate = "";
								ArrayList alSY = new ArrayList();
								TWork tw = new TWork();
								bool merged = false;
								// Finds where the next entry starts by searching for a range start
								// in four formats: "yyyy年m月--", "yyyy.m-", "yyyy/m--" and
								// "yyyy/m-". The search skips the first character so the date that
								// opens the current entry is not found again; a hit p in that
								// shorter string is p+1 in ss09011. Example: the second date at 40
								// gives p = 39, so ZWSYJL takes 40 characters and ss09011 keeps
								// the rest from the second date.
								int s_gongzuojilu = GBI.GetMatchIndex("[0-9]{4}年[0-9]{1,2}月\\-\\-", ss09011.Substring(1, ss09011.Length - 1));
								if (s_gongzuojilu < 0)
								{
									s_gongzuojilu = GBI.GetMatchIndex("[0-9]{4}\\.[0-9]{1,2}\\-", ss09011.Substring(1, ss09011.Length - 1));
								}
								if (s_gongzuojilu < 0)
								{
									s_gongzuojilu = GBI.GetMatchIndex("[0-9]{4}\\/[0-9]{1,2}\\-\\-", ss09011.Substring(1, ss09011.Length - 1));
								}
								if (s_gongzuojilu < 0)
								{
									s_gongzuojilu = GBI.GetMatchIndex("[0-9]{4}\\/[0-9]{1,2}\\-", ss09011.Substring(1, ss09011.Length - 1));
								}
								// ZWSYJL is the current entry's text. When no later start is
								// found, the whole remainder becomes the last entry and ss09011 is
								// emptied, which ends the loop after this pass.
								string ZWSYJL = "";
								if (s_gongzuojilu > 0)
								{
									ZWSYJL = ss09011.Substring(0, s_gongzuojilu + 1);
									ss09011 = ss09011.Substring(s_gongzuojilu + 1, ss09011.Length - s_gongzuojilu - 1);
								}
								else
								{
									ZWSYJL = ss09011;
									ss09011 = "";
								}
								// Open-ended ranges ending in "至今" are tried first, in the same
								// four formats; a match fixes the entry's end to "至今".
								reg = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今");
								mch = reg.Match(ZWSYJL);
								gc = mch.Groups;
								if (gc[0].Value == "")
								{
									reg = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今");
									mch = reg.Match(ZWSYJL);
									gc = mch.Groups;
									if (gc[0].Value == "")
									{
										reg = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今");
										mch = reg.Match(ZWSYJL);
										gc = mch.Groups;
										if (gc[0].Value == "")
										{
											reg = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今");
											mch = reg.Match(ZWSYJL);
											gc = mch.Groups;
										}
									}
								}
								// UWDateDisPlay is cut from a fixed string to the exact length of
								// the matched range. Apart from being stored in the marker, only
								// its length is used, to step past the date at IndexUW +
								// UWDateDisPlay.Length. IndexUW is the range's position inside
								// ZWSYJL and stays 0 when nothing matched.
								string UWDateDisPlay = "";
								int IndexUW = 0;
								if (gc[0].Value == "")
								{
									// Closed ranges in the four formats, such as
									// "yyyy年m月--yyyy年m月" or "yyyy.m-yyyy.m", are tried only when
									// no open-ended range matched.
									reg = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月");
									mch = reg.Match(ZWSYJL);
									gc = mch.Groups;
									if (gc[0].Value == "")
									{
										reg = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}");
										mch = reg.Match(ZWSYJL);
										gc = mch.Groups;
										if (gc[0].Value == "")
										{
											reg = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}");
											mch = reg.Match(ZWSYJL);
											gc = mch.Groups;
											if (gc[0].Value == "")
											{
												reg = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-[0-9]{4}\\/[0-9]{1,2}");
												mch = reg.Match(ZWSYJL);
												gc = mch.Groups;
											}
										}
									}
									if (gc[0].Value != "")
									{
										// Splits the range at "--" or, failing that, at the first
										// "-". strBegin is the text before it, and strEnd is the
										// rest with dashes removed. Example: "yyyy.3-yyyy.5" gives
										// "yyyy.3" and "yyyy.5".
										int flagkshx = gc[0].Value.IndexOf("--");
										if (flagkshx < 0)
										{
											flagkshx = gc[0].Value.IndexOf("-");
										}
										tw.strBegin = gc[0].Value.Substring(0, flagkshx);
										tw.strEnd = gc[0].Value.Substring(flagkshx, gc[0].Value.Length - flagkshx).Replace("--", "").Replace("-", "");
										UWDateDisPlay = "2011年04月--2011年04月----".Substring(0, gc[0].Value.Length);
										// The range is recorded as a marker in alSY, so the
										// company text after it can be bounded by the next label
										// inside the entry.
										IndexUW = gc[0].Index;
										alSY.Add(new FlagItem(IndexUW, UWDateDisPlay));
									}
								}
								else
								{
									int flagkshx = gc[0].Value.IndexOf("--");
									if (flagkshx < 0)
									{
										flagkshx = gc[0].Value.IndexOf("-");
									}
									tw.strBegin = gc[0].Value.Substring(0, flagkshx);
									tw.strEnd = "至今";
									UWDateDisPlay = "2011年04月--至今-----".Substring(0, gc[0].Value.Length);
									IndexUW = gc[0].Index;
									alSY.Add(new FlagItem(IndexUW, UWDateDisPlay));
								}
								// UWDate keeps the matched range text, or an empty string when
								// nothing matched, so it can be stripped from a short company
								// string below.
								try
								{

									if (!Convert.IsDBNull(gc[0].Value) && gc[0].Value != null)
									{
										UWDate = gc[0].Value;
									}
								}
								catch (Exception exRemakr)
								{
								}
								// An entry already in alWork with the same begin and end absorbs
								// this chunk as its continuation. The chunk's text, with line
								// breaks placed around field labels and after sentence and list
								// punctuation, is appended to that entry's strDetail. The entry is
								// moved to the end of alWork, and merged stops a second entry from
								// being added. Entries that lack either date are not merged.
								try
								{
									if (tw.strBegin.Trim() != "" && tw.strEnd.Trim() != "")
									{
										for (int m = 0; m < alWork.Count; m++)
										{
											TWork tworUpdate = (TWork)alWork[m];
											if (tworUpdate.strBegin == tw.strBegin && tworUpdate.strEnd == tw.strEnd)
											{
												alWork.RemoveAt(m);
												tworUpdate.strDetail = tworUpdate.strDetail + ZWSYJL.Replace("。", "。\r\n").
													Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").
													Replace("工作职责：", "\r\n工作职责：").Replace("；", "；\r\n").Replace(";", ";\r\n").
													Replace("公司介绍：", "公司介绍：\r\n").Replace("所属行业：", "所属行业：\r\n").
													Replace("公司性质：", "公司性质：\r\n").Replace("公司规模：", "公司规模：\r\n").Replace("职位类别：", "职位类别：\r\n").
													Replace("汇报对象：", "汇报对象：\r\n").Replace("下属人数：", "\r\n下属人数：").
													Replace("职位月薪（税前）：", "职位月薪（税前）：\r\n").Replace("工作地点：", "\r\n工作地点：").
													Replace("职责描述：", "职责描述：\r\n").Replace("工作业绩及成果：", "工作业绩及成果：\r\n");
												// A merged entry that still has no title takes the
												// first run of letters or CJK characters followed by
												// a "yyyy.m" date in its detail, with the date and
												// "未填写" removed. Example: a detail starting
												// "销售经理yyyy.3" gives "销售经理".
												if (tworUpdate.strTitle.Trim() == "" && tworUpdate.strDetail.Trim() != "")
												{
													reg = new Regex("[a-zA-Z\u4e00-\u9fa5]+[0-9]{4}\\.[0-9]{1,2}");
													mch = reg.Match(tworUpdate.strDetail.Trim());
													gc = mch.Groups;
													if (gc[0].Value != "")
													{
														tworUpdate.strTitle = gc[0].Value;
														reg = new Regex("[0-9]{4}\\.[0-9]{1,2}");
														mch = reg.Match(tworUpdate.strTitle.Trim());
														gc = mch.Groups;
														if (gc[0].Value.Trim() != "")
														{
															tworUpdate.strTitle = tworUpdate.strTitle.Replace(gc[0].Value.Trim(), "").Replace("未填写", "");
														}
													}
												}
												alWork.Add(tworUpdate);
												merged = true;
												break;

											}

										}
									}
								}
								catch (Exception exCH)
								{
								}
								// Positions of field labels inside this entry are collected in
								// alSY; they bound the company text after the date and the values
								// read below. A label not in the entry gives IndexOf's -1, which
								// never qualifies, because the scans need an Index above a
								// position that is 0 or more.
								string CompanryName = "公司介绍：";
								int IndexCompany = ZWSYJL.IndexOf(CompanryName);
								alSY.Add(new FlagItem(IndexCompany, CompanryName));

								string CompanyType = "所属行业：";
								int IndexCompanyType = ZWSYJL.IndexOf(CompanyType);
								alSY.Add(new FlagItem(IndexCompanyType, CompanyType));

								string CompanyXingZhi = "公司性质：";
								int IndexCompanyXingZhi = ZWSYJL.IndexOf(CompanyXingZhi);
								alSY.Add(new FlagItem(IndexCompanyXingZhi, CompanyXingZhi));

								string CompanyGuiMo = "公司规模：";
								int IndexCompanyGuiMo = ZWSYJL.IndexOf(CompanyGuiMo);
								alSY.Add(new FlagItem(IndexCompanyGuiMo, CompanyGuiMo));

								string ZhiWeiLeiBie = "职位类别：";
								int IndexZhiWeiLeiBie = ZWSYJL.IndexOf(ZhiWeiLeiBie);
								alSY.Add(new FlagItem(IndexZhiWeiLeiBie, ZhiWeiLeiBie));

								string HuiBaoDuiXiang = "汇报对象：";
								int IndexHuiBaoDuiXiang = ZWSYJL.IndexOf(HuiBaoDuiXiang);
								alSY.Add(new FlagItem(IndexHuiBaoDuiXiang, HuiBaoDuiXiang));

								string XiaShuRenShu = "下属人数：";
								int IndexXiaShuRenShu = ZWSYJL.IndexOf(XiaShuRenShu);
								alSY.Add(new FlagItem(IndexXiaShuRenShu, XiaShuRenShu));

								string ZhiWeiYueXin = "职位月薪（税前）：";
								int IndexZhiWeiYueXin = ZWSYJL.IndexOf(ZhiWeiYueXin);
								alSY.Add(new FlagItem(IndexZhiWeiYueXin, ZhiWeiYueXin));

								string WorkLocation = "工作地点：";
								int IndexWorkLocation = ZWSYJL.IndexOf(WorkLocation);
								alSY.Add(new FlagItem(IndexWorkLocation, WorkLocation));

								string ZhiZeMSXM = "职责描述：";
								int IndexZhiZeMSXM = ZWSYJL.IndexOf(ZhiZeMSXM);
								alSY.Add(new FlagItem(IndexZhiZeMSXM, ZhiZeMSXM));

								string GognZuoYSJGG = "工作业绩及成果：";
								int IndexGognZuoYSJGG = ZWSYJL.IndexOf(GognZuoYSJGG);
								alSY.Add(new FlagItem(IndexGognZuoYSJGG, GognZuoYSJGG));

								string YueXinBegin = "月薪：";
								int IndexYueXinBegin = ZWSYJL.IndexOf(YueXinBegin);
								alSY.Add(new FlagItem(IndexYueXinBegin, YueXinBegin));

								string QIYES = "企业性质：";
								int IndexQYXZ = ZWSYJL.IndexOf(QIYES);
								alSY.Add(new FlagItem(IndexQYXZ, QIYES));

								string GognZuoMSB = "工作描述：";
								int IndexGognZuoMS = ZWSYJL.IndexOf(GognZuoMSB);
								alSY.Add(new FlagItem(IndexGognZuoMS, GognZuoMSB));

								string GSMSBEGIN = "公司描述：";
								int IndexGSMS = ZWSYJL.IndexOf(GSMSBEGIN);
								alSY.Add(new FlagItem(IndexGSMS, GSMSBEGIN));

								string GSHYBEGIN = "公司行业：";
								int IndexGSHY = ZWSYJL.IndexOf(GSHYBEGIN);
								alSY.Add(new FlagItem(IndexGSHY, GSHYBEGIN));

								string GognZuoZZB = "工作职责：";
								int IndexGognZuoZZ = ZWSYJL.IndexOf(GognZuoZZB);
								alSY.Add(new FlagItem(IndexGognZuoZZ, GognZuoZZB));

								string GZYJB = "职务：";
								int IndexGZYJ = ZWSYJL.IndexOf(GZYJB);
								alSY.Add(new FlagItem(IndexGZYJ, GZYJB));
								string GZYJBA = "职位：";
								int IndexGZYJA = ZWSYJL.IndexOf(GZYJBA);
								alSY.Add(new FlagItem(IndexGZYJA, GZYJBA));
								// The half-width "规模:" becomes a marker only when the full-width
								// "公司规模：" is absent from the entry.
								if (IndexCompanyGuiMo < 0)
								{
									string CompanryIntro = "规模:";
									int IndexGSGM = ZWSYJL.IndexOf(CompanryIntro);
									alSY.Add(new FlagItem(IndexGSGM, CompanryIntro));
								}
								// IndexUW starts at 0 and is set only from a match, so this block
								// runs for each entry. Without a date, UWDateDisPlay is empty and
								// the company text starts at position 0. The text runs to the
								// nearest later in-entry label, with colons removed.
								if (IndexUW >= 0)
								{
									int indexCCcompany = 1000000;
									foreach (FlagItem fiArr in alSY)
									{
										if (fiArr.Index > IndexUW && fiArr.Index < indexCCcompany)
										{
											indexCCcompany = fiArr.Index;
										}
									}
									// With no later label, indexCCcompany stays 1000000 and this
									// length test fails unless the entry is that long, so the
									// company is left empty.
									if (indexCCcompany - IndexUW - UWDateDisPlay.Length < ZWSYJL.Length)
									{
										string sCom = ZWSYJL.Substring(IndexUW + UWDateDisPlay.Length, indexCCcompany - IndexUW - UWDateDisPlay.Length).Replace("：", "").Replace(":", "");
										// A "|" splits company from title. Example:
										// "A公司|销售部|销售经理（3年）" gives company "A公司". The rest,
										// "销售部|销售经理（3年）", is cut at its last "（" and then after
										// its next "|", which gives title "销售经理". Without a "（",
										// the whole rest becomes the title.
										int s_Com = sCom.IndexOf("|");
										if (s_Com > 0)
										{
											tw.strCompany = sCom.Substring(0, s_Com);
											sCom = sCom.Substring(s_Com + 1, sCom.Length - s_Com - 1);
											s_Com = sCom.LastIndexOf("（");
											if (s_Com > 0)
											{
												sCom = sCom.Substring(0, s_Com);
												s_Com = sCom.IndexOf("|");
												if (s_Com > 0)
												{
													tw.strTitle = sCom.Substring(s_Com + 1, sCom.Length - s_Com - 1);
												}
												else
												{
													tw.strTitle = sCom;
												}
											}
											else
											{
												tw.strTitle = sCom;
											}
										}
										else
										{
											// Without a "|", a chunk shorter than 40 characters
											// becomes the company once the date text is removed;
											// longer chunks, or entries without a date, leave it
											// empty.
											if (sCom.Length < 40 && UWDate.Trim() != "")
											{
												tw.strCompany = sCom.Replace(UWDate, "");
											}
										}
										// A company with no title tries three title patterns in
										// turn. The first is words followed by a monthly salary,
										// for example "销售经理8000元/月" giving "销售经理". The second is
										// "|title|月薪：", and the third is "公司title|月薪：", with the
										// delimiters removed.
										if (tw.strCompany.Trim() != "" && tw.strTitle.Trim() == "")
										{
											reg = new Regex("[a-zA-Z\u4e00-\u9fa5]+[0-9]+元\\/月");
											mch = reg.Match(ZWSYJL);
											gc = mch.Groups;
											if (gc[0].Value != "")
											{
												tw.strTitle = gc[0].Value;
												reg = new Regex("[0-9]+元\\/月");
												mch = reg.Match(ZWSYJL);
												gc = mch.Groups;
												if (gc[0].Value != "")
												{
													tw.strTitle = tw.strTitle.Replace(gc[0].Value, "").Replace("未填写", "");
												}

											}
											else
											{
												reg = new Regex("\\|[a-zA-Z\u4e00-\u9fa5]+\\|月薪：");
												mch = reg.Match(ZWSYJL);
												gc = mch.Groups;
												if (gc[0].Value != "")
												{
													tw.strTitle = gc[0].Value.Replace("|", "").Replace("月薪：", "");
												}
												else
												{
													reg = new Regex("公司[a-zA-Z\u4e00-\u9fa5]+\\|月薪：");
													mch = reg.Match(ZWSYJL);
													gc = mch.Groups;
													if (gc[0].Value != "")
													{
														tw.strTitle = gc[0].Value.Replace("公司", "").Replace("月薪：", "");
													}
												}
											}

										}
									}
								}
								// The text after "公司性质：", up to the next in-entry label and with
								// colons and "|" removed, goes into strCity.
								if (IndexCompanyXingZhi >= 0)
								{
									int indexCC_CompanyType = 1000000;
									foreach (FlagItem fiArr in alSY)
									{
										if (fiArr.Index > IndexCompanyXingZhi && fiArr.Index < indexCC_CompanyType)
										{
											indexCC_CompanyType = fiArr.Index;
										}
									}
									if (indexCC_CompanyType - IndexCompanyXingZhi - CompanyXingZhi.Length < ZWSYJL.Length)
									{
										tw.strCity = ZWSYJL.Substring(IndexCompanyXingZhi + CompanyXingZhi.Length, indexCC_CompanyType - IndexCompanyXingZhi - CompanyXingZhi.Length).Replace("：", "").Replace(":", "").Replace("|", "");
									}
								}
								// strDetail is everything after the first occurrence of the
								// company name above position 0. Line breaks go before field
								// labels and after "。", "；" and ";". A "）" within the first ten
								// characters is taken as the end of a bracketed suffix and cut off
								// with it; for example, a detail starting "（3年）" loses those four
								// characters.
								if (tw.strCompany.Trim() != "")
								{
									int indexComT = ZWSYJL.IndexOf(tw.strCompany);
									if (indexComT > 0)
									{
										tw.strDetail = ZWSYJL.Substring(indexComT + tw.strCompany.Length, ZWSYJL.Length - indexComT - tw.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：")
											.Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：")
											.Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").
											Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
										indexComT = tw.strDetail.IndexOf("）");
										if (indexComT > 0 && indexComT < 10)
										{
											tw.strDetail = tw.strDetail.Substring(indexComT + 1, tw.strDetail.Length - indexComT - 1);
										}
									}
								}
								// Entries with neither a company nor a title are dropped. For the
								// rest, "|" is removed from the title, the company goes through
								// FormatCompanyName, and the title text is removed from the
								// company.
								if (tw.strCompany.Trim() != "" || tw.strTitle.Trim() != "")
								{
									tw.strTitle = tw.strTitle.Trim().Replace("|", "");
									tw.strCompany = GetBaseInfo.FormatCompanyName(tw.strCompany.Trim());
									if (tw.strTitle.Trim() != "")
									{
										tw.strCompany = tw.strCompany.Trim().Replace(tw.strTitle, "");
									}
									// With no title yet, the text after "职务：" (else "职位：") up to
									// the next in-entry label becomes the title. Markers labelled
									// "任职" are skipped when bounding "职务：".
									if (tw.strTitle.Trim() == "")
									{
										try
										{
											if (IndexGZYJ >= 0)
											{
												int indexFor21605CC_zwbegin = 1000000;
												foreach (FlagItem fiArr in alSY)
												{
													if (fiArr.Index > IndexGZYJ && fiArr.Index < indexFor21605CC_zwbegin && fiArr.Value != "任职")
													{
														indexFor21605CC_zwbegin = fiArr.Index;
													}
												}
												if (indexFor21605CC_zwbegin - IndexGZYJ - GZYJB.Length < ZWSYJL.Length && indexFor21605CC_zwbegin - IndexGZYJ - GZYJB.Length > 0)
												{
													tw.strTitle = ZWSYJL.Substring(IndexGZYJ + GZYJB.Length, indexFor21605CC_zwbegin - IndexGZYJ - GZYJB.Length).Replace("：", "").Replace(":", "").Replace("|", "");
												}
											}
											else if (IndexGZYJA >= 0)
											{
												int indexCC2CompanyType = 1000000;
												foreach (FlagItem fiArr in alSY)
												{
													if (fiArr.Index > IndexGZYJA && fiArr.Index < indexCC2CompanyType)
													{
														indexCC2CompanyType = fiArr.Index;
													}
												}
												if (indexCC2CompanyType - IndexGZYJA - GZYJBA.Length < ZWSYJL.Length && indexCC2CompanyType - IndexGZYJA - GZYJBA.Length > 0)
												{
													tw.strTitle = ZWSYJL.Substring(IndexGZYJA + GZYJBA.Length, indexCC2CompanyType - IndexGZYJA - GZYJBA.Length).Replace("：", "").Replace(":", "").Replace("|", "");
												}
											}
											// A title over 30 characters is replaced by what
											// GetWorkInfoTitleIndex returns through its ref
											// argument, or by its first 10 characters when that
											// comes back blank.
											if (tw.strTitle.Trim() != "" && tw.strTitle.Length > 30)
											{
												string matchNane1 = "";
												this.GetWorkInfoTitleIndex(tw.strTitle, ref matchNane1);
												if (matchNane1.Trim() != "")
												{
													tw.strTitle = matchNane1;
												}
												else
												{
													tw.strTitle = tw.strTitle.Substring(0, 10);
												}
											}
										}
										catch (Exception exaa)
										{
										}
									}
									// A company that contains a duration is split. Example:
									// "A公司（3年）销售经理" leaves company "A公司", and because text follows
									// the last "）", "销售经理" becomes the title and replaces any
									// earlier one. "（N个月" is handled the same way when "（N年" is
									// absent.
									try
									{
										reg = new Regex("（[0-9]+年");
										mch = reg.Match(tw.strCompany);
										gc = mch.Groups;
										if (gc[0].Value != "")
										{
											string companyB1 = tw.strCompany.Substring(0, gc[0].Index);
											int index3s = tw.strCompany.LastIndexOf("）");
											if (index3s > 0 && tw.strCompany.Length - index3s - 1 > 0)
											{
												tw.strTitle = tw.strCompany.Substring(index3s + 1, tw.strCompany.Length - index3s - 1);
											}
											tw.strCompany = companyB1;
										}
										else
										{
											reg = new Regex("（[0-9]+个月");
											mch = reg.Match(tw.strCompany);
											gc = mch.Groups;
											if (gc[0].Value != "")
											{
												string companyB1 = tw.strCompany.Substring(0, gc[0].Index);
												int index3s = tw.strCompany.LastIndexOf("）");
												if (index3s > 0 && tw.strCompany.Length - index3s - 1 > 0)
												{
													tw.strTitle = tw.strCompany.Substring(index3s + 1, tw.strCompany.Length - index3s - 1);
												}
												tw.strCompany = companyB1;
											}
										}
									}
									catch (Exception Ex)
									{
									}
									// When TitleCityIndex gives a position above 0 for the title,
									// title and company trade places. The old company becomes the
									// title, and the company becomes the title's text from that
									// position, cut before any "[".
									try
									{
										if (this.TitleCityIndex(tw.strTitle) > 0)
										{
											string txt = tw.strTitle;
											int index = this.TitleCityIndex(tw.strTitle);
											txt = txt.Substring(index, txt.Length - index);
											tw.strTitle = tw.strCompany;
											index = txt.IndexOf("[");
											if (index > 0)
											{
												txt = txt.Substring(0, index);
											}
											tw.strCompany = txt;
										}
										else if (tw.strTitle.Trim() == "" && this.TitleCityIndex(tw.strCompany) > 0)
										{
											string I_ScockCityX = "";
											int index = this.TitleCityIndex(tw.strCompany, ref I_ScockCityX);
											string strCompany1 = "";
											string strCompany2 = "";
											strCompany1 = tw.strCompany.Substring(0, index);
											strCompany2 = tw.strCompany.Replace(strCompany1, "");
											if (strCompany2.Length > strCompany1.Length)
											{
												if (tw.strCompany.IndexOf("(" + I_ScockCityX + ")") < 0)
												{
													if (tw.strCompany.IndexOf("（" + I_ScockCityX + "）") < 0)
													{
														if (tw.strCompany.IndexOf("[" + I_ScockCityX + "]") < 0)
														{
															tw.strTitle = tw.strCompany.Substring(0, index);
															tw.strCompany = tw.strCompany.Replace(tw.strTitle, "");
														}
													}
												}
											}
										}
										// Still no title: the keywords 经理, 助理, 工程师, 部长, 总裁, 程序员
										// and 总监 are checked in that order, not by position, and
										// the first one present ends the title. Example: "销售经理A公司"
										// gives title "销售经理" and company "A公司". If that first
										// keyword sits at position 0, nothing changes.
										if (tw.strTitle.Trim() == "" && tw.strCompany.Trim() != "")
										{
											int indexzwb = tw.strCompany.IndexOf("经理");
											string zwB = "经理";
											if (indexzwb < 0)
											{
												indexzwb = tw.strCompany.IndexOf("助理");
												zwB = "助理";
											}
											if (indexzwb < 0)
											{
												indexzwb = tw.strCompany.IndexOf("工程师");
												zwB = "工程师";
											}
											if (indexzwb < 0)
											{
												indexzwb = tw.strCompany.IndexOf("部长");
												zwB = "部长";
											}
											if (indexzwb < 0)
											{
												indexzwb = tw.strCompany.IndexOf("总裁");
												zwB = "总裁";
											}
											if (indexzwb < 0)
											{
												indexzwb = tw.strCompany.IndexOf("程序员");
												zwB = "程序员";
											}
											if (indexzwb < 0)
											{
												indexzwb = tw.strCompany.IndexOf("总监");
												zwB = "总监";
											}
											if (indexzwb > 0)
											{
												tw.strTitle = tw.strCompany.Substring(0, indexzwb) + zwB;
												if (tw.strTitle.Trim() != "")
												{
													tw.strCompany = tw.strCompany.Replace(tw.strTitle.Trim(), "");
												}
											}
										}
									}
									catch (Exception Ex)
									{
									}
									// Line breaks go before numbered items ("1、", "（1）", "1。") and
									// "工作职责及业绩：". The double-break collapse runs twice because
									// Replace does not rescan its own output: four breaks in a row
									// become two, then one.
									if (tw.strDetail.Trim() != "")
									{
										tw.strDetail = tw.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").
											Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
									}
									if (!merged)
									{
										alWork.Add(tw);  /// 工作经历
									}
								}
								// An empty remainder means the last entry was just handled.
								if (ss09011 == "")
								{
									break;
								}
							}
							catch (Exception ex)
							{
								break;
							}
						}
					}
					catch (Exception exWork)
					{
					}
					// Education text is cut from the "教育背景" heading, else "教育经历", to the nearest
					// later marker in arrayList. The -4/+4 pair cancels the heading's four
					// characters, so the slice starts at the heading itself, and any "教育经历" is
					// then removed. Example: heading at 200 and next marker at 260 give
					// Substring(200, 60).
					string PF5 = "";
					try// 将教育经历格式化
					{
						if (IndexA0125 > 0)
						{
							int indexCC_jy = 1000000;
							foreach (FlagItem fiArr in arrayList)
							{
								if (fiArr.Index > IndexA0125 && fiArr.Index < indexCC_jy)
								{
									indexCC_jy = fiArr.Index;
								}
							}
							if (indexCC_jy - IndexA0125 - str65.Length < getTxt.Length)
							{
								PF5 = getTxt.Substring(IndexA0125 + str65.Length - 4, indexCC_jy - IndexA0125 - str65.Length + 4)
									.Replace("教育经历", "");
								// A line break follows each "是否统招：是" or "是否统招：否", and 专业, 学历 and
								// 是否统招 are preceded by tabs; the result goes to PA0110.
								PF5 = PF5.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
								PF5 = PF5.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
								PA0110 = PF5;
							}
						}
						else if (IndexA0110jy > 0)
						{
							int indexCC_jy = 1000000;
							foreach (FlagItem fiArr in arrayList)
							{
								if (fiArr.Index > IndexA0110jy && fiArr.Index < indexCC_jy)
								{
									indexCC_jy = fiArr.Index;
								}
							}
							if (indexCC_jy - IndexA0110jy - str66.Length < getTxt.Length)
							{
								PF5 = getTxt.Substring(IndexA0110jy + str66.Length - 4, indexCC_jy - IndexA0110jy - str66.Length + 4)
									.Replace("教育经历", "");
								PF5 = PF5.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
								PF5 = PF5.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
								PA0110 = PF5;
							}
						}
						// GetEducationalExperience is given the whole text and runs whether or not
						// a heading was found above.
						this.GetEducationalExperience(getTxt, 0);//教育经历

					}
					catch (Exception Ex)
					{
					}
					string strProject = "";
					try
					{
						// Project text runs from "项目经验" to the nearest later marker, skipping
						// markers labelled 手机, 公司：, 所在公司：, 职务： and several project-field labels,
						// so those labels inside the section do not end it. It uses the same -4/+4
						// offset as the education slice. "项目经历" is removed, breaks are added
						// around project field labels and after "。" and "；", and the result goes
						// to PPX1.
						if (IndexA0128 > 0)
						{
							int indexCC_px = 1000000;
							foreach (FlagItem fiArr in arrayList)
							{
								if (fiArr.Index > IndexA0128 && fiArr.Index < indexCC_px
									&& fiArr.Value != "手机" && fiArr.Value != "公司："
									&& fiArr.Value != "项目职务：" && fiArr.Value != "所在公司：" && fiArr.Value != "项目简介："
									&& fiArr.Value != "项目职责：" && fiArr.Value != "项目业绩：" && fiArr.Value != "职务：")
								{
									indexCC_px = fiArr.Index;
								}
							}
							if (indexCC_px - IndexA0128 - str67.Length < getTxt.Length)
							{
								strProject = getTxt.Substring(IndexA0128 + str67.Length - 4, indexCC_px - IndexA0128 - str67.Length + 4).Replace("项目经历", "");
								strProject = strProject.Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：")
									.Replace("所在公司：", "\r\n所在公司：").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
								PPX1 = strProject;
							}
						}
					}
					catch (Exception Ex)
					{
					}

					// The name comes from the first strategy that yields text: the "姓名" label,
					// "中文名：", the text after "个人信息", an HTML heading, then a series of regex
					// patterns on getTxt, GBI.getName, more patterns, FormatName and finally
					// GetNameIndex.
					string strName = "";
					string BirthDay = "";
					// valueCCA0117 records which label ends the name. Example: "姓名：AB性别：男" with
					// "性别" as the next marker gives "AB" once colons are removed. A text starting
					// with "CandidateName" and containing "推荐日期" is cut before that date label.
					if (IndexA0117 >= 0)
					{
						int indexCCA0117 = 1000000;
						string valueCCA0117 = "";
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0117 && fiArr.Index < indexCCA0117)
							{
								indexCCA0117 = fiArr.Index;
								valueCCA0117 = fiArr.Value;
							}
						}
						if (indexCCA0117 - IndexA0117 - str22.Length < getTxt.Length)
						{
							strName = getTxt.Substring(IndexA0117 + str22.Length, indexCCA0117 - IndexA0117 - str22.Length).Replace("：", "").Replace(":", "");
						}
						if (strName.IndexOf("CandidateName") == 0 && strName.IndexOf("推荐日期") > 0)
						{
							strName = strName.Substring(0, strName.IndexOf("推荐日期")).Replace("CandidateName", "").Trim();
						}
						// Names over three characters are cut to three unless the next label is
						// "性别". When "性别" follows but the text is over 30 characters, the name is
						// taken again from a pattern of "姓名", two or three CJK characters, "性别"
						// and 男 or 女.
						if (strName.Length > 3 && valueCCA0117 != "性别")
						{
							strName = strName.Substring(0, 3);
						}
						else if (valueCCA0117 == "性别" && strName.Length > 30)
						{
							///表示index30出现了性别，但是 性别前面不到3个字符 
							reg = new Regex("姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
							mch = reg.Match(getTxt);
							gc = mch.Groups;
							strName = gc[0].Value;
							if (strName.Trim() != "")
							{
								strName = strName.Substring(0, strName.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
							}
						}
					}
					else if (IndexPA0101 > 0)
					{
						// "中文名：" branch: the value must have positive length, and it is trimmed
						// and cut to three characters.
						int indexCCA0117 = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexPA0101 && fiArr.Index < indexCCA0117)
							{
								indexCCA0117 = fiArr.Index;
							}
						}
						if (indexCCA0117 - IndexPA0101 - str140.Length < getTxt.Length)
						{
							if (indexCCA0117 - IndexPA0101 - str140.Length > 0)
							{
								strName = getTxt.Substring(IndexPA0101 + str140.Length, indexCCA0117 - IndexPA0101 - str140.Length).Replace("：", "").Replace(":", "").Trim();
							}
						}
						if (strName.Trim().Length > 3)
						{
							strName = strName.Substring(0, 3);
						}
					}
					else if ((IndexwyPF4 >= 0) && (IndexJobage > 0) && (IndexJobage > IndexwyPF4 + 6))
					{
						strName = getTxt.Substring(IndexwyPF4 + 6, IndexJobage - 6 - IndexwyPF4);
						if (strName.Length > 20)
						{
							strName = strName.Substring(0, 3);
						}
					}
					else
					{
						// The first <H1> or <H2> heading up to a <span> is taken from sourceHtml,
						// with looser tag forms next and then an "<H1 style=" line. Tags are
						// stripped with parsehtml, carriage returns removed, and a leftover
						// "<SPAN" dropped after upper-casing. More than 20 characters is treated
						// as no name.
						string HTitle = "";
						reg = new Regex("<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
						mch = reg.Match(sourceHtml);
						gc = mch.Groups;
						HTitle = gc[0].Value;
						if (HTitle.Trim() == "")
						{
							reg = new Regex("<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
							mch = reg.Match(sourceHtml);
							gc = mch.Groups;
							HTitle = gc[0].Value;
							if (HTitle.Trim() == "")
							{
								reg = new Regex("<H1 style=.*|<h1 style=.*");
								mch = reg.Match(sourceHtml);
								gc = mch.Groups;
								HTitle = gc[0].Value;
							}
						}
						HTitle = ClearHtml.parsehtml(HTitle);
						HTitle = Regex.Replace(HTitle, "\\r", "");
						HTitle = HTitle.ToUpper().Replace("<SPAN", "");
						if (HTitle.Trim().Length > 20)
						{
							HTitle = "";
						}
						// Without a usable heading, patterns like "AB(男,28岁)", "AB(…)(女,30岁)" or
						// "AB（男28岁）" give the two or three characters before the first bracket.
						if (HTitle.Trim() == "")
						{
							reg = new Regex("[\u4e00-\u9fa5]{2,3}\\([男女]{1},[0-9]{2}岁\\)");
							mch = reg.Match(getTxt);
							gc = mch.Groups;
							HTitle = gc[0].Value;
							if (HTitle.Trim() != "")
							{
								HTitle = HTitle.Substring(0, HTitle.IndexOf("("));
							}
							else
							{
								reg = new Regex("[\u4e00-\u9fa5]{2,3}\\(.*\\)\\([男女]{1},[0-9]{2}岁\\)");
								mch = reg.Match(getTxt);
								gc = mch.Groups;
								HTitle = gc[0].Value;
								if (HTitle.Trim() != "")
								{
									HTitle = HTitle.Substring(0, HTitle.IndexOf("("));
								}
								else
								{
									reg = new Regex("[\u4e00-\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）");
									mch = reg.Match(getTxt);
									gc = mch.Groups;
									HTitle = gc[0].Value;
									if (HTitle.Trim() != "")
									{
										HTitle = HTitle.Substring(0, HTitle.IndexOf("（"));
									}
								}
							}

							// A pattern like "28岁（yyyy年m月d日）" leaves BirthDay as the bracketed
							// date, with the brackets removed.
							reg = new Regex("[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）");
							mch = reg.Match(getTxt);
							gc = mch.Groups;
							BirthDay = gc[0].Value;
							if (BirthDay.Trim() != "")
							{
								int indexAge = BirthDay.IndexOf("（");
								BirthDay = BirthDay.Substring(indexAge + 1, BirthDay.Length - indexAge - 1).Replace("）", "");
							}
							// Only when no birth-date label was found and nothing was read so far,
							// a bare three-character age such as "28岁" becomes a year: 28 gives
							// DateTime.Now.Year - 28.
							if (IndexA0107 < 0 && IndexA0113 < 0 && IndexA0113chusheng < 0 && BirthDay.Trim() == "")
							{
								reg = new Regex("[1-9]{1}[0-9]{1}岁");
								mch = reg.Match(getTxt);
								gc = mch.Groups;
								BirthDay = gc[0].Value;
								if (BirthDay.Length == 3)
								{
									BirthDay = BirthDay.Replace("岁", "");
									if (GetBaseInfo.IsNum(BirthDay))
									{
										BirthDay = Convert.ToString(DateTime.Now.Year - int.Parse(BirthDay));
									}
								}
							}
						}
						strName = HTitle;
					}
					// From here each fallback runs only while strName is still empty, so the order
					// of these blocks decides which pattern wins.
					if (strName.Trim() == "")
					{
						// Two or three CJK characters right before "简历编号：" are taken as the name.
						reg = new Regex("[\u4e00-\u9fa5]{2,3}简历编号：");
						mch = reg.Match(getTxt);
						gc = mch.Groups;
						strName = gc[0].Value;
						if (strName.Trim() != "")
						{
							strName = strName.Replace("简历编号：", "");
						}
					}
					if (strName.Trim() == "")
					{
						// "AB男28岁" gives the characters before 男, or before 女 when 男 is absent.
						reg = new Regex("[\u4e00-\u9fa5]{2,3}[男女]{1}[0-9]{2}岁");
						mch = reg.Match(getTxt);
						gc = mch.Groups;
						strName = gc[0].Value;
						if (strName.Trim() != "")
						{
							int itag = strName.IndexOf("男");
							if (itag > 0)
							{
								strName = strName.Substring(0, itag);
							}
							else
							{
								itag = strName.IndexOf("女");
								if (itag > 0)
								{
									strName = strName.Substring(0, itag);
								}
							}
						}
					}
					if (strName.Trim() == "")
					{
						// Takes the three characters right before "简历编号", when it sits at position
						// 3 or later, and drops any "p".
						int iIndexTAG = getTxt.IndexOf("简历编号");
						if (iIndexTAG >= 3)
						{
							strName = getTxt.Substring(iIndexTAG - 3, 3);
							strName = strName.Replace("p", "");
						}
					}
					if (strName.Trim() == "")
					{
						// Patterns where a long CJK run precedes "工作经验|男|" or similar keep the
						// first three characters. The forms "1-3年工作经验|" and "5年以上工作经验|男|" also
						// strip the digits 1 to 9 from those three. The last resort takes the text
						// between "%" and "流程状态：".
						reg = new Regex("[\u4e00-\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
						mch = reg.Match(getTxt);
						gc = mch.Groups;
						strName = gc[0].Value;
						if (strName.Trim() != "" && strName.Length > 5)
						{
							strName = strName.Substring(0, 3);
						}
						else
						{
							reg = new Regex("[\u4e00-\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");
							mch = reg.Match(getTxt);
							gc = mch.Groups;
							strName = gc[0].Value;
							if (strName.Trim() != "" && strName.Length > 5)
							{
								strName = strName.Substring(0, 3);
							}
							else
							{
								reg = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
								mch = reg.Match(getTxt);
								gc = mch.Groups;
								strName = gc[0].Value;
								if (strName.Trim() != "" && strName.Length > 5)
								{
									strName = strName.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "")
										.Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
								}
								else
								{
									reg = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|[男,女]+\\|");
									mch = reg.Match(getTxt);
									gc = mch.Groups;
									strName = gc[0].Value;
									if (strName.Trim() != "" && strName.Length > 5)
									{
										strName = strName.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "")
											.Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
									}
									else
									{
										reg = new Regex("[\u4e00-\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
										mch = reg.Match(getTxt);
										gc = mch.Groups;
										strName = gc[0].Value;
										if (strName.Trim() != "" && strName.Length > 5)
										{
											strName = strName.Substring(0, 3);
										}
										else
										{
											reg = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年工作经验\\|");
											mch = reg.Match(getTxt);
											gc = mch.Groups;
											strName = gc[0].Value;
											if (strName.Trim() != "" && strName.Length > 5)
											{
												strName = strName.Substring(0, 3);
											}
											else
											{
												reg = new Regex("[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|");
												mch = reg.Match(getTxt);
												gc = mch.Groups;
												strName = gc[0].Value;
												if (strName.Trim() != "" && strName.Length > 5)
												{
													strName = strName.Substring(0, 3);
												}
												else
												{
													reg = new Regex("\\%[\u4e00-\u9fa5]{2,3}流程状态：");
													mch = reg.Match(getTxt);
													gc = mch.Groups;
													strName = gc[0].Value;
													strName = strName.Replace("流程状态：", "").Replace("%", "");
												}
											}
										}
									}
								}
							}
						}
					}
					// Two-character name before a "1-3年工作经验|" style range, keeping the first two
					// characters of a match longer than 4.
					if (strName.Trim() == "")
					{
						reg = new Regex("[\u4e00-\u9fa5]{2}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
						mch = reg.Match(getTxt);
						gc = mch.Groups;
						strName = gc[0].Value;
						if (strName.Trim().Length > 4)
						{
							strName = strName.Substring(0, 2);
						}
					}
					if (strName.Trim() == "")
					{
						// "AB男目前公司：" gives the characters before the last 男, or before the last 女.
						reg = new Regex("[\u4e00-\u9fa5]{2,3}[男女]{1}目前公司：");
						mch = reg.Match(getTxt);
						gc = mch.Groups;
						strName = gc[0].Value;
						if (strName.Length > 4)
						{
							int itag = strName.LastIndexOf("男");
							if (itag > 0)
							{
								strName = strName.Substring(0, itag);
							}
							else
							{
								itag = strName.LastIndexOf("女");
								if (itag > 0)
								{
									strName = strName.Substring(0, itag);
								}
							}
						}
					}
					if (strName.Trim() == "")
					{
						// A digit, the name and "流程状态：标签：ID:" give the name once the label and
						// digits are removed.
						reg = new Regex("[0-9]{1}[\u4e00-\u9fa5]{2,3}流程状态：标签：ID\\:");
						mch = reg.Match(getTxt);
						gc = mch.Groups;
						strName = gc[0].Value;
						if (strName.Trim() != "")
						{
							strName = strName.Replace("流程状态：标签：ID:", "").Replace("0", "").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "")
								.Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
						}
					}
					if (strName.Trim() == "")
					{
						// GBI.getName receives both the HTML and the text.
						strName = GBI.getName(sourceHtml, getTxt);
					}
					if (strName.Trim() == "")
					{
						reg = new Regex("[\u4e00-\u9fa5]{2,3}简历编号：");
						mch = reg.Match(getTxt);
						gc = mch.Groups;
						strName = gc[0].Value;
						if (strName.Trim() != "")
						{
							strName = strName.Substring(0, strName.IndexOf("简历编号："));
						}
						else
						{
							reg = new Regex("[\u4e00-\u9fa5]{2,3}性别：[男女]{1}");
							mch = reg.Match(getTxt);
							gc = mch.Groups;
							strName = gc[0].Value;
							if (strName.Trim() != "")
							{
								strName = strName.Substring(0, strName.IndexOf("性别："));
							}
							else
							{
								// "AB（男，28岁）" yields the name before "（" with "出" removed, and
								// also leaves the age "28" in BirthDay. That value survives unless
								// a birth label below overwrites it, and the two-digit rule near
								// the end then turns it into a year.
								reg = new Regex("[\u4e00-\u9fa5]{2,3}（[男女]{1}，[0-9]{2}岁）");
								mch = reg.Match(getTxt);
								gc = mch.Groups;
								strName = gc[0].Value;
								if (strName.Trim() != "")
								{
									string str = strName;
									int indexAge = str.IndexOf("（");
									if (indexAge > 0)
									{
										strName = str.Substring(0, indexAge).Replace("出", "");
										str = str.Substring(indexAge + 1, str.Length - indexAge - 1);
										BirthDay = str.Replace("男", "").Replace("女", "").Replace("，", "").Replace("岁", "").Replace("）", "");
									}
								}
							}
						}
					}
					if (strName.Trim() == "")
					{
						// "AB男28岁(yyyy年m月)" gives the characters before 男, or before 女.
						reg = new Regex("[\u4e00-\u9fa5]{2,3}[男女][0-9]{2}岁\\([0-9]{4}年[0-9]{1,2}月\\)");
						mch = reg.Match(getTxt);
						gc = mch.Groups;
						strName = gc[0].Value;
						if (strName.Trim() != "")
						{
							int itag = strName.IndexOf("男");
							if (itag > 0)
							{
								strName = strName.Substring(0, itag);
							}
							else
							{
								itag = strName.IndexOf("女");
								if (itag > 0)
								{
									strName = strName.Substring(0, itag);
								}
							}
						}
					}
					if (strName.Trim() == "")
					{
						// "名：" with two or three CJK characters picks up "性" in text like
						// "姓名：AB性别：男", since the match is "名：AB性"; removing "名：" and "性" leaves
						// "AB".
						reg = new Regex("名：[\u4e00-\u9fa5]{2,3}");
						mch = reg.Match(getTxt);
						gc = mch.Groups;
						strName = gc[0].Value;
						if (strName.Trim() != "")
						{
							strName = strName.Replace("名：", "").Replace("性", "");
						}
						else
						{
							// Half-width "性别:" form: the characters before it are kept.
							reg = new Regex("[\u4e00-\u9fa5]{2,3}性别\\:");
							mch = reg.Match(getTxt);
							gc = mch.Groups;
							strName = gc[0].Value;
							if (strName.Trim() != "")
							{
								strName = strName.Replace("性别:", "");
							}
						}
					}
					if (strName.Trim() == "")
					{
						// "AB男28岁（" is cut to three characters; when the third is 男 or 女 only the
						// first two remain.
						reg = new Regex("[\u4e00-\u9fa5]{2,3}[男女]{1}[0-9]{2}岁（");
						mch = reg.Match(getTxt);
						gc = mch.Groups;
						strName = gc[0].Value;
						if (strName.Trim() != "")
						{
							strName = strName.Trim();
							strName = strName.Trim().Substring(0, 3);
							if (strName.Substring(2, 1) == "男" || strName.Substring(2, 1) == "女")
							{
								strName = strName.Substring(0, 2);
							}
						}
					}
					if (strName.Trim() == "")
					{
						// "AB手机：1…男" is cut before the first "1", and "手机：" removed, which leaves
						// "AB".
						reg = new Regex("[\u4e00-\u9fa5]{2,3}手机：1[0-9]{10}[男女]{1}");
						mch = reg.Match(getTxt);
						gc = mch.Groups;
						strName = gc[0].Value;
						if (strName.Trim() != "")
						{
							int iTytt = strName.IndexOf("1");
							if (iTytt > 0)
							{
								strName = strName.Substring(0, iTytt).Replace("手机：", "");
							}
						}
					}

					// FormatName runs only on a non-empty name; GetNameIndex fills strName through
					// its ref argument when nothing was found.
					if (strName.Trim() != "")
					{
						strName = this.FormatName(strName.Trim());
					}
					if (strName.Trim() == "")
					{
						this.GetNameIndex(getTxt, ref strName, "");  ///自动获取字符 
					}
					if (strName.Trim() != "")
					{
						// PPYDM is derived from the final name through GetBaseInfo.Convert with
						// false.
						PPYDM = GetBaseInfo.Convert(strName, false);
					}
					string strA0112PYDM = "";
					string WorkCityNow = "";
					//目前居住地
					if (Indexa0112 > 0)
					{
						int indexCCA0112 = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							// When the text reads "居住地址", a "地址" hit starts one character after
							// "居住地" and would end the value at once, so markers labelled "地址" are
							// not accepted as the end.
							if (fiArr.Index > Indexa0112 && fiArr.Index < indexCCA0112 && fiArr.Value != "地址")
							{
								indexCCA0112 = fiArr.Index;
							}
						}
						if (indexCCA0112 - Indexa0112 - str24.Length < getTxt.Length && indexCCA0112 - Indexa0112 - str24.Length > 0)
						{
							WorkCityNow = getTxt.Substring(Indexa0112 + str24.Length, indexCCA0112 - Indexa0112 - str24.Length).Replace("：", "").Replace(":", "");
						}
					}
					else if (IndexCandidate0104 > 0)
					{
						// "家庭地址" ends in "地址", two characters in; skipping that marker keeps it
						// from ending the value right away.
						int indexCCA0112 = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexCandidate0104 && fiArr.Index < indexCCA0112 && fiArr.Value != "地址")
							{
								indexCCA0112 = fiArr.Index;
							}
						}
						if (indexCCA0112 - IndexCandidate0104 - str98.Length < getTxt.Length)
						{
							WorkCityNow = getTxt.Substring(IndexCandidate0104 + str98.Length, indexCCA0112 - IndexCandidate0104 - str98.Length).Replace("：", "").Replace(":", "");
						}
					}
					else if (IndexWCPA0145 > 0)
					{
						int indexCCA0112 = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexWCPA0145 && fiArr.Index < indexCCA0112 && fiArr.Value != "地址")
							{
								indexCCA0112 = fiArr.Index;
							}
						}
						if (indexCCA0112 - IndexWCPA0145 - str138.Length < getTxt.Length && indexCCA0112 - IndexWCPA0145 - str138.Length > 0)
						{
							WorkCityNow = getTxt.Substring(IndexWCPA0145 + str138.Length, indexCCA0112 - IndexWCPA0145 - str138.Length).Replace("：", "").Replace(":", "").Trim();
						}
					}
					else if (IndexA0112curradd > 0)
					{
						int indexCCA0112 = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0112curradd && fiArr.Index < indexCCA0112)
							{
								indexCCA0112 = fiArr.Index;
							}
						}
						if (indexCCA0112 - IndexA0112curradd - str53.Length < getTxt.Length)
						{
							WorkCityNow = getTxt.Substring(IndexA0112curradd + str53.Length, indexCCA0112 - IndexA0112curradd - str53.Length).Replace("：", "").Replace(":", "");
						}
					}
					if (WorkCityNow.Trim() == "")
					{
						// A two-character residence right after "现居住于" is used when the labelled
						// lookups gave nothing.
						string DLZ = "现居住于";
						int indexFor21205AddNow = GBI.GetMatchIndex(DLZ, getTxt);
						if (indexFor21205AddNow > 0)
						{
							WorkCityNow = getTxt.Substring(indexFor21205AddNow + DLZ.Length, 2).Trim();
						}
					}
					// An empty or over-20-character residence is replaced by GBI.GetA0112.
					if ((WorkCityNow.Trim() == "") || (WorkCityNow.Length > 20))
					{
						WorkCityNow = GBI.GetA0112(getTxt);
					}
					// Dashes and the listed province names are removed, then the residence is cut
					// to two characters. Example: "广东省深圳市" becomes "深圳市", then "深圳". Other
					// provinces are not stripped and may remain as the two characters kept.
					if (WorkCityNow.Length > 2)
					{
						WorkCityNow = WorkCityNow.Replace("-", "").Replace("广东省", "").Replace("广东", "").Replace("福建省", "").Replace("福建", "").Replace("江西省", "").Replace("江西", "")
							.Replace("浙江省", "").Replace("浙江", "").Replace("江苏省", "").Replace("江苏", "").Replace("山东省", "").Replace("山东", "").Replace("河南省", "").Replace("河南", "")
							.Replace("河北省", "").Replace("河北", "").Replace("辽宁省", "").Replace("辽宁", "").Replace("海南省", "").Replace("海南", "");
						if (WorkCityNow.Length > 2)
						{
							WorkCityNow = WorkCityNow.Substring(0, 2);
						}
					}
					// Birth date comes from "DateofBirth：" first; a value over 15 characters is
					// cut to its first four.
					if (IndexBirthday > 0)
					{
						int indexHC41CC = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexBirthday && fiArr.Index < indexHC41CC)
							{
								indexHC41CC = fiArr.Index;
							}
						}
						if (indexHC41CC - IndexBirthday - str139.Length < getTxt.Length && indexHC41CC - IndexBirthday - str139.Length > 0)
						{
							BirthDay = getTxt.Substring(IndexBirthday + str139.Length, indexHC41CC - IndexBirthday - str139.Length).Replace("：", "").Replace(":", "").Trim();
						}
						if (BirthDay.Length > 15)
						{
							BirthDay = BirthDay.Substring(0, 4);
						}
					}
					else if (IndexA0107 > 0)
					{
						int indexA0111CC = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0107 && fiArr.Index < indexA0111CC)
							{
								indexA0111CC = fiArr.Index;
							}
						}
						if (getTxt.Length > indexA0111CC - IndexA0107 - str52.Length)
						{
							if (indexA0111CC - IndexA0107 - str52.Length > 12)
							{
								BirthDay = getTxt.Substring(IndexA0107 + str52.Length, 10).Replace("：", "").Replace(":", "");
							}
							else
							{
								BirthDay = getTxt.Substring(IndexA0107 + str52.Length, indexA0111CC - IndexA0107 - str52.Length).Replace("：", "").Replace(":", "");
							}
						}
					}
					else if (IndexA0113 > 0)
					{
						int indexCCA0113 = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0113 && fiArr.Index < indexCCA0113)
							{
								indexCCA0113 = fiArr.Index;
							}
						}
						if (getTxt.Length > indexCCA0113 - IndexA0113 - str55.Length)
						{
							if (indexCCA0113 - IndexA0113 - str55.Length > 12)
							{
								BirthDay = getTxt.Substring(IndexA0113 + str55.Length, 10).Replace("：", "").Replace(":", "");
							}
							else
							{
								BirthDay = getTxt.Substring(IndexA0113 + str55.Length, indexCCA0113 - IndexA0113 - str55.Length).Replace("：", "").Replace(":", "");
							}
						}
					}
					else if (IndexA0113chusheng > 0)
					{
						int indexCCA0113cs = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0113chusheng && fiArr.Index < indexCCA0113cs)
							{
								indexCCA0113cs = fiArr.Index;
							}
						}
						if (getTxt.Length > indexCCA0113cs - IndexA0113chusheng - str56.Length)
						{
							if (indexCCA0113cs - IndexA0113chusheng - str56.Length > 12)
							{
								BirthDay = getTxt.Substring(IndexA0113chusheng + str56.Length, 10).Replace("：", "").Replace(":", "");
							}
							else
							{
								BirthDay = getTxt.Substring(IndexA0113chusheng + str56.Length, indexCCA0113cs - IndexA0113chusheng - str56.Length).Replace("：", "").Replace(":", "");
							}
						}
					}
					else if (IndexA0129 > 0)
					{
						reg = new Regex("年龄[：:]{0,1}[0-9]{2}");
						mch = reg.Match(getTxt);
						gc = mch.Groups;
						BirthDay = gc[0].Value;
						if (BirthDay.Trim() != "")
						{
							BirthDay = BirthDay.Substring(BirthDay.Length - 2, 2);
						}
						else
						{
							int indexCCA0113chusheng = 1000000;
							foreach (FlagItem fiArr in arrayList)
							{
								if (fiArr.Index > IndexA0129 && fiArr.Index < indexCCA0113chusheng)
								{
									indexCCA0113chusheng = fiArr.Index;
								}
							}
							if (getTxt.Length > indexCCA0113chusheng - IndexA0129 - str40.Length)
							{
								BirthDay = getTxt.Substring(IndexA0129 + str40.Length, indexCCA0113chusheng - IndexA0129 - str40.Length).Replace("：", "").Replace(":", "");
							}
						}
					}
					// GBI.getBirthForZhiLian is the last source when nothing was read.
					if (BirthDay.Trim() == "")
					{
						BirthDay = GBI.getBirthForZhiLian(getTxt).ToString();
					}
					BirthDay = BirthDay.Trim();
					// A two-digit number is treated as an age and turned into a year: "30" gives
					// DateTime.Now.Year - 30.
					if (BirthDay.Length == 2 && GetBaseInfo.IsNum(BirthDay))
					{
						BirthDay = Convert.ToString(DateTime.Now.Year - int.Parse(BirthDay));
					}
					string strA0107a = "";
					// "未婚" is checked first, so a text with both words gives "未婚"; a hit at
					// position 0 is not counted.
					if (getTxt.IndexOf("未婚") > 0)
					{
						strA0107a = "未婚";
					}
					else if (getTxt.IndexOf("已婚") > 0)
					{
						strA0107a = "已婚";
					}
					string stremail = GBI.getEmail(getTxt).ToString();
					if (stremail != "")
					{
						stremail = stremail.ToLower();
						// The e-mail is cut after the first label found, checked in this order:
						// "电子邮件" (4 characters), "email" (5), "e-mail" (6).
						if (stremail.IndexOf(ss71) >= 0)
						{
							int indexEmailTag = stremail.IndexOf(ss71);
							stremail = stremail.Substring(indexEmailTag + 4, stremail.Length - indexEmailTag - 4);

						}
						else if (stremail.IndexOf("email") >= 0)
						{
							int indexEmailTag = stremail.IndexOf("email");
							stremail = stremail.Substring(indexEmailTag + 5, stremail.Length - indexEmailTag - 5);
						}
						else if (stremail.IndexOf("e-mail") >= 0)
						{
							int indexEmailTag = stremail.IndexOf("e-mail");
							stremail = stremail.Substring(indexEmailTag + 6, stremail.Length - indexEmailTag - 6);
						}
					}
					// An e-mail over 80 characters is replaced by GBI.getEmailFor51job, and
					// blanked if that is also over 80.
					if (stremail.Length > 80)
					{
						stremail = GBI.getEmailFor51job(getTxt);
						if (stremail.Length > 80)
						{
							stremail = "";
						}
					}
					string strA0134 = "";  /// 工作年限 
					// GetnianxianJob is tried first; the phrase list below is consulted only when
					// it returns an empty string.
					strA0134 = this.GetnianxianJob(getTxt);
					#region 工作年限
					if (strA0134 == "")
					{
						// Phrases are checked in list order and the first found above position 0
						// wins. Longer phrases come before their prefixes, such as "一年以上" and
						// "一年半" before "一年", so the fuller phrase is taken.
						string[] sNXY = { "在读学生", "应届毕业生", "一年以上", "二年以上", "三年以上", "五年以上", "八年以上", "十年以上", "一年半", "一年", "二年半", "二年", "三年半", "三年", "四年半", "四年", "五年半", "五年", "半年"
									 ,"1年工作经验","2年工作经验","3年工作经验","4年工作经验","5年工作经验","6年工作经验","7年工作经验","8年工作经验","9年工作经验","10年工作经验"};
						foreach (var itemtag in sNXY)
						{
							if (GBI.GetMatchIndex(itemtag.ToString(), getTxt) > 0)
							{
								strA0134 = itemtag.Trim().ToString();
								break;
							}
						}
					}
					#endregion
					// Label fallbacks: "工作年限" up to the next marker, or the last "工作经验" when
					// "自我评价" comes after it, skipping "所属行业" markers. A result over 15 characters
					// is blanked.
					if (strA0134.Trim() == "")
					{
						strA0134 = "";
						if (IndexJobage > 0)
						{
							int indexCCA0129 = 1000000;
							foreach (FlagItem fiArr in arrayList)
							{
								if (fiArr.Index > IndexJobage && fiArr.Index < indexCCA0129)
								{
									indexCCA0129 = fiArr.Index;
								}
							}
							if (getTxt.Length > indexCCA0129 - IndexJobage - str25.Length)
							{
								strA0134 = getTxt.Substring(IndexJobage + str25.Length, indexCCA0129 - IndexJobage - str25.Length).Replace("：", "").Replace(":", "");
							}
						}
						else if (IndexWorkYears > 0 && IndexA0124 > IndexWorkYears)
						{
							int indexConten1CC = 1000000;
							foreach (FlagItem fiArr in arrayList)
							{
								if (fiArr.Value != "所属行业" && fiArr.Index > IndexWorkYears && fiArr.Index < indexConten1CC)
								{
									indexConten1CC = fiArr.Index;
								}
							}
							if (getTxt.Length > indexConten1CC - IndexWorkYears - str57.Length)
							{
								strA0134 = getTxt.Substring(IndexWorkYears + str57.Length, indexConten1CC - IndexWorkYears - str57.Length).Replace("：", "").Replace(":", "");
							}
						}
						if (strA0134.Length > 15)
						{
							strA0134 = "";
						}
					}
					// Both start as a pair of single quotes and become empty when "目前年薪" is
					// absent. When the label is found but no later marker bounds it, the quotes
					// stay.
					string strA0155_7 = "''";
					string strA0155_8 = "''";
					if (IndexByfw > 0)
					{
						int indexCCsalaryNow = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexByfw && fiArr.Index < indexCCsalaryNow)
							{
								indexCCsalaryNow = fiArr.Index;
							}
						}
						if (getTxt.Length > indexCCsalaryNow - IndexByfw - str27.Length)
						{
							strA0155_7 = getTxt.Substring(IndexByfw + str27.Length, indexCCsalaryNow - IndexByfw - str27.Length).Replace("：", "").Replace(":", "");
						}
					}
					else
					{
						strA0155_7 = "";
						strA0155_8 = "";
					}
					string strphone2 = "";  /// 个人联系电话
					string LZB = "";             /// 住宅电话
					string gongsiphone2 = "";    /// 公司电话
					try
					{
						// Mobile phone: GetphoneZhaoPin1 first, then Getphone51job on the text
						// from the "姓名" label onward, then on the whole text.
						strphone2 = GetphoneZhaoPin1(getTxt);
						if (strphone2.Trim() == "")
						{
							if (IndexA0117 > 0)
							{
								strphone2 = Getphone51job(getTxt.Substring(IndexA0117, getTxt.Length - IndexA0117));
							}
							if (strphone2.Trim() == "")
							{
								strphone2 = Getphone51job(getTxt);
							}
						}

					}
					catch (Exception exaaaa)
					{
					}
					if (IndexLocation > 0)   // 家庭电话
					{
						int indexCC_GG = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							// "家庭电话" contains "电话" two characters in; if that is where "电话" was
							// found, the marker would end the value at once, so markers labelled
							// "电话" are skipped.
							if (fiArr.Index > IndexLocation && fiArr.Index < indexCC_GG && fiArr.Value != "电话")
							{
								indexCC_GG = fiArr.Index;
							}
						}
						if (getTxt.Length > indexCC_GG - IndexLocation - str30.Length && indexCC_GG - IndexLocation - str30.Length > 0)
						{
							LZB = getTxt.Substring(IndexLocation + str30.Length, indexCC_GG - IndexLocation - str30.Length).Replace("：", "").Replace(":", "");
						}
					}
					if (IndexHC42 > 0)  // 公司电话
					{
						// Company phone: up to 16 characters after the label, fewer near the end
						// of the text, then trimmed with colons removed.
						gongsiphone2 = getTxt.Substring(IndexHC42 + str33.Length, Math.Min(16, getTxt.Length - IndexHC42 - str33.Length)).Trim().Replace("：", "").Replace(":", "");
					}
					else
					{
						gongsiphone2 = "";
					}
					// Removes characters outside \x00-\xff and ASCII letters, keeping digits and
					// ASCII punctuation. Example: "电话：12-34" becomes "12-34".
					strphone2 = System.Text.RegularExpressions.Regex.Replace(strphone2, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
					if (stremail.Trim() != "" && strphone2.Trim() != "" && stremail.IndexOf(strphone2) == 0)
					{
						int indexApAgain = stremail.IndexOf("@");
						if (indexApAgain > 0 && (stremail.Substring(0, indexApAgain).Length > 15))
						{
							stremail = stremail.Replace(strphone2, "");
						}
					}
					else if (stremail.Trim() != "" && strphone2.Trim() != "" && stremail.IndexOf(strphone2) > 0)
					{
						int iEphone = stremail.IndexOf(strphone2);
						if (iEphone > 0 && stremail.Length > iEphone && stremail.IndexOf("@") > iEphone + strphone2.Length)
						{
							stremail = stremail.Substring(iEphone, stremail.Length - iEphone).Replace(strphone2.Trim(), "");
						}
					}
					if (stremail.Trim() != "")
					{
						try
						{
							// With the number still found past position 1, the e-mail is cut to
							// start there, the number removed, and trailing-"q" domains such as
							// ".comq" shortened. An empty phone gives IndexOf 0, so nothing
							// happens.
							int indexRepaceph = stremail.IndexOf(strphone2);
							if (indexRepaceph > 1)
							{
								stremail = stremail.Substring(indexRepaceph, stremail.Length - indexRepaceph).Replace(strphone2, "").Replace(".comq", ".com").Replace(".cnq", ".cn").Replace(".netq", ".net");
							}
						}
						catch (Exception Exx)
						{
						}
					}

					// Household registration is taken from the first label present: "户口所在地", "户口",
					// "原籍", "籍贯", "出生地", then "户籍所在地". For "籍贯", a gap over 20 keeps only three
					// characters.
					string strA0141hk = "";
					if (IndexA0115 > 0)  /// 获取户口
					{
						int indexCCA0115hk = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0115 && fiArr.Index < indexCCA0115hk && fiArr.Value != "户口")
							{
								indexCCA0115hk = fiArr.Index;
							}
						}
						if (getTxt.Length > indexCCA0115hk - IndexA0115 - str83.Length && indexCCA0115hk - IndexA0115 - str83.Length > 0)
						{
							strA0141hk = getTxt.Substring(IndexA0115 + str83.Length, indexCCA0115hk - IndexA0115 - str83.Length).Replace("：", "").Replace(":", "");
						}
					}
					else if (Indexhkxz > 0)
					{
						int indexCCA0141hk = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > Indexhkxz && fiArr.Index < indexCCA0141hk)
							{
								indexCCA0141hk = fiArr.Index;
							}
						}
						if (getTxt.Length > indexCCA0141hk - Indexhkxz - str26.Length)
						{
							strA0141hk = getTxt.Substring(Indexhkxz + str26.Length, indexCCA0141hk - Indexhkxz - str26.Length).Replace("：", "").Replace(":", "");
						}
					}
					else if (IndexCandidate0006 > 0)
					{
						int indexCCA0141hk = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexCandidate0006 && fiArr.Index < indexCCA0141hk)
							{
								indexCCA0141hk = fiArr.Index;
							}
						}
						if (getTxt.Length > indexCCA0141hk - IndexCandidate0006 - str60.Length)
						{
							strA0141hk = getTxt.Substring(IndexCandidate0006 + str60.Length, indexCCA0141hk - IndexCandidate0006 - str60.Length).Replace("：", "").Replace(":", "");
						}
					}
					else if (IndexHC23 > 0)
					{
						int indexCCA0141hk = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexHC23 && fiArr.Index < indexCCA0141hk)
							{
								indexCCA0141hk = fiArr.Index;
							}
						}
						if (getTxt.Length > indexCCA0141hk - IndexHC23 - str73.Length)
						{
							if (indexCCA0141hk - IndexHC23 - str73.Length > 20)
							{
								strA0141hk = getTxt.Substring(IndexHC23 + str73.Length, 3).Replace("：", "").Replace(":", "");
							}
							else
							{
								strA0141hk = getTxt.Substring(IndexHC23 + str73.Length, indexCCA0141hk - IndexHC23 - str73.Length).Replace("：", "").Replace(":", "");
							}
						}
					}
					else if (IndexA0111csd > 0)
					{
						int indexCCA0141hk = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0111csd && fiArr.Index < indexCCA0141hk)
							{
								indexCCA0141hk = fiArr.Index;
							}
						}
						if (getTxt.Length > indexCCA0141hk - IndexA0111csd - str82.Length)
						{
							strA0141hk = getTxt.Substring(IndexA0111csd + str82.Length, indexCCA0141hk - IndexA0111csd - str82.Length).Replace("：", "").Replace(":", "");
						}
					}
					else if (IndexA0115dz > 0)
					{
						int indexCCA0141hk = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0115dz && fiArr.Index < indexCCA0141hk)
							{
								indexCCA0141hk = fiArr.Index;
							}
						}
						if (getTxt.Length > indexCCA0141hk - IndexA0115dz - str115.Length && indexCCA0141hk - IndexA0115dz - str115.Length > 0)
						{
							strA0141hk = getTxt.Substring(IndexA0115dz + str115.Length, indexCCA0141hk - IndexA0115dz - str115.Length).Replace("：", "").Replace(":", "");
						}
					}
					// Values over 20 characters are cut to two; "户口：" plus the next two characters
					// is the last source.
					if (strA0141hk.Length > 20)
					{
						strA0141hk = strA0141hk.Substring(0, 2);
					}
					if (strA0141hk.Trim() == "")
					{
						string sHKPath = "户口：";
						int indexFor21205hkAdd = GBI.GetMatchIndex(sHKPath, getTxt);
						if (indexFor21205hkAdd > 0)
						{
							strA0141hk = getTxt.Substring(indexFor21205hkAdd + sHKPath.Length, 2).Trim();
						}
					}
					string PA0124_Xueli_zh = "";
					string School = "";
					string SpareStr = "教育经历";
					// Education level comes from GBI.getXueLi first. "未填写" or empty falls back to
					// the "学历" label, taken only when the value is under 20 characters, or to
					// "学历以及专业".
					School = GBI.getXueLi(getTxt, SpareStr);
					if (School == "未填写" || School == "")
					{
						if (Indexhomephone > 0)
						{
							int indexCCA0214xl = 1000000;
							foreach (FlagItem fiArr in arrayList)
							{
								if (fiArr.Index > Indexhomephone && fiArr.Index < indexCCA0214xl)
								{
									indexCCA0214xl = fiArr.Index;
								}
							}
							if (indexCCA0214xl - Indexhomephone - str38.Length < getTxt.Length && indexCCA0214xl - Indexhomephone - str38.Length < 20)
							{
								School = getTxt.Substring(Indexhomephone + str38.Length, indexCCA0214xl - Indexhomephone - str38.Length).Replace("：", "").Replace(":", "");
							}
						}
						else if (IndexA0106 > 0)
						{
							int indexCCzy = 1000000;
							foreach (FlagItem fiArr in arrayList)
							{
								// "学历以及专业" contains "专业" four characters in, so that marker is
								// skipped to keep it from ending the value at once.
								if (fiArr.Index > IndexA0106 && fiArr.Index < indexCCzy && fiArr.Value != str54)
								{
									indexCCzy = fiArr.Index;
								}
							}
							if (getTxt.Length > indexCCzy - IndexA0106 - str58.Length && indexCCzy - IndexA0106 - str58.Length < 20)
							{
								School = getTxt.Substring(IndexA0106 + str58.Length, indexCCzy - IndexA0106 - str58.Length).Replace("：", "").Replace(":", "");
							}
						}
					}
					if (School.Trim() == "")
					{
						string SpareStr1 = "教育经历";
						School = GBI.getXueLi(getTxt, SpareStr1);
					}
					PA0124_Xueli_zh = School;

					string xing = "";
					// "寻求职位" stands in for "目标职能" when the latter is missing; both are four
					// characters, so the str77.Length offset below fits either.
					if (IndexA0211 < 0)
					{
						IndexA0211 = GBI.GetMatchIndex("寻求职位", getTxt);
					}
					string strMQdz = "";   // 期望行业
					string strMQ = "";     // 期望工作地点
					string strA0155 = "";  // 期望薪资
					string strMQjob = "";  // 期望职能
					// Expected industry, location, salary and function are read first from
					// "希望行业"/"期望从事行业", "目标地点", "期望工资"/"期望年薪" and "目标职能". The blocks after that
					// fill gaps from other labels.
					if (IndexA0217 > 0)
					{
						int indexCC_QW = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0217 && fiArr.Index < indexCC_QW)
							{
								indexCC_QW = fiArr.Index;
							}
						}
						if (getTxt.Length > indexCC_QW - IndexA0217 - str74.Length && indexCC_QW - IndexA0217 - str74.Length > 0)
						{
							strMQdz = getTxt.Substring(IndexA0217 + str74.Length, indexCC_QW - IndexA0217 - str74.Length).Replace("：", "").Replace(":", "");
						}
					}
					else if (IndexA0217hy > 0)
					{
						int indexCC_QW = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0217hy && fiArr.Index < indexCC_QW)
							{
								indexCC_QW = fiArr.Index;
							}
						}
						if (getTxt.Length > indexCC_QW - IndexA0217hy - str100.Length && indexCC_QW - IndexA0217hy - str100.Length > 0)
						{
							strMQdz = getTxt.Substring(IndexA0217hy + str100.Length, indexCC_QW - IndexA0217hy - str100.Length).Replace("：", "").Replace(":", "");
						}
					}
					if (IndexA0213 > 0)
					{
						int indexCC_QW = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0213 && fiArr.Index < indexCC_QW)
							{
								indexCC_QW = fiArr.Index;
							}
						}
						if (getTxt.Length > indexCC_QW - IndexA0213 - str75.Length && indexCC_QW - IndexA0213 - str75.Length > 0)
						{
							strMQ = getTxt.Substring(IndexA0213 + str75.Length, indexCC_QW - IndexA0213 - str75.Length).Replace("：", "").Replace(":", "");
						}
					}
					if (IndexA0216 > 0)
					{
						int indexCC_QW = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0216 && fiArr.Index < indexCC_QW)
							{
								indexCC_QW = fiArr.Index;
							}
						}
						if (getTxt.Length > indexCC_QW - IndexA0216 - str76.Length && indexCC_QW - IndexA0216 - str76.Length > 0)
						{
							strA0155 = getTxt.Substring(IndexA0216 + str76.Length, indexCC_QW - IndexA0216 - str76.Length).Replace("：", "").Replace(":", "");
						}
					}
					else if (IndexA0218qwNx > 0)
					{
						int indexCC_QW = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0218qwNx && fiArr.Index < indexCC_QW)
							{
								indexCC_QW = fiArr.Index;
							}
						}
						if (getTxt.Length > indexCC_QW - IndexA0218qwNx - str97.Length && indexCC_QW - IndexA0218qwNx - str97.Length > 0)
						{
							// A value from "期望年薪" gets "年薪" appended.
							strA0155 = getTxt.Substring(IndexA0218qwNx + str97.Length, indexCC_QW - IndexA0218qwNx - str97.Length).Replace("：", "").Replace(":", "") + "年薪";
						}
					}
					if (IndexA0211 > 0)
					{
						int indexCC_QW = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							// Markers that start inside the label itself cannot end it, since they
							// must begin at or after its end. A value over 100 characters is cut
							// to 99.
							if (fiArr.Index >= IndexA0211 + str77.Length && fiArr.Index < indexCC_QW)
							{
								indexCC_QW = fiArr.Index;
							}
						}
						if (indexCC_QW - IndexA0211 - str77.Length < getTxt.Length)
						{
							if (indexCC_QW - IndexA0211 - str77.Length > 100)
							{
								strMQjob = getTxt.Substring(IndexA0211 + str77.Length, 99).Replace("：", "").Replace(":", "");
							}
							else
							{
								strMQjob = getTxt.Substring(IndexA0211 + str77.Length, indexCC_QW - IndexA0211 - str77.Length).Replace("：", "").Replace(":", "");
							}
						}
					}
					else if (IndexA0714gzgw > 0)
					{
						int indexCC_QW = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0714gzgw && fiArr.Index < indexCC_QW)
							{
								indexCC_QW = fiArr.Index;
							}
						}
						if (getTxt.Length > indexCC_QW - IndexA0714gzgw - str114.Length && indexCC_QW - IndexA0714gzgw - str114.Length > 0)
						{
							strMQjob = getTxt.Substring(IndexA0714gzgw + str114.Length, indexCC_QW - IndexA0714gzgw - str114.Length).Replace("：", "").Replace(":", "");
						}
					}
					// When "希望行业" is missing, "期望行业" replaces whatever was read from "期望从事行业".
					if (IndexA0217 < 0 && IndexA0714 > 0)
					{
						int indexCC_QW = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0714 && fiArr.Index < indexCC_QW)
							{
								indexCC_QW = fiArr.Index;
							}
						}
						if (getTxt.Length > indexCC_QW - IndexA0714 - str46.Length && indexCC_QW - IndexA0714 - str46.Length > 0)
						{
							strMQdz = getTxt.Substring(IndexA0714 + str46.Length, indexCC_QW - IndexA0714 - str46.Length).Replace("：", "").Replace(":", "");
						}
					}
					// Location fallback: "期望工作地点", then "期望工作地区", used when "目标地点" is missing.
					if (IndexA0213 < 0)
					{
						if (IndexA0212 > 0)
						{
							int indexCC_QW = 1000000;
							foreach (FlagItem fiArr in arrayList)
							{
								if (fiArr.Index > IndexA0212 && fiArr.Index < indexCC_QW)
								{
									indexCC_QW = fiArr.Index;
								}
							}
							if (getTxt.Length > indexCC_QW - IndexA0212 - str45.Length && indexCC_QW - IndexA0212 - str45.Length > 0)
							{
								strMQ = getTxt.Substring(IndexA0212 + str45.Length, indexCC_QW - IndexA0212 - str45.Length).Replace("：", "").Replace(":", "");
							}
						}
						else if (IndexA0218qwdidian > 0)
						{
							int indexCC_QW = 1000000;
							foreach (FlagItem fiArr in arrayList)
							{
								if (fiArr.Index > IndexA0218qwdidian && fiArr.Index < indexCC_QW)
								{
									indexCC_QW = fiArr.Index;
								}
							}
							if (indexCC_QW - IndexA0218qwdidian - str84.Length < getTxt.Length)
							{
								strMQ = getTxt.Substring(IndexA0218qwdidian + str84.Length, indexCC_QW - IndexA0218qwdidian - str84.Length).Replace("：", "").Replace(":", "");
							}
						}
					}
					// Salary fallback: "期望薪资", "期望薪金", then "期望月薪", used when "期望工资" is missing.
					if (IndexA0216 < 0)
					{
						if (IndexA0219 > 0)
						{
							int indexCC_QW = 1000000;
							foreach (FlagItem fiArr in arrayList)
							{
								if (fiArr.Index > IndexA0219 && fiArr.Index < indexCC_QW)
								{
									indexCC_QW = fiArr.Index;
								}
							}
							if (getTxt.Length > indexCC_QW - IndexA0219 - str44.Length && indexCC_QW - IndexA0219 - str44.Length > 0)
							{
								strA0155 = getTxt.Substring(IndexA0219 + str44.Length, indexCC_QW - IndexA0219 - str44.Length).Replace("：", "").Replace(":", "");
							}
						}
						else if (IndexA0218 > 0)
						{
							int indexCC_QW = 1000000;
							foreach (FlagItem fiArr in arrayList)
							{
								if (fiArr.Index > IndexA0218 && fiArr.Index < indexCC_QW)
								{
									indexCC_QW = fiArr.Index;
								}
							}
							if (getTxt.Length > indexCC_QW - IndexA0218 - str78.Length)
							{
								strA0155 = getTxt.Substring(IndexA0218 + str78.Length, indexCC_QW - IndexA0218 - str78.Length).Replace("：", "").Replace(":", "");
							}
						}
						else if (IndexA0216yx > 0)
						{
							int indexCC_QW = 1000000;
							foreach (FlagItem fiArr in arrayList)
							{
								if (fiArr.Index > IndexA0216yx && fiArr.Index < indexCC_QW)
								{
									indexCC_QW = fiArr.Index;
								}
							}
							if (getTxt.Length > indexCC_QW - IndexA0216yx - str101.Length)
							{
								strA0155 = getTxt.Substring(IndexA0216yx + str101.Length, indexCC_QW - IndexA0216yx - str101.Length).Replace("：", "").Replace(":", "");
							}
						}
					}
					// Function fallback: "期望职位", then "期望从事职业", used when neither "目标职能" nor
					// "寻求职位" was found.
					if (IndexA0211 < 0)
					{
						if (IndexA0215 > 0)
						{
							int indexCC_QW = 1000000;
							foreach (FlagItem fiArr in arrayList)
							{
								if (fiArr.Index > IndexA0215 && fiArr.Index < indexCC_QW)
								{
									indexCC_QW = fiArr.Index;
								}
							}
							if (getTxt.Length > indexCC_QW - IndexA0215 - str43.Length && indexCC_QW - IndexA0215 - str43.Length > 0)
							{
								strMQjob = getTxt.Substring(IndexA0215 + str43.Length, indexCC_QW - IndexA0215 - str43.Length).Replace("：", "").Replace(":", "");
							}
						}
						else if (IndexA0127 > 0)
						{
							int indexCC_QW = 1000000;
							foreach (FlagItem fiArr in arrayList)
							{
								if (fiArr.Index > IndexA0127 && fiArr.Index < indexCC_QW)
								{
									indexCC_QW = fiArr.Index;
								}
							}
							if (getTxt.Length > indexCC_QW - IndexA0127 - str91.Length)
							{
								strMQjob = getTxt.Substring(IndexA0127 + str91.Length, indexCC_QW - IndexA0127 - str91.Length).Replace("：", "").Replace(":", "");
							}
						}
					}
					// strStudy comes from the first of "教育经历", "教育背景", "教育培训" and "学习简历".
					// strWorkHis comes from the heading chosen at the start, else the last "工作经验"
					// (skipping "所属行业" markers), else "工作简历".
					string strStudy = "";     // 教育经历
					string strWorkHis = "";   // 工作经历
					if (IndexA0110jy > 0)
					{
						int indexCC_JL = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0110jy && fiArr.Index < indexCC_JL)
							{
								indexCC_JL = fiArr.Index;
							}
						}
						if (indexCC_JL - IndexA0110jy - str66.Length < getTxt.Length)
						{
							strStudy = getTxt.Substring(IndexA0110jy + str66.Length, indexCC_JL - IndexA0110jy - str66.Length).Replace("：", "").Replace(":", "");
						}
					}
					else if (IndexA0125 > 0)
					{
						int indexCC_JL = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0125 && fiArr.Index < indexCC_JL)
							{
								indexCC_JL = fiArr.Index;
							}
						}
						if (indexCC_JL - IndexA0125 - str65.Length < getTxt.Length)
						{
							strStudy = getTxt.Substring(IndexA0125 + str65.Length, indexCC_JL - IndexA0125 - str65.Length).Replace("：", "").Replace(":", "");
						}
					}
					else if (IndexA0110py > 0)
					{
						int indexCC_JL = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0110py && fiArr.Index < indexCC_JL)
							{
								indexCC_JL = fiArr.Index;
							}
						}
						if (indexCC_JL - IndexA0110py - str92.Length < getTxt.Length && indexCC_JL - IndexA0110py - str92.Length > 0)
						{
							strStudy = getTxt.Substring(IndexA0110py + str92.Length, indexCC_JL - IndexA0110py - str92.Length).Replace("：", "").Replace(":", "");
						}
					}
					else if (indexPA0124 > 0)
					{
						int indexCC_JL = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > indexPA0124 && fiArr.Index < indexCC_JL)
							{
								indexCC_JL = fiArr.Index;
							}
						}
						if (indexCC_JL - indexPA0124 - str112.Length < getTxt.Length)
						{
							strStudy = getTxt.Substring(indexPA0124 + str112.Length, indexCC_JL - indexPA0124 - str112.Length).Replace("：", "").Replace(":", "");
						}
					}
					if (IndexWorkExperience > 0)
					{
						int indexCC_JL = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexWorkExperience && fiArr.Index < indexCC_JL)
							{
								indexCC_JL = fiArr.Index;
							}
						}
						if (indexCC_JL - IndexWorkExperience - str81.Length < getTxt.Length)
						{
							strWorkHis = getTxt.Substring(IndexWorkExperience + str81.Length, indexCC_JL - IndexWorkExperience - str81.Length).Replace("：", "").Replace(":", "");
						}
					}
					else if (IndexWorkYears > 0)
					{
						int indexCC_JL = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexWorkYears && fiArr.Index < indexCC_JL && fiArr.Value != "所属行业")
							{
								indexCC_JL = fiArr.Index;
							}
						}
						if (indexCC_JL - IndexWorkYears - str57.Length < getTxt.Length)
						{
							strWorkHis = getTxt.Substring(IndexWorkYears + str57.Length, indexCC_JL - IndexWorkYears - str57.Length).Replace("：", "").Replace(":", "");
						}
					}
					else if (IndexWorkHistory > 0)
					{
						int indexCC_JL = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexWorkHistory && fiArr.Index < indexCC_JL)
							{
								indexCC_JL = fiArr.Index;
							}
						}
						if (indexCC_JL - IndexWorkHistory - str110.Length < getTxt.Length)
						{
							strWorkHis = getTxt.Substring(IndexWorkHistory + str110.Length, indexCC_JL - IndexWorkHistory - str110.Length).Replace("：", "").Replace(":", "");
						}
					}
					string strPosition = "";
					// The current position in PA0206 comes from the HTML through the two readers.
					// Only when both leave it empty are the labels "目前岗位：", "所任职位：" and "职位："
					// tried, and each needs a real later marker, not the 1000000 sentinel.
					Get51jobA0206(sourceHtml, ref strPosition, ref PA0206);
					if (PA0206.Trim() == "")
					{
						GetZhaopinA0206(sourceHtml, ref strPosition, ref PA0206, "");
					}
					if (PA0206 == "" && IndexMQZW > 0)
					{
						int indexCC_PZW = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexMQZW && fiArr.Index < indexCC_PZW)
							{
								indexCC_PZW = fiArr.Index;
							}
						}
						if (indexCC_PZW != 1000000)
						{
							if (indexCC_PZW - IndexMQZW - str127.Length > 0)
							{
								PA0206 = getTxt.Substring(IndexMQZW + str127.Length, indexCC_PZW - IndexMQZW - str127.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
							}
						}
					}
					else if (PA0206 == "" && IndexA0720 > 0)
					{
						int indexCC_PZW = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0720 && fiArr.Index < indexCC_PZW)
							{
								indexCC_PZW = fiArr.Index;
							}
						}
						if (indexCC_PZW != 1000000)
						{
							if (indexCC_PZW - IndexA0720 - str118.Length > 0)
							{
								PA0206 = getTxt.Substring(IndexA0720 + str118.Length, indexCC_PZW - IndexA0720 - str118.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
							}
						}
					}
					else if (PA0206 == "" && IndexPZW > 0)
					{
						int indexCC_PZW = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexPZW && fiArr.Index < indexCC_PZW)
							{
								indexCC_PZW = fiArr.Index;
							}
						}
						if (indexCC_PZW != 1000000)
						{
							if (indexCC_PZW - IndexPZW - str126.Length > 0)
							{
								PA0206 = getTxt.Substring(IndexPZW + str126.Length, indexCC_PZW - IndexPZW - str126.Length).Replace("：", "").Replace(":", "").Replace("最高", "").Trim();
								// A position value that runs into "最近工作" is cut there, and "最高" is
								// removed.
								if (PA0206.IndexOf("最近工作") > 0)
								{
									PA0206 = PA0206.Substring(0, PA0206.IndexOf("最近工作"));
								}

							}
						}
						PA0206 = PA0206.Replace("最高", "");
					}
					// Over 150 characters, the position is cut to 149.
					if (PA0206.Length > 150)  // 现职务
					{
						PA0206 = PA0206.Substring(0, 149);
					}
					// WorkBegin1 and WorkEnd1 are filled by reference here; the fromFlag block at
					// the end can overwrite them.
					GetWorkBeginEndDateFor51Job(getTxt, ref WorkBegin1, ref WorkEnd1);
					if (strWorkHis.Trim() == "")
					{
						// When no work history was read, "简历" is added as a new marker and the
						// text after it is used. The marker stays in arrayList, so the later scans
						// for company, residence, salary and expected location can also stop at
						// it.
						string itemWoekExperience = "简历";
						int iWorkExperience = GBI.GetMatchIndex(itemWoekExperience, getTxt);
						arrayList.Add(new FlagItem(iWorkExperience, itemWoekExperience));
						if (iWorkExperience > 0)
						{
							int xueliChoose = 1000000;
							foreach (FlagItem fiItem in arrayList)
							{
								if (fiItem.Index > iWorkExperience && fiItem.Index < xueliChoose)
								{
									xueliChoose = fiItem.Index;
								}
							}
							if (xueliChoose - iWorkExperience - itemWoekExperience.Length < getTxt.Length)
							{
								strWorkHis = getTxt.Substring(iWorkExperience + itemWoekExperience.Length, xueliChoose - iWorkExperience - itemWoekExperience.Length).Replace("：", "").Replace(":", "");
							}
						}
					}
					if (strWorkHis.Trim() != "")
					{
						// xing is derived from the work-history text through GetBeginWorkYearForBZ
						// and ends up in PjobXingzhi.
						xing = GBI.GetBeginWorkYearForBZ(strWorkHis);
					}
					// Single quotes are doubled, the form a quote takes inside a SQL string
					// literal.
					PF1 = strStudy.Replace("'", "''");
					PF2 = strWorkHis.Replace("'", "''");
					PF3 = GBI.GetF2(getTxt);
					Pusernamejob = strName;
					PjobuseSex = strSex;
					// A birth date over 15 characters is cut to 12.
					if (BirthDay.Length > 15)  // 出生年月 
					{
						BirthDay = BirthDay.Substring(0, 12);
					}
					PbirthDay = BirthDay;
					// Empty residence falls back to GetA0112ChinaHr, then GetA0112.
					if (WorkCityNow.Trim() == "")
					{
						WorkCityNow = GBI.GetA0112ChinaHr(getTxt);
					}

					if (WorkCityNow.Trim() == "")
					{
						WorkCityNow = GBI.GetA0112(getTxt);
					}
					PjuzhuAdd = WorkCityNow;
					// Company, into PF4: "所在公司：", "公司名称：", "]公司：", then "公司：". Each needs a later
					// marker, not the 1000000 sentinel.
					if (IndexgszwFor21605 > 0)   // 所在公司
					{
						int indexCC_GS = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							// "公司：" is skipped as an end marker, since "所在公司：" contains it.
							if (fiArr.Index > IndexgszwFor21605 && fiArr.Index < indexCC_GS && fiArr.Value != "公司：")
							{
								indexCC_GS = fiArr.Index;
							}
						}
						if (indexCC_GS != 1000000)
						{
							if (indexCC_GS - IndexgszwFor21605 - str132.Length > 0)
							{
								PF4 = getTxt.Substring(IndexgszwFor21605 + str132.Length, indexCC_GS - IndexgszwFor21605 - str132.Length).Replace("：", "").Replace(":", "");
							}
						}
					}
					else if (IndexA0104compan > 0)
					{
						int indexCC_GS = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexA0104compan && fiArr.Index < indexCC_GS)
							{
								indexCC_GS = fiArr.Index;
							}
						}
						if (indexCC_GS != 1000000)
						{
							if (indexCC_GS - IndexA0104compan - str117.Length > 0)
							{
								PF4 = getTxt.Substring(IndexA0104compan + str117.Length, indexCC_GS - IndexA0104compan - str117.Length).Replace("：", "").Replace(":", "");
							}
						}
					}
					else if (Indexgzdw41205 > 0)
					{
						int indexCC_GS = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							// "]公司：" contains "公司：" one character in, so those markers are
							// skipped.
							if (fiArr.Index > Indexgzdw41205 && fiArr.Index < indexCC_GS && fiArr.Value != str129)
							{
								indexCC_GS = fiArr.Index;
							}
						}
						if (indexCC_GS != 1000000)
						{
							if (indexCC_GS - Indexgzdw41205 - str131.Length > 0)
							{
								PF4 = getTxt.Substring(Indexgzdw41205 + str131.Length, indexCC_GS - Indexgzdw41205 - str131.Length).Replace("：", "").Replace(":", "");
							}
						}
					}
					else if (Indexcompany > 0)
					{
						int indexCC_GS = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > Indexcompany && fiArr.Index < indexCC_GS)
							{
								indexCC_GS = fiArr.Index;
							}
						}
						if (indexCC_GS != 1000000)
						{
							if (indexCC_GS - Indexcompany - str129.Length > 0)
							{
								PF4 = getTxt.Substring(Indexcompany + str129.Length, indexCC_GS - Indexcompany - str129.Length).Replace("：", "").Replace(":", "");
							}
						}
					}
					if (PF4 == "")
					{
						// No labelled company: GetF4ForChinaHR runs on the whole work section kept
						// in strWorkText, then GetF4 and GetF4ForChinaHR on the whole text.
						GetBaseInfo gbi = new GetBaseInfo();
						if (strWorkText != "")
						{
							PF4 = gbi.GetF4ForChinaHR(strWorkText);
						}
						if (PF4 == "")
						{
							PF4 = gbi.GetF4(getTxt);
							if (PF4.Trim() == "")
							{
								PF4 = gbi.GetF4ForChinaHR(getTxt);
							}
						}
					}

					// Residence still empty: "所在地：" up to the next marker, with a value over five
					// characters cut to four.
					if (PjuzhuAdd.Trim() == "" && Indexfdszd > 0)
					{
						int indexCC_GS = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > Indexfdszd && fiArr.Index < indexCC_GS)
							{
								indexCC_GS = fiArr.Index;
							}
						}
						if (indexCC_GS - Indexfdszd - str123.Length < getTxt.Length)
						{
							PjuzhuAdd = getTxt.Substring(Indexfdszd + str123.Length, indexCC_GS - Indexfdszd - str123.Length).Replace("：", "").Replace(":", "");
						}
						if (PjuzhuAdd.Length > 5)
						{
							PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
						}
					}
					// Current salary over 20 characters is cut to 19; an empty one is taken from
					// GBI.GetNianXinW.
					if (strA0155_7.Length > 20)
					{
						strA0155_7 = strA0155_7.Substring(0, 19);
					}
					if (strA0155_7 == "")
					{
						strA0155_7 = GBI.GetNianXinW(getTxt);
					}
					PnianxinJob = strA0155_7;
					// Still empty: "目前薪金：", else "目前薪资：", the latter kept to its first two
					// characters.
					if (PnianxinJob.Trim() == "" && Indexxzdt > 0)
					{
						int indexCC_NX = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > Indexxzdt && fiArr.Index < indexCC_NX)
							{
								indexCC_NX = fiArr.Index;
							}
						}
						if (indexCC_NX - Indexxzdt - str119.Length < getTxt.Length)
						{
							PnianxinJob = getTxt.Substring(Indexxzdt + str119.Length, indexCC_NX - Indexxzdt - str119.Length).Replace("：", "").Replace(":", "");
						}
					}
					else if (PnianxinJob.Trim() == "" && IndexXZ > 0)
					{
						int indexCC_NX = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > IndexXZ && fiArr.Index < indexCC_NX)
							{
								indexCC_NX = fiArr.Index;
							}
						}
						if (indexCC_NX - IndexXZ - str128.Length < getTxt.Length)
						{
							PnianxinJob = getTxt.Substring(IndexXZ + str128.Length, indexCC_NX - IndexXZ - str128.Length).Replace("：", "").Replace(":", "");
							if (PnianxinJob.Length > 2)
							{
								PnianxinJob = PnianxinJob.Substring(0, 2);
							}
						}
					}
					// From here the locals are copied into the instance members. The phone is cut
					// to 19 characters when over 20, and its quotes are doubled.
					PbizhongJob = strA0155_8;
					Pemail = stremail;
					Phomephone51job = LZB;
					Pworkphone51job = gongsiphone2;
					if (strphone2.Length > 20)
					{
						strphone2 = strphone2.Substring(0, 19);
					}
					Pphone51job = strphone2.Replace("'", "''");
					PnianxianJob = strA0134;
					PhukouAdd = strA0141hk;
					PnamePYDM = strA0112PYDM;
					Pxueli = PA0124_Xueli_zh;
					PjobXingzhi = xing;  // 工作性质  
					// Expected location is capped at 99 characters, and "期望地点：" fills it when it
					// is empty.
					if (strMQ.Length > 100)
					{
						strMQ = strMQ.Substring(0, 99);
					}
					PqiwangWorkAddress = strMQ;
					if (PqiwangWorkAddress.Trim() == "" && Indexbasicinfo9 > 0)
					{
						int indexCC_GS = 1000000;
						foreach (FlagItem fiArr in arrayList)
						{
							if (fiArr.Index > Indexbasicinfo9 && fiArr.Index < indexCC_GS)
							{
								indexCC_GS = fiArr.Index;
							}
						}
						if (indexCC_GS - Indexbasicinfo9 - str121.Length < getTxt.Length)
						{
							PqiwangWorkAddress = getTxt.Substring(Indexbasicinfo9 + str121.Length, indexCC_GS - Indexbasicinfo9 - str121.Length).Replace("：", "").Replace(":", "");
						}
					}
					PqiwangWorkJob = strMQdz;
					PqiwangZhineng = strMQjob;
					// Expected salary is capped at 19 characters when over 20.
					if (strA0155.Length > 20)
					{
						strA0155 = strA0155.Substring(0, 19);
					}
					PqiwangGZ = strA0155;
					PA0105 = strA0107a;   /// 婚姻状况
					// For fromFlag 4, the date range right after "工作经历" is split at the first "-".
					// It may start with a year or a month, as in "工作经历08/2003-09/2005".
					if (fromFlag == 4)
					{
						reg = new Regex("工作经历[：]{0,1}[0-9]{4}[\\.0-9\\/\\-至今]{2,30}");
						mch = reg.Match(getTxt);
						gc = mch.Groups;
						string GZBXX = gc[0].Value;
						if (GZBXX.Trim() != "")
						{
							GZBXX = GZBXX.Replace("工作经历", "").Replace("：", "");
							// The split needs a "-" above position 0; the end is everything after
							// the first one, including any "至今".
							int index3 = GZBXX.IndexOf("-");
							if (index3 > 0)
							{
								WorkBegin1 = GZBXX.Substring(0, index3);
								WorkEnd1 = GZBXX.Substring(index3 + 1, GZBXX.Length - index3 - 1);
							}
						}
						else
						{
							// The second pattern no longer needs a four-digit year right after the
							// heading, so a range that opens with a month is matched here.
							reg = new Regex("工作经历[：]{0,1}[\\.0-9\\/\\-至今]{2,30}");
							mch = reg.Match(getTxt);
							gc = mch.Groups;
							GZBXX = gc[0].Value;
							if (GZBXX.Trim() != "")
							{
								GZBXX = GZBXX.Replace("工作经历", "").Replace("：", "");
								int index3 = GZBXX.IndexOf("-");
								if (index3 > 0)
								{
									WorkBegin1 = GZBXX.Substring(0, index3);
									WorkEnd1 = GZBXX.Substring(index3 + 1, GZBXX.Length - index3 - 1);

								}
							}
						}

					}
					else if (fromFlag == 2)
					{
						// For fromFlag 2, "工作经验" must be followed by a range and "：". The split is
						// at "--", and the end part runs to the end of the match, which includes
						// that closing "：".
						reg = new Regex("工作经验[0-9\\/\\-至今]{2,30}：");
						mch = reg.Match(getTxt);
						gc = mch.Groups;
						string GZBXX = gc[0].Value;
						if (GZBXX.Trim() != "")
						{
							GZBXX = GZBXX.Replace("工作经验", "");
							int indexCanlendar = GZBXX.IndexOf("--");
							if (indexCanlendar > 0)
							{
								WorkBegin1 = GZBXX.Substring(0, indexCanlendar);
								WorkEnd1 = GZBXX.Substring(indexCanlendar + 2, GZBXX.Length - indexCanlendar - 2);
							}
						}
					}

					// Reached only when no uncaught exception occurred in the steps above.
					Success = true;
			}
			catch (Exception eroor)
			{
				// An uncaught exception from any step lands here; members already assigned keep
				// their values.
				Success = false;
			}
			return Success;
		}
	}
}

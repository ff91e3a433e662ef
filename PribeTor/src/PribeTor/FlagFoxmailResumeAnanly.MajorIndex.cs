/*
 * Finds, in a line of resume text, the earliest keyword from a fixed list of majors, education
 * levels or job titles, and reports both where it starts and which keyword it was. All three
 * methods follow one pattern: a local ArrayList of keywords is scanned in order with IndexOf, the
 * lowest match position is kept, and the matched keyword is written back through a ref parameter.
 * Some keywords are rejected when the text also contains them as part of a school or company name.
 * The major and education searches return 999999 when nothing matches, while the title search
 * returns -1. The ref argument is assigned only when a keyword is accepted, except that the
 * education search afterwards rewrites two level names.
 */
using System;
using System.Collections;
using HtmlAgilityPack;

namespace PribeTor
{
	/// <summary>
	/// Foxmail导入简历分析  
	/// </summary>
	public   partial class FlagFoxmailResumeAnanly
	{
      
	
		#region 专业
		/// <summary>
		/// Returns the start position of the earliest major found in strW and sets strMajor to that
		/// entry; when no entry occurs, it returns 999999 and leaves strMajor untouched. The
		/// incoming value of strMajor is not read by the tie rule until an entry has been accepted,
		/// since iIndex cannot equal a real position before then as long as strW is shorter than
		/// 999999 characters.
		/// </summary>
		public  int GetEducationalExperienceInfoMajorIndex(string strW,ref string strMajor )
		{
			// The list is built anew on every call. Each entry is a literal substring, so short
			// entries such as 逻辑 or 民族 also match inside longer words, and the earliest position
			// decides between them.
			ArrayList l=new ArrayList();
			l.Add("生物化学与分子生物学");
			l.Add("哲学");
			l.Add("逻辑学");
			l.Add("逻辑");
			l.Add("宗教");
			l.Add("矿产资源管理");
			l.Add("国际经济与贸易");
			l.Add("经济统计");
			l.Add("工业与民用建筑");
			l.Add("光电子技术");
			l.Add("国际贸易");
			l.Add("金融工程");
			// This entry appears twice. The repeat finds the same position and has the same
			// length, so it can never replace the first copy and has no effect.
			l.Add("国际经济与贸易");
			l.Add("贸易经济");
			l.Add("政治学与行政");
			l.Add("国际政治");
			l.Add("外交");
			l.Add("社会工作");
			l.Add("民族");
			l.Add("科学社会主义");
			l.Add("中国共产党历史");
			l.Add("思想政治教育");
			l.Add("治安");
			l.Add("侦查");
			l.Add("边防管理");
			l.Add("科学教育");
			l.Add("人文教育");
			l.Add("教育技术");
			l.Add("艺术教育");
			l.Add("学前教育");
			l.Add("小学教育");
			l.Add("特殊教育");
			l.Add("体育教育");
			l.Add("运动训练");
			l.Add("社会体育指导与管理");
			l.Add("武术与民族传统体育");
			l.Add("运动人体科");
			l.Add("汉语言文学");
			l.Add("汉语言学");
			l.Add("汉语国际教育");
			l.Add("中国少数民族语言文");
			l.Add("古典文献");
			l.Add("经贸英语");
			l.Add("英语");
			l.Add("俄语");
			l.Add("德语");
			l.Add("法语");
			l.Add("西班牙语");
			l.Add("阿拉伯语");
			l.Add("日语");
			l.Add("波斯语");
			l.Add("朝鲜语");
			l.Add("菲律宾语");
			l.Add("梵语巴利语");
			l.Add("印度尼西亚语");
			l.Add("印地语");
			l.Add("柬埔寨语");
			l.Add("老挝语");
			l.Add("缅甸语");
			l.Add("马来语");
			l.Add("蒙古语");
			l.Add("僧伽罗语");
			// Entries with a leading space, like this one, match only text that has a space right
			// before the word.
			l.Add(" 泰语");
			l.Add("乌尔都语");
			l.Add("希伯来语");
			l.Add("越南语");
			l.Add("豪萨语");
			l.Add("斯瓦希里语");
			l.Add("阿尔巴尼亚语");
			l.Add("保加利亚语");
			l.Add("波兰语");
			l.Add("捷克语");
			l.Add("斯洛伐克语");
			l.Add("罗马尼亚语");
			l.Add("葡萄牙语");
			l.Add("瑞典语");
			l.Add("塞尔维亚语");
			l.Add("土耳其语");
			l.Add("希腊语");
			l.Add("匈牙利语");
			l.Add("意大利语");
			l.Add("泰米尔语");
			l.Add("普什图语");
			l.Add("世界语");
			l.Add("孟加拉语");
			l.Add("尼泊尔语");
			l.Add("克罗地亚语");
			l.Add(" 荷兰语");
			l.Add("芬兰语");
			l.Add("乌克兰语");
			l.Add("挪威语");
			l.Add("丹麦语");
			l.Add("冰岛语");
			l.Add("爱尔兰语");
			l.Add("拉脱维亚语");
			l.Add("立陶宛语");
			l.Add("斯洛文尼亚语");
			l.Add("爱沙尼亚语");
			l.Add("马耳他语");
			l.Add("哈萨克语");
			l.Add("乌兹别克语");
			l.Add("祖鲁语");
			l.Add("拉丁语");
			l.Add("翻译");
            l.Add("商务英语");
			l.Add("广播电视学");
			l.Add("广告设计与管理");
			l.Add("广告");
			l.Add("传播");
			l.Add("编辑出版");
			l.Add("历史");
			l.Add("世界史");
			l.Add("考古");
			l.Add("文物与博物馆");
			l.Add("数学与应用数学");
			l.Add("信息与计算科学");
			
			l.Add("物理");
			l.Add("应用物理");
			l.Add("核物理");
			l.Add("供热通风与空调工程");
			// The parentheses here are full-width characters. Text written with ASCII parentheses
			// does not match this entry and falls back to the bare 项目管理 further down, if that is
			// present.
			l.Add("项目管理（ME）");
			l.Add("应用化学");
			l.Add("材料学");
			l.Add("天文学");
			l.Add("天文");
			l.Add("地理科学");
			l.Add("自然地理与资源环境");
			l.Add("人文地理与城乡规划");
			l.Add("地理信息科学");
			l.Add("大气科");
			l.Add("应用气象");
			l.Add("海洋科");
			l.Add("海洋技术");
			l.Add("地球物理");
			l.Add("空间科学与技术");
			l.Add("地球化学");
			l.Add("生物科学与生物技术");
			l.Add("生物科学");
			l.Add("生物技术");
			l.Add("生物学");
			l.Add("生物信息");
			l.Add("心理学");
			l.Add("应用心理");
			l.Add("应用统计");
			l.Add("理论与应用力");
			l.Add("工程力学");
			// Because of the trailing space, this entry matches only when a space follows.
			// Otherwise the shorter 机械工程 on the next line is the one found.
			l.Add("机械工程及自动化 ");
			l.Add("机械工程");
			l.Add("机械设计制造及其自动化");
			l.Add("材料成型及控制工程");
			l.Add("机械电子工程");
			l.Add("工业设计");
			l.Add("过程装备与控制工程");
			l.Add("车辆工程");
			l.Add("汽车服务工程");
			l.Add(" 测控技术与仪器");
			l.Add("材料科学与工程");
			l.Add("材料物理");
			l.Add("材料化学");
			l.Add("冶金工程");
			l.Add("金属材料工程");
			l.Add("无机非金属材料工程");
			l.Add("高分子材料与工程");
			l.Add("复合材料与工程");
			l.Add("能源与动力工程");
			l.Add("电气工程及其自动化");
			l.Add("电子信息工程");
			l.Add("电子科学与技术");
			l.Add("通信工程");
			l.Add("微电子科学与工程");
			l.Add("光电信息科学与工程");
			l.Add("信息工程");
			l.Add("自动化");
			l.Add("计算机科学与技术");
			l.Add("计算机科学");
			l.Add("软件工程");
			l.Add("网络工程");
			l.Add("信息安全");
			l.Add("物联网工程");
			l.Add("数字媒体技术");
			l.Add("土木工程");
			l.Add("建筑环境与能源应用工程");
			l.Add("给排水科学与工程");
			l.Add("建筑电气与智能化");
			l.Add("水利水电工程");
			l.Add("水文与水资源工程");
			l.Add("港口航道与海岸工程");
			l.Add("测绘工程");
			l.Add("遥感科学与技术");
			l.Add("化学工程与工艺");
			l.Add("制药工程");
			l.Add("地质工程");
			l.Add("勘查技术与工程");
			l.Add("资源勘查工程");
			l.Add("采矿工程");
			l.Add("石油工程");
			l.Add("矿物加工工程");
			l.Add("油气储运工程");
			l.Add("纺织工程");
			l.Add("服装设计与工程");
			l.Add("轻化工程");
			l.Add("包装工程");
			l.Add("印刷工程");
			l.Add("交通运输");
			l.Add("交通工程");
			l.Add("航海技术");
			l.Add("轮机工程");
			l.Add("飞行技术");
			l.Add("船舶与海洋工程");
			l.Add("航空航天工程");
			l.Add("飞行器设计与工程");
			l.Add("飞行器制造工程");
			l.Add("飞行器环境与生命保障工程");
			l.Add("武器系统与工程");
			l.Add("武器发射工程");
			l.Add("探测制导与控制技术");
			l.Add("弹药工程与爆炸技术");
			l.Add("特种能源技术与工程");
			l.Add("装甲车辆工程");
			l.Add("信息对抗技术");
			l.Add("核工程与核技术");
			l.Add("辐射防护与核安全");
			l.Add("工程物理");
			l.Add("核化工与核燃料工程");
			l.Add("农业工程");
			l.Add("农业机械化及其自动化");
			l.Add("农业电气化");
			l.Add("农业建筑环境与能源工程");
			l.Add("农业水利工程");
			l.Add("森林工程");
			l.Add("木材科学与工程");
			l.Add("林产化工");
			l.Add("环境科学与工程");
			l.Add("环境工程");
			l.Add("环境生态工程");
			l.Add("生物医学工程");
			l.Add("食品科学与工程");
			l.Add("食品质量与安全");
			l.Add("粮食工程");
			l.Add("乳品工程");
			l.Add("酿酒工程");
			l.Add("城乡规划");
			l.Add("风景园林");
			l.Add("安全工程");
			l.Add("生物工程");
			l.Add("刑事科学技术");
			l.Add("消防工程");
			l.Add("园艺");
			l.Add("植物保护");
			l.Add("植物科学与技术");
			l.Add("种子科学与工程");
			l.Add("设施农业科学与工程");
			l.Add("农业资源与环境");
			l.Add("野生动物与自然保护区管理");
			l.Add("水土保持与荒漠化防治");
			l.Add("动物科学");
			l.Add("动物医学");
			l.Add("动物药学");
			l.Add("园林");
			l.Add("森林保护");
			l.Add("水产养殖");
			l.Add("海洋渔业科学与技术");
			l.Add("草业科学");
			l.Add("光信息科学与技术");
			l.Add("光学工程");
			l.Add("基础医学");
			l.Add("临床医学");
			l.Add("口腔医学");
			l.Add("预防医学");
			l.Add("食品卫生与营养");
			l.Add("针灸推拿");
			l.Add("藏医");
			l.Add("蒙医");
			l.Add("维医");
			l.Add("壮医");
			l.Add("哈医");
			l.Add("中西医临床医");
			l.Add("中药学");
			l.Add("药学");
			l.Add("药物制剂");
			l.Add("中药资源与开发");
			l.Add("法医");
			l.Add("医学检验技术");
			l.Add("医学实验技术");
			l.Add("医学影像技术");
			l.Add("眼视光");
			l.Add("康复治疗");
			l.Add("口腔医学技术");
			l.Add("卫生检验与检疫");
			l.Add("信息管理与信息系统");
			l.Add("工程管理");
			l.Add("房地产开发与管理");
			l.Add("工程造价");
			l.Add("工商管理");
			l.Add("市场营销");
			l.Add("会计与金融");
			l.Add("会计学");
			l.Add("财务管理");
			l.Add("国际商务");
			l.Add("人力资源管理");
			l.Add("审计");
			l.Add("资产评估");
			l.Add("物业管理");
			l.Add("文化产业管理");
			l.Add("农业经济管理");
			l.Add("农业区域发展");
			l.Add("公共事业管理");
			l.Add("行政管理");
			l.Add("劳动与社会保障");
			l.Add("土地资源管理");
			l.Add("城市管理");
			l.Add("图书馆");
			l.Add("档案");
			l.Add("信息资源管理");
			l.Add("物流管理");
			l.Add("物流工程");
			l.Add("工业工程");
			l.Add("电子商务");
			l.Add("旅游与酒店管理");
			l.Add("旅游管理");
			l.Add("酒店管理");
            l.Add("会展经济与管理");
            //文化传播学院
            l.Add("艺术史论2");
            l.Add("音乐表演");
            l.Add("音乐");
            l.Add("作曲与作曲技术理论");
            l.Add("舞蹈表演");
            l.Add("舞蹈");
            l.Add("舞蹈编导");
            l.Add("表演");
            l.Add("戏剧");
            l.Add("电影");
            l.Add("戏剧影视文");
            l.Add("广播电视编导");
            l.Add("戏剧影视导演");
            l.Add("戏剧影视美术设计");
            l.Add("录音艺术");
            l.Add("播音与主持艺术");
            l.Add("动画");
            l.Add("美术");
            l.Add("绘画");
            l.Add("雕塑");
            l.Add("摄像");
            l.Add("艺术设计");
            l.Add("视觉传达设计");
            l.Add("环境设计");
            l.Add("产品设计");
            l.Add("服装与服饰设计");
            l.Add("公共艺术");
            l.Add("工艺美术");
            l.Add("数字媒体艺术");
            l.Add("伦理");
            l.Add("国民经济管理");
            l.Add("资源与环境经济");
            l.Add("商务经济");
            l.Add("能源经济");
            l.Add("金融数学");
            l.Add("信用管理");
            l.Add("经济与金融");
            l.Add(" 知识产权");
            l.Add("监狱");
            l.Add("国际事务与国际关系");
            l.Add("政治学、经济学与哲");
            l.Add("人类学");
            l.Add("女性学");
            l.Add("家政");
            l.Add("民族学类");
            l.Add("马克思主义理论类");
            //公安
            l.Add("禁毒");
            l.Add("警犬技术");
            l.Add("经济犯罪侦查");
            l.Add("边防指挥");
            l.Add("消防指挥");
            l.Add("警卫");
            l.Add("公安情报");
           
            l.Add("犯罪");
            l.Add("公安管理");
            l.Add("涉外警务");
            l.Add("国内安全保卫");
            l.Add("警务指挥与战术");
            l.Add("华文教育");
            l.Add("运动康复");
            l.Add("休闲体育");
            l.Add("应用语言");
            l.Add("秘书");
            l.Add("网络与新媒体");
            l.Add("数字出版");
            l.Add("文物保护技术");
            l.Add("外国语言与外国历史");
            //数理基础科
            l.Add("数理基础科");
            l.Add("声学");
            l.Add("化学生物");
            l.Add("分子科学与工程");
            l.Add("天文学类");
            l.Add("地理科学类");
            l.Add("大气科学类");
            l.Add("海洋资源与环境");
            l.Add("军事海洋");
            l.Add("地球信息科学与技术");
            l.Add("古生物");
            l.Add("生物科学类");
            l.Add("心理学类");
            l.Add("统计学类");
            l.Add("力学类");
            //机械电子与自动化学院

            l.Add("机械工艺技术");
            l.Add("微机电系统工程");
            l.Add("机电技术教育");
            l.Add("汽车维修工程教育");
            //新能源材料与器件学院
            l.Add("粉体材料科学与工程");
            l.Add(" 宝石及材料工艺");
            l.Add("焊接技术与工程");
            l.Add("功能材料");
            l.Add("纳米材料与技术");
            l.Add("新能源材料与器件");
            l.Add("能源与环境系统工程");
            l.Add("新能源科学与工程");
            //电气与智能控制学院
            l.Add("智能电网信息工程");
            l.Add("光源与照明");
            l.Add("电气工程与智能控制");
            //电子信息工程学院
            l.Add("广播电视工程");
            l.Add("水声工程");
            l.Add("电子封装技术");
            l.Add("集成电路设计与集成系统");
            l.Add("医学信息工程");
            l.Add("电磁场与无线技术");
            l.Add("电波传播与天线");
            l.Add("电子信息科学与技术");
            l.Add("电信工程及管理");
            l.Add("应用电子技术教育");
            //电气信息学院
            l.Add("轨道交通信号与控制");
            //计算机科学与工程学院
            l.Add("智能科学与技术");
            //测绘与地理信息学院
            l.Add("空间信息与数字技术");
            l.Add("电子与计算机工程");
            //土木工程学院
            l.Add("城市地下空间工程");
            l.Add("道路桥梁与渡河工程");
            l.Add("水务工程");
            l.Add("导航工程");
            l.Add("地理国情监测");
            //环境资源化学学院
            l.Add("资源循环科学与工程");
            l.Add("能源化学工程");
            //化工
            l.Add("化学工程与工业生物工程");
            l.Add("地下水科学与工程");
            l.Add("矿物资源工程");
            //海洋油气工程学院
            l.Add("海洋油气工程");
            //其他
            l.Add("非织造材料与工程");
            l.Add("服装设计与工艺教育");
            l.Add("交通设备与控制工程");
            //船舶海洋与能源动力学院
            l.Add("救助与打捞工程");
            l.Add("船舶电子电气工程");
            l.Add("海洋工程与技术");
            l.Add("海洋资源开发技术");
            //航空航天与力学学院
            l.Add("飞行器质量与可靠性");
            l.Add("飞行器适航技术");
            l.Add("兵器类");
            l.Add("核工程类");
            l.Add("农业工程类");
            l.Add("林业工程类");
            l.Add(" 环保设备工程");
            l.Add(" 资源环境科");
            l.Add("水质科学与技术");
            //其他
            l.Add("假肢矫形工程");
            l.Add("葡萄与葡萄酒工程");
            //海洋生物与生物工程学院
            l.Add("食品营养与检验教育");
            l.Add("烹饪与营养教育");
            //建筑学
            l.Add("历史建筑保护工程");
            l.Add("安全科学与工程类");
            l.Add("生物制药");
            //交通运输与物流管理学院
            l.Add("交通管理工程");
            //公安类
            l.Add("安全防范工程");
            l.Add("公安视听技术");
            l.Add("抢险救援指挥与技术");
            l.Add("火灾勘查");
            l.Add("网络安全与执法");
            l.Add("核生化消防");
            //其他
            l.Add("烟草");
            l.Add("应用生物科");
            l.Add("农艺教育");
            l.Add("园艺教育");
            l.Add("机械设计与制造");
            l.Add("动植物检疫");
            l.Add("林学类");
            l.Add("水族科学与技术");
            l.Add("草学类");
            l.Add("基础医学类");
            l.Add("麻醉学");
            l.Add("麻醉");
            l.Add("医学影像学");
            l.Add("医学影像");
            l.Add("眼视光医学");
            l.Add("眼视光医");
            l.Add("精神医学");
            l.Add("精神医");
            l.Add("放射医学");
            l.Add("放射医");
            l.Add("口腔医学类");
            l.Add("妇幼保健医学");
            l.Add("妇幼保健医");
            l.Add("卫生监督学");
            l.Add("卫生监督");
            l.Add("全球健康学");
            l.Add("全球健康");
            //医学院
            l.Add("中医学类");
            l.Add("临床药学");
            l.Add("临床药");
            l.Add("药事管理");
            l.Add("药物分析");
            l.Add("药物化学");
            l.Add("海洋药学");
            l.Add("海洋药");
            l.Add("藏药");
            l.Add("蒙药");
            l.Add("中药制药");
            l.Add("中草药栽培与鉴定");
            l.Add("听力与言语康复");
            l.Add("护理学类");
            l.Add("护理学");
            l.Add("护理");

            //经济管理学院
            l.Add("保密管理");
            l.Add("劳动关系");
            l.Add("体育经济与管理");
            l.Add("财务会计教育");
            l.Add("市场营销教育");
            l.Add("农业经济管理类");
            l.Add("海关管理");
            l.Add("交通管理");
            l.Add("海事管理");
            //其他
            l.Add("公共关系");
            l.Add("图书情报");
            l.Add("采购管理");
            l.Add("标准化工程");
            l.Add("质量管理工程");
            //法学院
            l.Add("电子商务及法律");
            //其他
            l.Add("旅游管理与服务教育");
            //艺术学院
            l.Add("艺术学理论类");
            l.Add("音乐与舞蹈学类");
            l.Add("影视摄影与制作");
            //人文学院
            l.Add("人力资源研修班");
            l.Add("书法");
            l.Add("中国画");
            //轻工设计制造
            l.Add("艺术与科技");
            //军事
            l.Add("军事思想");
            l.Add("军事历史");
            l.Add("军事战略");
            l.Add("战争动员");
            l.Add("联合战役");
            l.Add("军种战役");
            l.Add("合同战术");
            l.Add("兵种战术");
            l.Add("作战指挥");
            l.Add("军事运筹");
            l.Add("军事通信");
            l.Add("军事情报");
            l.Add("密码学");
            l.Add("军事教育训练");
            l.Add("军事组织编制");
            l.Add("军队管理");
            l.Add("项目管理");
            l.Add("计算机软件");
            l.Add("军队政治工作");
            l.Add("计算机信息管理");
            l.Add("数控技术");
            l.Add("军事后勤");
            l.Add("后方专业勤务");
            l.Add("军事装备");
            l.Add("工商企业管理");
            l.Add("企业管理");

            l.Add("建筑学");
            l.Add("建筑");
            l.Add("经济学");
            // This is a second copy of 经济学. Like the repeat above, it never changes the result,
            // and both copies are subject to the 经济学院 check below.
            l.Add("经济学");
            l.Add("财政学");
            l.Add("财政");
            l.Add("税收");
            l.Add("金融学");
            l.Add("金融");
            l.Add("投资");
            l.Add("保险学");
            l.Add("法学");
            l.Add("社会学");
            l.Add("化学");
            l.Add("法律");
            l.Add("计算机应用");
            l.Add("生态学");
            l.Add("统计学");
            l.Add("统计");
            l.Add("地质学");
            l.Add("ACCA");
            l.Add("金融专业");
            l.Add("模具设计");
            l.Add(" 机械制造工艺与设备");
            l.Add("公共安全管理");
            l.Add("微电子学");
            l.Add("管理科学与工程");
            l.Add("管理科学");
            l.Add("电子与通信工程");
            l.Add("电子信息与通信工程");
            l.Add("资源环境科学");
            l.Add("环境科学");
            l.Add("种子检验");
            l.Add("机械制造");
            l.Add("市政工程");
            l.Add("给水排水工程");
            l.Add("测控技术与仪器");
            l.Add("计算机网络");
            
            l.Add("眼科学");
            l.Add("消化内科");
            l.Add("新闻学");
            l.Add("新闻");
            l.Add("工民建");
            l.Add("儿科学");
            l.Add("农学");
            l.Add("文学");
            l.Add("包装专业");
            l.Add("检测技术与仪器仪表");
            l.Add("会计与审计");
            l.Add("会计");
            l.Add("建筑环境与设备工程");
            l.Add("软件技术");
            l.Add("食品工程技术");
            l.Add("机械制造及自动化");
            l.Add("EMBA");
            l.Add("机械设计及制造");
            // 999999 serves as the not-found value and as the starting best position, so any real
            // match below it wins the first comparison.
            int iIndex=999999;
			int iIndexX;
			foreach(string str in l)
			{
				// IndexOf gives only the first occurrence, so each entry is judged by where it
				// first appears. A later, standalone occurrence of an entry that was skipped is
				// never considered.
				iIndexX=strW.IndexOf(str  );
				if(iIndexX>=0)
				{
					// When two entries start at the same index, the longer one wins. A shorter entry
					// such as "机械工程" cannot replace "机械工程及自动化 " at the same position, and a
					// longer entry added later replaces an earlier shorter one there. Entries of equal
					// length at the same index keep the one added first.
					if(iIndexX<iIndex || (iIndexX==iIndex && str.Length>strMajor.Length))
					{
						// Skips 经济学 when the text also contains 经济学院, so that the name of a
						// college is not taken as the major. The test is >0, so a 经济学院 at the very
						// start of strW does not trigger the skip. A skip rejects only this entry,
						// and scanning goes on with the next one.
						if(str=="经济学")
						{
							if(strW.IndexOf("经济学院")>0)
							{
								continue;
							}
						}

						// Example: for 上海音乐学院 音乐表演, 音乐表演 is accepted first at index 7. 音乐 is then
						// found at index 2, which is earlier, but 音乐学院 also starts at index 2, so
						// 音乐 is skipped and the result stays 7 with 音乐表演.
						if(str=="音乐")
						{
							if(strW.IndexOf("音乐学院")>0)
							{
								continue;
							}
						}


						// Both school-name forms are checked. Either one present past index 0
						// rejects 信息工程, wherever that word itself occurs.
						if(str=="信息工程")
						{
							if(strW.IndexOf("信息工程学院")>0)
							{
								continue;
							}
							if(strW.IndexOf("信息工程大学")>0)
							{
								continue;
							}
						}

						// Only the exact entries 民族 and 建筑 are guarded this way. Longer entries
						// that begin with the same characters are accepted without this check.
						if(str=="民族")
						{
							if(strW.IndexOf("民族大学")>0)
							{
								continue;
							}
						}

						if(str=="建筑")
						{
							if(strW.IndexOf("建筑大学")>0)
							{
								continue;
							}
						}
						

						// Reached only when this match starts before every earlier accepted match, or at the same index and is longer,
						// and was not skipped as part of a school name.
						iIndex=iIndexX;
						// From here on, the length of strMajor is the length that a later entry
						// starting at the same position must beat.
						strMajor=str;
					}
				}
			}

			// Callers must read 999999 as meaning no major was found. For ordinary text, a real
			// position is always smaller.
			return iIndex;
		}

        
        #endregion

        #region 学历
		/// <summary>
		/// 从字符串中查找学历
		/// </summary>
		int GetEducationalExperienceInfoEducationIndex(string  p_strW,ref string  p_strEdu)
		{
			// Scans p_strW for the earliest education-level word and stores it in p_strEdu. It
			// returns that word's position, or 999999 when none occurs.
			ArrayList l=new ArrayList();
			l.Add("本科");
			l.Add("高中");
			l.Add("大专");
			l.Add("MBA");
			l.Add("博士");
			l.Add("硕士");
			l.Add("初中");
			l.Add("中专");
			l.Add("专科");
			l.Add("学士");
			// This uses the same 999999 not-found value as the major search. No entry here is
			// rejected by a school-name check.
			int iIndex=999999;
			int iIndexX;
			foreach(string str in l)
			{
				iIndexX=p_strW.IndexOf(str  );
				if(iIndexX>=0)
				{
					// Only a strictly earlier match replaces the current one. Unlike the major
					// search there is no length rule, so at equal positions the entry listed first
					// stays. Example: in 硕士（本科）, 本科 is accepted at 3, then 硕士 at 0 replaces it.
					if(iIndexX<iIndex)
					{
						iIndex=iIndexX;
						p_strEdu=str;
					}
				}
			}
			// Maps the synonyms 专科 to 大专 and 学士 to 本科, so callers see one name per level. These
			// checks read p_strEdu even when nothing matched, so an incoming 专科 or 学士 is rewritten
			// as well.
			if(p_strEdu=="专科")
			{
				p_strEdu="大专";
			}
			if(p_strEdu=="学士")
			{
				p_strEdu="本科";
			}
			

			return iIndex;
		}
        #endregion
 


		#region 查询工作信息——职位

	
		/// <summary>
		/// 查询工作信息——职位,
		/// </summary>
		int GetWorkInfoTitleIndexOther(string strW,ref string strTitle )
		{
			// Looks for the generic title words 技术 and 售后 and returns the position of the earlier
			// one, writing that word to strTitle. The caller's strTitle is kept when neither word
			// is accepted.
			ArrayList l=new ArrayList();
			l.Add("技术");
			l.Add("售后");


			int iIndex=999999;
			int iIndexX;
			foreach(string str in l)
			{
				iIndexX=strW.IndexOf(str  );
				if(iIndexX>=0)
				{
					if(iIndexX<iIndex)
					{

						// Rejects 技术 when the text contains 技术公司 or 技术有限公司 past index 0. Example:
						// for 某某技术有限公司 售后工程师, 技术 at 2 is skipped because 技术有限公司 also starts at 2,
						// then 售后 at 9 is accepted, giving 9 and 售后.
						if(str=="技术")
						{
							if(strW.IndexOf("技术公司")>0)
							{
								continue;
							}
							if(strW.IndexOf("技术有限公司")>0)
							{
								continue;
							}
						}

						// The same two company-name forms are checked for 售后.
						if(str=="售后")
						{
							if(strW.IndexOf("售后公司")>0)
							{
								continue;
							}
							if(strW.IndexOf("售后有限公司")>0)
							{
								continue;
							}
						}

						iIndex=iIndexX;
						strTitle=str;
					}
				}
			}
			// Unlike the other two searches, not-found is reported here as -1, so callers must
			// test for it differently.
			if(iIndex==999999)
			{
				iIndex=-1;
			}

			return iIndex;
		}


		#endregion
	}
}

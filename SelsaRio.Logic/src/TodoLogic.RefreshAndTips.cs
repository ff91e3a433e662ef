using SelsaRio.Entity;
using System;
using System.Linq;
using System.Web.Services;
using SelsaRio.Core;
using LsDataAccess;
using System.Collections;
namespace SelsaRio.Logic
{
    /// <summary>
    /// 任务反馈
    /// </summary>
    public partial class TodoLogic : BaseLogic
    {
        #region  刷新行业岗位化

        /// <summary>
        /// 刷新行业岗位
        /// </summary>
        public object RefreshInduFunc()
        {
            // A new data-access object is created on each call, so nothing is held between calls.
            TDataAccess bd = new TDataAccess();
            string sql = "";
            // Each UPDATE ... FROM joins zpresumeinfo to a lookup table by name (MC0000) and
            // copies the matching code (BM0000) into a code column: a0203 fills a02031, a0204
            // fills a0204bm, and A0112 fills A0112bm. Rows whose name has no match in the lookup
            // table keep their current code value.
            sql = "update zpresumeinfo set a02031=t2.bm0000 from BM_A0203 t2 where t2.MC0000=a0203";
            sql += " update zpresumeinfo set a0204bm=t2.bm0000 from BM_WorkType  t2 where t2.MC0000=a0204";
            sql += " update zpresumeinfo set A0112bm=t2.bm0000 from bm_ab t2 where t2.mc0000=zpresumeinfo.A0112";
            // The three statements are joined with spaces and sent as one batch in a single round
            // trip. The joins run over the whole table with no WHERE filter on zpresumeinfo, so
            // every resume row is re-evaluated on each call.
            bd.ExecuteNonQuery(sql);
            // The value returned by ExecuteNonQuery is ignored, so this success response is
            // returned whenever the call completes, whether or not any row changed.
            return new BaseEntity<string, string>()
              {
                  status = true,
                  data = "",
                  message = "操作成功"
              };
        }

        #endregion

        #region 刷新搜索历史记录

        public object RefreshSearchHis()
        {
            // Like RefreshInduFunc, this uses a fresh data-access object and one batched call.
            TDataAccess bd = new TDataAccess();
            string sql = "";
            // The DELETE statements have no WHERE clause, so every row in each of the four KeyJK
            // tables is removed. Each delete stands alone, so their order does not matter.
            sql = "delete from KeyJK_1";
            sql += " delete from KeyJK_2";
            sql += " delete from KeyJK_3";
            sql += " delete from KeyJK_4";
            // The affected-row count is discarded, and the response reports success even if the
            // tables were already empty.
            bd.ExecuteNonQuery(sql);
            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }

        #endregion
        #region  获取首次桌面提示语
        /// <summary>
        /// 获取首次桌面提示语
        /// </summary>
        /// <returns>返回桌面上的提示语</returns>
        public object GetDesktopTips()
        {  
            // The tip list is rebuilt on every call and holds 114 entries, so the valid indexes
            // run from 0 to 113. A non-generic ArrayList is used, so entries come back as object
            // and are converted with ToString when one is picked.
            ArrayList list = new ArrayList();
            list.Add("越工作越能工作，越忙碌越能创造出闲暇。");
            list.Add("我们一起变成更好的人，成为彼此的骄傲。");
            list.Add("有决心，就有力量；有毅力，就会成功！");
            list.Add("吸取你的前辈所做的一切，然后再往前走。");
            list.Add("简单的事情要认真做。");
            list.Add("心志要坚，意趣要乐。");
            list.Add("不要轻易评判一个人，因为你没经历过他所经历的事情。");
            list.Add("不怕路长，只怕志短。");
            list.Add("生气不如争气，抱怨不如改变。");
            list.Add("明天的你，一定会感激今天努力的自己。");
            list.Add("收起羡慕别人的目光自己去努力。");
            list.Add("不是每件事都注定会成功，但是每件事都值得一试。");
            list.Add("月色很黑，你看不见我的眼泪，因为我装无所谓！");
            list.Add("如果不奋斗，我们连羡慕别人的资格都没有。");
            list.Add("只要阳光还在，我们就有理由相信没什么不可能。");
            list.Add("与跟生命有关的人耗着，少与生命无关的事耗。");
            list.Add("哪有那么多的一夜成名，其实都是百炼成钢。");
            list.Add("长路浩浩荡荡，万事皆可期待。");
            list.Add("缺乏明确的目标，一生将庸庸碌碌。");
            list.Add("随随便便浪费的时间，再也不能赢回来。");
            list.Add("举一纲而万目张，解一卷而众篇明。");
            list.Add("人的一生是漫长的，但关键的只有几步。");
            list.Add("根据事情的重要程度安排时间。");
            list.Add("不拼不搏人生白活，不苦不累人生无味。");
            list.Add("取他人之长补己之短");
            list.Add("让我们将事前的忧虑，换为事前的思考和计划吧！");
            list.Add("所有目标都是黑暗的，只有行动才与光明相伴！");
            list.Add("自己的青春自己奋斗，自己的人生自己作主。");
            list.Add("灵感不过是顽强的劳动而获得的奖赏。");
            list.Add("不下水，一辈子不会游泳；不扬帆，一辈子不会撑船。");
            list.Add("机遇永远是准备好的人得到的。");
            list.Add("你努力一点，一定也可以。");
            list.Add("不要着急，最好的总会在最不经意的时候出现。");
            list.Add("为学，正如撑上水船，一篙不可放缓。");
            list.Add("月色很黑，你看不见我的眼泪，因为我装无所谓！");
            list.Add("有没有勇气走出第一步，往往是人生的分水岭。");
            list.Add("惊涛骇浪不过是下酒菜，鹰击长空从来都不是梦。");
            list.Add("碰到了困难，别退缩，相信自己一定能行！");
            list.Add("成功的诀窍在于永不改动既定的方针。");
            list.Add("千万记住一点，做任何事情的时间都是能挤出来的。");
            list.Add("把努力变成一种习惯，而不是一时热血。");
            list.Add("希望你永远善良，去到人生最好的方向。");
            list.Add("没什么事是必须的，每件事都只是一个选择。");
            list.Add("弱者才会诉苦，强者永远找方法！");
            list.Add("学习与创造是人生的两只脚。");
            list.Add("改变，从现在开始；成功，由今天起步。");
            list.Add("如果你具备开始的勇气，就有了成功的豪情。");
            list.Add("如果不奋斗，我们连羡慕别人的资格都没有。");
            list.Add("当你能飞的时候就不要放弃飞。");
            list.Add("你浪费了时间，就是给对手准备了战胜你的条件。");
            list.Add("淡泊是人生的一种坦然，坦然面对生命中的得失。");
            list.Add("把努力变成一种习惯，而不是一时热血。");
            list.Add("学习之道，难在坚持，贵在坚持，成在坚持。");
            list.Add("努力可能失败，但放弃则意味着永远不可能成功。");
            list.Add("比自己差的人还没有放弃，比自己强的人还仍在努力。");
            list.Add("简单的事情要认真做。");
            list.Add("天行健，君子以自强不息。");
            list.Add("日有所诵，月有所思，季有所行，年有所成。");
            list.Add("根据事情的重要程度安排时间。");
            list.Add("成功的火花在勤奋中迸发，智慧的光谱在自满中消逝。");
            list.Add("不要害怕改变，它可能会带来新的机会和成长。\uFEFF");
            list.Add("世上没有绝望的处境，只有对处境绝望的人。\uFEFF");
            list.Add("不怕路长，只怕志短。\uFEFF");
            list.Add("目标和信念给人以持久的动力，它是人的精神支柱。\uFEFF");
            list.Add("你可以做到，坚信自己，勇敢前行。\uFEFF");
            list.Add("不是因为有了希望才去坚持，而是坚持了才会有希望。\uFEFF");
            list.Add("只有创造，才是真正的享受，只有努力，才是充实的生活。\uFEFF");
            list.Add("流过泪的眼睛更明亮，滴过血的心灵更坚强。\uFEFF");
            list.Add("每一个成功者都有一个开始。\uFEFF");
            list.Add("人生于世，委屈在所难免，消化了就是成长的动力，消化不了就会变成脾气。\uFEFF");
            list.Add("一分耕耘一分收获；一分努力一分回报；一分思考一分成长；一分拼搏一分希望。\uFEFF");
            list.Add("努力变成一种习惯，而不是一时热血。\uFEFF");
            list.Add("不逼一下自己，永远不知道自己有多优秀。");
            list.Add("顽强能引导人们走向幸福。");
            list.Add("不是成功以后才快乐，而是快乐以后才成功");
            list.Add("与积极的人在一起，可以让我们心情高昂。");
            list.Add("只要你肯努力，梦想能够到达的地方，总有一天脚步也会到达。");
            list.Add("最强大的人是那些在内心扛住千斤重，表面却很淡然的人。");
            list.Add("别管今天如何，起码你还有明天。");
            list.Add("别人能做到的事，我也能做到。");
            list.Add("不为模模糊糊的未来担忧，只为清清楚楚的现在努力。");
            list.Add("不要因为别人而影响了你的生活节奏。");
            list.Add("成功就是一把梯子，双手插在口袋的人是爬不上去的。");
            list.Add("除了奋斗，我别无选择。");
            list.Add("改变自己会痛苦，但不改变自己会吃苦。");
            list.Add("今天做别人不愿做的事，明天就能做别人做不到的事。");
            list.Add("君志所向，一往无前，愈挫愈勇，再接再厉");
            list.Add("快乐是一种能力。");
            list.Add("天空黑暗到一定程度，星辰就会熠熠生辉。");
            list.Add("勤奋可以弥补聪明的不足，但聪明无法弥补懒惰的缺陷。");
            list.Add("Believe yourself，never give up。");
            list.Add("让坚持成为一种信仰。");
            list.Add("人生难得几回搏，此时不搏何时搏。");
            list.Add("如果我想要，我就一定能。");
            list.Add("每颗星星都提着一盏小灯笼，来照亮一小块天空。");
            list.Add("拿梦想去拼，我怎么能输。");
            list.Add("耐得住寂寞，守得住繁华！");
            list.Add("你想成为一个什么样的人最终靠自己决定。");
            list.Add("努力把平凡的日子堆砌成伟大的人生。");
            list.Add("努力不一定成功，但不努力一定不成功。");
            list.Add("平凡不平庸，做最好的自己！");
            list.Add("太阳升起的瞬间，对于昨天已成永远！");
            list.Add("人之所以能，是相信能。");
            list.Add("爱自己的最好方式，就是努力奋斗让自己优秀起来。");
            list.Add("旁观者的姓名永远爬不到比赛的计分板上。");
            list.Add("不经巨大的困难，不会有伟大的事业。");
            list.Add("生活就像海洋，只有意志坚强的人，才能到达彼岸。");
            list.Add("只有登上山顶，才能看到那边的风光。");
            list.Add("大多数人想要改造这个世界，但却罕有人想改造自我。");
            list.Add("宁愿带着梦想前行，也不愿带着遗憾回道。");
            list.Add("伟大的人做事决不半途而废。");
            list.Add("让未来的你，感激今日的你所付出的努力。");
            list.Add("过去铸就现在，现在决定未来！");
            list.Add("与其顾虑太多，倒不如放手一搏。");
            // A new Random is created on each call, so each pick uses a fresh seed.
            Random rand = new Random();
            // Next has an exclusive upper bound, so passing Count yields an index from 0 to Count
            // - 1 and can never go past the end. For example, with 114 entries the result is
            // between 0 and 113.
            int randNum = rand.Next(0, list.Count);
            // The chosen tip is passed as the second constructor argument, between true and an
            // empty string.
            return new c<bool, string, string>(true, list[randNum].ToString(), "");
        }
        #endregion
    }
}

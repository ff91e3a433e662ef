/*
 * Saves one user's per-site check flags. SaveCheckNet reads twelve values from a dynamic payload
 * and turns each null or empty one into "0". It then replaces the user's row in KeyCheckNet by
 * sending a delete and an insert as one SQL batch. The batch runs through a data-access object
 * created for this call, and the method reports success with an empty message.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using System.Globalization;
using System.Linq;
using System.Drawing.Imaging;
using ThoughtWorks.QRCode.Codec;
namespace SelsaRio.Logic
{
    public partial class BasicLogic : BaseLogic
    {
       
        /// <summary>
        /// Expects a dynamic object with members job, liepin, liepinhr, highpin, lagou, linkedin,
        /// jingying, boss, maimai, zhaopin, inner and linkedin2. Returns bl&lt;bool,
        /// string&gt;(true, "") once the batch has run; nothing here catches an exception from the
        /// database call.
        /// </summary>
        public object SaveCheckNet(dynamic data)
        {
            LsDataAccess.TDataAccess tda = new LsDataAccess.TDataAccess();
            string sql = "";
            string jobNet = "1";
            string liepinNet= "1";
            string liepinhrNet= "1";
            string highpinNet= "1";
            string lagouNet= "1";
            string linkedinNet= "1";
            string jingyingNet= "1";
            string bossNet= "1";
            string maimaiNet= "1";
            string zhaopinyingcaiNet= "1";
            string inrcNet= "1";
            string linkedin2Net= "1";
            // All twelve blocks follow one rule: a null or empty member becomes "0", and any other
            // value is used as given. For example, boss = "1" gives bossNet "1", while boss = ""
            // gives "0". Adding a site needs a variable, a block, a column name and a SqlNumber
            // argument, all in matching positions.
            if (data.job != null && data.job != "")
            {
                jobNet = data.job;
            }
            else
            {
                jobNet = "0";
            }
            if (data.liepin != null && data.liepin != "")
            {
                liepinNet = data.liepin;
            }
            else
            {
                liepinNet = "0";
            }
            if (data.liepinhr != null && data.liepinhr != "")
            {
                liepinhrNet = data.liepinhr;
            }
            else
            {
                liepinhrNet = "0";
            }
            if (data.highpin != null && data.highpin != "")
            {
                highpinNet = data.highpin;
            }
            else
            {
                highpinNet = "0";
            }
            if (data.lagou != null && data.lagou != "")
            {
                lagouNet = data.lagou;
            }
            else
            {
                lagouNet = "0";
            }
            if (data.linkedin != null && data.linkedin != "")
            {
                linkedinNet = data.linkedin;
            }
            else
            {
                linkedinNet = "0";
            }
            if (data.jingying != null && data.jingying != "")
            {
                jingyingNet = data.jingying;
            }
            else
            {
                jingyingNet = "0";
            }
            if (data.boss != null && data.boss != "")
            {
                bossNet = data.boss;
            }
            else
            {
                bossNet = "0";
            }
            if (data.maimai != null && data.maimai != "")
            {
                maimaiNet = data.maimai;
            }
            else
            {
                maimaiNet = "0";
            }
            // The payload member zhaopin is stored in zhaopinyingcaiNet and written to the zhaopin
            // column.
            if (data.zhaopin != null && data.zhaopin != "")
            {
                zhaopinyingcaiNet = data.zhaopin;
            }
            else
            {
                zhaopinyingcaiNet = "0";
            }
            // The payload member inner goes into inrcNet and so into the inrc column.
            if (data.inner != null && data.inner != "")
            {
                inrcNet = data.inner;
            }
            else
            {
                inrcNet = "0";
            }
            if (data.linkedin2 != null && data.linkedin2 != "")
            {
                linkedin2Net = data.linkedin2;
            }
            else
            {
                linkedin2Net = "0";
            }
            // Deleting the user's rows first makes the following insert replace what an earlier
            // save by this method stored, rather than add another row for the same A0188.
            sql = "delete from KeyCheckNet where A0188=" + user.UserID;
            // The values follow the column list order exactly, and each flag passes through
            // SqlNumber before it goes into the VALUES list.
            sql = sql + @" insert into KeyCheckNet (A0188,job,liepin,liepinhr,highpin,lagou,linkedin,jingying,boss,maimai,zhaopin,inrc,linkedin2) values ("
                 + user.UserID + "," + SqlNumber(jobNet)
                + "," + SqlNumber(liepinNet) + "," + SqlNumber(liepinhrNet) + "," + SqlNumber(highpinNet) + "," + SqlNumber(lagouNet) + "," + SqlNumber(linkedinNet)
                + "," + SqlNumber(jingyingNet) + "," + SqlNumber(bossNet) + "," + SqlNumber(maimaiNet) + "," + SqlNumber(zhaopinyingcaiNet) + "," + SqlNumber(inrcNet) + "," + SqlNumber(linkedin2Net) + ")";
            // Both statements go to the database in this single ExecuteNonQuery call, separated
            // only by a space.
            tda.ExecuteNonQuery(sql);

            return new bl<bool, string>(true, "");
        }

    }
}

/*
 * Declares a contract record and request bodies for a chat-completion service. KmChatParam and
 * DBChatParam both carry a Message list and a model name. KmChatParam also adds temperature,
 * max_tokens and a ResponseFormat, whose single type string can be set through its constructor.
 */
using System.Collections.Generic;
using SelsaRio.Entity.OA;

namespace SelsaRio.Entity.Basic
{
    /// <summary>
    /// MaintenanceUser is a public field set to an empty list, so a new instance never starts with
    /// it null, unlike the reference-typed properties.
    /// </summary>
    public class contract_contract
    {
        //保密协议开始时间
        public string startDate { get; set; }
        //保密协议结束时间
        public string expireDate { get; set; }
        // 开票抬头
        public string invoiceTitle { get; set; }
        //开票金额
        public int client { get; set; }
        //开票时间
        public string probation { get; set; }
        //实际入账时间
        public string feeStructure { get; set; }
        //保密协议ID
        public int id { get; set; }
        //保密协议名称
        public string contractName { get; set; }
        //保密协议备注(CST_FTT 前台全文检索列)
        public string HTRemark { get; set; }
        //发票编号(TXT2)
        public string invoiceNumber { get; set; }
        //附件列表(附件表)
        public int attachment_count { get; set; }
        //共享时用于显示建议
        public int ishare { get; set; }
        //合同公司
        public List<user> MaintenanceUser = new List<user>();

    

    }
    #region ChatGPT
    /// <summary>
    /// role is a free string, and nothing here restricts it to particular values.
    /// </summary>
    public class Message
    {
        public string content { get; set; }
        public string role { get; set; }
    }
    public class KmChatParam
    {
        /// <summary>
        /// 聊天内容
        /// </summary>
        public List<Message> messages { get; set; }
        /// <summary>
        /// ChatGpt 模型
        /// </summary>
        public string model { get; set; }
        /// <summary>
        /// 温度
        /// </summary>
        public decimal temperature { get; set; }
        /// <summary>
        /// 最大令牌
        /// </summary>
        public int max_tokens { get; set; }
        /// <summary>
        /// 指定必须json返回
        /// </summary>
        public ResponseFormat response_format { get; set; }
    }
    public class ResponseFormat
    {
        public ResponseFormat()
        {
        }

        /// <summary>
        /// Sets type in one step, so new ResponseFormat(x) yields type equal to x; the
        /// parameterless form leaves type null.
        /// </summary>
        public ResponseFormat(string type)
        {
            this.type = type;
        }
        public string type { get; set; }
    }
    /// <summary>
    /// DBChatParam has no temperature, max_tokens or response_format, so a request built from it
    /// carries only messages and model.
    /// </summary>
    public class DBChatParam
    {
        /// <summary>
        /// 聊天内容
        /// </summary>
        public List<Message> messages { get; set; }
        /// <summary>
        /// ChatGpt 模型
        /// </summary>
        public string model { get; set; }
    }

    internal class chatGPT
    {
    }
    #endregion
}

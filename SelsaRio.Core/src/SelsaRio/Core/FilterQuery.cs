namespace SelsaRio.Core
{
    /// <summary>
    /// Client quick-filter ids (byfilter) whose counts are cached in the session keys
    /// GlobalCustomerCountF1..F4 (the KeyCustomerCount columns F1..F4).
    /// </summary>
    public static class FilterQuery
    {
        /// <summary>-8889 所有的公司 (F3)</summary>
        public const int FILTER_SR_ME_JOIN_MR = -8889;
        /// <summary>-8888 我的客户[已签约] (F1)</summary>
        public const int FILTER_MR_ME_INPUT_MR = -8888;
        /// <summary>-8887 我的客户[开发中] (F2)</summary>
        public const int FILTER_MR_OTHER_INPUT_MR = -8887;
        /// <summary>-8886 所有客户[已签约] (F4)</summary>
        public const int FILTER_SR_OTHER_JOIN_MR = -8886;
    }
}

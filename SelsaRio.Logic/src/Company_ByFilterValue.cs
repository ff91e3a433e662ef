namespace SelsaRio.Logic
{
    /// <summary>
    /// Client quick filters (byfilter) by their KeyCustomerCount counters: F3 -8889, F1 -8888,
    /// F2 -8887, F4 -8886 (FilterLogic.GetCompanyQueryFilter).
    /// </summary>
    public enum Company_ByFilterValue
    {
        最近查看 = -8889,
        客户2 = -8888,
        客户1 = -8887,
        客户3 = -8886
    }
}

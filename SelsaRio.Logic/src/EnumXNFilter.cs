namespace SelsaRio.Logic
{
    /// <summary>
    /// Pipeline quick filters (byfilter); each keeps its count in its KeyPipelineCount column
    /// (F1 CVSent … F7 ResumeNotify, F71 PMCheck, F72 ClientInterview).
    /// </summary>
    public enum EnumXNFilter
    {
        ResumeNotify = -8889,
        PMCheck = -88891,
        ClientInterview = -88892,
        InterView = -8888,
        Offer = -8887,
        Onboard = -8886,
        Invoice = -8885,
        Reject = -8884,
        CVSent = -8883
    }
}

namespace SelsaRio.Logic
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public partial class FileLogic : BaseLogic
    {
    }
}

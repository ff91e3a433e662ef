namespace SelsaRio.Logic
{
  /// <summary>
  /// 一个简单uigrid列实体Model   
  /// 这里注意 *** C#中属性不能以null作为属性名 ***
  /// </summary>
  public class TDBField
  {
    /// <summary>
    /// Column descriptor for a grid, with every value kept as a string.
    /// </summary>
    public string ColName { get; set; }   //列名
    public string ColType { get; set; }   //列类型
    public string ColNull { get; set; }
    public string ColDefault { get; set; }
    public string DisplayLabel { get; set; }   //显示名
    public string EditFormat { get; set; }//显示格式
    public string Text { get; set; }  //文本框值
    
    public string Value { get; set; }  //列值
    /// <summary>
    /// Holds "1" when the column is shown; the comment marks any other value as hidden.
    /// </summary>
    public string ColVisible { get; set; }  //是否显示(1显示，:不显示)
  }
}

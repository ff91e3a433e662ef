/*
 * Pairs a display text with a separate string value for one list entry, using no Windows Forms
 * types; both strings start empty and can be changed freely through their properties.
 */
namespace SelsaRio.KeyWinControl
{
	/// <summary>
	/// 列表的项目类
	/// 避免编译时出现对System.Windows.Forms类组件的依赖
	/// </summary>
	public partial class ListItemClass
	{
		// 字段变量
		private string _Text="";
		private string _Value="";

        public ListItemClass()
        {
            _Text = "";
            _Value = "";
        }

        public ListItemClass(string AText, string AValue)
        {
            _Text = AText;
            _Value = AValue;

        }
        
        // 显示标题变量
        public string Text 
        {
			set{ this._Text = value; }
			get{ return this._Text; }
		}

        // 实际值变量
		public string Value 
        {
			set{ this._Value = value; }
			get{ return this._Value; }
		}

    }
}

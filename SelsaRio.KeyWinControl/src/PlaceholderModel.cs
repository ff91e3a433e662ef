/*
 * Declares an empty class that holds no state and has only a parameterless constructor.
 */
namespace SelsaRio.KeyWinControl
{
	public class PlaceholderModel
	{
		public PlaceholderModel()
		{
		}
	}
}

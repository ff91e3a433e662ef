using SelsaRio.Entity;
using LsDataAccess;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
	public partial class BaseLogic
	{
	}
}

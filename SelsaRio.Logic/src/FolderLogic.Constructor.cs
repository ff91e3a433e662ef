/*
 * Gives the partial FolderLogic class an empty parameterless constructor, so only BaseLogic's
 * parameterless constructor does any setup.
 */
namespace SelsaRio.Logic
{
    public partial class FolderLogic : BaseLogic
    {
        public FolderLogic()
        {
        }
    }
}

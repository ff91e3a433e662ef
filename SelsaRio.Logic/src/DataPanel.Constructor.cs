/*
 * Gives the partial DataPanel class a public parameterless constructor that adds no setup beyond
 * its base constructor.
 */
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using SelsaRio.Entity;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class DataPanel : BaseLogic
    {
        public DataPanel()
        {
        }
    }
}

/*
 * Declares an empty class in the model namespace, with no members.
 */
namespace SelsaRio.UI.Model
{
    public class Placeholder
    {
    }
}

/*
 * Request naming the tutorial type as a single string field.
 */
namespace Slots.Common.API.Model.Tutorial
{
    public class TutorialRequest
    {
        public string type;
    }
}

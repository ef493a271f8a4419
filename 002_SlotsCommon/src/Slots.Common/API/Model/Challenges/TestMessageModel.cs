/*
 * Holds a single public text string field and nothing else.
 */
namespace Slots.Common.API.Model.Challenges
{
    public class TestMessageModel
    {
        public string text;
    }
}

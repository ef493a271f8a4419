/*
 * Empty response type with no fields.
 */
namespace Slots.Common.API.Model.Tutorial
{
    public class TutorialSkipResponse
    {
    }
}

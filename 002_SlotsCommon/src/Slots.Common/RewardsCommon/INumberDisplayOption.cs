/*
 * Lets an implementer receive NumberDisplayOptions for the numbers it shows.
 */
namespace Slots.Common.RewardsCommon
{
    public interface INumberDisplayOption
    {
        void SetNumberDisplayOptions(NumberDisplayOptions options);
    }
}

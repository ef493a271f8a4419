/*
 * Read-only tooltip data for a challenge: a name, two counts, rareness and an int type.
 */
namespace Slots.Common.API.Model.Common
{
    public interface IChallengeTooltipInfo
    {
        string Name { get; }

        int Count { get; }

        int Rareness { get; }

        int TotalCount { get; }

        int Type { get; }
    }
}

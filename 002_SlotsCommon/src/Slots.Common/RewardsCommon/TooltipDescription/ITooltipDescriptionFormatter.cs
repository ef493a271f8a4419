/*
 * Formats tooltip text from counts and rareness; the longer overload adds a potential rareness and
 * a flag that decides whether it is shown.
 */
namespace Slots.Common.RewardsCommon.TooltipDescription
{
    public interface ITooltipDescriptionFormatter
    {
        string GetDescription(int count, int totalCount, int rareness, int potentialRareness, bool displayPotential);

        string GetDescription(int count, int totalCount, int rareness);
    }
}

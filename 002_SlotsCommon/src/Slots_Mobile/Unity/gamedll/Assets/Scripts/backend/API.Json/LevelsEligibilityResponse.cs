/*
 * Response holding an array of items, each pairing a total bet value with an integer level id.
 */
namespace Slots.Common.API.Model.Jackpot
{
    public class LevelsEligibilityResponse
    {
        public EligibilityLevelItem[] levelsEligibility;
    }

    public class EligibilityLevelItem
    {
        public double totalBet;

        public int levelId;
    }
}

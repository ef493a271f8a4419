/*
 * Constants for the prize game: prize count, reward type, balance animation duration in
 * milliseconds, and feature name.
 */
namespace Slots.Common.API.Model.PrizeGame.Constants
{
    public class PrizeGameConstants
    {
        public const int PetCorgiNumberOfPrizes = 8;
        public const string PetCorgyRewardType = "PrizeNook";
        public const int MillisecondsDecreasingBalanceAnimation = 500;
        public const string FeatureName = "Prize game";
    }
}

/*
 * Holds three string tag constants, each equal to its own name; as const fields they are copied
 * into callers when those are compiled.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus
{
    public static class SocialJackpotSharedTags
    {
        public const string CommunalJackpotBonusModel = "CommunalJackpotBonusModel";

        public const string TotalBetValue = "TotalBetValue";

        public const string MinMaxBetValue = "MinMaxBetValue";
    }
}

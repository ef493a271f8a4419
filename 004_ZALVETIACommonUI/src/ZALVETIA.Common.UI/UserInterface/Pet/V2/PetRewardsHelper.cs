namespace ZALVETIA.Common.UI.UserInterface.Pet.V2
{
    /// <summary>
    /// Helper class for determining reward animation and display states
    /// </summary>
    public static class PetRewardsHelper
    {
        /// <summary>
        /// Determines if there is exactly one default reward and no sweet pass rewards
        /// </summary>
        public static bool HasOnlyOneDefaultReward(int defaultRewardsAmount, int sweetPassRewardsAmount)
        {
            return defaultRewardsAmount == 1 && sweetPassRewardsAmount == 0;
        }

        /// <summary>
        /// Determines if there is exactly one sweet pass reward and no default rewards
        /// </summary>
        public static bool HasOnlyOneSweetPassReward(int defaultRewardsAmount, int sweetPassRewardsAmount)
        {
            return defaultRewardsAmount == 0 && sweetPassRewardsAmount == 1;
        }

        /// <summary>
        /// Determines if there are both default and sweet pass rewards
        /// </summary>
        public static bool HasBothDefaultAndSweetPassRewards(int defaultRewardsAmount, int sweetPassRewardsAmount)
        {
            return defaultRewardsAmount != 0 && sweetPassRewardsAmount != 0;
        }

        /// <summary>
        /// Determines if there are only default rewards (one or more)
        /// </summary>
        public static bool HasOnlyDefaultRewards(int defaultRewardsAmount, int sweetPassRewardsAmount)
        {
            return defaultRewardsAmount > 0 && sweetPassRewardsAmount == 0;
        }

        /// <summary>
        /// Determines if there are only sweet pass rewards (one or more)
        /// </summary>
        public static bool HasOnlySweetPassRewards(int defaultRewardsAmount, int sweetPassRewardsAmount)
        {
            return defaultRewardsAmount == 0 && sweetPassRewardsAmount > 0;
        }

        /// <summary>
        /// Determines if there is exactly one reward of each type (one default + one sweet pass)
        /// </summary>
        public static bool HasOneDefaultAndOneSweetPassReward(int defaultRewardsAmount, int sweetPassRewardsAmount)
        {
            return defaultRewardsAmount == 1 && sweetPassRewardsAmount == 1;
        }

        /// <summary>
        /// Determines if there are more than one reward of any type
        /// </summary>
        public static bool HasMoreThanOneDefaultOrSweetPassRewards(int defaultRewardsAmount, int sweetPassRewardsAmount)
        {
            return defaultRewardsAmount > 1 || sweetPassRewardsAmount > 1;
        }
    }
}

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.RecompletionPopup
{
    using Slots.Common.API.Model.Collectibles;

    /// <summary>
    /// 	Represents album recompletion chest reward.
    /// </summary>
    public class AlbumRecompletionReward
    {
        #region Properties

        /// <summary>
        /// 	Gets opened chest info.
        /// </summary>
        public ChestInfo ChestInfo { get; }

        /// <summary>
        /// 	Gets reward coins amount.
        /// </summary>
        public long CoinsReward { get; }

        /// <summary>
        /// 	Gets stars balance.
        /// </summary>
        public int StarBalance { get; }

        /// <summary>
        /// 	Gets power items amount.
        /// </summary>
        public int PowerItemsAmount { get; }

        #endregion

        #region Construction

        /// <summary>
        /// 	Initializes album recompletion chest reward.
        /// </summary>
        /// <param name="chestInfo">Chest info.</param>
        /// <param name="coinsReward">Reward coins amount.</param>
        /// <param name="starBalance">Stars amount.</param>
        /// <param name="powerItemsAmount">Power items amount.</param>
        public AlbumRecompletionReward(ChestInfo chestInfo, long coinsReward, int starBalance, int powerItemsAmount)
        {
            ChestInfo = chestInfo;
            CoinsReward = coinsReward;
            StarBalance = starBalance;
            PowerItemsAmount = powerItemsAmount;
        }

        #endregion
    }
}

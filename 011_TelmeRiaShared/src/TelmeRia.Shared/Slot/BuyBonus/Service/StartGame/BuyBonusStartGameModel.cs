namespace TelmeRia.Shared.Slot.BuyBonus.Service.StartGame
{
    /// <summary>The buy bonus data of the start game: the multiplier of the bonus buy price.</summary>
    public class BuyBonusStartGameModel
    {
        /// <summary>The model when the start game brings no buy bonus feature.</summary>
        public static BuyBonusStartGameModel Default { get; } = new BuyBonusStartGameModel();

        public int PriceMultiplier { get; set; }
    }
}

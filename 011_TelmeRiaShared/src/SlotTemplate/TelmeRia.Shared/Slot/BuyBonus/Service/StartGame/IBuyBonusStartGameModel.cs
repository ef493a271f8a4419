namespace TelmeRia.Shared.Slot.BuyBonus.Service.StartGame
{
    public interface IBuyBonusStartGameModel
    {
        /// <summary>
        /// Gets model containing data for buy bonus feature.
        /// </summary>
        BuyBonusStartGameModel BuyBonusModel { get; }
    }
}

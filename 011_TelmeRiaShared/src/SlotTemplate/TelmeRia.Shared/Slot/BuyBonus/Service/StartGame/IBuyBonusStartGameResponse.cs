namespace TelmeRia.Shared.Slot.BuyBonus.Service.StartGame
{
    public interface IBuyBonusStartGameResponse
    {
        /// <summary>
        /// Gets or sets an object which contains data for bonus buy.
        /// </summary>
        BuyBonusStartGameDto BuyBonusFeature { get; set; }
    }
}

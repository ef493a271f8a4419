namespace TelmeRia.Shared.Slot.BuyBonus.Service.StartGame
{
    public interface IBuyBonusPriceMultiplierProvider
    {
        /// <summary>
        /// Gets the multiplier for the calculation of the bonus buy price.
        /// </summary>
        int GetMultiplier();
    }
}

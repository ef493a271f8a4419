namespace TelmeRia.Shared.Slot.BuyBonus.Service
{
    public interface IBuyBonusTriggeredModel
    {
        /// <summary>
        /// Gets a business object flag that indicates whether the BuyBonus has been triggered.
        /// </summary>
        bool IsBuyBonusTriggered { get; }
    }
}

/*
 * Holds two settable integer delay values as an IBuyBonusConfig.
 */
namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup
{
    public class DefaultBuyBonusConfig : IBuyBonusConfig
    {
        public int LightShowDelay { get; set; }
        public int WinDelay { get; set; }
    }
}

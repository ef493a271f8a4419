/*
 * Returns the data object that fills the super bonus popup.
 */
namespace TelmeRia.Slot.Slot.Slot277.SuperBonus
{
    public interface ISlot277SuperBonusDataProvider
    {
        Slot277SuperBonusPopupDto GetData();
    }
}

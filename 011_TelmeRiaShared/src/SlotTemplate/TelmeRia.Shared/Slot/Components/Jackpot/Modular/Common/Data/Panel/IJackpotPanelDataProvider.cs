/*
 * Returns JackpotItemData for a given NamedJackpot.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel
{
    using TelmeRia.Shared.Slot.Components.Jackpot;

    public interface IJackpotPanelDataProvider
    {
        JackpotItemData GetDataForType(NamedJackpot jackpot);
    }
}

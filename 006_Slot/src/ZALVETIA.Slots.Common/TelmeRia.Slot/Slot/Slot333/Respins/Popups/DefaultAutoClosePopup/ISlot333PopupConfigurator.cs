/*
 * T is contravariant, so a configurator for a base popup class can serve a derived popup type.
 */
namespace TelmeRia.Slot.Slot.Slot333.Respins.Popups.DefaultAutoClosePopup
{
    /// <summary>
    /// Popup configurator.
    /// </summary>
    public interface ISlot333PopupConfigurator<in T>
        where T : class
    {
        void Configure(T popup);
    }
}

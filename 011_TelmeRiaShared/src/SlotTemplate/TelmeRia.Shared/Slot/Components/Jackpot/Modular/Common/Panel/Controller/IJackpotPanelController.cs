/*
 * Declares a full panel update and an update limited to one NamedJackpot.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller
{
    using TelmeRia.Shared.Slot.Components.Jackpot;

    public interface IJackpotPanelController
    {
        void Update();

        void UpdateForJackpot(NamedJackpot jackpot);
    }
}

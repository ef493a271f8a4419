/*
 * Switches fake counting on and off through two parameterless calls.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Counting
{
    public interface IFakeCountingController
    {
        void Enable();

        void Disable();
    }
}

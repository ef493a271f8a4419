/*
 * Exposes one ISpinFacade through a get-only property.
 */
namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    using TelmeRia.Slot.SlotCommon;

    public interface ISpinFacadeProvider
    {
        ISpinFacade SpinFacade { get; }
    }
}

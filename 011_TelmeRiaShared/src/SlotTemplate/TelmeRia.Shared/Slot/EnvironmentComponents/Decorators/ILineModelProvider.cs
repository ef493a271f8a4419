/*
 * Exposes one ILineModel through a get-only property.
 */
namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    using TelmeRia.Core.Lines;

    public interface ILineModelProvider
    {
        ILineModel LineModel { get; }
    }
}

/*
 * Extends the SpinResponse provider with a get-only StartGameResponse property.
 */
namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    using TelmeRia.Core.ReelNetAPI;

    public interface IStartGameResponseProvider : IResponseProvider<SpinResponse>
    {
        StartGameResponse Response { get; }
    }
}

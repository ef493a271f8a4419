/*
 * Supplies the names of the main, icons and sounds scenes.
 */
namespace TelmeRia.Shared.Slot.MinimalSlotGame.Contracts
{
    public interface ISceneLoaderNameConvention
    {
        string MainSceneName { get; }
        string IconsSceneName { get; }
        string SoundsSceneName { get; }
    }
}

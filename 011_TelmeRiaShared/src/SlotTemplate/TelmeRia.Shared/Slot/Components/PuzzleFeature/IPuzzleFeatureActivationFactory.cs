/*
 * Builds a PuzzleFeatureActivationManager from a GameFeatureManager and the SpinResponse that
 * starts the game.
 */
namespace TelmeRia.Shared.Slot.Components.PuzzleFeature
{
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Managers;

    public interface IPuzzleFeatureActivationFactory
    {
        PuzzleFeatureActivationManager Create(GameFeatureManager gameFeatureManager, SpinResponse startGameSpinResult);
    }
}

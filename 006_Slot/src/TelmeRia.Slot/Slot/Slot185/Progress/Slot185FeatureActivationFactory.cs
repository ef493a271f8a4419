using TelmeRia.Shared.Slot.Components.PuzzleFeature;

namespace TelmeRia.Slot.Slot.Slot185.Progress
{
    /// <summary>The puzzle feature's activation of slot 185: the common bets of activation.</summary>
    internal class Slot185FeatureActivationFactory : PuzzleFeatureActivationFactory
    {
    }
}

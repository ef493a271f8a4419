/*
 * Empty marker messages for the puzzle feature; TimerFinished is sent by
 * PuzzleProgressFeatureTimer.End.
 */
namespace TelmeRia.Shared.Slot.Components.PuzzleFeature
{
    internal class PuzzleProgressFeatureEvents
    {
        internal class Activated
        {
        }

        internal class TimerFinished
        {
        }
    }
}

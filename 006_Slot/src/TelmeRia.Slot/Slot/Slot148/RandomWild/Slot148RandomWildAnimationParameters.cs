using TelmeRia.Slot.Slot.Slot148.RandomWild;

namespace TelmeRia.Slot.Slot.Slot148
{
    /// <summary>Slot 148's random wild animations: one animated copy of each feature icon per reel.</summary>
    internal class Slot148RandomWildAnimationParameters : IRandomWildAnimationParameters
    {
        public int AnimationCount => Slot148Constants.Columns;
    }
}

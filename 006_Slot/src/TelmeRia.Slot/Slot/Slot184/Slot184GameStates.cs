namespace TelmeRia.Slot.Slot.Slot184
{
    /// <summary>
    /// Slot 184's game stages (the spin result's gameStage): three regular stages that the progress panel's keys open one
    /// after the other, then the super respin stage (its panel has one item). The numbers are guesses.
    /// </summary>
    internal static class Slot184GameStates
    {
        public const int SuperRespinState = 3;
    }

    /// <summary>The icons (by id: the scene's "icon_{id}" nodes) that the progress panel's sides play per stage (guesses).</summary>
    internal static class ProgressSidesAnimationIndex
    {
        public const int Boy = 2;
        public const int Tiger = 3;
        public const int Ring = 4;
    }
}

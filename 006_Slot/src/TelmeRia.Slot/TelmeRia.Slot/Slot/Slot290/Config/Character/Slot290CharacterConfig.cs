using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot290.Config.Character
{
    /// <summary>
    /// The character of slot 290: the states (with the delay before the nudge) it may play when a reel nudges up or down.
    /// </summary>
    public class Slot290CharacterConfig
    {
        public IList<Slot290CharacterNudgingVariation> NudgingUpStateDelay { get; set; } = new List<Slot290CharacterNudgingVariation>();

        public IList<Slot290CharacterNudgingVariation> NudgingDownStateDelay { get; set; } = new List<Slot290CharacterNudgingVariation>();
    }

    public class Slot290CharacterNudgingVariation
    {
        public string State { get; set; }
        public int Delay { get; set; }
    }
}

/*
 * Sets the Slot363 jackpot progression icon scale to 0.66.
 */
using TelmeRia.Slot.Slot.Slot286.JackpotProgression;

namespace TelmeRia.Slot.Slot.Slot363
{
    public class Slot363JackpotProgressionConfig : Slot286JackpotProgressionConfig
    {
        public override float ScaleIcon { get; set; } = 0.66f;
    }
}

/*
 * Sound effects exposed as interval actions for the multiplier, reset, respins, fly, base-game fly
 * and coins-fly events. The pot landing sound is played through a direct call instead.
 */
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot262.Sounds
{
    internal interface ISlot262SoundProvider
    {
        AbstractIntervalAction MultiplierSound { get; }
        AbstractIntervalAction MultiplierResetSound { get; }
        AbstractIntervalAction MultiplierRespinsSound { get; }
        AbstractIntervalAction MultiplierFlySound { get; }
        AbstractIntervalAction MultiplierFlyBaseGameSound { get; }
        AbstractIntervalAction CoinsFlySound { get; }
        void PlayPotLandingSound();
    }
}

using System;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot237.ProgressiveChests
{
    /// <summary>
    /// A progressive chest of slot 237: its wild, its step read from the response's progressive, the coins flying into
    /// it, and its step, update and win animations.
    /// </summary>
    internal interface ISlotChest
    {
        int WildId { get; }

        void Initialize();

        int GetSubstituteDelay();

        void ParseProgressiveStates(SpinResponse response);

        AbstractIntervalAction SetChestStep(bool action = false);

        AbstractIntervalAction GetWinAnimation();

        AbstractIntervalAction GetUpdateAnimation();

        void ResetChest();

        void StartFlying(int reelIndex, int lineIndex, Action onFlyEnded = null);
    }
}

/*
 * Makes the inherited calculator treat a checkpoint as progressive only when its winType is one of
 * the three listed strings, returning false for every other winType.
 */
using Slots.Common.API.Model.Machine;
using TelmeRia.Slot.Slot.Slot152;

namespace TelmeRia.Slot.Slot.Slot166.Progress
{
    public class Slot166ProgressCalculator : Slot152ProgressCalculator
    {
        public Slot166ProgressCalculator(ProgressiveState progressiveState) : base(progressiveState)
        {
        }

        protected override bool IsProgressiveCheckpoint(ProgressiveCheckpoint checkpoint)
        {
            return
                checkpoint.winType == "COLLECT_AVG_BET_MULTIPLIER_PRIZE" ||
                checkpoint.winType == "START_MINI_GAME" ||
                checkpoint.winType == "START_BONUS_GAME";
        }
    }
}

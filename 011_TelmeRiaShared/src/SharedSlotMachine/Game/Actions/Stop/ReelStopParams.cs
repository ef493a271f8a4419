/*
 * Immutable bundle of per-reel stop settings: the start delay, whether to add acceleration from
 * the next reel, whether to show the anticipator, and the action that disables it afterwards.
 */
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Stop
{
    internal class ReelStopParams
    {
        public int Delay { get; }
        public bool AddAccelerationFromNextReel { get; }
        public bool ShowAnticipator { get; }
        public AbstractIntervalAction DisableAnticipatorAction { get; }

        public ReelStopParams(int delay, bool accelerate, bool showAnticipator, AbstractIntervalAction disableAction)
        {
            Delay = delay;
            AddAccelerationFromNextReel = accelerate;
            ShowAnticipator = showAnticipator;
            DisableAnticipatorAction = disableAction;
        }
    }
}

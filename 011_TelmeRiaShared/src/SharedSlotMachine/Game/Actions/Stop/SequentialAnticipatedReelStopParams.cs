/*
 * Mutable per-reel stop settings for anticipated stops. The slot stop action fills these in
 * several passes, setting the anticipation flags, the link to the previous reel and the final
 * delay after construction.
 */
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Stop
{
    public class SequentialAnticipatedReelStopParams
    {
        public int Delay;
        public bool AddAccelerationFromNextReel;
        public bool ShowAnticipator;
        public bool CurrentReelHasAnticipatedIcon;
        public bool NextReelHasAnticipatedIcon;
        /// <summary>
        /// Both default to false and are set later. NeedAccelerateNextReel comes from the reel's
        /// own anticipation check; PrevReelWasAnticipated is copied from the previous reel's
        /// NeedAccelerateNextReel.
        /// </summary>
        public bool NeedAccelerateNextReel = false;
        public bool PrevReelWasAnticipated = false;
        public AbstractIntervalAction DisableAnticipatorAction;
        public SequentialAnticipatedReelStopParams(int delay, bool accelerate, bool showAnticipator,
            AbstractIntervalAction disableAction)
        {
            Delay = delay;
            AddAccelerationFromNextReel = accelerate;
            ShowAnticipator = showAnticipator;
            DisableAnticipatorAction = disableAction;
        }
    }
}

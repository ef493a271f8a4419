/*
 * Stops one reel after a fixed wait, with no anticipation effects. NonAnticipatorSlotStopAction
 * creates one of these per reel, passing that reel's view icons and a delay that already includes
 * the landing delay.
 */
using Monosyne.Actions.Interval;
using System.Collections.Generic;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Stop;

namespace TelmeRia.Slot.Slot.Slot129.NonAnticipator
{
    class NonAnticipatorSingleReelStopAction : BaseAction
    {
        private readonly Core.ReelEngine _engine;
        private readonly int _reelId;

        private readonly IList<int> _iconsOnReel;
        private readonly int _stopDelay;
        private readonly IAnticipationConfig _config;

        internal NonAnticipatorSingleReelStopAction(Core.ReelEngine engine, int reelId, IList<int> iconsOnReel, int stopDelay)
        {
            _engine = engine;
            _reelId = reelId;

            _iconsOnReel = iconsOnReel;
            _stopDelay = stopDelay;
        }

        /// <summary>
        /// The wait comes first, so the reel's stop time is set entirely by the delay passed in.
        /// For example, a spin stop delay of 200 plus a landing delay of 150 gives a wait of 350
        /// before the reel stops on _iconsOnReel.
        /// </summary>
        protected override AbstractIntervalAction Build()
        {
            return new Monosyne.Actions.SeriesAction(new List<AbstractIntervalAction>()
            {
                new DelayAction(_stopDelay),
                new ReelStopAction(_engine, _reelId, _iconsOnReel),
            });
        }
    }
}

/*
 * Wraps the engine's stop call for one reel so it can sit in an action sequence. Running the built
 * action tells the engine to stop that reel on the given icons.
 */
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using System.Collections.Generic;

namespace TelmeRia.Slot.Actions.Stop
{
    internal class ReelStopAction : BaseAction
    {
        private readonly IReelEngine _engine;
        private readonly int _reelId;
        private readonly IEnumerable<int> _iconsOnReel;

        internal ReelStopAction(IReelEngine engine, int reelId, IEnumerable<int> iconsOnReel)
        {
            _engine = engine;
            _reelId = reelId;
            _iconsOnReel = iconsOnReel;
        }

        protected override AbstractIntervalAction Build()
        {
            var action = new FuncIntervalAction(() =>
            {
                 // The icon sequence is handed to the engine as stored, with no copy made here.
                 _engine.Stop(_reelId, _iconsOnReel);
            }, true);
          
            return action;
        }
    }
}

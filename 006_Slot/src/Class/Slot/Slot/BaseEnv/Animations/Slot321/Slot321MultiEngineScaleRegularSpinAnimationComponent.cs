/*
 * Builds the win-line animations for every reel engine as one parallel action, creating one scale
 * action per engine index through MultiEngineUtils. Regular spins use RegularSpinScaleAction with
 * the spin config taken from the slot state. Auto spins use AutoSpinScaleAction with the engine's
 * FreeSpinConfig. Both feed each engine only those of its win lines that cover more than one icon.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot321.Animations
{
    class Slot321MultiEngineScaleRegularSpinAnimationComponent : MultiEngineScaleRegularSpinAnimationComponent
    {
        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response,
            IReelSoundModel soundModelFactory)
        {
            // The factory receives the engine index i and uses it to pick the matching entry from
            // every per-engine collection, so all of them must have an entry for each engine.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i => new RegularSpinScaleAction(
                _reelEngines[i],
                _responseHolder.SubViewReels[i],
                GetWinLinesWithoutSticky(i),
                MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                "repeated",
                _multiWildsIndexes[i],
                _multiBonusIndexes[i],
                _multiScattersIndexes[i],
                soundModelFactory.GetWinSound(),
                _objectsToScale[i]));
        }

        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response,
            IReelSoundModel soundModelFactory)
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines,
                i => new AutoSpinScaleAction(
                    _reelEngines[i],
                    GetWinLinesWithoutSticky(i),
                    _responseHolder.SubViewReels[i],
                    _gameConfigs[i].FreeSpinConfig,
                    soundModelFactory.GetWinSound(),
                    _objectsToScale[i]));
        }

        /// <summary>
        /// Keeps lines whose IconsIndexes has two or more entries. A line with IconsIndexes [2] is
        /// dropped, while [0, 1, 2] is kept.
        /// </summary>
        private List<Line> GetWinLinesWithoutSticky(int engineIndex)
        {
            return _responseHolder.SubWinLines[engineIndex].Where(x => x.IconsIndexes.Count > 1).ToList();
        }
    }
}

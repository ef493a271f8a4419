/*
 * Replaces the base component's line animation with a Slot141RegularSpinLineAction built across
 * all reel engines. It passes the response holder's per-engine view reels and win lines, the
 * multi-line models, the line render objects and the wild, bonus and scatter index sets. The win
 * sound comes from the supplied reel sound model.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot141.Animation;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot214.Animations
{
    internal sealed class Slot214RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        protected override AbstractIntervalAction CreateLineAnimation(
            SpinResponse response,
            IReelSoundModel soundModelFactory)
        {
            // One spin config per reel engine, in matching order. _gameConfigs must have at least
            // as many entries as _reelEngines, or the indexer throws.
            var spinConfigsList = new List<ISpinConfig>();
            for (var i = 0; i < _reelEngines.Count; i++)
            {
                spinConfigsList.Add(MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]));
            }

            // The "repeated" mode string is passed as-is. The response parameter is not used here;
            // the action reads its data from the response holder.
            return new Slot141RegularSpinLineAction(
                _reelEngines,
                _responseHolder.SubViewReels,
                _responseHolder.SubWinLines,
                _slotParams.MultiLineModels,
                _linesRenderObjects,
                spinConfigsList,
                "repeated",
                _multiWildsIndexes,
                _multiBonusIndexes,
                _multiScattersIndexes,
                soundModelFactory.GetWinSound());
        }
    }
}

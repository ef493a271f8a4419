/*
 * Scatter line animation that runs one mixed scatter icon line action per reel engine, all in
 * parallel. Each action gets its engine's view reels, win lines, line model, render objects and
 * spin config, plus the "repeated" argument, the regular win and start-spin sounds, and the icon
 * indices of that engine's scatter icons.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot118;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot150
{
    internal class Slot150ScatterAnimationComponent : Slot118ScatterAnimationComponent
    {
        public Slot150ScatterAnimationComponent(Slot118Config customGameConfig,
                                                IList<ILandingAnimator> landingAnimators) : base(customGameConfig, landingAnimators)
        {
        }

        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            // Index i selects the same engine in every per-engine collection, so these collections
            // must share one order.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new Slot150MixedScatterIconsLineAction(_reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    _responseHolder.SubWinLines[i],
                    _slotParams.MultiLineModels[i],
                    _linesRenderObjects[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), 
                    "repeated",
                    GetRegularSoundModel().GetWinSound(),
                    GetRegularSoundModel().GetStartSpinSound(),
                    _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex)));
        }
    }
}

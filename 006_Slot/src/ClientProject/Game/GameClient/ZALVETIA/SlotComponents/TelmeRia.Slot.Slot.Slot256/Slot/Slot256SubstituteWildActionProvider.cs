/*
 * Builds the animation that reveals substituted wilds. It takes the dynamic icon positions from
 * the current response, sets each of those cells' icons on the reel engine, and then plays the
 * "transition" animation on the same cells.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot256
{
    public class Slot256SubstituteWildActionProvider : ISlotActionProvider
    {
        private readonly IResponseProvider<SpinResponse>    _responseProvider;
        private readonly IReelEngine                        _reelEngine;

        public Slot256SubstituteWildActionProvider(IResponseProvider<SpinResponse> responseProvider, IReelEngine reelEngine)
        {
            _responseProvider     = responseProvider;
            _reelEngine           = reelEngine;
        }

        public AbstractIntervalAction GetAction()
        {
            IList<IconIndex>     icons           = _responseProvider.Current.GetDynamicIconIndexes();
            AbstractIntervalAction playAnimationAction                  = _reelEngine.GetIconsAnimation(icons, "transition");

            // The positions are read once, when GetAction is called. The icon-setting step runs
            // when the sequence starts, and the animation plays only after it finishes.
            return new SequenceInterval(
                new FuncIntervalAction(() => icons.ForEach(i => _reelEngine.SetIconId(i)), true),
                playAnimationAction);
        }
    }
}

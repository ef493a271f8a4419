/*
 * Plays cash icon wins reel by reel. For each reel in the engine's configured count, it gathers
 * one "anim" animation per model that has positions on that reel. It runs those animations in
 * parallel and chains the reels into a sequence. A reel with no positions adds no step, so models
 * on reels 1 and 3 only give a sequence of two parallel steps.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot221.ScatterPay
{
    public class Slot221RegularCashIconAnimationController : ISlot221CashIconAnimationController
    {
        private readonly TelmeRia.Core.IReelEngine _reelEngine;

        public Slot221RegularCashIconAnimationController(TelmeRia.Core.IReelEngine reelEngine)
        {
            _reelEngine = reelEngine;
        }

        public AbstractIntervalAction CreateAnimation(IList<Slot221CashIconAnimationModel> iconsData)
        {
            var animations = new List<AbstractIntervalAction>();
            for (int reelIndex = 0; reelIndex < _reelEngine.ReelConfig.ReelCount; reelIndex++)
            {
                var simpleAnimations = new List<AbstractIntervalAction>();
                foreach (var iconData in iconsData)
                {
                    var iconsOnReel = iconData.GetIconsOnReel(reelIndex);
                    if (iconsOnReel.Count <= 0) continue;
                    var winIconAnimationAction = _reelEngine.GetIconsAnimation(iconsOnReel, "anim");
                    simpleAnimations.Add(winIconAnimationAction);
                }

                if (simpleAnimations.Count <= 0) continue;
                animations.Add(new ParallelInterval(simpleAnimations));
            }

            // When no model has any positions, the sequence is built from an empty list.
            return new SequenceInterval(animations);
        }
    }
}

/*
 * Builds the win-presentation steps for game 101 by overriding the base builder's sequence hook.
 * The constructor only forwards its dependencies to the base. The override returns three list
 * entries in order: wild start animations, the win sound and the line animation grouped together,
 * then the wild stop actions, then stopping the win sound.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Icons;
using Monosyne.Actions.Interval;
using TelmeRia.Core.Sounds;
using ReelsEngine;
using static TelmeRia.Core.BaseGame.ActionPlans;
using static TelmeRia.Core.BaseGame.ActionPlans.Sounds;
using static TelmeRia.Core.BaseGame.ActionPlans.Line;

namespace TelmeRia.Slot.Slot.Slot101
{
    class Slot101ActionPlanBuilder : BaseActionPlanBuilder
    {
        public Slot101ActionPlanBuilder(ReelEngine engine, ILineModel lineModel, IReelsLinesObject lineRenderer, 
            string animationName, IList<IReelAnimationActivator> anticipatorActivator, 
            IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator, List<IconDescr> wildIcons, IWildEnumerator wildEnumerator)
            : base(engine, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, wildEnumerator)
        {
        }

        protected override List<AbstractIntervalAction> MakeSequenceActions(List<List<int>> viewReels, List<AbstractIntervalAction> startWilds,
            List<AbstractIntervalAction> stopWilds, AnimationLinesData data, ISpinConfig config, IReelSoundModel sounds, int blinkIterations)
        {
            var result = new List<AbstractIntervalAction>();
            

            // The outer ParallelInterval groups the wild start actions, the win sound and the line
            // animation into one entry, so they begin together. The stop entries are separate list
            // items after it.
            result.Add(new ParallelInterval(
                new ParallelInterval(startWilds), 
                Play(sounds.GetWinSound()),
                StartLineAnimations(Engine, lineRenderer, data, animationName, config.BlinkDuration, 1, WildIcons, WildEnumerator, viewReels, wildActivator)));

            result.Add(new ParallelInterval(stopWilds));
            // The win sound is stopped in the last entry, after the wild stop entry in list order.
            result.Add(Stop(sounds.GetWinSound()));

            return result;
        }
    }
}

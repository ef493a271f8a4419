/*
 * Gives every reel the same stop parameters and ignores the reel index, so each reel stops after
 * the configured spin stop delay.
 */
using System.Collections.Generic;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Stop;
using Monosyne.Actions.Interval;
using ReelEngine = TelmeRia.Core.ReelEngine;

namespace TelmeRia.Slot.Slot.Slot112;

    internal class Slot112SlotStopAction : SlotStopAction
    {
        internal Slot112SlotStopAction(ReelEngine engine, List<List<int>> viewReels,
            ISpinConfig spinConfig, IAnticipationConfig anticipationConfig,
            IReelSoundModel sounds, IReelAnimationActivator anticipatorActivator)
            : base(engine, viewReels, spinConfig, anticipationConfig, sounds, anticipatorActivator)
        {
        }
        
        protected override ReelStopParams CollectParams(int reel)
        {
            // Both flags are false, and the attached action is an EmptyIntervalAction built with
            // 0.
            var stopParams = new ReelStopParams(SpinConfig.SpinStopDelay, false, false, new EmptyIntervalAction(0));
            return stopParams;
        }
    }

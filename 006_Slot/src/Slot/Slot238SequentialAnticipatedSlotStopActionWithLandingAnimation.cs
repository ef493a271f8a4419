/*
 * Overrides how the reels of one engine stop in this slot's anticipated, landing-animated stop.
 * Reels stop strictly one after another. After each reel the anticipation sound may play, and that
 * reel's anticipator is switched off before the next reel begins stopping. All other behaviour
 * comes from the base class.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Animator;

namespace TelmeRia.Slot.Slot.Slot238
{
    internal class Slot238SequentialAnticipatedSlotStopActionWithLandingAnimation : SequentialAnticipatedSlotStopActionWithLandingAnimation
    {
        public Slot238SequentialAnticipatedSlotStopActionWithLandingAnimation(int engineIndex, ReelEngine engine,
            List<List<int>> viewReels, ISpinConfig spinConfig, IAnticipationConfig anticipationConfig,
            IReelSoundModel sounds,
            IReelAnimationActivator anticipatorActivator, IList<ILandingAnimator> landingAnimators,
            bool isUseAnticipation, SoundPlayerNode startAnticipationSound = null)
            : base(engineIndex, engine, viewReels, spinConfig, anticipationConfig, sounds, anticipatorActivator,
                landingAnimators, isUseAnticipation, startAnticipationSound)
        {
        }

        protected override AbstractIntervalAction GetReelsStopAction()
        {
            var stopActions = new List<AbstractIntervalAction>();
            // Each reel adds a stop action, an optional anticipator sound and an
            // anticipator-disable action. For example, with 5 reels where only reel 3 shows
            // anticipation, the series holds 5 + 1 + 5 = 11 actions.
            for (int reelIndex = 0; reelIndex < Engine.ReelConfig.ReelCount; reelIndex++)
            {
                var stopParams = ReelStopParamsList[reelIndex];
                stopActions.Add(CreateReelStopAction(reelIndex, stopParams));
                if (stopParams.ShowAnticipator)
                {
                    stopActions.Add(new PlaySoundAction(Sounds.GetAnticipatorSound(reelIndex, reelIndex)));
                }
                // Added for every reel, including reels that showed no anticipation.
                stopActions.Add(stopParams.DisableAnticipatorAction);
            }
            return new SeriesAction(stopActions);
        }
    }
}

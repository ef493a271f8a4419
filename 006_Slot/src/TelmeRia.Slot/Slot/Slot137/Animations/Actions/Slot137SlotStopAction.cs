/*
 * Stops all reels for game 137 one after another, with anticipation and landing animation support
 * from the base class. CreateReelStopAction builds a game-specific single stop from each reel's
 * parameters. GetReelsStopAction chains those stops in series with the anticipation sound and each
 * reel's anticipator-disabling action. DoesReelNeedToBeAnticipated decides anticipation from how
 * many reels so far hold the anticipated icon.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot137.Animations.Actions
{
    /// <summary>
    /// Анимация остановки барабанов в игре 137
    /// </summary>
    internal class Slot137SlotStopAction : SequentialAnticipatedSlotStopActionWithLandingAnimation
    {
        public Slot137SlotStopAction(int engineIndex, ReelEngine engine, List<List<int>> viewReels,
            ISpinConfig spinConfig, IAnticipationConfig anticipationConfig,
            IReelSoundModel sounds, IReelAnimationActivator anticipatorActivator,
            IList<ILandingAnimator> landingAnimators, bool isUseAnticipation,
            SoundPlayerNode startAnticipationSound = null)
            : base(engineIndex, engine, viewReels, spinConfig, anticipationConfig, sounds, anticipatorActivator,
                landingAnimators, isUseAnticipation, startAnticipationSound)
        {
        }

        protected override AbstractIntervalAction CreateReelStopAction(int reel,
            SequentialAnticipatedReelStopParams parameters)
        {
            // Takes the reel's own view icons together with the delay, anticipation and
            // acceleration flags from its precomputed stop parameters.
            return new Slot137SingleReelStopAction(Engine, reel, ViewReels[reel], parameters.Delay,
                parameters.ShowAnticipator, SpinConfig,
                AnticipationConfig, parameters.AddAccelerationFromNextReel, Sounds, AnticipatorActivators,
                parameters.NeedAccelerateNextReel, parameters.CurrentReelHasAnticipatedIcon,
                parameters.NextReelHasAnticipatedIcon, parameters.PrevReelWasAnticipated);
        }

        protected override AbstractIntervalAction GetReelsStopAction()
        {
            bool anticipatorIsShown = false;
            var actions = new List<AbstractIntervalAction>();

            // Example with 5 reels where reel 2 first shows the anticipator: stop0, disable0,
            // stop1, disable1, stop2, play, disable2, stop3, stopSound, disable3, stop4,
            // stopSound, disable4, stopSound.
            for (int i = 0; i < Engine.ReelConfig.ReelCount; ++i)
            {
                var maxIconAction = ReelStopParamsList[i];
                actions.Add(CreateReelStopAction(i, maxIconAction));

                // Once the sound has started, a stop-sound action follows each later reel stop.
                if (anticipatorIsShown)
                {
                    actions.Add(new StopSoundAction(_startAnticipationSound));
                }

                // Only the first reel whose parameters show the anticipator starts the sound.
                if (maxIconAction.ShowAnticipator && !anticipatorIsShown)
                {
                    actions.Add(new PlaySoundAction(_startAnticipationSound));
                    anticipatorIsShown = true;
                }

                actions.Add(maxIconAction.DisableAnticipatorAction);
            }

            // Adds one more stop after the last reel whenever the sound was started.
            if (anticipatorIsShown)
            {
                actions.Add(new StopSoundAction(_startAnticipationSound));
            }

            return new SeriesAction(actions);
        }

        protected override bool DoesReelNeedToBeAnticipated(int reel)
        {
            int hasAnticipatedIconCount = 0;
            // Reads only the first reel of the first anticipation group; First throws if either
            // collection is empty.
            var firstAnticipatedReelIndex =
                AnticipationConfig.AnticipationReels.First().First();

            // Counts the reels holding the anticipated icon from reel 0 up to and including this
            // reel.
            for (int i = 0; i <= reel && i < ReelsHasAnticipatedIcon.Length; ++i)
            {
                if (ReelsHasAnticipatedIcon[i])
                {
                    ++hasAnticipatedIconCount;
                }

                // Example: with a minimum count of 2, a first anticipation reel of 3 and the icon
                // on reels 0 and 1, reel 1 returns true (1 < 3) and reel 4 returns false (4 < 3
                // fails).
                if (hasAnticipatedIconCount == DefaultMinIconsCountForStartAnticipator)
                {
                    return reel < firstAnticipatedReelIndex;
                }
            }

            // Reached when fewer than the minimum number of reels up to this one hold the icon.
            return false;
        }
    }
}

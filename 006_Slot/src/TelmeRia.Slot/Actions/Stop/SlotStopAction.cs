using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Stop
{
    /// <summary>
    /// Stops the reels one after the other on the view reels (SpinStopDelay apart), with the reels' stop sound. When the
    /// spin uses anticipation, a reel among an anticipation icon's reels is anticipated once the reels of that icon
    /// stopped before it hold MinIconsForWin - 1 of it: its anticipator shows, the reels speed up, it stops after
    /// ContinueDurationAnticipating, and its anticipator goes once it has stopped. An icon whose remaining reels can no
    /// longer bring MinIconsForWin is locked (anticipated no more).
    /// </summary>
    internal class SlotStopAction : BaseAction
    {
        protected readonly IReelEngine Engine;
        protected readonly List<List<int>> ViewReels;
        protected readonly ISpinConfig SpinConfig;
        protected readonly IAnticipationConfig AnticipationConfig;
        protected readonly IReelSoundModel Sounds;
        protected readonly IReelAnimationActivator AnticipatorActivator;

        /// <summary>Per anticipation icon: its anticipation can no longer win.</summary>
        protected bool[] IsLocked;

        /// <summary>Per anticipation icon: the reels of its anticipation reels collected so far.</summary>
        protected int[] AllAttempts;

        /// <summary>Per anticipation icon: of those reels, the ones that hold the icon.</summary>
        protected int[] SuccessAttempts;

        public SlotStopAction(IReelEngine engine, List<List<int>> viewReels, ISpinConfig spinConfig,
            IAnticipationConfig anticipationConfig, IReelSoundModel sounds, IReelAnimationActivator anticipatorActivator)
        {
            Engine = engine;
            ViewReels = viewReels;
            SpinConfig = spinConfig;
            AnticipationConfig = anticipationConfig;
            Sounds = sounds;
            AnticipatorActivator = anticipatorActivator;
        }

        protected override AbstractIntervalAction Build()
        {
            IsLocked = new bool[AnticipationConfig?.AnticipationIcons?.Length ?? 0];
            AllAttempts = new int[AnticipationConfig?.AnticipationIcons?.Length ?? 0];

            var actions = new List<AbstractIntervalAction>();
            actions.Add(new ReelStopSoundAction(Engine, Sounds.GetStopReelSound()));
            for (var i = 0; i < Engine.ReelConfig.ReelCount; i++)
            {
                var parameters = CollectParams(i);
                actions.Add(CreateReelStopAction(i, parameters));
                actions.Add(parameters.DisableAnticipatorAction);
            }

            actions.Add(new WaitForSlotStop(Engine));
            actions.Add(new StopSoundAction(Sounds.GetReelAccelerationSound()));
            actions.Add(new FadeStopSoundAction(Sounds.GetStartSpinSound()));
            return new SeriesAction(actions);
        }

        protected virtual ReelStopParams CollectParams(int reel)
        {
            if (!SpinConfig.UseAnticipation || AnticipationConfig?.AnticipationIcons == null)
            {
                return new ReelStopParams(SpinConfig.SpinStopDelay, false, false, new EmptyIntervalAction(0));
            }

            if (SuccessAttempts == null || SuccessAttempts.Length != AllAttempts.Length || AllAttempts.All(attempts => attempts == 0))
            {
                SuccessAttempts = new int[AllAttempts.Length];
            }

            var anticipatedIcons = new List<int>();
            for (var index = 0; index < AnticipationConfig.AnticipationIcons.Length; index++)
            {
                var reels = index < AnticipationConfig.AnticipationReels.Length ? AnticipationConfig.AnticipationReels[index] : null;
                if (reels == null || !reels.Contains(reel))
                {
                    continue;
                }

                AllAttempts[index]++;
                if (IsLocked[index])
                {
                    continue;
                }

                var minIconsForWin = index < AnticipationConfig.MinIconsForWin.Length ? AnticipationConfig.MinIconsForWin[index] : 0;
                if (minIconsForWin > 0 && SuccessAttempts[index] >= minIconsForWin - 1)
                {
                    anticipatedIcons.Add(index);
                }

                if (ViewReels[reel].Contains(AnticipationConfig.AnticipationIcons[index]))
                {
                    SuccessAttempts[index]++;
                }

                if (SuccessAttempts[index] + reels.Length - AllAttempts[index] < minIconsForWin)
                {
                    IsLocked[index] = true;
                }
            }

            if (anticipatedIcons.Count == 0)
            {
                return new ReelStopParams(SpinConfig.SpinStopDelay, false, false, new EmptyIntervalAction(0));
            }

            return new ReelStopParams(AnticipationConfig.ContinueDurationAnticipating, true, true,
                CreateDisableAnticipatorAction(reel, anticipatedIcons));
        }

        protected virtual AbstractIntervalAction CreateReelStopAction(int reel, ReelStopParams parameters)
        {
            return new SingleReelStopAction(Engine, reel, ViewReels[reel], parameters.Delay, parameters.ShowAnticipator,
                AnticipationConfig, parameters.AddAccelerationFromNextReel, Sounds, AnticipatorActivator);
        }

        /// <summary>Once the reel has stopped: its anticipators and their sounds go.</summary>
        protected AbstractIntervalAction CreateDisableAnticipatorAction(int reel, List<int> anticipatedIcons)
        {
            var actions = new List<AbstractIntervalAction> { new WaitForReelStop(Engine, reel) };
            foreach (var index in anticipatedIcons)
            {
                var iconId = AnticipationConfig.AnticipationIcons[index];
                actions.Add(new FuncIntervalAction(() => AnticipatorActivator?.Stop(reel, -1, iconId, index), true));
                actions.Add(new StopSoundAction(Sounds.GetAnticipatorSound(reel, index)));
            }

            return new SeriesAction(actions);
        }
    }
}

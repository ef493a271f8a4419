using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot144
{
    /// <summary>
    /// The reels' stop of slot 144 (and the slots made on it): like <see cref="SlotStopAction"/>, but a reel may hold up
    /// to <see cref="MaxWinIconsOnReel"/> anticipation icons, each counting towards MinIconsForWin; an icon is lost when
    /// its remaining reels cannot bring it there; a reel waits at least as long as its landing animations ask.
    /// Subclasses change how icons are counted and lost (IsLose, IncrementSuccessAttempts, ContainsOnReel, GetDelay).
    /// </summary>
    internal class Slot144SlotStopActionWithLanding : SlotStopAction
    {
        protected readonly int MaxWinIconsOnReel;
        protected readonly int EngineIndex;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private int[] _successAttempts;

        /// <summary>The anticipation is under way: set once a reel shows its anticipator, while an icon can still win.</summary>
        protected bool UseAnticipationDelay;

        public Slot144SlotStopActionWithLanding(ReelEngine engine, List<List<int>> viewReels, ISpinConfig spinConfig,
            IAnticipationConfig anticipationConfig, IReelSoundModel sounds, IReelAnimationActivator anticipatorActivator,
            IList<ILandingAnimator> landingAnimators, int maxWinIconsOnReel = 1, int engineIndex = 0)
            : base(engine, viewReels, spinConfig, anticipationConfig, sounds, anticipatorActivator)
        {
            _landingAnimators = landingAnimators;
            MaxWinIconsOnReel = maxWinIconsOnReel;
            EngineIndex = engineIndex;
        }

        protected override ReelStopParams CollectParams(int reel)
        {
            var anticipatedIcons = new List<int>();
            var accelerate = false;
            var showAnticipator = false;

            if (SpinConfig.UseAnticipation && AnticipationConfig?.AnticipationIcons != null)
            {
                if (reel == 0 || _successAttempts == null)
                {
                    _successAttempts = new int[AnticipationConfig.AnticipationIcons.Length];
                }

                for (var index = 0; index < AnticipationConfig.AnticipationIcons.Length; index++)
                {
                    var wasShown = showAnticipator;
                    showAnticipator = false;
                    IsLocked[index] = CollectAnticipationParams(reel, index, _successAttempts, ref accelerate, ref showAnticipator);
                    if (showAnticipator)
                    {
                        anticipatedIcons.Add(index);
                    }

                    showAnticipator = showAnticipator || wasShown;
                    if (HasIcon(reel, index))
                    {
                        IncrementSuccessAttempts(_successAttempts, index, reel);
                    }
                }
            }

            UseAnticipationDelay = showAnticipator || (UseAnticipationDelay && IsLocked.Any(locked => !locked));

            var delay = System.Math.Max(GetDelay(reel), GetLandingDelay(reel));
            var disableAction = anticipatedIcons.Count > 0
                ? CreateDisableAnticipatorAction(reel, anticipatedIcons)
                : new Monosyne.Actions.Interval.EmptyIntervalAction(0);

            return new ReelStopParams(delay, accelerate, showAnticipator, disableAction);
        }

        /// <summary>
        /// Counts the reel for the icon of the index; returns whether the icon can win no more. An icon that can still
        /// win and whose earlier reels hold MinIconsForWin - 1 of it anticipates the reel (when the reel is one of its).
        /// </summary>
        protected virtual bool CollectAnticipationParams(int reel, int index, int[] successAttempts, ref bool accelerate,
            ref bool showAnticipator)
        {
            var hasReel = IsAnticipationReel(reel, index);
            if (hasReel)
            {
                AllAttempts[index]++;
            }

            var hasIcon = HasIcon(reel, index);
            var lose = IsLocked[index] || IsLose(hasReel, hasIcon, index, reel, successAttempts);
            var minIconsForWin = GetMinIconsForWin(index);
            if (!lose && hasReel && minIconsForWin > 0 && successAttempts[index] >= minIconsForWin - 1)
            {
                accelerate = true;
                showAnticipator = true;
            }

            return lose;
        }

        protected bool HasIcon(int reel, int index)
        {
            return ContainsOnReel(ViewReels[reel], AnticipationConfig.AnticipationIcons[index]);
        }

        protected virtual bool ContainsOnReel(List<int> reel, int icon)
        {
            return reel.Contains(icon);
        }

        /// <summary>The icon of the index can no longer reach MinIconsForWin on its reels from this one on.</summary>
        protected virtual bool IsLose(bool hasReel, bool hasIcon, int index, int reel, int[] successAttempts)
        {
            var reels = GetAnticipationReels(index);
            var remainingReels = reels?.Count(r => r >= reel) ?? 0;
            return successAttempts[index] + remainingReels * MaxWinIconsOnReel < GetMinIconsForWin(index);
        }

        protected virtual void IncrementSuccessAttempts(int[] successAttempts, int iconIndex, int reelIndex)
        {
            var icon = AnticipationConfig.AnticipationIcons[iconIndex];
            successAttempts[iconIndex] += System.Math.Min(ViewReels[reelIndex].Count(i => i == icon), MaxWinIconsOnReel);
        }

        protected virtual int GetDelay(int reel)
        {
            return UseAnticipationDelay ? AnticipationConfig.ContinueDurationAnticipating : SpinConfig.SpinStopDelay;
        }

        protected int GetMinIconsForWin(int index)
        {
            return index < AnticipationConfig.MinIconsForWin.Length ? AnticipationConfig.MinIconsForWin[index] : 0;
        }

        private int[] GetAnticipationReels(int index)
        {
            return index < AnticipationConfig.AnticipationReels.Length ? AnticipationConfig.AnticipationReels[index] : null;
        }

        private bool IsAnticipationReel(int reel, int index)
        {
            return GetAnticipationReels(index)?.Contains(reel) ?? false;
        }

        private int GetLandingDelay(int reel)
        {
            return _landingAnimators == null || _landingAnimators.Count == 0
                ? 0
                : _landingAnimators.Max(animator => animator.GetDelayForReel(EngineIndex, reel));
        }
    }
}

/*
 * A stop action that decides when anticipation can no longer pay off, counting every anticipation
 * icon type together. IncrementSuccessAttempts adds all anticipation icons on a reel to every
 * counter. IsLose compares those shared totals with the minimum for each index.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot144;

namespace TelmeRia.Slot.Slot.Slot151.Animations
{
    internal class Slot151SlotStopActionWithManyScatters : Slot144SlotStopActionWithLanding
    {
        public Slot151SlotStopActionWithManyScatters(ReelEngine engine, List<List<int>> viewReels,
            ISpinConfig spinConfig, IAnticipationConfig anticipationConfig, IReelSoundModel sounds,
            IReelAnimationActivator anticipatorActivator,IList<ILandingAnimator> landingAnimators, int maxWinIconsOnReel, int engineIndex = 0)
            : base(engine, viewReels, spinConfig, anticipationConfig, sounds, anticipatorActivator, landingAnimators, maxWinIconsOnReel, engineIndex)
        {
        }

        /// <summary>
        /// Before the last reel, this is a loss when even MaxWinIconsOnReel icons on every
        /// remaining reel, this one included, cannot reach the minimum. Example: 5 reels, reel 2,
        /// one icon per reel, 0 so far and minimum 3 gives 3 + 0, which is not below 3, so not
        /// lost. On the last reel the actual icons there are counted, against the configured
        /// minimum.
        /// </summary>
        protected override bool IsLose(bool hasReel, bool hasIcon, int index, int reel, int[] successAttempts)
        {
            if (Engine.ReelConfig.ReelCount - 1 == reel)
            {
                return successAttempts[index] + ViewReels[reel].CountIcons(AnticipationConfig.AnticipationIcons) < AnticipationConfig.MinIconsForWin[index];
            }

            return (Engine.ReelConfig.ReelCount - reel) * MaxWinIconsOnReel + successAttempts[index] < GetMinIconsForWin(index);
        }

        /// <summary>
        /// iconIndex is ignored, and each counter receives the total of all anticipation icons on
        /// the reel.
        /// </summary>
        protected override void IncrementSuccessAttempts(int[] successAttempts, int iconIndex, int reelIndex)
        {
            for (var i = 0; i < AnticipationConfig.AnticipationIcons.Length; i++)
            {
                successAttempts[i] += ViewReels[reelIndex].CountIcons(AnticipationConfig.AnticipationIcons);
            }
        }
    }
}

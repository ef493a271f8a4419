/*
 * Builds the regular-spin animations for a multi-engine slot. Line wins play as one Slot119 line
 * action per engine, run in parallel. The stop runs the engines in series with anticipation and
 * landing animations. Before the stop actions are built, the landing animators process the
 * response for the Stop state. Slot196SlotStopAction decides for each reel whether to anticipate
 * by counting bonus or scatter icons, wild variants included, on the earlier reels of each
 * configured anticipation group.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot119.Animations;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot196.Animations
{
    internal class Slot196RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        protected readonly IList<ILandingAnimator> _landingAnimators;

        public Slot196RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Engine i gets its own view reels, win lines, line model, render objects and special
            // icon indexes, and only the win sound is shared.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new Slot119RegularSpinLineAction(
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    _responseHolder.SubWinLines[i],
                    _slotParams.MultiLineModels[i],
                    _linesRenderObjects[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    "repeated",
                    _multiWildsIndexes[i],
                    _multiBonusIndexes[i],
                    _multiScattersIndexes[i],
                    soundModelFactory.GetWinSound()));
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse r)
        {
            // Runs before any stop action is created, since the same animator list is passed into
            // every per-engine stop action.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
                i => new Slot196SlotStopAction(
                    i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators,
                    true));
        }
    }

    internal class Slot196SlotStopAction : SequentialAnticipatedSlotStopActionWithLandingAnimation
    {
        private const int BonusIconId = 0;
        private const int ScatterIconId = 1;
        private const int BonusWildIconId = 13;
        private const int ScatterWildIconId = 14;

        /// <summary>
        /// Each group matches its plain icon and its wild variant, so a bonus wild counts toward
        /// bonus anticipation.
        /// </summary>
        private readonly int[] _bonusIcons = {BonusIconId, BonusWildIconId};
        private readonly int[] _scatterIcons = {ScatterIconId, ScatterWildIconId};

        public Slot196SlotStopAction(int engineIndex, ReelEngine engine, List<List<int>> viewReels,
            ISpinConfig spinConfig, IAnticipationConfig anticipationConfig, IReelSoundModel sounds,
            IReelAnimationActivator anticipatorActivator, IList<ILandingAnimator> landingAnimators,
            bool isUseAnticipation, SoundPlayerNode startAnticipationSound = null)
            : base(engineIndex, engine, viewReels, spinConfig, anticipationConfig, sounds, anticipatorActivator, landingAnimators,
                isUseAnticipation, startAnticipationSound)
        {
        }

        protected override bool DoesReelNeedToBeAnticipated(int reel)
        {
            // Shifts the incoming index by one before it is compared with the last entry of each
            // anticipation group.
            reel += 1;

            // Only a reel that ends some group can be anticipated.
            if (!AnticipationConfig.AnticipationReels.Any(x => x.Last() == reel))
                return false;

            var totalBonusCount = 0;
            var totalScatterCount = 0;

            var bonusReelAnticipationExists = false;
            var scatterReelAnticipationExists = false;

            for (var i = 0; i < AnticipationConfig.AnticipationReels.Length; i++)
            {
                var icon = AnticipationConfig.AnticipationIcons[i];
                // The |= keeps true once any matching group ends at this reel. Groups whose icon
                // is neither the bonus nor the scatter id add nothing.
                bonusReelAnticipationExists |= icon == BonusIconId && AnticipationConfig.AnticipationReels[i].Last() == reel;
                scatterReelAnticipationExists |= icon == ScatterIconId && AnticipationConfig.AnticipationReels[i].Last() == reel;

                // Every reel of a group except the last is checked, and it counts once per group
                // however many matching icons it shows. Counts add up across all groups of the
                // same icon, including groups that end at other reels.
                for (var j = 0; j < AnticipationConfig.AnticipationReels[i].Length - 1; j++)
                {
                    var anticipationReelIndex = AnticipationConfig.AnticipationReels[i][j];

                    if (icon == BonusIconId)
                    {
                        if (ViewReels[anticipationReelIndex].HasIntersection(_bonusIcons))
                            totalBonusCount++;
                    }
                    else if (icon == ScatterIconId)
                    {
                        if (ViewReels[anticipationReelIndex].HasIntersection(_scatterIcons))
                            totalScatterCount++;
                    }
                }
            }

            // Example: a bonus group 2,3,4 and an incoming reel 3, which becomes 4, with bonus or
            // bonus wild icons in ViewReels[2] and ViewReels[3], gives a count of 2. Anticipation
            // then depends on reaching DefaultMinIconsCountForStartAnticipator.
            return
                bonusReelAnticipationExists && totalBonusCount >= DefaultMinIconsCountForStartAnticipator ||
                scatterReelAnticipationExists && totalScatterCount >= DefaultMinIconsCountForStartAnticipator;
        }
    }
}

/*
 * Builds the two animation sequences this slot's bonus component hands to its scale-animation base
 * class: the bonus reveal and the reel stop. CreateBonusAnimation plays the animation of every
 * regular and jackpot chip icon on the view reels, together with a win sound and a fade of the
 * base game music. CreateSlotStopAction first passes the landing animators to the stop state's
 * ProcessResponse. It then builds a parallel stop sequence through SlotStopActionBuilder, with one
 * step chain per reel for anticipation, delays, the stop itself and the landing animation. Both
 * methods work only on reel engine 0.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot326.Config;
using TelmeRia.Slot.Slot.Slot333.Configs;
using Slots.Common.Utils.Machines;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot333.AnimationComponents
{
    /// <summary>
    /// Bonus with scale animation.
    /// </summary>
    internal class Slot333BonusAnimationComponent : MultiEngineScaleBonusAnimationComponent
    {
        /// <summary>
        /// Set once in the constructor. Several of these are read inside lambdas passed to the stop
        /// builder, so their values are read whenever the builder calls those lambdas, not when the
        /// chain is declared.
        /// </summary>
        private readonly ISlot326ChipsConfig _chipsConfig;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly Slot333GameMusicController _musicController;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IStageHolder _stageHolder;
        private readonly Slot333RegularConfig _regularConfig;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly ISlotStateProvider _slotStateProvider;

        public Slot333BonusAnimationComponent(
            ISlot326ChipsConfig chipsConfig,
            IMultiReelEngine multiReelEngine,
            ISlotSceneProvider sceneProvider,
            Slot333GameMusicController musicController,
            IGameStateMachine<SpinResponse> gameStateMachine,
            IList<ILandingAnimator> landingAnimators,
            IStageHolder stageHolder,
            Slot333RegularConfig regularConfig,
            IAnticipationConfig anticipationConfig,
            IAnticipationProvider anticipationProvider,
            IReelSoundModel soundModel,
            ISlotStateProvider slotStateProvider,
            IMultiEngineResponseHolder responseHolder)
        {
            _chipsConfig = chipsConfig;
            _multiReelEngine = multiReelEngine;
            _sceneProvider = sceneProvider;
            _musicController = musicController;
            _gameStateMachine = gameStateMachine;
            _landingAnimators = landingAnimators;
            _stageHolder = stageHolder;
            _regularConfig = regularConfig;
            _anticipationConfig = anticipationConfig;
            _anticipationProvider = anticipationProvider;
            _soundModel = soundModel;
            _slotStateProvider = slotStateProvider;
            _responseHolder = responseHolder;
        }

        /// <summary>
        /// With no chips on the view reels, the result still holds the moon win sound and the music
        /// fade.
        /// </summary>
        protected override AbstractIntervalAction CreateBonusAnimation(SpinResponse response)
        {
            var engineIndex = 0;
            var actions = new List<AbstractIntervalAction>();
            var fadeOut = new FadeStopSoundAction(_musicController.GetBaseGameMusic());

            // Union drops ids that appear in both lists, so an id in both is searched only once.
            var symbolIds = _chipsConfig.ChipIconIds.Union(_chipsConfig.JackpotChipIconIds).ToList();
            // Each hit gives a reel and line position, and that position selects the icon
            // animation on engine 0.
            foreach (var iconIdx in response.ViewReels.Find(symbolIds).ToList())
            {
                actions.Add(_multiReelEngine.ReelEngines[engineIndex].GetIconAnimation(iconIdx.Reel, iconIdx.Line));
            }

            var moonWinSound = _sceneProvider.SoundScene.FindSound("icon_special_moon_win");
            actions.Add(new PlaySoundAction(moonWinSound));
            actions.Add(fadeOut);

            // Icon animations, the sound and the fade all start at the same time rather than one
            // after another.
            return new ParallelInterval(actions);
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // This runs when the stop action is created, not when it plays, so the stop state gets
            // the landing animators before the sequence below is built.
            _gameStateMachine.GetStop().ProcessResponse(_landingAnimators);
            var engineIndex = 0;
            var fadeOut = new FadeStopSoundAction(_musicController.GetBaseGameMusic());
            var reelEngine = _multiReelEngine.ReelEngines[engineIndex];
            var openAnimations = new SlotStopActionBuilder(reelEngine,
                    _soundModel,
                    BuildType.ParallelActions)
                .AddReelStopSound()
                .AddReelStopAction(
                    (rb, reelIndex) =>
                    {
                        // Each reel's chain runs in this order: start anticipation, wait the
                        // anticipation duration if this reel is anticipated, wait the summed
                        // landing delays, stop on this reel's sub view column, then play the
                        // landing animation. The closing step depends on the next reel. With 5
                        // reels and anticipation only on reel 3, reel 2 skips ReelStopDelay and
                        // waits for its own stop, while reels 0, 1 and 3 add ReelStopDelay. Reel 4
                        // is last, so index + 1 < 5 is false and it gets neither.
                        rb.AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                            .AddDelayIf(_anticipationConfig.Duration, () => _anticipationProvider.HasAnticipation(reelIndex))
                            .AddDelay(_landingAnimators.Sum(l => l.GetDelayForReel(0, reelIndex)))
                            .AddReelStopIf(_responseHolder.SubViewReels[engineIndex][reelIndex], () => true)
                            .AddLandingAnimation(_landingAnimators, engineIndex)
                            .AddDelayIf(_regularConfig.ReelStopDelay, () => reelIndex + 1 < reelEngine.ReelConfig.ReelCount && !_anticipationProvider.HasAnticipation(reelIndex + 1))
                            .AddWaitReelStopIf(() => reelIndex + 1 < reelEngine.ReelConfig.ReelCount && _anticipationProvider.HasAnticipation(reelIndex + 1))
                            .AddStopAllAnticipations();
                    }, BuildType.ParallelActions)
                .AddWaitSlotStop()
                .AddCustomIf(fadeOut, () => !_slotStateProvider.IsAutospins)
                .Build();

            return openAnimations;
        }
    }
}

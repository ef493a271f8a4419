/*
 * Builds the action that stops the Slot408 reels at the end of a regular spin. GetAction first
 * rejects cancelled stages and responses without view reels. It then feeds the game state
 * machine's stop to the landing animators and picks a fast spin or base game stop builder based on
 * the IsFastSpinEnabled condition. Both builders stop each reel on the symbols of the current
 * response and end by waiting for the whole slot to stop. The base game path also drives
 * anticipation and jackpot panel anticipation around each reel stop and adds delays for
 * anticipation and scatter reels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot408.Configs;
using TelmeRia.Slot.Slot.Slot408.Conditions;
using TelmeRia.Slot.Slot.Slot408.Providers;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot408.ActionProviders
{
    public partial class Slot408RegularStopActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Extra delay passed to AddDelayIf after the stop of a reel that shows a scatter icon.
        /// </summary>
        private const int ReelDelay = 300;
        /// <summary>
        /// Only this reel, the fifth in zero-based order, waits for the anticipation duration
        /// before stopping.
        /// </summary>
        private const int AnticipationReelIndex = 4;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly ISlot408EngineProvider _engineProvider;
        private readonly ISlotStateProvider _stateProvider;
        private readonly IStageHolder _stageHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly Slot408IconsConfig _iconsConfig;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly ICondition _isJackpotAnticipation;
        private readonly ISocialJackpotItemAnticipationController _socialJackpotController;
        private readonly ICondition _isFastSpin;

        public Slot408RegularStopActionProvider(IReelSoundModel soundModel,
            IList<ILandingAnimator> landingAnimators,
            IGameStateMachine<SpinResponse> gameStateMachine,
            ISlotStateProvider stateProvider,
            IStageHolder stageHolder,
            IResponseProvider<SpinResponse> responseProvider,
            Slot408IconsConfig iconsConfig,
            IAnticipationConfig anticipationConfig,
            IAnticipationProvider anticipationProvider,
            ISocialJackpotItemAnticipationController socialJackpotController,
            IConditionProvider conditionProvider,
            ISlot408EngineProvider engineProvider)
        {
            _soundModel = soundModel;
            _landingAnimators = landingAnimators;
            _gameStateMachine = gameStateMachine;
            _stateProvider = stateProvider;
            _stageHolder = stageHolder;
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
            _anticipationConfig = anticipationConfig;
            _anticipationProvider = anticipationProvider;
            _socialJackpotController = socialJackpotController;
            _engineProvider = engineProvider;
            _isJackpotAnticipation = conditionProvider.GetCondition<ICondition>(Slot408ConditionConstants.IsJackpotAnticipation);
            _isFastSpin = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }

        public AbstractIntervalAction GetAction()
        {
            // Throwing OperationCanceledException aborts the stop when the stage is already
            // cancelled or there are no reels to stop on. The null-conditional also covers a
            // missing current response.
            if (_stageHolder.CurrentStage.StageCancellationToken.IsCancellationRequested || _responseProvider.Current?.ViewReels == null)
            {
                throw new OperationCanceledException();
            }

            // Runs before either builder is created, so the landing animators have processed this
            // stop before any reel stop action exists.
            BaseLandingAnimator.ProcessResponse(_gameStateMachine.GetStop(), _landingAnimators);

            var stopActionBuilder =_isFastSpin.IsSatisfied() ? FastSpinBuilder(_engineProvider.GetEngine()) : BaseGameBuilder(_engineProvider.GetEngine());
                
            // Auto spins get no fade step; every other spin has it appended to the builder.
            if (!_stateProvider.IsAutospins)
            {
                stopActionBuilder.AddFadeSlotStopSound();
            }

            return stopActionBuilder.Build();
        }

        /// <summary>
        /// Fast spin stops each reel directly on its response symbols, with no anticipation,
        /// jackpot panel steps or delays. The outer builder uses BuildType.Sync, while the per-reel
        /// stop actions use BuildType.Async.
        /// </summary>
        private SlotStopActionBuilder FastSpinBuilder(Core.IReelEngine reelEngine)
        {
            return new SlotStopActionBuilder(reelEngine, _soundModel, BuildType.Sync)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                {
                    rb.AddReelStop(_responseProvider.Current.ViewReels[reelIndex]);
                }, BuildType.Async)
                .AddWaitSlotStop();
        }

        private SlotStopActionBuilder BaseGameBuilder(Core.IReelEngine reelEngine)
        {
            return new SlotStopActionBuilder(reelEngine, _soundModel, BuildType.Async)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                {
                    // For each reel: start anticipation, start the jackpot panel anticipation, and
                    // wait the anticipation duration only on reel 4 when it has anticipation. Then
                    // stop on the response symbols, wait ReelDelay if the reel shows a scatter,
                    // and stop all anticipations and the jackpot panel anticipation. For example,
                    // reel 4 with anticipation and a scatter waits both delays, while reel 1 with
                    // neither stops without waiting.
                    rb.AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                        .AddCustom(GetJackpotPanelAnticipationAction(reelIndex))
                        .AddDelayIf(_anticipationConfig.Duration, () => _anticipationProvider.HasAnticipation(reelIndex) && reelIndex == AnticipationReelIndex)
                        .AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
                        .AddDelayIf(ReelDelay, () => DelayCondition(reelIndex))
                        .AddStopAllAnticipations()
                        .AddCustom(StopJackpotPanelAnticipationAction());
                }, BuildType.Async)
                .AddWaitSlotStop();
        }

        /// <summary>
        /// True when any symbol in this reel's column of the current view reels is a configured
        /// scatter icon. For example, column 3, 7, 2 with scatter icon 7 returns true.
        /// </summary>
        private bool DelayCondition(int reelIndex)
        {
            return _responseProvider.Current.ViewReels[reelIndex].Any(i => _iconsConfig.ScatterIcons.Contains(i));
        }
    }
}

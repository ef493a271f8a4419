/*
 * Builds the free-spin animations for the Slot112 multi-engine machine. Each win-line and scatter
 * action runs as a series that ends with the anim reel engine's DisableAnimEngine action, so that
 * engine is switched off only after the win display has finished. The stop animation runs one
 * Slot112SlotStopAction per reel engine in parallel through MultiEngineUtils. Private helpers pick
 * the animation for each re-spin transition: start-spin animations use the free-spin config, while
 * stop animations take the free-spin or the regular config and sounds depending on whether free
 * spins continue across the previous and current responses. Handlers forward re-spin start and end
 * as Start and End messages through the event aggregator.
 */
using System;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using Slots.Common;
using System.Linq;
using TelmeRia.Slot.Events.RespinEvents;
using Monosyne.Events;

namespace TelmeRia.Slot.Slot.Slot112.Animations
{
    class Slot112FreeSpinsAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
        private readonly Slot112AnimReelEngineComponent _animReelEngineComponent;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IEventAggregator _eventAggregator;

        public Slot112FreeSpinsAnimationComponent(Slot112AnimReelEngineComponent animReelEngineComponent, IResponseProvider<SpinResponse> responseProvider, IGameStateMachine<SpinResponse> stateMachine, IEventAggregator eventAggregator)
        {
            _animReelEngineComponent = animReelEngineComponent;
            _responseProvider = responseProvider;
            _stateMachine = stateMachine;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Uses the spin config passed in together with the free-spin win sound.
        /// </summary>
        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
        {
            return new SeriesAction(
                new FreeSpinLineAction(
                    MachineEnvironment.ReelEngine,
                    response.WinLines,
                    MachineEnvironment.LineModel,
                    MachineEnvironment.LineRenderObject,
                    spinConfig,
                    MachineEnvironment.FreeSpinSoundModel.GetWinSound()
                ), _animReelEngineComponent.DisableAnimEngine
            );
        }

        /// <summary>
        /// Scatter wins use the regular spin config and the regular sounds even during free spins.
        /// The scatter icon indexes come from SlotParams.
        /// </summary>
        protected override AbstractIntervalAction CreateScatterAnimation(SpinResponse response)
        {
            return new SeriesAction(
                new ScatterLineAction(MachineEnvironment.ReelEngine,
                    response.ViewReels, response.WinLines, MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject,
                    GetRegularSpinConfig(),
                    "repeated",
                    GetRegularSoundModel().GetWinSound(),
                    GetRegularSoundModel().GetStartSpinSound(),
                    MachineEnvironment.SlotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList()),
                _animReelEngineComponent.DisableAnimEngine);
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig, IReelSoundModel soundModel)
        {
            // The same index i selects the engine, its sub view reels, its game config and its
            // anticipator, so these collections must stay aligned by engine. Each engine stops
            // with its own FreeSpinConfig, ignoring the spinConfig argument.
            Func<int, AbstractIntervalAction> fill = (i) => new Slot112SlotStopAction(
                _reelEngines[i],
                _responseHolder.SubViewReels[i],
                _gameConfigs[i].FreeSpinConfig,
                _gameConfigs[i].AnticipationConfig,
                soundModel,
                MachineEnvironment.AnticipatorActivator[i]);

            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines, _gameConfigs, fill);
        }

        private AbstractIntervalAction RespinsRecoveryAnimation(SpinResponse current)
        {
            // Recovery plays nothing: it is a zero-length interval.
            return new EmptyIntervalAction(0f);
        }

        private AbstractIntervalAction RespinsToMakeRequestAnimation(SpinResponse current)
        {
            return CreateStartSpinAnimation(MachineEnvironment.GameConfig.FreeSpinConfig);
        }

        /// <summary>
        /// The stop that begins re-spins always uses the regular config and sounds.
        /// </summary>
        private AbstractIntervalAction MakeRequestToStopBeginRespinsAnimation(SpinResponse current)
        {
            return CreateSlotStopAction(current, GetRegularSpinConfig(), GetRegularSoundModel());
        }

        private AbstractIntervalAction StopToBeginRespinsAnimation(SpinResponse current)
        {
            return CreateStartSpinAnimation(MachineEnvironment.GameConfig.FreeSpinConfig);
        }

        private AbstractIntervalAction MakeRequestToStopRespinsAnimation(SpinResponse current, SpinResponse previous)
        {
            // Example: previous.CurrentFreeSpins 3 and current 2 select the free-spin config and
            // sounds; a null previous response, or either count at 0, falls back to the regular
            // ones.
            var freeSpinNotInterrupted = FreeSpinWasNotInterrupted(current, previous);

            var spinConfig = freeSpinNotInterrupted ? MachineEnvironment.GameConfig.FreeSpinConfig : GetRegularSpinConfig();

            var soundModel = freeSpinNotInterrupted ? MachineEnvironment.FreeSpinSoundModel : GetRegularSoundModel();

            return CreateSlotStopAction(current, spinConfig, soundModel);
        }

        /// <summary>Whether the re-spins came within free spins that go on after them.</summary>
        private static bool FreeSpinWasNotInterrupted(SpinResponse current, SpinResponse previous)
        {
            // A null previous response yields false, so the first response of a session always
            // counts as interrupted.
            return previous != null && previous.CurrentFreeSpins > 0 && current.CurrentFreeSpins > 0;
        }

        private AbstractIntervalAction StopToRespinsAnimation(SpinResponse current)
        {
            return CreateStartSpinAnimation(MachineEnvironment.GameConfig.FreeSpinConfig);
        }

        private AbstractIntervalAction StopToEndRespinsAnimation(SpinResponse current)
        {
            // Outside regular free spins and autospins, the end of re-spins plays nothing;
            // otherwise it shows the win lines with the free-spin config.
            if (!_slotState.IsRegularFreespins && !_slotState.IsAutospins)
            {
                return new EmptyIntervalAction(0f);
            }
            return BuildFreeSpinLineAction(current, MachineEnvironment.GameConfig.FreeSpinConfig);
        }

        private void OnRespinsStartTriggered(Event e)
        {
            // Sends the message asynchronously, so this handler returns before any listeners have
            // run.
            _eventAggregator.SendMessageAsync<Start>();
        }

        private AbstractIntervalAction CreateCurrentRespinsToMakeRequestAnimation()
        {
            // Reads the provider's current response at call time, not when the animation was set
            // up.
            return RespinsToMakeRequestAnimation(_responseProvider.Current);
        }

        private void OnRespinsEndTriggered(Event e)
        {
            // Both this handler and OnRespinsEnded send the same End message, so listeners cannot
            // tell which of them sent it.
            _eventAggregator.SendMessageAsync<End>();
        }

        private void OnRespinsEnded()
        {
            _eventAggregator.SendMessageAsync<End>();
        }
    }
}

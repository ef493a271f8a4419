/*
 * Builds the regular-spin and auto-spin line animations for a machine with one main engine and
 * several mini-slot engines, plus the per-engine stop sequence. When no engine is active the
 * animation is empty. When the main engine stays active for this spin and the next, the base line
 * animation is used. Otherwise GetSwitchEngineAction plays the mini-slot win if there is one,
 * credits a jackpot on an S win, waits, and then publishes SwitchEngineAllowedEvent. Initialize
 * also attaches a lazily built line animation, using the regular sound model, to the
 * switch-engine-to-idle transition.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot118.Events;
using TelmeRia.Slot.Slot.Slot118.Transitions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions;
using Slots.Common;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot118Config _customGameConfig;
        private readonly Slot118MiniSlotAnimator _miniSlotWinAnimator;
        private readonly Slot118MiniSlotWinManager _miniSlotWinManager;
        private readonly Slot118GameZoneManager _gameZoneManager;
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot118RegularSpinAnimationComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            Slot118Config customGameConfig,
            Slot118MiniSlotAnimator miniSlotWinAnimator,
            Slot118MiniSlotWinManager miniSlotWinManager,
            Slot118GameZoneManager gameZoneManager,
            IList<ILandingAnimator> landingAnimators)
        {
            _stateMachine = stateMachine;
            _customGameConfig = customGameConfig;
            _miniSlotWinAnimator = miniSlotWinAnimator;
            _miniSlotWinManager = miniSlotWinManager;
            _gameZoneManager = gameZoneManager;
            _landingAnimators = landingAnimators;
        }

        public override void Initialize()
        {
            base.Initialize();
            // The animation is built from the response only when the transition asks for it, and
            // it always uses the regular sound model.
            _stateMachine.GetTransition<Slot118SwitchEngineToIdle<SpinResponse>>(Slot118CoreStateNames.SWITCH_ENGINE, Slot118CoreStateNames.IDLE).SetLazyAnimation((SpinResponse r)
                => GetLineAnimation(r, GetRegularSoundModel()));
        }

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Index of the first engine whose Active flag is set, or -1 when no engine is active.
            var currentEngineIndex = _reelEngines.IndexOf(_reelEngines.FirstOrDefault(x => x.Active));
            // Regular free spins get no line animation from this component.
            if (currentEngineIndex == -1 || _slotState.IsRegularFreespins)
            {
                return new EmptyIntervalAction(0);
            }

            if (_gameZoneManager.IsMainEngineActiveForCurrentAndNextSpin)
            {
                // Passes the environment's RegularSpinSoundModel instead of the soundModelFactory
                // argument. The reel sound model component sets that property to its Slot118
                // wrapper.
                return base.CreateLineAnimation(response, ((GameEnvironment)MachineEnvironment).RegularSpinSoundModel);
            }

            return GetSwitchEngineAction(response, soundModelFactory, _gameZoneManager.ActiveGameZone, currentEngineIndex);
        }

        /// <summary>
        /// Makes the same choice as CreateLineAnimation, except that free spins are not excluded
        /// and the given sound model is passed through to the base.
        /// </summary>
        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            var currentEngineIndex = _reelEngines.IndexOf(_reelEngines.FirstOrDefault(x => x.Active));
            if (currentEngineIndex == -1)
            {
                return new EmptyIntervalAction(0);
            }

            if (_gameZoneManager.IsMainEngineActiveForCurrentAndNextSpin)
            {
                return base.CreateAutoSpinsLineAnimation(response, soundModelFactory);
            }

            return GetSwitchEngineAction(response, soundModelFactory, _gameZoneManager.ActiveGameZone, currentEngineIndex);
        }

        private AbstractIntervalAction GetSwitchEngineAction(SpinResponse response, IReelSoundModel soundModelFactory, int activeGameZone, int activeEngineIndex)
        {
            var actions = new List<AbstractIntervalAction>();
            // Zone 0 has no mini-slot win step, so only the pause and the event follow.
            if (activeGameZone > 0)
            {
                var winType = _miniSlotWinManager.GetWinType(activeEngineIndex, response, _responseHolder.SubViewReels[activeEngineIndex]);
                // An S win shows the jackpot value at index zone minus one, and any other win type
                // shows the response's WinAmount. For example, zone 3 with an S win shows
                // GetJackpotValue(2), and the later step calls WinJackpot(3).
                var winAmount = winType == MiniSlotWinType.S ? _miniSlotWinManager.GetJackpotValue(activeGameZone - 1) : response.WinAmount;
                // The mini-slot animator is given the base auto-spin line animation together with
                // the engine index, amount and win type.
                actions.Add(_miniSlotWinAnimator.GetMiniSlotWinningAction(activeGameZone, base.CreateAutoSpinsLineAnimation(response, soundModelFactory), activeEngineIndex, winAmount, winType));
                // The series runs its steps in order, so the jackpot is credited only after the
                // mini-slot win action has finished.
                actions.Add(new FuncIntervalAction(() =>
                {
                    if (winType == MiniSlotWinType.S)
                    {
                        _miniSlotWinManager.WinJackpot(activeGameZone);
                    }
                }, true));
            }

            // A pause of 1000 in EmptyIntervalAction's duration units before the switch is
            // allowed.
            actions.Add(new EmptyIntervalAction(1000));
            // The last step of the series. It signals through the event aggregator that the engine
            // switch may go ahead, so it is sent only after the win presentation and the pause.
            actions.Add(new FuncIntervalAction(() => ((IEventPublisher)MachineEnvironment.EventAggregator).SendMessage(new Slot118Events.SwitchEngineAllowedEvent()), true));
            return new SeriesAction(actions);
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse r)
        {
            // The landing animators are given the Stop state before the stop actions are built.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            // Builds one Slot118SlotStopAction per engine, each with its own anticipation helper
            // sized by that engine's reel count, and combines them through the shared anticipation
            // series utility.
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
                i => new Slot118SlotStopAction(i, _reelEngines[i], _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(), ((GameEnvironment)MachineEnvironment).AnticipatorActivator[i], _landingAnimators,
                    new Slot118AnticipationHelper(_reelEngines[i].ReelConfig.ReelCount, _customGameConfig)));
        }
    }
}

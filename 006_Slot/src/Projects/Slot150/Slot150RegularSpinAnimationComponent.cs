/*
 * Builds the line-win animations for a spin on the multi-engine machine with mini slots. When the
 * main engine stays active for the current and next spin, the base line animation is used.
 * Otherwise a switch-engine action plays any mini slot win, may award a jackpot, waits, then sends
 * SwitchEngineAllowedEvent so the reel engine component can resume the state machine. Initialize
 * also attaches this animation lazily to the "SwitchEngine" to "Idle" transition, and stop actions
 * are built per engine with landing animators and a Slot150AnticipationHelper.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot118;
using TelmeRia.Slot.Slot.Slot118.Events;
using TelmeRia.Slot.Slot.Slot118.Transitions;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot150
{
    internal class Slot150RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot118Config _customGameConfig;
        private readonly Slot150MiniSlotAnimatorComponent _miniSlotWinAnimator;
        private readonly Slot118MiniSlotWinManager _miniSlotWinManager;
        private readonly Slot118GameZoneManager _gameZoneManager;
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot150RegularSpinAnimationComponent(IGameStateMachine<SpinResponse> stateMachine,
                                                    Slot118Config customGameConfig,
                                                    Slot150MiniSlotAnimatorComponent miniSlotWinAnimator,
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

            // Lazy, so the animation is created from the response when the transition runs, not at
            // initialization.
            _stateMachine.GetTransition<Slot118SwitchEngineToIdle<SpinResponse>>("SwitchEngine", "Idle")
                .SetLazyAnimation(r => GetLineAnimation(r, GetRegularSoundModel()));
        }

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Index of the first active reel engine, or -1 when none is active.
            var activeGameZone = _reelEngines.IndexOf(_reelEngines.FirstOrDefault(x => x.Active));
            
            // No active engine, or regular free spins, yields a zero-length action, so the
            // transition completes with no line animation.
            if (activeGameZone == -1 || _slotState.IsRegularFreespins)
            {
                return new EmptyIntervalAction(0);
            }
            
            if (_gameZoneManager.IsMainEngineActiveForCurrentAndNextSpin)
            {
                // Passes the environment's RegularSpinSoundModel in place of the given
                // soundModelFactory.
                return base.CreateLineAnimation(response, MachineEnvironment.RegularSpinSoundModel);
            }

            return GetSwitchEngineAction(response, soundModelFactory, _gameZoneManager.ActiveGameZone, activeGameZone);
        }

        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Same flow as CreateLineAnimation, but with no free spins check, and the base call
            // keeps the given sound model.
            var activeGameZone = _reelEngines.IndexOf(_reelEngines.FirstOrDefault(x => x.Active));
            
            if (activeGameZone == -1)
            {
                return new EmptyIntervalAction(0);
            }

            if (_gameZoneManager.IsMainEngineActiveForCurrentAndNextSpin)
            {
                return base.CreateAutoSpinsLineAnimation(response, soundModelFactory);
            }

            return GetSwitchEngineAction(response, soundModelFactory, _gameZoneManager.ActiveGameZone, activeGameZone);
        }

        /// <summary>
        /// activeGameZone comes from the zone manager and activeEngineIndex from the active reel
        /// engine. In zone 0 there is no win part, only the wait and the event.
        /// </summary>
        private AbstractIntervalAction GetSwitchEngineAction(SpinResponse response, IReelSoundModel soundModelFactory, int activeGameZone, int activeEngineIndex)
        {
            var actions = new List<AbstractIntervalAction>();

            if (activeGameZone > 0)
            {
                var winType = _miniSlotWinManager.GetWinType(activeEngineIndex, response, _responseHolder.SubViewReels[activeEngineIndex]);
                // Example: ThreeFree in zone 2 shows GetJackpotValue(1), the zone minus one; any
                // other win type shows the response's WinAmount.
                var winAmount = winType == MiniSlotWinType.ThreeFree ? _miniSlotWinManager.GetJackpotValue(activeGameZone - 1) : response.WinAmount;

                // The base auto-spin line animation is wrapped by the mini slot win animator
                // rather than played on its own.
                actions.Add(_miniSlotWinAnimator.GetMiniSlotWinningAction(
                    activeGameZone,
                    base.CreateAutoSpinsLineAnimation(response, soundModelFactory),
                    activeEngineIndex,
                    winAmount,
                    winType));

                // Runs after the win animation in the series. The win type was fixed when the
                // action was built, so the jackpot follows that response.
                actions.Add(new FuncIntervalAction(() =>
                {
                    if (winType == MiniSlotWinType.ThreeFree)
                    {
                        _miniSlotWinManager.WinJackpot(activeGameZone);
                    }
                }));
            }

            // Pause before allowing the switch; the Handle method of the reel engine component
            // then resumes the state machine.
            actions.Add(new EmptyIntervalAction(1000));
            actions.Add(new FuncIntervalAction(() =>
            {
                MachineEnvironment.EventAggregator.SendMessage(new Slot118Events.SwitchEngineAllowedEvent());
            }));

            return new SeriesAction(actions);
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse r)
        {
            // Landing animators receive the stop response before the per-engine stop actions that
            // use them are created.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            
            // Builds one stop action per engine index and combines them with the anticipation
            // series helper. Each action gets its own anticipation helper, sized by that engine's
            // reel count.
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs, i =>
                new Slot118SlotStopAction(
                    i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators,
                    new Slot150AnticipationHelper(_reelEngines[i].ReelConfig.ReelCount, _customGameConfig, _gameConfigs[i].AnticipationConfig)));
        }
    }
}

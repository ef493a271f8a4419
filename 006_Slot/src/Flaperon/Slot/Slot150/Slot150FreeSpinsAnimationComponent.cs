/*
 * Builds the free-spin win and reel-stop animations for a multi-engine slot in which a main engine
 * and mini-slot game zones can be active. The line-win action takes one of two paths. When the
 * main engine stays active, it defers to the base behaviour. Otherwise it wraps the base line
 * action in a mini-slot win animation, awards a jackpot through the win manager, pauses, and then
 * signals that switching engines is allowed. The stop action first feeds the landing animators the
 * stop state, then chains one anticipation-aware stop action per reel engine, all sharing the same
 * landing animators.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot118;
using TelmeRia.Slot.Slot.Slot118.Events;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot150
{
    class Slot150FreeSpinsAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot118Config _customGameConfig;
        private readonly Slot150MiniSlotAnimatorComponent _miniSlotWinAnimator;
        private readonly Slot118MiniSlotWinManager _miniSlotWinManager;
        private readonly Slot118GameZoneManager _gameZoneManager;
        /// <summary>
        /// Shared with every per-engine stop action built in CreateSlotStopAction, and handed to
        /// BaseLandingAnimator.ProcessResponse before those actions are created.
        /// </summary>
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot150FreeSpinsAnimationComponent(
            IGameStateMachine<SpinResponse> stateMachine,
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

        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
        {
            // FirstOrDefault yields null when no engine is active, and IndexOf of null gives -1,
            // so with no active engine the result is a zero-length action.
            if (_reelEngines.IndexOf(_reelEngines.FirstOrDefault(x => x.Active)) == -1)
            {
                return new EmptyIntervalAction(0f);
            }

            var activeGameZone = _gameZoneManager.ActiveGameZone;
            if (_gameZoneManager.IsMainEngineActiveForCurrentAndNextSpin)
            {
                return base.BuildFreeSpinLineAction(response, spinConfig);
            }

            var actions = new List<AbstractIntervalAction>();
            // Zone 0 gets no mini-slot animation, only the pause and the switch event below; zones
            // above 0 read their own sub-view reels for the win type.
            if (activeGameZone > 0)
            {
                var winType = _miniSlotWinManager.GetWinType(activeGameZone, response, _responseHolder.SubViewReels[activeGameZone]);
                // Jackpot values are indexed from zero while zones start at 1, so zone 2 reads
                // jackpot index 1; any other win type shows the spin's own win amount.
                var winAmount = winType == MiniSlotWinType.Jackpot ?
                    _miniSlotWinManager.GetJackpotValue(activeGameZone - 1) :
                    response.WinAmount;
                actions.Add(
                    _miniSlotWinAnimator.GetMiniSlotWinningAction(
                        activeGameZone,
                        base.BuildFreeSpinLineAction(response, spinConfig),
                        activeGameZone,
                        winAmount,
                        winType));

                // winType is captured when the action is built, so the jackpot is awarded after
                // the win animation ends, using the type decided before it started.
                actions.Add(new FuncIntervalAction(() =>
                {
                    if (winType == MiniSlotWinType.Jackpot)
                    {
                        _miniSlotWinManager.WinJackpot(activeGameZone);
                    }
                }));
            }

            // The pause comes before the event, so engine switching is allowed only once the win
            // sequence and the pause have played out.
            actions.Add(new EmptyIntervalAction(1000));
            actions.Add(new FuncIntervalAction(() => MachineEnvironment.EventAggregator.SendMessage<Slot118Events.SwitchEngineAllowedEvent>()));

            return new SeriesAction(actions);
        }

        protected override AbstractIntervalAction CreateSlotStopAction(
            SpinResponse response,
            ISpinConfig spinConfig,
            IReelSoundModel soundModel)
        {
            // Landing animators receive the stop response before the stop actions that use them
            // are built.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(
                _reelEngines,
                _gameConfigs,
                i =>
                    new Slot118SlotStopAction(
                        i,
                        _reelEngines[i],
                        _responseHolder.SubViewReels[i],
                        _gameConfigs[i].FreeSpinConfig,
                        _gameConfigs[i].AnticipationConfig,
                        soundModel, MachineEnvironment.AnticipatorActivator[i], _landingAnimators, new Slot150AnticipationHelper(_reelEngines[i].ReelConfig.ReelCount, _customGameConfig, _gameConfigs[i].AnticipationConfig)));
        }

        private AbstractIntervalAction CreateSpinSubPhaseIfHazardContains()
        {
            return CreateStartSpinAnimation(MachineEnvironment.GameConfig.FreeSpinConfig);
        }
    }
}

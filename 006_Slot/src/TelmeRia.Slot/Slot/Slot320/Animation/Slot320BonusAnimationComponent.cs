/*
 * Supplies the stop and line animations for one slot in base game and free spins, both built on
 * multi-engine base components. Each stop action first passes the shared landing animators to the
 * state machine's stop state. It then asks MultiEngineUtils to chain one anticipated,
 * landing-animated stop per reel engine. The free-spins component also places each line
 * presentation between a respins trigger animation on the first engine and a clear of the first
 * line renderer. It also removes the transition action from the end-of-respins-to-idle transition.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot320.Animation.ReSpins;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot320.Animation
{
    /// <summary>
    /// Base-game variant: spin settings come from the current slot state and the regular sound
    /// model. Every engine's stop action gets index 0 and the first anticipator activator, or the
    /// default value when that collection is empty.
    /// </summary>
    class Slot320BonusAnimationComponent : MultiEngineBonusAnimationComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot320BonusAnimationComponent(IGameStateMachine<SpinResponse> stateMachine,
            IList<ILandingAnimator> landingAnimators)
        {
            _stateMachine = stateMachine;
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // Hands the landing animators to the stop state before any engine action is built; the
            // same list is then passed to each engine's stop action.
            var stop = _stateMachine.GetStop();
            stop.ProcessResponse(_landingAnimators);

            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs, i => new SequentialAnticipatedSlotStopActionWithLandingAnimation(
                0,
                _reelEngines[i], 
                _responseHolder.SubViewReels[i],
                MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                _gameConfigs[i].AnticipationConfig,
                GetRegularSoundModel(),
                MachineEnvironment.AnticipatorActivator.FirstOrDefault(),
                _landingAnimators,
                isUseAnticipation: true));
        }
    }

    internal class Slot320FreeSpinsAnimationComponent : MultiEngineRespinFreeSpinAnimationComponent
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ILandingIconsConfig _landingIconsConfig;
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot320FreeSpinsAnimationComponent(IMultiReelEngine multiReelEngine, IResponseProvider<SpinResponse> responseProvider,
            IGameStateMachine<SpinResponse> stateMachine, ILandingIconsConfig landingIconsConfig,
            IList<ILandingAnimator> landingAnimators) : base(stateMachine)
        {
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _landingIconsConfig = landingIconsConfig;
            _landingAnimators = landingAnimators;
        }

        public override void Initialize()
        {
            base.Initialize();

            // Runs after base.Initialize, so whatever the base initialization assigned to this
            // transition does not remain.
            _stateMachine.GetEndRespinsToIdle().TransitionAction = null;
        }
        
        /// <summary>
        /// Entering respins from a stop plays the respin line presentation with ReSpinConfig.
        /// </summary>
        protected override AbstractIntervalAction StopToBeginRespinsAnimation(SpinResponse current)
        {
            return BuildReSpinLineAction(current, ReSpinConfig);
        }

        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse r, ISpinConfig spinConfig)
        {
            // Order matters: the respins trigger animation on engine 0 plays first, then the base
            // line presentation, then the first line render object is cleared so no lines stay
            // shown afterwards.
            return new SeriesAction(
                new Slot320ReSpinsTriggerAnimation(_multiReelEngine.ReelEngines[0], _responseProvider,
                    _landingIconsConfig),
                base.BuildFreeSpinLineAction(r, spinConfig),
                new ClearLinesAction(_linesRenderObjects.First()));
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig,
            IReelSoundModel soundModel)
        {
            var stop = _stateMachine.GetStop();
            stop.ProcessResponse(_landingAnimators);
            
            // Unlike the base game, each engine uses its own index, its FreeSpinConfig, the
            // caller's sound model and the anticipator activator at the same index.
            // AnticipatorActivator therefore needs at least as many entries as there are engines.
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
                i => new SequentialAnticipatedSlotStopActionWithLandingAnimation(
                    i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    _gameConfigs[i].FreeSpinConfig,
                    _gameConfigs[i].AnticipationConfig,
                    soundModel,
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators,
                    isUseAnticipation:true));
        }
    }
}

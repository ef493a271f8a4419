/*
 * Blocks auto-spin requests while play is in, or about to enter, an additional game zone, and
 * allows them again once the main zone is next. DisableSpin runs when SwitchEngine is entered and
 * when the make-request state exits. EnableSpin runs when the mini-slots-to-SwitchEngine
 * transition finishes and when SwitchEngine-to-Idle triggers. Both read zone numbers from the
 * shared Slot118GameZoneManager. DoSpinAsync reads the resulting flag and skips the base spin
 * while it is set.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot118.Transitions;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Events;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118GameStateMachineLogicComponentListener : AutoSpinAnimationComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot118GameZoneManager _gameZoneManager;
        /// <summary>
        /// True while a spin must be skipped. It is set only by DisableSpin and cleared only by
        /// EnableSpin.
        /// </summary>
        private bool _spinDisabled;

        public Slot118GameStateMachineLogicComponentListener(IGameStateMachine<SpinResponse> stateMachine,
            FooterComponent footerComponent, Slot118GameZoneManager gameZoneManager,
            IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession,
            IStageHolder stageHolder) : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
            this._stateMachine = stateMachine;
            this._gameZoneManager = gameZoneManager;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            _stateMachine
                .GetTransition<Slot118CompleteMiniSlotsToSwitchEngine<SpinResponse>>("CompleteMiniSlots",
                    "SwitchEngine")
                .Finished += EnableSpin;
            _stateMachine
                .GetTransition<Slot118SwitchEngineToIdle<SpinResponse>>("SwitchEngine", "Idle")
                .Triggered += OnSwitchEngineToIdleTriggered;

            // Spins are blocked both on entering SwitchEngine and after each request state exits,
            // so a response that points to an additional zone stops the next auto spin at once.
            _stateMachine.GetResponseState("SwitchEngine").Entering += DisableSpin;
            _stateMachine.GetMakeRequest().Exited += DisableSpin;
        }

        public override void Unsubscribe()
        {
            _stateMachine
                .GetTransition<Slot118CompleteMiniSlotsToSwitchEngine<SpinResponse>>("CompleteMiniSlots",
                    "SwitchEngine")
                .Finished -= EnableSpin;
            _stateMachine
                .GetTransition<Slot118SwitchEngineToIdle<SpinResponse>>("SwitchEngine", "Idle")
                .Triggered -= OnSwitchEngineToIdleTriggered;

            _stateMachine.GetResponseState("SwitchEngine").Entering -= DisableSpin;
            _stateMachine.GetMakeRequest().Exited -= DisableSpin;

            base.Unsubscribe();
        }

        private void OnSwitchEngineToIdleTriggered(Event obj)
        {
            EnableSpin();
        }

        protected override Task DoSpinAsync(System.Threading.CancellationToken token)
        {
            // When disabled, returns an already completed task, so callers see the spin as
            // finished without a spin taking place.
            return _spinDisabled ? Task.CompletedTask : base.DoSpinAsync(token);
        }

        private void EnableSpin()
        {
            // Re-enables only when the next zone is the main zone 0. With no response,
            // NextGameZone is -1, so the flag stays as it was.
            if (_gameZoneManager.NextGameZone == 0)
            {
                _spinDisabled = false;
            }
        }

        private void DisableSpin()
        {
            // For example, active zone 0 and next zone 2 gives true, and so does active zone 3
            // with next zone 0. Only both zones at 0 or below leave the flag untouched.
            if (_gameZoneManager.ActiveGameZone > 0 ||
                _gameZoneManager.NextGameZone > 0)
            {
                _spinDisabled = true;
            }
        }
    }
}

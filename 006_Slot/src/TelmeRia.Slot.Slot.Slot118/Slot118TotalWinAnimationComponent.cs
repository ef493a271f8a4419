/*
 * Shows and hides a running total-win counter in the footer around the game's engine switches. It
 * hooks three transitions. InitToSwitchEngine always turns the counter on, and IdleToSwitchEngine
 * turns it on only when there are no free spins and the first active zone is 0. SwitchEngineToIdle
 * turns it off when there are no free spins and the manager's next zone is 0. While the counter is
 * on, each RegularSpin exit feeds that response's collapsing win into the digit animation.
 */
using System.Linq;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot118.Transitions;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Events;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118TotalWinAnimationComponent : TotalWinAnimationComponent
    {
        private readonly TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot118GameZoneManager _gameZoneManager;

        public Slot118TotalWinAnimationComponent(
            TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> stateMachine, 
            FooterComponent footerComponent,
            Slot118GameZoneManager gameZoneManager, 
            IFaceliftFeatureChecker faceliftFeatureChecker) 
            : base(footerComponent, faceliftFeatureChecker)
        {
            _stateMachine = stateMachine;
            _gameZoneManager = gameZoneManager;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // The transitions are looked up by literal From and To state names, which must match
            // the ones wired in Slot118StateMachineBehavior.
            _stateMachine.GetTransition<Slot118SwitchEngineToIdle<SpinResponse>>("SwitchEngine", "Idle").Triggered += OnSwitchEngineToIdleTriggered;
            _stateMachine.GetTransition<Slot118IdleToSwitchEngine<SpinResponse>>("RegularSpin", "SwitchEngine").Triggered += OnIdleToSwitchEngineTriggered;
            _stateMachine.GetTransition<Slot118InitToSwitchEngine<SpinResponse>>("InitGame", "SwitchEngine").Triggered += OnInitToSwitchEngineTriggered;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetTransition<Slot118SwitchEngineToIdle<SpinResponse>>("SwitchEngine", "Idle").Triggered -= OnSwitchEngineToIdleTriggered;
            _stateMachine.GetTransition<Slot118IdleToSwitchEngine<SpinResponse>>("RegularSpin", "SwitchEngine").Triggered -= OnIdleToSwitchEngineTriggered;
            _stateMachine.GetTransition<Slot118InitToSwitchEngine<SpinResponse>>("InitGame", "SwitchEngine").Triggered -= OnInitToSwitchEngineTriggered;
            // Also detaches the per-spin win handler, which is still attached if the counter was
            // on at teardown.
            _stateMachine.GetRegularSpin().ParamedExited -= SetMinislotWin;
            
            base.Unsubscribe();
        }

        private void OnIdleToSwitchEngineTriggered(Event obj)
        {
            // First() throws InvalidOperationException if activeGameZones is empty.
            if (SpinResult.freeSpins == 0 && SpinResult.activeGameZones.First() == 0)
            {
                TurnOnTotalWin();
            }
        }

        private void OnSwitchEngineToIdleTriggered(Event obj)
        {
            // The next zone comes from the zone manager rather than from the spin result.
            if (SpinResult.freeSpins == 0 && this._gameZoneManager.NextGameZone == 0)
            {
                TurnOffTotalWin();
            }
        }

        private void OnInitToSwitchEngineTriggered(Event obj)
        {
            TurnOnTotalWin();
        }
        private void SetMinislotWin(SpinResponse current, SpinResponse previous)
        {
            StartDigitAnimation(current.CollapsingWinAmount);
        }

        private void TurnOnTotalWin()
        {
            Footer.TotalWinText.TextRenderer.Text = "0";
            Footer.SetActiveFreeSpinsTexts(true);
            // Subscribes for later spins, then immediately applies the Stop state's current
            // response so the counter starts from this spin's win.
            GameStateMachine.RegularSpin.ParamedExited += SetMinislotWin;
            SetMinislotWin(GameStateMachine.Stop.CurrentResponse, GameStateMachine.Stop.PreviousResponse);
        }

        private void TurnOffTotalWin()
        {
            Footer.SetActiveFreeSpinsTexts(false);
            GameStateMachine.RegularSpin.ParamedExited -= SetMinislotWin;
            Footer.TotalWinText.TextRenderer.Text = "0";
            // Writes the spin result's collapsing win back to the footer's regular win display
            // once the counter is hidden.
            this.Footer.SetWin(SpinResult.collapsingWinAmount, 0L);
        }
    }
}

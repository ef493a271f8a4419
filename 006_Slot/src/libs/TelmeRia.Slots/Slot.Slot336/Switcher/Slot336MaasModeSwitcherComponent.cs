/*
 * Switches the slot between its regular and free-spin layouts in response to game state machine
 * transitions. Initialize prepares the slot switcher, and Subscribe attaches handlers to three
 * transitions: recovery into free spins, scatter into free spins, and the end of free spins. Each
 * switch first clears all cash icon substitutions, then activates the target mode. Entering free
 * spins also copies the current response's view reels onto the free-spin engine.
 */
using Monosyne.Events;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Features.Progression;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;

namespace TelmeRia.Slot.Slot.Slot336.Switcher
{
    public class Slot336MaasModeSwitcherComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot273IconsSwitcher _iconsSwitcher;
        private readonly Slot336SwitcherConfig _switcherConfig;
        private readonly Slot336MaasSlotSwitcher _slotSwitcher;
        private readonly Slot336SubstituteIconsController _substituteIconsController;
        private readonly ISlot336MaasReSpinProvider _reSpinProvider;
        private readonly ICondition _freeSpinStartCondition;
        private readonly ICondition _reSpinStartCondition;

        public Slot336MaasModeSwitcherComponent(IGameStateMachine<SpinResponse> gameStateMachine,
            IResponseProvider<SpinResponse> responseProvider, IConditionProvider conditionProvider,
            Slot273IconsSwitcher iconsSwitcher, Slot336SwitcherConfig switcherConfig,
            Slot336MaasSlotSwitcher slotSwitcher, Slot336SubstituteIconsController substituteIconsController,
            ISlot336MaasReSpinProvider reSpinProvider)
        {
            _gameStateMachine = gameStateMachine;
            _responseProvider = responseProvider;
            _iconsSwitcher = iconsSwitcher;
            _switcherConfig = switcherConfig;
            _slotSwitcher = slotSwitcher;
            _substituteIconsController = substituteIconsController;
            _reSpinProvider = reSpinProvider;
            // Wrapping with the response provider makes IsSatisfied evaluate against the
            // provider's current spin response at call time.
            _freeSpinStartCondition = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpins")
                .WrapWithProvider(responseProvider);
            _reSpinStartCondition = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpins")
                .WrapWithProvider(responseProvider);

        }

        public override void Initialize()
        {
            base.Initialize();
            // The slot switcher builds its activation controllers here, and it must do so before
            // any transition handler calls Switch.
            _slotSwitcher.Initialize();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Recovery enters free spins only when the condition holds, while the scatter
            // transition switches unconditionally and the end transition returns to regular mode.
            _gameStateMachine.GetInitToFreeSpinRecovery().Triggered += ToFreeSpinModeRecovery;
            _gameStateMachine.GetScatterToFreeSpin().Triggered += ToFreeSpinModeTriggered;
            _gameStateMachine.GetStopToEndFreeSpin().Triggered += ToRegularModeEvent;
        }

        public override void Unsubscribe()
        {
            // Each handler is detached from the same transition it was attached to in Subscribe,
            // and this happens before the base unsubscribe runs.
            _gameStateMachine.GetInitToFreeSpinRecovery().Triggered -= ToFreeSpinModeRecovery;
            _gameStateMachine.GetScatterToFreeSpin().Triggered -= ToFreeSpinModeTriggered;
            _gameStateMachine.GetStopToEndFreeSpin().Triggered -= ToRegularModeEvent;
            base.Unsubscribe();
        }

        private void ToFreeSpinModeRecovery(Event obj)
        {
            // On recovery the transition alone is not enough: the restored response must itself be
            // a free-spin response.
            if (_freeSpinStartCondition.IsSatisfied())
            {
                ToFreeSpinMode();
            }
        }

        private void ToFreeSpinModeTriggered(Event e)
        {
            ToFreeSpinMode();
        }

        private void ToFreeSpinMode()
        {
            // Substitutions are cleared before the layout changes, in both directions, so
            // substituted cash icons do not carry over into the next mode.
            ClearCashIconSubstitutions();
            _slotSwitcher.Switch(_switcherConfig.FreeSpinSlotMode);
            // Иконки на момент переключения берутся из респонса, чтобы избежать проблем с их отсутствием.
            _iconsSwitcher.SetCurrentIconsForEngine(_switcherConfig.FreeSpinSlotMode, _responseProvider.Current.ViewReels);
        }

        private void ToRegularModeEvent(Event obj)
        {
            ToRegularMode();
        }

        private void ToRegularMode()
        {
            ClearCashIconSubstitutions();
            _slotSwitcher.Switch(_switcherConfig.RegularSlotMode);
        }

        private void ClearCashIconSubstitutions()
        {
            _substituteIconsController.ClearAllSubstitutions();
        }
    }
}

using System;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot277.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot278.Background;
using TelmeRia.Slot.Slot.Slot278.Configuration;

namespace TelmeRia.Slot.Slot.Slot278
{
    /// <summary>
    /// Switches slot 278 between its regular engine and its respins field (slot 277's switcher on the engines of the
    /// switcher config) with the background: to the respins field as respins begin or are recovered, back as they end,
    /// where the footer takes a spin again (the prize grid left it busy as it collected the respins' win; as slot 269's switcher).
    /// A state machine without respins (the regular spins alone) stays on the regular engine.
    /// </summary>
    public class Slot278ModeSwitcherComponent : SlotComponent
    {
        private readonly Slot278SlotSwitcherConfig _switcherConfig;
        private readonly Func<Slot277SlotSwitcher> _slotSwitcherBuilder;
        private readonly Slot278BackgroundController _backgroundController;
        private readonly ISpinStopFooter _footer;

        private ISlotSwitcher _slotSwitcher;

        private IRespinsStateMachine<SpinResponse> RespinsStateMachine => GameStateMachine as IRespinsStateMachine<SpinResponse>;

        public Slot278ModeSwitcherComponent(Slot278SlotSwitcherConfig switcherConfig,
            Func<Slot277SlotSwitcher> slotSwitcherBuilder,
            Slot278BackgroundController backgroundController,
            ISpinStopFooter footer)
        {
            _switcherConfig = switcherConfig;
            _slotSwitcherBuilder = slotSwitcherBuilder;
            _backgroundController = backgroundController;
            _footer = footer;
        }

        public override void Initialize()
        {
            base.Initialize();

            var slotSwitcher = _slotSwitcherBuilder();
            slotSwitcher.Initialize();
            _slotSwitcher = slotSwitcher;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            if (RespinsStateMachine != null)
            {
                RespinsStateMachine.BeginRespins.Entered += SwitchToReSpinsMode;
                RespinsStateMachine.RespinsRecovery.Entered += SwitchToReSpinsMode;
                RespinsStateMachine.EndOfRespins.Exited += SwitchToRegularMode;
            }
        }

        public override void Unsubscribe()
        {
            if (RespinsStateMachine != null)
            {
                RespinsStateMachine.BeginRespins.Entered -= SwitchToReSpinsMode;
                RespinsStateMachine.RespinsRecovery.Entered -= SwitchToReSpinsMode;
                RespinsStateMachine.EndOfRespins.Exited -= SwitchToRegularMode;
            }

            base.Unsubscribe();
        }

        private void SwitchToReSpinsMode()
        {
            _slotSwitcher.Switch(_switcherConfig.ReSpinsEngineIndex);
            _backgroundController.ShowRespinBackground();
        }

        private void SwitchToRegularMode()
        {
            _slotSwitcher.Switch(_switcherConfig.RegularEngineIndex);
            _backgroundController.ShowRegularBackground();
            _footer.ToIdleSpin();
        }
    }
}

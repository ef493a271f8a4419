/*
 * Switches the visible slot engine when free spins are recovered, when they end, and when an
 * UpdateMode message arrives. Initialize builds the switcher through the injected factory, and
 * that must happen before any handler runs because every handler calls it. Each path reads a
 * game-zone or mode index, updates the free-spins counter panel with that raw index, and switches
 * to an engine index. Zone indexes are mapped through FreeSpinsIndexMapping before switching when
 * free spins remain, and mode indexes from messages are always mapped. At the end of free spins
 * the panel is disabled and the next zone index is used as it is.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Regular;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot273.SlotSwitcher {
    public class Slot273SwitcherComponent : SlotComponent, IListener<Core.EventArgs.FreeSpins.UpdateMode> {
        private readonly Func<Slot273SlotSwitcher> _switcherBuilder;
        private readonly IEventAggregator _eventAggregator;
        private readonly FreeSpins.Slot273FreeSpinsCounterSwitchController _freeSpinsCounterSwitchController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot273RegularConfig _regularConfig;
        private readonly Slot273FreeSpinsConfig _freeSpinConfig;
        private ISlotSwitcher _slotSwitcher;
        private int RegularEngineIndex => _regularConfig.RegularEngineIndex;

        public Slot273SwitcherComponent(
            Func<Slot273SlotSwitcher> switcherBuilder,
            IEventAggregator eventAggregator,
            IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> responseProvider,
            Slot273RegularConfig regularConfig,
            Slot273FreeSpinsConfig freeSpinConfig,
            FreeSpins.Slot273FreeSpinsCounterSwitchController freeSpinsCounterSwitchController) {
            _switcherBuilder = switcherBuilder;
            _eventAggregator = eventAggregator;
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
            _regularConfig = regularConfig;
            _freeSpinConfig = freeSpinConfig;
            _freeSpinsCounterSwitchController = freeSpinsCounterSwitchController;
        }

        public override void Initialize() {
            base.Initialize();
            _slotSwitcher = CreateSlotSwitcher();
        }

        public override void Subscribe() {
            base.Subscribe();
            // The two handlers are removed in Unsubscribe before the base call, mirroring the
            // order here.
            _stateMachine.GetInitToFreeSpinRecovery().Triggered += OnInitFreeSpinsTriggered;
            _stateMachine.GetStopToEndFreeSpin().Triggered += OnEndFreeSpins;
        }

        public override void Unsubscribe() {
            _stateMachine.GetInitToFreeSpinRecovery().Triggered -= OnInitFreeSpinsTriggered;
            _stateMachine.GetStopToEndFreeSpin().Triggered -= OnEndFreeSpins;
            base.Unsubscribe();
        }

        private ISlotSwitcher CreateSlotSwitcher() {
            var slotSwitcher = _switcherBuilder();
            slotSwitcher.Initialize();
            return slotSwitcher;
        }

        private void OnInitFreeSpinsTriggered(Event obj) {
            var response = _responseProvider.Current;

            // The zone is looked up with the regular engine index as the argument, and the panel
            // receives this value before any mapping.
            var engineIndex = response.GetActiveGameZone(RegularEngineIndex);

            _freeSpinsCounterSwitchController.SetPanelState(engineIndex);

            // With free spins still remaining, the zone index is turned into a free-spin engine
            // index. With none remaining, the unmapped zone index is used as the engine index
            // directly.
            if(response.FreeSpins.Count > 0) {
                engineIndex = MapFreeSpinEngineIndex(engineIndex);
            }

            _slotSwitcher.Switch(engineIndex);
        }

        private void OnEndFreeSpins(Event obj) {
            var response = _responseProvider.Current;

            // The next zone goes to the switcher unmapped, and the counter panel is disabled
            // rather than given a state.
            var engineIndex = response.GetNextGameZoneFeature(RegularEngineIndex);
            _freeSpinsCounterSwitchController.DisablePanel();
            _slotSwitcher.Switch(engineIndex);
        }

        /// <summary>
        /// The mapping must have an entry for every zone or mode index passed in; its value is the
        /// engine index the switcher activates.
        /// </summary>
        private int MapFreeSpinEngineIndex(int index)
            => _freeSpinConfig.FreeSpinsIndexMapping[index];

        /// <summary>
        /// The selector popup sends this message with the rewritten scatter Id. The panel takes the
        /// raw id while the switcher takes the mapped engine index.
        /// </summary>
        public void Handle(Core.EventArgs.FreeSpins.UpdateMode message) {
            var index = message.FreeSpinModeId;

            _freeSpinsCounterSwitchController.SetPanelState(index);

            _slotSwitcher.Switch(MapFreeSpinEngineIndex(index));
        }
    }
}

/*
 * Builds the jackpot panel for the machine and opens a win popup when a jackpot is won. Initialize
 * builds panel items from the jackpot data provider and the slot scene, then adds each item to the
 * injected panel. Subscribe and Unsubscribe register this component with the event aggregator, so
 * Handle receives Slot322JackpotWonEvent messages only between those two calls. Each event opens
 * Slot322JackpotPopupController through the popup manager, with the win amount and jackpot index
 * packed into a Slot322KiteBonusDto and bound to the current stage's cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot322.Events;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Popups;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot322.Jackpots
{
    internal class Slot322JackpotComponent : SlotComponent, IListener<Slot322JackpotWonEvent>
    {
        private readonly IJackpotDataProvider _dataProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IStageHolder _stageHolder;
        private readonly IEventAggregator _eventAggregator;
        private readonly IJackpotPanel<DefaultJackpotPanelItem> _panel;
        /// <summary>
        /// Set in Initialize and null before it runs.
        /// </summary>
        private IList<DefaultJackpotPanelItem> _panelItems;

        public Slot322JackpotComponent(IJackpotDataProvider dataProvider, IJackpotPanel<DefaultJackpotPanelItem> panel,
            IMachineOpenPopupManager machineOpenPopupManager, IStageHolder stageHolder, IEventAggregator eventAggregator)
        {
            _dataProvider = dataProvider;
            _panel = panel;
            _machineOpenPopupManager = machineOpenPopupManager;
            _stageHolder = stageHolder;
            _eventAggregator = eventAggregator;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Items are built from the data provider together with the slot scene, and each built
            // item is then added to the panel in order.
            _panelItems = new DefaultJackpotPanelBuilder(_dataProvider, MachineEnvironment.SlotScene).Build();
            foreach (var panelItem in _panelItems)
                _panel.AddItem(panelItem);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Without this registration Handle is never called.
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            _eventAggregator.RemoveListener(this);
        }

        public override void Dispose()
        {
            // Null-conditional, so Dispose does not throw when no panel was injected; the panel is
            // disposed before the base component.
            _panel?.Dispose();
            base.Dispose();
        }

        public async void Handle(Slot322JackpotWonEvent message)
        {
            // The handler finishes only when the popup task completes.
            await ShowJackpotPopup(message.WinAmount, message.JackpotIndex);
        }

        private Task ShowJackpotPopup(double winAmount, int jackpotIndex)
        {
            var dto = new Slot322KiteBonusDto(winAmount, jackpotIndex: jackpotIndex);
            // An event with WinAmount 5000 and JackpotIndex 2 gives a dto of (5000, not golden,
            // 2). The popup runs under the current stage's token with the GameCoinsSticker
            // blocking action, and its Unit result carries no value.
            return _machineOpenPopupManager.OpenPopupAsync<Slot322JackpotPopupController, Slot322KiteBonusDto, Unit>(dto, _stageHolder.CurrentStage.StageCancellationToken, BlockingActionCommandType.GameCoinsSticker);
        }
    }
}

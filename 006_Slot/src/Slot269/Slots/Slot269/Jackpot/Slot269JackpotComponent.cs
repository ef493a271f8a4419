/*
 * Runs jackpot handling for a slot built on shared jackpot parts. Initialize fills the jackpot
 * panel from the data provider and hooks each jackpot item's Won event. Each time the state
 * machine enters Stop, the won flag is cleared, jackpot data is refreshed and respin lights are
 * shown if the previous response still had respins. A win is recorded as the last jackpot. Outside
 * respins, it also updates the footer win, queues and shows the jackpot popup, then recalculates
 * the item and clears the record. Subscribe and Unsubscribe are paired, as are Initialize and
 * Deinitialize.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.Slot.Slot253.Jackpot;
using TelmeRia.Slot.Slot.Slot253.Respin;

using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;

using Monosyne.Ext;
using Monosyne.Fsm;

using Slots.Common.API.Model.Machine.Jackpot;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot269.Jackpot
{
    public class Slot269JackpotComponent : SlotComponent
    {
        private readonly ISlot253WinUpdater _updater;
        private readonly IStageHolder _stageHolder;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IJackpotDataProvider _dataProvider;
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly IJackpotPopupController _jackpotPopupController;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly ILastJackpotWonProvider _lastJackpot;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly IRespinLightsController _lightsController;
        private readonly IJackpotPanel<Slot253JackpotPanelItem> _panel;

        /// <summary>
        /// Set after the first Won event and cleared on each Stop, so only one jackpot is handled
        /// per stop cycle.
        /// </summary>
        private bool _wasJackpotWon;

        public Slot269JackpotComponent(
            IJackpotDataProvider dataProvider,
            IJackpotPanel<Slot253JackpotPanelItem> panel,
            ISlotSceneProvider sceneProvider,
            IResponseProvider<SpinResponse> response,
            ILastJackpotWonProvider lastJackpot,
            IGameStateMachine<SpinResponse> stm,
            IJackpotPopupController jackpotPopupController,
            JackpotPopupDataQueue jackpotPopupDataQueue,
            IRespinLightsController lightsController,
            ISlot253WinUpdater updater,
            IStageHolder stageHolder)
        {
            _stm = stm;
            _jackpotPopupController = jackpotPopupController;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _panel = panel;
            _updater = updater;
            _stageHolder = stageHolder;
            _response = response;
            _lastJackpot = lastJackpot;
            _dataProvider = dataProvider;
            _sceneProvider = sceneProvider;
            _lightsController = lightsController;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            // Entering Stop is the reset point for the per-round won flag.
            _stm.GetStop().Entered += OnStop;
        }

        public override void Unsubscribe()
        {
            _stm.GetStop().Entered -= OnStop;

            base.Unsubscribe();
        }

        public override void Initialize()
        {
            base.Initialize();

            // The builder reads the same data provider whose items are subscribed below.
            var builder = new Slot253JackpotPanelBuilder(_dataProvider, _sceneProvider.SlotScene);

            foreach (var item in builder.Build())
            {
                _panel.AddItem(item);
            }

            // These handlers are removed in Deinitialize; skipping that would leave the items
            // pointing at this component.
            foreach (var jackpotItem in _dataProvider.Items)
            {
                jackpotItem.Won += OnJackpotWon;
            }
        }

        private void OnStop()
        {
            // Clearing the flag here lets the next round handle a new jackpot win.
            _wasJackpotWon = false;
            _dataProvider.Update();

            // This checks the previous response, not the current one, to decide whether respins
            // are still running.
            if (_response.Previous.ReSpinCount > 0)
            {
                _lightsController.ShowLights();
            }
        }

        private void OnJackpotWon(IJackpotItem item)
        {
            // Any further Won events before the next Stop are ignored.
            if (_wasJackpotWon)
                return;

            // The jackpot is recorded even during respins; only the popup path below clears it
            // again.
            _lastJackpot.SetJackpot(item.Id, item.WinAmount);

            // With respins still pending (ReSpinCount above 0), this handler shows no popup and
            // leaves the recorded jackpot in place.
            if (_response.Previous.ReSpinCount == 0)
            {
                WonJackpotWithoutRespin(item);
            }

            _wasJackpotWon = true;
        }

        /// <summary>
        /// This method is async void, so OnJackpotWon does not wait for it. The flag is set as soon
        /// as the first await yields.
        /// </summary>
        private async void WonJackpotWithoutRespin(IJackpotItem item)
        {
            _updater.UpdateWin();

            try
            {
                // The popup data is queued before the popup is shown, so the controller can read
                // it.
                _jackpotPopupDataQueue.Put(new JackpotPopupDto(item.Id, 1, item.WinAmount));

                await _jackpotPopupController.ShowPopupAsync(_stageHolder.CurrentStage.StageCancellationToken);

                // This runs only after the popup closes. The item is looked up again by id and
                // recalculated with its multiplier, 0 and its total bet.
                _dataProvider.GetJackpotItemById(item.Id).Recalculate(item.Multiplier, 0, item.TotalBet);
                // A cancelled stage token skips this line and the recalculation, leaving the last
                // jackpot recorded.
                _lastJackpot.ClearJackpot();
            }
            catch (System.OperationCanceledException)
            {
            }
        }

        public override void Deinitialize()
        {
            // Unhooking happens before base.Deinitialize, mirroring the order in Initialize.
            foreach (var jackpotItem in _dataProvider.Items)
            {
                jackpotItem.Won -= OnJackpotWon;
            }
            base.Deinitialize();
        }

        public override void Dispose()
        {
            // The null-conditional leaves Dispose harmless when the panel is null.
            _panel?.Dispose();
            base.Dispose();
        }
    }
}

/*
 * Controller that shows a jackpot popup as a modal and then completes. OnInitializeAsync creates
 * the popup and fills in the jackpot name, looked up by id in the jackpot config, and the total
 * win as comma-separated text. OnStart shows the popup and completes with Unit.Nothing. OnDispose
 * disposes the popup. A cancellation during creation leaves _popup null, and OnStart then returns
 * without showing or completing.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot310.Map.Configs;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using JackpotDescription = TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Jackpots.Popup.Slot310JackpotPopupModel;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Jackpots.Popup
{
    public class Slot310JackpotPopupController: ControllerWithResultBase
    {
        private Slot310JackpotPopup _popup;
        /// <summary>
        /// Declared through the JackpotDescription alias, which names Slot310JackpotPopupModel.
        /// </summary>
        private readonly JackpotDescription _model;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IStageHolder _stageHolder;

        public Slot310JackpotPopupController(JackpotDescription model, ISlotUiControlFactory controlFactory, IStageHolder stageHolder)
        {
            _model = model;
            _controlFactory = controlFactory;
            _stageHolder = stageHolder;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                _popup = await _controlFactory.CreateAndInitializeAsync<Slot310JackpotPopup>(_stageHolder.CurrentStage.StageCancellationToken);

                // The model's JackpotId is used as the key into the config's name table; the
                // resulting name is what the popup displays.
                _popup.SetJackpot(Slot310JackpotConfig.JackpotNameById[_model.JackpotId]);
                _popup.SetTotalWin(_model.TotalWin.ToCommaSeparatedString());
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// async void: the caller does not wait on the modal, and the result is delivered only
        /// through Complete.
        /// </summary>
        protected override async void OnStart()
        {
            if (_popup == null) { return; }

            await _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(_popup, _stageHolder.CurrentStage.StageCancellationToken);
            
            // Complete runs only after the modal show task has finished.
            Complete(Unit.Nothing);
        }

        protected override void OnStop() {}

        protected override void OnDispose()
        {
            // Null-conditional because a cancelled initialization leaves no popup to dispose.
            _popup?.Dispose();
        }
    }
}

/*
 * Reuses all of the base mini-map creation, including prizes, character, path and manual
 * scrolling, and changes only the start. OnStart raises ResetPopupIsOpened just before the modal
 * popup is shown, and completes with Unit.Nothing after the modal task ends.
 */
using TelmeRia.Shared.TileMapInfra.Models.TileMap;
using TelmeRia.Slot.Slot.Slot310.Map.Configs;
using TelmeRia.Slot.Slot.Slot310.MiniMap.Factory;
using Monosyne;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using static TelmeRia.Shared.TileMapInfra.MiniMap.Events.MiniMapEvents;

namespace TelmeRia.Slot.Slot.Slot310.MiniMap.Controllers
{
    public class Slot310ResetMiniMapPopupController : Slot310MiniMapPopupController
    {
        private readonly IEventAggregator _eventAggregator;
        
        public Slot310ResetMiniMapPopupController(
            IEventAggregator eventAggregator,
            Game game,
            Slot310MiniMapItemFactory itemFactory,
            ISlotUiControlFactory controlFactory,
            IStageHolder stageHolder,
            Slot310TileMapConfig tileMapConfig,
            TileMapModel mapModel) 
            : base(
                game, 
                itemFactory, 
                controlFactory,
                stageHolder,
                tileMapConfig,
                mapModel)
        {
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// With a null Popup, meaning creation was canceled, this returns early, so neither
        /// ResetPopupIsOpened is sent nor Complete is called.
        /// </summary>
        protected override async void OnStart()
        {
            if (Popup == null)
            {
                return;
            }

            _eventAggregator.SendMessage<ResetPopupIsOpened>();
            await StageHolder.CurrentStage.Screen.ShowModalPopupV3Async(Popup, CancellationTokenSource.Token);
            Complete(Unit.Nothing);
        }
    }
}

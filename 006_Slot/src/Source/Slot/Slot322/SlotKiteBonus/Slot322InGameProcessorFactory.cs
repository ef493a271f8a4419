/*
 * Builds one kite bonus processor for each bonus start. The dependencies are injected into this
 * slot component once and handed unchanged to every processor it creates, so all processors share
 * the same controllers, data provider and config. Only the start parameters and the stage
 * cancellation token differ from call to call.
 */
using ZALVETIA.Common.UserInterface.Overlay;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Shared.Popups;
using TelmeRia.Slot.Slot.Slot322.Config;
using TelmeRia.Slot.Slot.Slot322.Controllers;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Controller;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Provider;
using TelmeRia.Slot.Slot.Slot322.StickyIconsModule;
using Slots.Common;
using Slots.Common.Machines;
using Slots.Common.Slot;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus
{
    public class Slot322InGameProcessorFactory : SlotComponent, IInGameProcessorFactory<object, Slot322BonusResult>
    {
        private readonly ISlotRequestFacade _slotRequestFacade;
        private readonly IGameService _gameService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IStageHolder _stageHolder;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot322KiteBonusGameController _bonusGameController;
        private readonly Slot322BonusDataProvider _dataProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly Slot322StickyIconsController _stickyIconsController;
        private readonly Slot322KitesController _kitesController;
        private readonly Slot322Config _config;
        private readonly ILoadingOverlayController _overlayManager;

        /// <summary>
        /// The stage holder is kept, rather than a token, so that the current stage's token is read
        /// fresh on each Create.
        /// </summary>
        public Slot322InGameProcessorFactory(
            ISlotRequestFacade slotRequestFacade,
            IGameService gameService,
            IEventAggregator eventAggregator,
            IStageHolder stageHolder,
            IResponseProvider<SpinResponse> responseProvider,
            ISlot322KiteBonusGameController bonusGameController,
            Slot322BonusDataProvider dataProvider,
            IMachineOpenPopupManager machineOpenPopupManager,
            Slot322StickyIconsController stickyIconsController,
            Slot322KitesController kitesController,
            Slot322Config config,
            ILoadingOverlayController overlayManager
            )
        {
            _slotRequestFacade = slotRequestFacade;
            _gameService = gameService;
            _eventAggregator = eventAggregator;
            _stageHolder = stageHolder;
            _responseProvider = responseProvider;
            _bonusGameController = bonusGameController;
            _dataProvider = dataProvider;
            _machineOpenPopupManager = machineOpenPopupManager;
            _stickyIconsController = stickyIconsController;
            _kitesController = kitesController;
            _config = config;
            _overlayManager = overlayManager;
        }

        /// <summary>
        /// Every call returns a new processor; no instance is cached or reused between bonuses. The
        /// arguments follow the processor constructor's order, and the stage holder itself is not
        /// passed on.
        /// </summary>
        public IInGameBonusProcessor<object, Slot322BonusResult> Create(MinigameStartParams startParams)
        {
            return new Slot322InGameBonusProcessor(
                _slotRequestFacade,
                _gameService,
                _eventAggregator,
                startParams,
                _stageHolder.CurrentStage.StageCancellationToken,
                _responseProvider,
                _bonusGameController,
                _dataProvider,
                _machineOpenPopupManager,
                _stickyIconsController,
                _kitesController,
                _config,
                _overlayManager
                );
        }
    }
}

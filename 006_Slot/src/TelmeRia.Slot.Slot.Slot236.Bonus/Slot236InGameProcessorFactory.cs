/*
 * Creates a new Slot236InGameBonusProcessor on each call. It wires in the request facade and
 * cancellation token from MachineEnvironment, the container node with id icons_holder from the
 * current slot scene, and the free-spins and wilds counters this factory was built with.
 */
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Counters;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Machines;
using Slots.Common.Machines.Resources;
using Slots.Common.Slot;
using ISlotUiControlFactory = Slots.Common.Machines.Resources.ISlotUiControlFactory;

namespace TelmeRia.Slot.Slot.Slot236.Bonus
{
    internal class Slot236InGameProcessorFactory : SlotComponent, IInGameProcessorFactory<object, object>
    {
        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly IGameService _gameService;
        private readonly IEventAggregator _eventAggregator;
        private readonly SlotPopupController _controller;
        private readonly ICounter _freeSpinsCounter;
        private readonly ICounter _wildsCounter;
        private readonly ISlotSceneProvider _sceneProvider;

        public Slot236InGameProcessorFactory(ISlotUiControlFactory uiControlFactory, IGameService gameService, IEventAggregator eventAggregator,
            ICounter freeSpinsCounter, ICounter wildsCounter, ISlotSceneProvider sceneProvider)
        {
            _uiControlFactory = uiControlFactory;
            _gameService = gameService;
            _eventAggregator = eventAggregator;
            _freeSpinsCounter = freeSpinsCounter;
            _wildsCounter = wildsCounter;
            _sceneProvider = sceneProvider;
        }

        /// <summary>
        /// MachineEnvironment and the scene are read at each call, so every processor gets the
        /// scene node and cancellation token current at its creation. MachineEnvironment, from the
        /// SlotComponent base, must be set before Create runs.
        /// </summary>
        public IInGameBonusProcessor<object, object> Create(MinigameStartParams startParams)
        {
            return new Slot236InGameBonusProcessor(MachineEnvironment.SlotRequestFacade, _gameService, _eventAggregator, startParams, _uiControlFactory,
                    _sceneProvider.SlotScene.FindById<ContainerNode>("icons_holder"), MachineEnvironment.CancellationTokenSource.Token,
                    _freeSpinsCounter, _wildsCounter);
        }
    }
}

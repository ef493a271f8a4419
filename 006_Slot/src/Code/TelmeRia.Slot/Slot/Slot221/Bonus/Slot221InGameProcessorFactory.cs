/*
 * Builds the in-game bonus processor for Slot221. Initialize finds the "counter" scene node and
 * its "amount" text and wraps them in one free-spin counter controller. Each Create call passes
 * that shared counter, the "wheel_holder" container, the injected config, jackpot data, popup
 * controller and game service, and the machine environment's request facade, event aggregator and
 * cancellation token into a new processor. Initialize has to run before Create, or the counter
 * handed over is null.
 */
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InGameBonus;
using Slots.Common.Machines;
using Slots.Common.Slot;

namespace TelmeRia.Slot.Slot.Slot221.Bonus
{
    public class Slot221InGameProcessorFactory : SlotComponent, IInGameProcessorFactory<object, Slot221BonusItemResult>
    {
        private readonly Slot221CustomConfig _config;

        private readonly IJackpotDataProvider _dataProvider;

        private readonly Slot221SpinAgainPopupController _popupController;

        private readonly IGameService _gameService;

        /// <summary>
        /// Set once in Initialize and shared by every processor that Create returns.
        /// </summary>
        private Slot221BonusFreeSpinCounterController _freeSpinCounter;

        public Slot221InGameProcessorFactory(Slot221CustomConfig config, IJackpotDataProvider dataProvider, Slot221SpinAgainPopupController popupController, IGameService gameService)
        {
            _config = config;
            _dataProvider = dataProvider;
            _popupController = popupController;
            _gameService = gameService;
        }

        public override void Initialize()
        {
            base.Initialize();
            var root = MachineEnvironment.SlotScene.FindById<Monosyne.Scene.V3.ControlNode>("counter");
            var text = root.FindById<Monosyne.Scene.V3.AbstractTextRendererNode>("amount");
            _freeSpinCounter = new Slot221BonusFreeSpinCounterController(root, text);
        }

        public IInGameBonusProcessor<object, Slot221BonusItemResult> Create(MinigameStartParams startParams)
        {
            // The wheel holder is looked up again on each call rather than cached.
            return new Slot221InGameBonusProcessor(MachineEnvironment.SlotRequestFacade,_gameService, MachineEnvironment.EventAggregator, startParams, MachineEnvironment.CancellationTokenSource.Token, MachineEnvironment.SlotScene.FindById<Monosyne.Scene.V3.ContainerNode>("wheel_holder"), _freeSpinCounter, MachineEnvironment.SlotUiControlFactory, _popupController,
                _dataProvider, _config);
        }
    }
}

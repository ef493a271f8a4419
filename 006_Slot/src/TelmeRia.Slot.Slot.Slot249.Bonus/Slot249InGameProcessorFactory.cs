/*
 * Builds a new bonus processor for each round. It wires the processor with the machine
 * environment's request facade, event aggregator, cancellation token and UI factory, plus the
 * scene node "wheel_holder" as its parent, the config and the game service.
 */
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InGameBonus;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines;
using Slots.Common.Slot;

namespace TelmeRia.Slot.Slot.Slot249.Bonus
{
    public class Slot249InGameProcessorFactory : SlotComponent, IInGameProcessorFactory<object, Slot249BonusItemResult>
    {
        private readonly Slot249CustomConfig _config;
        private readonly IGameService _gameService;

        public Slot249InGameProcessorFactory(Slot249CustomConfig config, IGameService gameService)
        {
            this._config = config;
            this._gameService = gameService;
        }

        public IInGameBonusProcessor<object, Slot249BonusItemResult> Create(MinigameStartParams startParams)
        {
            // The holder node is looked up again on every call, so MachineEnvironment must be
            // ready before Create is used.
            return new Slot249InGameBonusProcessor(MachineEnvironment.SlotRequestFacade, this._gameService,
                MachineEnvironment.EventAggregator, startParams, MachineEnvironment.CancellationTokenSource.Token,
                MachineEnvironment.SlotScene.FindById<ContainerNode>("wheel_holder"), MachineEnvironment.SlotUiControlFactory,
                _config);
        }
    }
}

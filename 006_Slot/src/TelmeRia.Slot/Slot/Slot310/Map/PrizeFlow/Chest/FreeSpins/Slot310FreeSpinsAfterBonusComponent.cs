/*
 * Listens for the free-spins-start after-bonus event and writes its free-spins count into the spin
 * response in use. Code that reads that response afterwards gets the count carried by the event.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Bonus.AfterBonus;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Components;
using Autofac.Core;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins
{
    [Shared]
    public class Slot310FreeSpinsAfterBonusComponent: ListenerSlotComponent,
        IListener<AfterBonusEvent.FreeSpinsStart>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        public Slot310FreeSpinsAfterBonusComponent(
            IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider
        )
        {
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        public void Handle(AfterBonusEvent.FreeSpinsStart message)
        {
            // The current spin response is preferred; when it is null, the spin response held by
            // the start-game response is updated instead.
            var response = _responseProvider.Current ?? _startGameResponseProvider.Response.SpinResponse;
            response.CurrentFreeSpins = message.CurrentFreeSpins;
        }
    }
}

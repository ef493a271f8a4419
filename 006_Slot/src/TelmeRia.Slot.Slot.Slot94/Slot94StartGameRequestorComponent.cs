/*
 * Re-requests the game start state after free spins and broadcasts the returned view reels as a
 * Restored event. A restart runs when free spins end and on each OldFreeSpins message whose
 * FreeSpin flag is set. A null start-game response sends nothing. Subscribe and Unsubscribe add
 * this object to the event aggregator alongside the base registration, and OldFreeSpins delivery
 * depends on that registration.
 */
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.Slot;

namespace TelmeRia.Slot.Slot.Slot94
{
    [System.Obsolete("Do not reuse slot 94 infra")]
    internal class Slot94StartGameRequestorComponent : StartGameRequestorComponent, IListener<OldFreeSpins>
    {
        public Slot94StartGameRequestorComponent(IGameStateMachine<SpinResponse> stateMachine, IResponseProvider<SpinResponse> responseProvider, IGameService gameService, IGameSession gameSession) : base(stateMachine, responseProvider, gameService, gameSession)
        {
        }

        protected override async void OnEndFreeSpins(SpinResponse current, SpinResponse previous)
        {
            await RestartSlot();
        }

        private async Task RestartSlot()
        {
            StartGameResponse startGameResponse = await DoStartGameRequestAsync();
            if (startGameResponse != null)
            {
                MachineEnvironment.EventAggregator.SendMessageAsync(new Slot94ReSpinsEvents.Restored(startGameResponse.SpinResponse.ViewReels));
            }
        }

        public override void Subscribe()
        {
            base.Subscribe();
            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            MachineEnvironment.EventAggregator.RemoveListener(this);
        }

        public async void Handle(OldFreeSpins message)
        {
            //контроль всех фриспинов, за исключением первого, иначе мы можем словить двойной рестарт
            if (message.FreeSpin)
            {
                // Holding a reference on the message's awaiter keeps anything waiting on it from
                // continuing until the restart request has finished.
                message.Awaiter.AddRef();
                await RestartSlot();
                message.Awaiter.Release();
            }
        }
    }
}

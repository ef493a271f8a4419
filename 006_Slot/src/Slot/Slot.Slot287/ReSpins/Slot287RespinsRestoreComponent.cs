/*
 * Publishes a re-spin Start event when the state machine enters re-spins recovery. Its win amount
 * combines the response's free spins amount with the red pig win computed at the current bet. The
 * handler is attached in Subscribe and detached in Unsubscribe, so events are only sent between
 * those calls.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Slot.Slot287;
using TelmeRia.Slot.Slot.Slot287.ReSpins;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins
{
    internal class Slot287RespinsRestoreComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly Slot287IconsDataProvider _iconsProvider;
        private readonly Slot287BetProvider _betProvider;
        private readonly IEventPublisher _publisher;

        public Slot287RespinsRestoreComponent(
            IGameStateMachine<SpinResponse> stm,
            IEventPublisher publisher,
            Slot287IconsDataProvider iconsProvider,
            Slot287BetProvider betProvider)
        {
            _stm = stm;
            _publisher = publisher;
            _iconsProvider = iconsProvider;
            _betProvider = betProvider;
        }
        
        public override void Subscribe()
        {
            base.Subscribe();
            // The recovery handler is attached after the base subscription. Unsubscribe mirrors
            // this by detaching it before the base teardown.
            _stm.GetReSpinsRecovery().ParamedEntered += OnReSpinsRecovery;
        }

        public override void Unsubscribe()
        {
            _stm.GetReSpinsRecovery().ParamedEntered -= OnReSpinsRecovery;
            base.Unsubscribe();
        }

        private void OnReSpinsRecovery(SpinResponse current, SpinResponse previous)
        {
            // The red pig win is computed from the recovered response at the bet reported by the
            // bet provider.
            var inlineWin = _iconsProvider.GetRedPigWin(current, _betProvider.GetBet());
            // The sum is cast to long before publishing. For example, a FreeSpinsAmount of 500 and
            // a red pig win of 200 give a WinAmount of 700.
            var @event = new Start(){WinAmount = (long)(current.FreeSpinsAmount + inlineWin)};
            _publisher.SendMessage(@event);
        }
    }
}

/*
 * Listens for the game state machine leaving its end-of-free-spins state and then tells the holder
 * to remove all sticky wild controls it holds. Subscribe and Unsubscribe attach and detach the
 * same handler. They must be called in pairs, or the handler runs twice or stays attached.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons;

namespace TelmeRia.Slot.Slot.Slot311.Scatter.Icon
{
    /// <summary>Slot 311's sticky wilds are taken off the reels when the free spins end.</summary>
    public class Slot311RemoveStickyWildsComponent : SlotComponent
    {
        private readonly Slot290IconHolder<Slot311StickyWildControl> _holder;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot311RemoveStickyWildsComponent(Slot290IconHolder<Slot311StickyWildControl> holder, IGameStateMachine<SpinResponse> stateMachine)
        {
            _holder = holder;
            _stateMachine = stateMachine;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Exited is used, not Entered, so the wilds stay in place while the end-of-free-spins
            // state runs.
            _stateMachine.GetEndOfFreeSpins().Exited += OnEndOfFreeSpins;
        }

        public override void Unsubscribe()
        {
            // Detaches before the base, the reverse of Subscribe's order.
            _stateMachine.GetEndOfFreeSpins().Exited -= OnEndOfFreeSpins;
            base.Unsubscribe();
        }

        private void OnEndOfFreeSpins()
        {
            _holder.RemoveIcons();
        }
    }
}

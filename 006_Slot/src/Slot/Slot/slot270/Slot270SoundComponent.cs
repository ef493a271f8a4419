/*
 * Sound component for this machine that passes its free-spins background, reel-spin and
 * respin-background sound names to the shared auto-spins and free-spins base.
 */
namespace TelmeRia.Slot.Slot.Slot270
{
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.SlotCommon;
    using global::Monosyne.Fsm;

    internal class Slot270SoundComponent : AutoSpinsFreeSpinsSoundComponent
    {
        private readonly BaseState _endOfFreeSpins;

        public Slot270SoundComponent(
            SlotStateListenerComponent stateListener,
            IGameStateMachine<SpinResponse> stateMachine)
            : base(stateListener, "free_spins_bg", "reels_spin_1", "respin_background")
        {
            // Looked up by name once, at construction.
            _endOfFreeSpins = stateMachine.GetState<BaseState>("EndOfFreeSpins");
        }
    }
}

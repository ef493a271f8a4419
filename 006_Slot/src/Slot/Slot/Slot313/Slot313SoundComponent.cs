/*
 * Sets up the auto-spin sound component with the free-spins background and the reel spin sound
 * names. It turns the bonus-finished message into a no-op.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot313;

internal class Slot313SoundComponent : AlternativeAutoSpinsSoundComponent
{
    private readonly IGameStateMachine<SpinResponse> _stateMachine;
    
    public Slot313SoundComponent(IGameStateMachine<SpinResponse> stateMachine, SlotStateListenerComponent stateListener) : 
        base(stateListener, "free_spins_bg", "reels_spin_1")
    {
        _stateMachine = stateMachine;
    }
    
    /// <summary>
    /// An empty override, so the base class's bonus-finished sound handling does not run.
    /// </summary>
    public override void Handle(SlotEvents.BonusFinished message)
    {
    }
}

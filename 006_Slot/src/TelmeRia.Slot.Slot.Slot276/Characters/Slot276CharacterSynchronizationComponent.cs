using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot276.Characters.ViewControllers;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

/// <summary>
/// Keeps the characters' panel in step with the game: when the game comes back into free spins, the gravestone of the
/// playing feature (the free spins mode) glows.
/// </summary>
public class Slot276CharacterSynchronizationComponent : SlotComponent
{
    private readonly Slot276GlowPanelViewController _glowPanelViewController;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly BaseState _freeSpinRecovery;

    public Slot276CharacterSynchronizationComponent(IGameStateMachine<SpinResponse> stm,
        Slot276GlowPanelViewController glowPanelViewController, IResponseProvider<SpinResponse> responseProvider)
    {
        _glowPanelViewController = glowPanelViewController;
        _responseProvider = responseProvider;
        _freeSpinRecovery = stm.GetState<BaseState>("FreeSpinRecovery");
    }

    public override void Subscribe()
    {
        base.Subscribe();
        _freeSpinRecovery.Entered += Synchronize;
    }

    public override void Unsubscribe()
    {
        _freeSpinRecovery.Entered -= Synchronize;
        base.Unsubscribe();
    }

    private void Synchronize()
    {
        var response = _responseProvider.Current;
        if (response != null)
        {
            _glowPanelViewController.Show(response.freeSpinModeId);
        }
    }
}

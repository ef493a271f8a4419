/*
 * Resets every scatter coin on the reels to its default look each time the game state machine
 * enters the idle, begin-free-spins or make-request state. Each of those state entries hands off
 * to the controller's clear method.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;

namespace TelmeRia.Slot.Slot.Slot383.Scatters;

internal class Slot383ScatterCoinComponent : SlotComponent
{
    private readonly Slot383ScatterCoinController _scatterCoinController;
    private readonly IGameStateMachine<SpinResponse> _gameStateMachine;

    public Slot383ScatterCoinComponent(Slot383ScatterCoinController scatterCoinController, IGameStateMachine<SpinResponse> gameStateMachine)
    {
        _scatterCoinController  = scatterCoinController;
        _gameStateMachine = gameStateMachine;
    }
    
    public override void Initialize()
    {
        base.Initialize();

        // These three subscriptions must stay mirrored in Unsubscribe. A handler left attached
        // would keep clearing coins after the component is torn down.
        _gameStateMachine.GetIdle().Entering += GetIdleEntering;
        _gameStateMachine.GetBeginFreeSpins().Entering += GetBeginFreeSpinsEntering;
        _gameStateMachine.GetMakeRequest().Entering += GetMakeRequestEntering;
    }
    
    public override void Unsubscribe()
    {
        // Skips detaching when no state machine was injected, then always runs the base
        // unsubscribe.
        if (_gameStateMachine != null)
        {
            _gameStateMachine.GetIdle().Entering -= GetIdleEntering;
            _gameStateMachine.GetBeginFreeSpins().Entering -= GetBeginFreeSpinsEntering;
            _gameStateMachine.GetMakeRequest().Entering -= GetMakeRequestEntering;
        }
        base.Unsubscribe();
    }

    /// <summary>
    /// This handler is public, unlike the other two, but does the same clear.
    /// </summary>
    public void GetIdleEntering()
    {
        _scatterCoinController.ClearScatterCoins();
    }

    private void GetMakeRequestEntering()
    {
        _scatterCoinController.ClearScatterCoins();
    }

    private void GetBeginFreeSpinsEntering()
    {
        _scatterCoinController.ClearScatterCoins();
    }
}

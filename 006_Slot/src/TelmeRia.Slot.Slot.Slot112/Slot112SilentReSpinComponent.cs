/*
 * Drives slot 112's silent respins. When a transition into SilentRespin fires from Stop, InitGame
 * or Scatter, it sends a respin request through Slot112ReSpinRequestor and feeds the response back
 * into the state machine with DoStart. The requestor is created in Load and given the bet manager
 * and response wrapper in Initialize. Load must therefore run before Initialize, and both before
 * any transition fires. No request is sent while the progress bonus is cancelled.
 */
namespace TelmeRia.Slot.Slot.Slot112;

using System.Threading;
using Transitions;
using Components;
using Core.BaseGame;
using Core.ReelNetAPI;
using Core.BaseGame.GameStateMachine.Events;
using Core.BaseGame.GenericStateMachine;
using Monosyne;
using Monosyne.Events;
using ProgressPanel;
using SlotCommon;
using Slots.Common.Slot;

internal class Slot112SilentReSpinComponent : SlotComponent
{
    /// <summary>
    /// Its IsCancelled flag is read before each request.
    /// </summary>
    private readonly Slot112ProgressBonus _progressBonus;
    /// <summary>
    /// Not readonly because it is built in Load, where the load context first becomes available.
    /// </summary>
    private Slot112ReSpinRequestor _reSpinRequestor;
    private readonly IGameStateMachine<SpinResponse> _stateMachine;
    private readonly IGameService _gameService;
    
    public Slot112SilentReSpinComponent(Slot112ProgressBonus progressBonus,
        IGameStateMachine<SpinResponse> stateMachine,
        IGameService gameService)
    {
        _progressBonus = progressBonus;
        _stateMachine = stateMachine;
        _gameService = gameService;
    }

    public override void Load(LoadContext context)
    {
        base.Load(context);

        // The environment is cast to GameEnvironment to reach its ResponseConverter; another
        // environment type would throw InvalidCastException here.
        _reSpinRequestor = new Slot112ReSpinRequestor(context.SlotRequestFacade, _gameService, context.GameInfo,
            ((GameEnvironment)context.GameEnvironment).ResponseConverter, context.CancellationTokenSource);
    }

    public override void Initialize()
    {
        base.Initialize();

        // Requires Load to have run, since _reSpinRequestor is still null before it.
        _reSpinRequestor.Initialize(MachineEnvironment.BetManager, MachineEnvironment.ResponseWrapper);
    }

    public override void Subscribe()
    {
        base.Subscribe();

        // Transitions are looked up by source and target state names, and the handler must be
        // removed in Unsubscribe with the same names.
        _stateMachine.GetTransition<StopToSilentRespin<SpinResponse>>("Stop", "SilentRespin").Triggered +=
            OnStopToSilentRespinTriggered;
        _stateMachine.GetTransition<InitToSilentRespin<SpinResponse>>("InitGame", "SilentRespin").Triggered +=
            OnInitToSilentRespinTriggered;
        _stateMachine.GetTransition<ScatterToSilentRespin<SpinResponse>>("Scatter", "SilentRespin").Triggered +=
            OnScatterToSilentRespinTriggered;
    }

    

    public override void Unsubscribe()
    {
        // Without a state machine only the base Unsubscribe runs.
        if (_stateMachine != null)
        {
            _stateMachine.GetTransition<StopToSilentRespin<SpinResponse>>("Stop", "SilentRespin").Triggered -=
                OnStopToSilentRespinTriggered;
            _stateMachine.GetTransition<InitToSilentRespin<SpinResponse>>("InitGame", "SilentRespin").Triggered -=
                OnInitToSilentRespinTriggered;
            _stateMachine.GetTransition<ScatterToSilentRespin<SpinResponse>>("Scatter", "SilentRespin").Triggered -=
                OnScatterToSilentRespinTriggered;
        }

        base.Unsubscribe();
    }

    

    /// <summary>
    /// All three handlers share DoRequest, so every route into SilentRespin behaves the same.
    /// </summary>
    private void OnScatterToSilentRespinTriggered(Event obj)
    {
        DoRequest(obj);
    }

    private void OnInitToSilentRespinTriggered(Event obj)
    {
        DoRequest(obj);
    }

    private void OnStopToSilentRespinTriggered(Event obj)
    {
        DoRequest(obj);
    }

    /// <summary>
    /// The handler returns to the firing transition at the await. DoStart runs later, once the
    /// respin response has arrived.
    /// </summary>
    private async void DoRequest(Event obj)
    {
        // A cancelled progress bonus stops the request before anything is sent.
        if (_progressBonus.IsCancelled)
            return;
        // Only response events lead to a request; any other event that fires these transitions is
        // ignored.
        if (!(obj is ResponseEvent<SpinResponse>))
            return;

        var response = await _reSpinRequestor.DoRespinRequest();
        // The new response restarts the state machine, whose transitions out of SilentRespin then
        // test it.
        _stateMachine.DoStart(response);
    }
}

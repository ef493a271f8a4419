/*
 * Drives mini-slot transitions around the state machine's "SwitchEngine" response state. On
 * entering the state, it announces the start of the mini-slot round when play leaves the main
 * engine or the zone will not change, then starts the switch animation. On entered, it resumes the
 * state machine once the switcher's action is done, either at once or on a one-time Done callback.
 * On exit with next zone 0, it announces completion and the end of the respin.
 * `_switchingInProgress` blocks a second switch, and the allowed-event handler also respects it,
 * until the state machine resumes.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot118.Events;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Monosyne.Ext.Utils;
using TelmeRia.Slot.Events;
using ReelsEvents = TelmeRia.Slot.Events.ReelsEvents;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot118;

internal class Slot118ReelEngineComponent : MultiEngineReelEngineComponent
    , IListener<Slot118Events.SwitchEngineAllowedEvent>
    , IListener<ReelsEvents.Stop>
{
    private readonly IGameStateMachine<SpinResponse> _stateMachine;
    private readonly IEventAggregator _eventAggregator;
    private readonly Slot118LogoAnticipationHelper _anticipationHelper;
    private readonly Slot118GameZoneManager _gameZoneManager;
    private Slot118MiniSlotsSwitcher _slot118MiniSlotsSwitcher;
    /// <summary>
    /// Set when SwitchEngines starts an animation and cleared only when the state machine resumes
    /// after that animation is done.
    /// </summary>
    private bool _switchingInProgress;

    public Slot118ReelEngineComponent(IGameStateMachine<SpinResponse> stateMachine,
        IEventAggregator eventAggregator,
        Slot118MiniSlotsSwitcher miniSlotSwitcher,
        Slot118LogoAnticipationHelper anticipationHelper,
        Slot118GameZoneManager gameZoneManager)
        : base(false)
    {
        _stateMachine = stateMachine;
        _eventAggregator = eventAggregator;
        _slot118MiniSlotsSwitcher = miniSlotSwitcher;
        _anticipationHelper = anticipationHelper;
        _gameZoneManager = gameZoneManager;
    }

    public override void Initialize()
    {
        base.Initialize();

        // Hands the created engine list to the switcher, which treats entry 0 as the main engine.
        _slot118MiniSlotsSwitcher.ReelsEngines = ReelEngines;
    }

    public override void Subscribe()
    {
        base.Subscribe();

        _eventAggregator.AddListener(this);

        _stateMachine
            .GetResponseState("SwitchEngine")
            .Entering += OnSwitchEngineEntering;

        _stateMachine
            .GetResponseState("SwitchEngine")
            .Entered += SwitchEngineEntered;

        _stateMachine
            .GetResponseState("SwitchEngine")
            .Exited += OnSwitchEngineExited;
    }

    private void OnSwitchEngineExited()
    {
        // Next zone 0 means the mini-slot sequence is over, so both the completion message and the
        // respin end are sent.
        if (_gameZoneManager.NextGameZone == 0)
        {
            _eventAggregator.SendMessage(new Slot118Events.MiniSlotsCompleted());
            _eventAggregator.SendMessage<RespinEvents.End>();
        }
    }

    public override void Unsubscribe()
    {
        _eventAggregator.RemoveListener(this);

        _stateMachine
            .GetResponseState("SwitchEngine")
            .Entering -= OnSwitchEngineEntering;

        _stateMachine
            .GetResponseState("SwitchEngine")
            .Entered -= SwitchEngineEntered;

        _stateMachine
            .GetResponseState("SwitchEngine")
            .Exited -= OnSwitchEngineExited;


        // The base unsubscribe runs last, after this component's own listeners and state handlers
        // are removed.
        base.Unsubscribe();
    }

    public override void Unload(LoadContext context)
    {
        // The switcher ends any running animation before the reference is dropped; the
        // null-conditional lets a repeated Unload pass.
        _slot118MiniSlotsSwitcher?.Unload();
        _slot118MiniSlotsSwitcher = null;
        base.Unload(context);
    }

    private void SwitchEngineEntered()
    {
        // Action is expected to have been assigned by SwitchEngines from the Entering handler.
        if (_slot118MiniSlotsSwitcher.ActionActivator.Action.IsDone)
        {
            _switchingInProgress = false;
            GameStateMachine.Resume();
            return;
        }

        // The handler is added to Done and removed after its first call, so one finished animation
        // resumes the state machine once.
        EventUtils.SubscribeFireOnceEvent(
            b => _slot118MiniSlotsSwitcher.ActionActivator.Action.Done += b,
            b => _slot118MiniSlotsSwitcher.ActionActivator.Action.Done -= b,
            () =>
            {
                GameStateMachine.Resume();
                _switchingInProgress = false;
            }
        );
    }

    private void OnSwitchEngineEntering()
    {
        var response = GameStateMachine.Stop.CurrentResponse;
        var nextGameZone = _gameZoneManager.NextGameZone;

        // The start messages are sent only when leaving the main slot, or when the zone will not
        // change. Moving from one mini-slot straight to another sends nothing new.
        if (_gameZoneManager.IsMainEngineActive || !_gameZoneManager.WillEngineBeSwitched)
        {
            _eventAggregator.SendMessage(new Slot118Events.MiniSlotsStarted(
                _anticipationHelper.GetReelsWithoutMiniSlots(response.ViewReels), nextGameZone));
            _eventAggregator.SendMessage<RespinEvents.Start>();
        }
        SwitchEngines(_gameZoneManager.ActiveGameZone, nextGameZone);
    }

    public void SwitchEngines(int activeZone, int nextGameZone)
    {
        // A call while an animation is still pending is ignored; only SwitchEngineEntered clears
        // the flag.
        if (_switchingInProgress)
        {
            return;
        }
        _switchingInProgress = true;

        if (nextGameZone == 0)
        {
            _slot118MiniSlotsSwitcher.HideLastMiniSlot(activeZone, nextGameZone);
        }
        else
        {
            _slot118MiniSlotsSwitcher.SwitchMiniSlot(activeZone, nextGameZone);
        }
    }

    public void Handle(Slot118Events.SwitchEngineAllowedEvent message)
    {
        // The active zone is the index of the first active engine, or -1 when none is. During an
        // expand both the main and the mini engines are active, so this reports 0.
        var activeGameZone = ReelEngines.IndexOf(ReelEngines.FirstOrDefault(x => x.Active));
        // Resumes only when an engine is active, it differs from the next zone, and no switch is
        // pending.
        if (activeGameZone == -1 || activeGameZone == _gameZoneManager.NextGameZone || _switchingInProgress)
        {
            return;
        }
        GameStateMachine.Resume();
    }

    public void Handle(ReelsEvents.Stop message)
    {
        // Sends the respin start only on the step from zero respins to a positive count, not on
        // every respin.
        if (PreviousResponse != null && CurrentResponse.ReSpinCount > 0 && PreviousResponse.ReSpinCount == 0)
        {
            _eventAggregator.SendMessage<RespinEvents.Start>();
        }
    }

    /// <summary>
    /// Builds each engine from the entries at the same index in the environment's per-engine lists.
    /// </summary>
    protected override TelmeRia.Core.ReelEngine CreateReelEngine(int index, MultiEngineMachineEnvironment environment)
    {
        return new TelmeRia.Core.ReelEngine(environment.Game,
                environment.MultiIconRenderObjects[index],
                environment.MultiAnimIconRenderObjects[index],
                environment.MultiIconModels[index],
                environment.MultiReelsConfigs[index],
                environment.MultIconEnumerators[index],
                true)
            .Initialize();
    }
}

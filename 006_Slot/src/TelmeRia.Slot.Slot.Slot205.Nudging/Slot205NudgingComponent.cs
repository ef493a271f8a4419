/*
 * Queues nudges and plays them after the reels stop. Handle is called for each
 * Slot175NudgingEvent. It stores the reel's icons and direction, and it tells the symbol
 * enumerator the direction and the icon at the leading edge. Run then processes the queue in
 * order. For each entry it wires the icon-moving callbacks, starts the animation, waits
 * DelayBeforeStartNudging, starts the icon move and waits NudgingDuration. Afterwards the
 * enumerator data and the queue are cleared and the awaiter is released, even on cancellation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot175;
using TelmeRia.Slot.Slot.Slot205.Nudging.Animation;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot205.Nudging;

internal class Slot205NudgingComponent : ListenerSlotComponent, IRunnerComponent, IListener<Slot175NudgingEvent>
{
    private readonly Animation.INudgingAnimationController _nudgingAnimationController;
    private Slot205IconMovingComponent _iconMovingComponent;
    private Slot205SymbolEnumerator _slotIconEnumerator;
    private readonly List<Slot175MovingData> _movingData = [];
    private readonly Slot205Config _slotConfig;

    public Slot205NudgingComponent(Slot205Config slotConfig, Animation.INudgingAnimationController nudgingAnimationController)
    {
        _slotConfig = slotConfig;
        _nudgingAnimationController = nudgingAnimationController;
    }

    public override void Initialize()
    {
        base.Initialize();

        _iconMovingComponent = new Slot205IconMovingComponent();
        _iconMovingComponent.Initialize(MachineEnvironment);
        // The cast throws if the environment's icon enumerator is of another type.
        _slotIconEnumerator = (Slot205SymbolEnumerator)MachineEnvironment.IconEnumerator;
    }

    /// <summary>
    /// Reads from the Stop state's response. The row count is taken from the first reel, so with 3
    /// rows, reel 2 yields viewReels[2][0], [1] and [2].
    /// </summary>
    private List<int> GetReelIcons(int reel)
    {
        var reelIcons = new List<int>();
        var viewReels = GameStateMachine.Stop.CurrentResponse.ViewReels;
        var reelsCount = viewReels.First().Count;

        for (var i = 0; i < reelsCount; i++)
            reelIcons.Add(viewReels[reel][i]);

        return reelIcons;
    }
    
    private Task Wait(int duration) => GameTimer.Wait(duration, MachineEnvironment.SlotScene.GetFramePulse(), MachineEnvironment.CancellationTokenSource.Token);

    public void Handle(Slot175NudgingEvent message)
    {
        var reelIcons = GetReelIcons(message.Reel);
        // Direction 1 takes the first icon of the reel; any other direction takes the last.
        var icon = message.Direction == 1
            ? reelIcons.First()
            : reelIcons.Last();
        
        var movingData = new Slot175MovingData
        {
            Direction = message.Direction,
            Reel = message.Reel,
            ReelIcons = reelIcons
        };

        _movingData.Add(movingData);
        _slotIconEnumerator.SetNudgingDirection(message.Reel, message.Direction, icon);
    }

    /// <summary>
    /// An empty queue returns before AddRef, leaving the awaiter untouched.
    /// </summary>
    public async void Run(Awaiter<bool> awaiter)
    {
        if (!_movingData.Any())
            return;

        try
        {
            awaiter.AddRef();
            foreach (var data in _movingData)
            {
                // This return still passes through finally, so the queue is cleared and the
                // awaiter released.
                if (MachineEnvironment.CancellationTokenSource.IsCancellationRequested)
                    return;
                
                _iconMovingComponent.SubscribeCorrectAction(data);
                _iconMovingComponent.SubscribeSlotStopAction(data);

                // Not awaited, so the animation runs alongside the waits below.
                _nudgingAnimationController.StartNudgeAnimationAsync(data.Reel, data.Direction,
                    MachineEnvironment.CancellationTokenSource.Token);

                await Wait(_slotConfig.DelayBeforeStartNudging).WithCancellation(MachineEnvironment.CancellationTokenSource.Token);
                _iconMovingComponent.StartMovingProcess(data);

                await Wait(_slotConfig.NudgingDuration).WithCancellation(MachineEnvironment.CancellationTokenSource.Token);
            }
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            _slotIconEnumerator.ClearNudgingData();
            _movingData.Clear();
            awaiter.Release();
        }
    }
}

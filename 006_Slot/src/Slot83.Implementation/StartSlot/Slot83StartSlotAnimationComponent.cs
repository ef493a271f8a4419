/*
 * Start animation that is placed at the "start_animation_placeholder" node with a 4x3 scale and
 * draw order 2. Playing finishes only when both the base animation and a praise event are
 * complete. The praise event is sent by a one-shot timer 3000 ms after play begins. The animation
 * is disabled when the start response shows icon 15 on reel 2.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Slot.Components.Praise;
using TelmeRia.Slot.Components.StartSlot;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot83.StartSlot;

internal class Slot83StartSlotAnimationComponent : StartSlotAnimationV3Component
{
    const int StartApplauseDelay = 3000;
    const int AnimationDrawOrder = 2;

    ContainerNode _slotScene;

    GameTimer _applauseTimer;
    TaskCompletionSource<Unit> _applauseCompletionSource;

    public Slot83StartSlotAnimationComponent(ITouchAreaProvider areaProvider) : base(areaProvider, "on")
    {
    }

    public override void Load(LoadContext context)
    {
        base.Load(context);
        _slotScene = context.Scene;
    }

    protected override async Task CreateAnimationAsync()
    {
        await base.CreateAnimationAsync();
        SetupAnimation();
    }

    void SetupAnimation()
    {
        var position = _slotScene.BfSearch<ControlNode>("start_animation_placeholder").TransformModel.WorldTransform.Position;
        Animation.TransformModel.Add4x3Scale();
        Animation.TransformModel.Position = position;
        Animation.DrawOrder = AnimationDrawOrder;
    }

    protected override Task PlayAnimationAsync(CancellationToken token)
    {
        _applauseCompletionSource = new TaskCompletionSource<Unit>();
        // A one-shot timer whose handler unsubscribes itself before sending the praise event.
        _applauseTimer = new GameTimer(StartApplauseDelay, GameTimer.TimerMode.OneShot);
        _applauseTimer.Elapsed += StartApplause;
        // Completes only after both the base animation and the applause task finish.
        return Task.WhenAll(base.PlayAnimationAsync(token), _applauseCompletionSource.Task);
    }

    async void StartApplause()
    {
        _applauseTimer.Elapsed -= StartApplause;

        var showPraiseEvent = new TelmeRia.Slot.Components.Praise.PraiseEvents.ShowPraiseEvent();
        MachineEnvironment.EventAggregator.SendMessageAsync(showPraiseEvent);
        await showPraiseEvent.Task;

        // Completing this source releases the WhenAll in PlayAnimationAsync.
        _applauseCompletionSource.SetResult(Unit.Nothing);
    }

    protected override bool IsEnable()
    {
        return base.IsEnable() && !Slot83Utils.IsNeedRunCloning(StartGameResponse);
    }
}

/*
 * Base class for a feature component that keeps locked and stacked items in step with the scene.
 * It does this with a fixed series of subclass steps: push singles, stick singles, push stacks,
 * stick stacks, and on the last feature spin, finish stacks. A synchronization starts in one of
 * two ways. It runs as a runner component while the state controller is active, and it runs once,
 * on entering InitGame, when the current response has the STACKED_ICONS feature. Each
 * synchronization first waits on _featureAwaiter. An ActionLauncher on the game scene's frame
 * pulse is paused while the scene is inactive. The push steps receive a token that Dispose
 * cancels.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Shared.Slot.Components.LockItLink.Events;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.CommonInterfaces;
using TelmeRia.Slot.Components.LockItLink;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Utils;
using SpinResponse = TelmeRia.Core.ReelNetAPI.SpinResponse;

namespace TelmeRia.Shared.Slot.Components.LockItLink
{
    using TelmeRia.Slot;

    public abstract class LockItLinkComponent<TItem>:
        ListenerSlotComponent,
        IRunnerComponent,
        IListener<Events.LockItLinkEvents.Start>,
        IListener<Events.LockItLinkEvents.End>
    {
        protected readonly IStateController<TItem> _stateController;
        protected readonly IStackItemConverter<TItem> _converter;
        protected readonly ILockItLinkAnimator _animator;
        protected readonly ILockItLinkConfig _config;
        /// <summary>
        /// Every synchronization waits on this before its first step.
        /// </summary>
        protected readonly OnceDisposableAwaiter _featureAwaiter = new OnceDisposableAwaiter();

        protected ActionLauncher _actionLauncher;

        /// <summary>
        /// Cancelled only in Dispose. Its token goes to the push steps.
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        protected CancellationToken Token => _cts.Token;
        /// <summary>
        /// True when the current response has no re-spins left, meaning ReSpinCount is 0.
        /// </summary>
        protected bool IsLastFeatureSpin => CurrentResponse.ReSpinCount == 0;

        protected LockItLinkComponent(
            IStateController<TItem> stateController,
            IStackItemConverter<TItem> converter,
            ILockItLinkAnimator animator,
            ILockItLinkConfig config)
        {
            _stateController = stateController;
            _converter = converter;
            _animator = animator;
            _config = config;
        }
        
        public override void Initialize()
        {
            base.Initialize();
            // Created here and not in the constructor, because it needs the game scene's frame
            // pulse. It is null before Initialize, which is why OnSceneActiveChanged checks it.
            _actionLauncher = new ActionLauncher(MachineEnvironment.GameScene.GetFramePulse());
        }
        
        public override void Deinitialize()
        {
            _actionLauncher?.Dispose();
            base.Deinitialize();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.Entered += ConditionalRecovery;
            MachineEnvironment.GameScene.ActiveChanged += OnSceneActiveChanged;
        }

        public override void Unsubscribe()
        {
            GameStateMachine.InitGame.Entered -= ConditionalRecovery;
            MachineEnvironment.GameScene.ActiveChanged -= OnSceneActiveChanged;
            base.Unsubscribe();
        }
        
        protected async void ConditionalRecovery()
        {
            // The handler removes itself on its first call, so recovery runs at most once per
            // subscription.
            GameStateMachine.InitGame.Entered -= ConditionalRecovery;
            
            // Responses without the STACKED_ICONS feature have nothing to restore.
            if (!CurrentResponse.IsFeatureExists("STACKED_ICONS"))
            {
                return;
            }

            try
            {
                await SynchronizeAsync();
            }
            catch (OperationCanceledException)
            {
                // Ignore.
            }
        }

        public async void Run(Awaiter<bool> awaiter)
        {
            // When the feature is inactive, this returns before AddRef, so the runner sequence is
            // not held.
            if (!_stateController.IsActive)
            {
                return;
            }

            // Taken before the await, so the awaiter stays held until synchronization ends or is
            // cancelled.
            awaiter.AddRef();

            try
            {
                await SynchronizeAsync();
            }
            catch (OperationCanceledException)
            {
                // Ignore.
            }
            
            awaiter.Release();
        }

        protected virtual async Task SynchronizeAsync()
        {
            // Read before any await, so the decision to run FinishStacksAsync follows the response
            // that was current when synchronization started.
            bool isLastSpin = IsLastFeatureSpin;
            
            await _featureAwaiter.WaitAsync();
            
            // The order matters: singles are pushed and stuck before stacks, and each step
            // finishes before the next begins.
            await PushSingleAsync(Token);
            await StickSingleAsync();
            await PushStackedAsync(Token);
            await StickStackedAsync();
            
            if (isLastSpin)
            {
                await FinishStacksAsync();
            }
        }

        private void OnSceneActiveChanged(GameComponent pulser)
        {
            if (_actionLauncher != null)
            {
                // The launcher's actions pause while the scene is inactive and resume when it
                // becomes active again.
                _actionLauncher.Pause = !pulser.Active;
            }
        }
        
        protected AbstractIntervalAction GetStackingAction()
        {
            var disappearAction = _animator.BuildDisappearAction();
            // The appear action starts SynchronizeOverlayDuration before the disappear action
            // ends. For example, a 800 ms disappear with a 300 ms overlay starts the appear after
            // 500 ms. An overlay equal to or longer than the disappear gives 0, so both start
            // together.
            var duration = System.Math.Max(0, disappearAction.DurationInMilliseconds - _config.SynchronizeOverlayDuration);
            
            return new ParallelInterval(
                disappearAction,
                new SequenceInterval(
                    new EmptyIntervalAction(duration),
                    _animator.BuildAppearAction()));
        }
        
        public override void Dispose()
        {
            _cts.Cancel();
            base.Dispose();
        }
        
        #region Abstract methods

        protected abstract Task PushSingleAsync(CancellationToken token);
        
        protected abstract Task PushStackedAsync(CancellationToken token);
        
        protected abstract Task StickSingleAsync();
        
        protected abstract Task StickStackedAsync();
        
        protected abstract Task FinishStacksAsync();

        public abstract void Handle(Events.LockItLinkEvents.Start message);

        public abstract void Handle(Events.LockItLinkEvents.End message);
        
        #endregion
    }
}

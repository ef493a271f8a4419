/*
 * Base class for tooltip controllers that build their scene lazily and can close on their own.
 * ShowAsync toggles the tooltip: it hides an open one, and otherwise creates the scene once under
 * a lock and plays the show state. When NeedAutoClose is set, it then hides the tooltip itself.
 * Both hide paths replace the cancellation token source. A show that was already hidden during its
 * animation therefore sees a cancelled token and skips its own auto-close.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Utils;
using ZALVETIA.Common.UI.Tooltips;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace ZALVETIA.Common.UserInterface.Tooltips.Abstract
{
    public abstract class TooltipControllerWithAutoCloseBase<TScene> : TooltipControllerBase
    {
        /// <summary>
        /// Makes sure scene creation runs under a single-execution lock when ShowAsync calls
        /// overlap.
        /// </summary>
        private readonly LockWithCancellation _lockInitialize = new LockWithCancellation();
        /// <summary>
        /// Replaced after every hide when NeedAutoClose is set, so each show can check whether a
        /// hide came while its show state was still running.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private TScene _tooltipScene;

        protected TooltipControllerWithAutoCloseBase()
        {
        }

        protected abstract bool NeedAutoClose { get; }

        /// <summary>
        /// Auto-closing tooltips close when clicked and still handle the click; other tooltips stay
        /// open.
        /// </summary>
        protected override CloseTooltipType CloseOnTooltipClickType => NeedAutoClose
            ? CloseTooltipType.CloseAndHandleClick : CloseTooltipType.DoNotClose;

        protected abstract Task<TScene> InitializeSceneAsync();

        protected abstract Task ShowStateAsync(TScene tooltipScene);

        protected abstract void HideState(TScene tooltipScene);

        public virtual async Task ShowAsync()
        {
            // With no parent scene attached, the call does nothing.
            if (ParentScene?.Parent == null)
            {
                return;
            }

            if (IsShown)
            {
                Hide();
                return;
            }

            if (_tooltipScene == null)
            {
                try
                {
                    using (await _lockInitialize.ExecuteWithCancellationAsync(ExecuteLockType.SingleExecution))
                    {
                        _tooltipScene = await InitializeSceneAsync();
                    }
                }
                catch (OperationCanceledException)
                {
                }
            }

            // Captured before the await, because a hide during ShowStateAsync swaps the field for
            // a fresh source. The captured one is then cancelled, which stops a second Hide.
            var tokenSource = _cancellationTokenSource;

            if (_tooltipScene != null)
            {
                InitializeDataInTooltip(_tooltipScene);

                AddHook();

                await ShowStateAsync(_tooltipScene);

                if (NeedAutoClose && !tokenSource.IsCancellationRequested)
                {
                    Hide();
                }
            }
        }

        protected override async Task OnHideAsync()
        {
            await base.OnHideAsync();

            if (_tooltipScene != null)
            {
                // Cancelled before the hide state is awaited, so a pending auto-close already sees
                // the cancellation while the animation runs.
                PreventDoubleHide();

                await HideStateAsync(_tooltipScene);
            }
        }

        protected override void OnHide()
        {
            base.OnHide();

            if (_tooltipScene != null)
            {
                HideState(_tooltipScene);
            }

            PreventDoubleHide();
        }

        private void PreventDoubleHide()
        {
            if (NeedAutoClose)
            {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource = new CancellationTokenSource();
            }
        }

        protected virtual void InitializeDataInTooltip(TScene tooltipScene)
        {
        }

        /// <summary>
        /// By default the async hide just runs the synchronous HideState and returns a completed
        /// task.
        /// </summary>
        protected virtual Task HideStateAsync(TScene tooltipScene)
        {
            HideState(tooltipScene);
            return TaskUtils.CompletedTask;
        }

        public override void Dispose()
        {
            // Called even when no scene was created, in which case it receives default(TScene).
            DeinitializeScene(_tooltipScene);

            base.Dispose();
        }

        protected virtual void DeinitializeScene(TScene tooltipScene)
        {
        }
    }
}

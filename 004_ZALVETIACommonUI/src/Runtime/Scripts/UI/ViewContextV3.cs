/*
 * Shows popups, snapshot popups and screens, each under a cancellation token linked to the
 * context's parent token, and returns the result the view produces. Before showing, every entry
 * point passes through one or two single-slot semaphores used as gates: all wait on the forced
 * gate, and the plain popup and modal screen also wait on the modal gate. If that wait is
 * cancelled, the method returns default instead of showing anything. The display mode is then
 * chosen, with low-performance mode turning any mode routed through PerformanceModeSelector into
 * Modal. The default animation builder depends on two feature flags.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Fsm;
using Slots.Common.FeatureChecker;
using Slots.Common.LowPerformanceMode;
using Slots.Common.Navigation;
using Slots.Common.Scene.Components;
using Slots.Common.StagesBase;
using Monosyne;

namespace ZALVETIA.Common.UserInterface {
    public class ViewContextV3 : ViewContextV3Base, IViewContext {
        private readonly GameComponent _canvas;
        private readonly IFramePulse _framePulse;
        private readonly CancellationToken _parentToken;
        protected readonly ILowPerformanceModeProvider _lowPerformanceProvider;

        /// <summary>
        /// Each semaphore starts with one free slot. The methods below acquire and release them
        /// straight away, so they act only as gates that a caller passes once the slot is free.
        /// </summary>
        private readonly SemaphoreSlim _modalSemaphore = new SemaphoreSlim(1);
        private readonly SemaphoreSlim _forceSemaphore = new SemaphoreSlim(1);

        protected override GameComponent Canvas => _canvas;

        /// <summary>
        /// Both animation flags read false until FeaturesChecker reports it is initialized, so
        /// early popups get neither the open scale nor the close scale.
        /// </summary>
        private bool FaceLiftOpenAnimation => FeaturesChecker.IsInitialized
                                              && FeaturesChecker.IsEnabled(FeatureType.FaceLiftOpenAnimation);

        private bool FaceLiftCloseAnimation => FeaturesChecker.IsInitialized
                                               && FeaturesChecker.IsEnabled(FeatureType.FaceLiftCloseAnimation);

        public ViewContextV3(GameComponent canvas, IComponentManager componentManager,
            IFeaturesChecker featuresChecker, IFramePulse framePulse,
            INavigationStackService navigationStack, CancellationToken parentToken,
            ILowPerformanceModeProvider lowPerformanceModeProvider)
            : base(componentManager, featuresChecker, navigationStack) {
            _canvas = canvas;
            _framePulse = framePulse;
            _parentToken = parentToken;
            _lowPerformanceProvider = lowPerformanceModeProvider;
        }

        /// <summary>
        /// Passes only the forced gate, not the modal one. It shows in Mode.Modal directly, so
        /// low-performance mode does not change its mode.
        /// </summary>
        public async Task<T> ShowModalPopupV3Async<T>(IContentViewWithResult<T> popup,
            CancellationToken cancellationToken = default,
            INodeShowingProcessorsBuilder builder = null) {
            // The linked token cancels when either the parent token or the caller's token does. It
            // is disposed only after ShowWithCancellation has completed, because the await keeps
            // the method in scope.
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(_parentToken, cancellationToken);

            try {
                await WaitAndReleaseForced(cts.Token);
            } catch (OperationCanceledException) {
                // The popup was never shown, so it is disposed here before default is returned.
                popup.Dispose();
                return default;
            }

            // A caller-supplied builder is used unchanged. Otherwise the popup fades, and it
            // scales on open or hide only when the matching feature flag is on.
            builder ??= new NodeShowingProcessorsBuilder(_framePulse).WithFade()
                .WithScale(FaceLiftOpenAnimation).WithHideScale(FaceLiftCloseAnimation);

            return await ShowWithCancellation(popup, Mode.Modal, cts.Token, builder.Get());
        }

        public async Task<T> ShowModalSnapshotPopupV3Async<T>(IContentViewWithResult<T> popup,
            CancellationToken cancellationToken = default,
            INodeShowingProcessorsBuilder builder = null) {
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(_parentToken, cancellationToken);

            try {
                await WaitAndReleaseForced(cts.Token);
            } catch (OperationCanceledException) {
                popup.Dispose();
                return default;
            }

            builder ??= new NodeShowingProcessorsBuilder(_framePulse).WithFade()
                .WithScale(FaceLiftOpenAnimation).WithHideScale(FaceLiftCloseAnimation);

            // With low-performance mode on, ModalSnapshot is replaced by Modal.
            return await ShowWithCancellation(popup, PerformanceModeSelector(Mode.ModalSnapshot), cts.Token, builder.Get());
        }

        public async Task<T> ShowPopupV3Async<T>(IContentViewWithResult<T> popup,
            CancellationToken cancellationToken = default,
            INodeShowingProcessorsBuilder builder = null) {
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(_parentToken, cancellationToken);

            try {
                await WaitAndReleaseForced(cts.Token);

                // The forced gate is passed first and the modal gate second. A plain popup
                // therefore waits behind both kinds of holder.
                await WaitAndReleaseModal(cts.Token);
            } catch (OperationCanceledException) {
                // Unlike the two modal popup methods, this path does not dispose the popup on
                // cancellation.
                return default;
            }

            builder ??= new NodeShowingProcessorsBuilder(_framePulse).WithFade()
                .WithScale(FaceLiftOpenAnimation).WithHideScale(FaceLiftCloseAnimation);

            return await ShowWithCancellation(popup, PerformanceModeSelector(Mode.Normal), cts.Token,
                builder.Get());
        }

        public async Task<T> ShowModalScreenV3Async<T>(IContentViewWithResult<T> popup,
            CancellationToken cancellationToken = default,
            INodeShowingProcessorsBuilder builder = null) {
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(_parentToken, cancellationToken);

            try {
                await WaitAndReleaseForced(cts.Token);

                await WaitAndReleaseModal(cts.Token);
            } catch (OperationCanceledException) {
                return default;
            }

            // By default the screen gets the canvas processor rather than the fade and scale used
            // for popups.
            builder ??= new NodeShowingProcessorsBuilder(_framePulse).WithCanvas();

            // Like the snapshot popup, this asks for ModalSnapshot, which becomes Modal in
            // low-performance mode.
            return await ShowWithCancellation(popup, PerformanceModeSelector(Mode.ModalSnapshot), cts.Token,
                builder.Get());
        }

        /// <summary>
        /// The cancellation token has no default here, so callers must pass one. Only the forced
        /// gate is waited on.
        /// </summary>
        public async Task<T> ShowForcedV3Async<T>(IContentViewWithResult<T> popup,
            CancellationToken cancellationToken,
            INodeShowingProcessorsBuilder builder = null) {
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(_parentToken, cancellationToken);

            try {
                await WaitAndReleaseForced(cts.Token);
            } catch (OperationCanceledException) {
                return default;
            }

            builder ??= new NodeShowingProcessorsBuilder(_framePulse).WithFade().WithScale(FaceLiftOpenAnimation)
                .WithHideScale(FaceLiftCloseAnimation);

            // Modal goes in and Modal comes out whatever the performance setting, so the selector
            // does not change the result here.
            return await ShowWithCancellation(popup, PerformanceModeSelector(Mode.Modal), cts.Token,
                builder.Get());
        }

        /// <summary>
        /// Returns once the modal slot can be taken, then gives it back in finally. The caller
        /// never holds the slot while its view is shown.
        /// </summary>
        private async Task WaitAndReleaseModal(CancellationToken cancellationToken) {
            try {
                await _modalSemaphore.WaitAsync(cancellationToken);
            }
            finally {
                _modalSemaphore.Release();
            }
        }

        private async Task WaitAndReleaseForced(CancellationToken cancellationToken) {
            try {
                await _forceSemaphore.WaitAsync(cancellationToken);
            }
            finally {
                _forceSemaphore.Release();
            }
        }

        private Mode PerformanceModeSelector(Mode source) {
            // For example, Mode.Normal with low-performance mode on returns Mode.Modal, and with
            // it off returns Mode.Normal.
            if (!_lowPerformanceProvider.isLowPerformanceMode()) {
                return source;
            }

            return Mode.Modal;
        }
    }
}

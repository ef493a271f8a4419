using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Ext.Scene;
using Slots.Common.FeatureChecker;
using Slots.Common.Navigation;
using Slots.Common.Scene.Components;
using Slots.Common.StagesBase;
using Slots.Common.StagesBase.ShowingProcessors;

namespace ZALVETIA.Common.UserInterface
{
    /// <summary>
    /// Base of the V3 view context: shows a popup or screen in the component manager at the level asked for, behind a
    /// fade, with the showing processors given (scale, fade, canvas), registers it for the back button while it is
    /// open, and completes with the result the popup closes with (the default one when the showing is cancelled).
    /// </summary>
    public abstract class ViewContextV3Base
    {
        private readonly IComponentManager _componentManager;
        private readonly INavigationStackService _navigationStack;

        protected ViewContextV3Base(IComponentManager componentManager, IFeaturesChecker featuresChecker,
            INavigationStackService navigationStack)
        {
            _componentManager = componentManager;
            FeaturesChecker = featuresChecker;
            _navigationStack = navigationStack;
        }

        protected IFeaturesChecker FeaturesChecker { get; }

        /// <summary>The node behind the popups that the canvas processor dims.</summary>
        protected abstract GameComponent Canvas { get; }

        protected async Task<T> ShowWithCancellation<T>(IContentViewWithResult<T> popup, Mode mode,
            CancellationToken cancellationToken, NodeShowingProcessors processors)
        {
            var result = new TaskCompletionSource<T>();
            Action<T> onClosed = value => result.TrySetResult(value);
            popup.OnClosed += onClosed;

            var content = popup.Content;
            var fade = new FadeWidgetNode(content.Game, 1);
            var option = new ComponentOption { Mode = mode, Transparent = true };
            var backSupport = popup as INavigationBackSupport;

            try
            {
                _componentManager.Add(fade, option);
                _componentManager.Add(content, option);
                if (backSupport != null)
                {
                    _navigationStack.RegisterView(backSupport, mode >= Mode.Modal ? NavigationMode.Modal : NavigationMode.Normal);
                }

                processors.FadeProcessor.Process(fade);
                processors.ScaleProcessor.Process(content);
                if (Canvas != null)
                {
                    processors.CanvasProcessor.Process(Canvas);
                }

                popup.Open();

                using (cancellationToken.Register(() => result.TrySetResult(default(T))))
                {
                    var value = await result.Task;
                    processors.HideScaleProcessor.CloseProcess(content, CancellationToken.None);
                    processors.FadeProcessor.CloseProcess(fade, CancellationToken.None);
                    if (Canvas != null)
                    {
                        processors.CanvasProcessor.CloseProcess(Canvas, CancellationToken.None);
                    }

                    return value;
                }
            }
            finally
            {
                popup.OnClosed -= onClosed;
                if (backSupport != null)
                {
                    _navigationStack.UnregisterView(backSupport);
                }

                _componentManager.Remove(content, ComponentRemoveMode.Detach);
                _componentManager.Remove(fade);
                processors.ReleaseAll();
                if (popup.AutoDisposeAfterClose)
                {
                    popup.Dispose();
                }
            }
        }
    }
}

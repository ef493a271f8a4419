using System;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Scene.V3;
using ZALVETIA.Common.UserInterface.Tooltips.Abstract;

namespace ZALVETIA.Common.UI.Tooltips
{
    /// <summary>
    /// The base of the tooltip controllers: a tooltip shown over its parent scene. While it is shown, a hook on the
    /// parent scene hides it at the next touch; the controller's CloseOnTooltipClickType says whether that touch still
    /// goes on to what it touched (or whether the tooltip stays).
    /// </summary>
    public abstract class TooltipControllerBase : IDisposable
    {
        private TouchHook _hook;

        public bool IsShown { get; protected set; }

        /// <summary>The scene the tooltip is shown over.</summary>
        public ContainerNode ParentScene { get; set; }

        protected virtual CloseTooltipType CloseOnTooltipClickType => CloseTooltipType.CloseAndPropagateClick;

        protected bool IsDisposed { get; private set; }

        /// <summary>Marks the tooltip shown and hooks the parent scene's touches.</summary>
        protected void AddHook()
        {
            IsShown = true;
            if (ParentScene == null || _hook != null)
            {
                return;
            }

            _hook = new TouchHook(this);
            ParentScene.EventFilters.Add(_hook);
        }

        public void Hide()
        {
            if (!IsShown)
            {
                return;
            }

            RemoveHook();
            IsShown = false;
            OnHide();
        }

        public async Task HideAsync()
        {
            if (!IsShown)
            {
                return;
            }

            RemoveHook();
            IsShown = false;
            await OnHideAsync();
        }

        protected virtual Task OnHideAsync()
        {
            return Task.CompletedTask;
        }

        protected virtual void OnHide()
        {
        }

        public virtual void Dispose()
        {
            RemoveHook();
            IsDisposed = true;
        }

        private void RemoveHook()
        {
            if (_hook == null)
            {
                return;
            }

            ParentScene?.EventFilters.Remove(_hook);
            _hook = null;
        }

        private void OnParentSceneTouched()
        {
            Hide();
        }

        /// <summary>Hides the tooltip at a touch of the parent scene; takes the touch when the tooltip says so.</summary>
        private class TouchHook : AbstractEventFilter
        {
            private readonly TooltipControllerBase _controller;

            public TouchHook(TooltipControllerBase controller)
            {
                _controller = controller;
            }

            public override bool FilterEvent(IEventListener listener, Event e)
            {
                if (!(e is UpEvent))
                {
                    return false;
                }

                var closeType = _controller.CloseOnTooltipClickType;
                if (closeType == CloseTooltipType.DoNotClose)
                {
                    return false;
                }

                _controller.OnParentSceneTouched();
                return closeType == CloseTooltipType.CloseAndHandleClick;
            }
        }
    }
}

namespace Slots.Common.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// A controller's life: initialized (async), started, stopped, disposed; DisposeToken is cancelled on dispose.
    /// </summary>
    public abstract class ControllerBase : IDisposable
    {
        private readonly CancellationTokenSource _disposeTokenSource = new CancellationTokenSource();
        private readonly List<ControllerBase> _childControllers = new List<ControllerBase>();

        public bool IsInitialized { get; private set; }

        public bool IsStarted { get; private set; }

        public bool IsDisposed { get; private set; }

        protected CancellationToken DisposeToken => _disposeTokenSource.Token;

        /// <summary>The screen that the controller shows its popups on.</summary>
        public Slots.Common.StagesBase.IViewContext ViewContext { get; protected internal set; }

        /// <summary>The node that the controller puts its views on (the controller builder's WithCanvas).</summary>
        public Monosyne.Scene.V3.ContainerNode Canvas { get; set; }

        public virtual async Task InitializeAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            Initialize();
            await OnInitializeAsync();
        }

        protected void Initialize()
        {
            IsInitialized = true;
        }

        protected virtual Task OnInitializeAsync()
        {
            return Task.CompletedTask;
        }

        public void Start()
        {
            if (IsStarted || IsDisposed) return;
            IsStarted = true;
            OnStart();
            OnRun();
        }

        public void Stop()
        {
            if (!IsStarted) return;
            IsStarted = false;
            OnStop();
        }

        protected virtual void OnStart()
        {
        }

        /// <summary>Runs the controller's work once it has started.</summary>
        protected virtual void OnRun()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDispose()
        {
        }

        /// <summary>Makes the given controller a child of this one: it is disposed with this one unless removed before.</summary>
        protected void AddController(ControllerBase controller)
        {
            if (controller != null && !_childControllers.Contains(controller))
            {
                _childControllers.Add(controller);
            }
        }

        /// <summary>The given controller is no longer a child of this one; it is disposed if asked.</summary>
        protected void RemoveController(ControllerBase controller, bool dispose = false)
        {
            if (controller == null) return;
            _childControllers.Remove(controller);
            if (dispose)
            {
                controller.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed) return;
            Stop();
            IsDisposed = true;
            _disposeTokenSource.Cancel();
            OnDispose();
            foreach (var childController in _childControllers.ToArray())
            {
                childController.Dispose();
            }
            _childControllers.Clear();
            _disposeTokenSource.Dispose();
        }
    }
}

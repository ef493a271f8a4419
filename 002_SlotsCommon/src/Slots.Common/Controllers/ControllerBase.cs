namespace Slots.Common.Controllers
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// A controller's life: initialized (async), started, stopped, disposed; DisposeToken is cancelled on dispose.
    /// </summary>
    public abstract class ControllerBase : IDisposable
    {
        private readonly CancellationTokenSource _disposeTokenSource = new CancellationTokenSource();

        public bool IsInitialized { get; private set; }

        public bool IsStarted { get; private set; }

        public bool IsDisposed { get; private set; }

        protected CancellationToken DisposeToken => _disposeTokenSource.Token;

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

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDispose()
        {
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
            _disposeTokenSource.Dispose();
        }
    }
}

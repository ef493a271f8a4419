/*
 * Holds one value loaded asynchronously and refreshes it when a tick arrives. The loader is
 * installed with SetLoaderFunc, and GetItemsAsync returns the cached value or starts the first
 * load. HandleTick reloads once the interval has passed and the game is not paused. Every load
 * goes through ReloadAsync, which serializes loads on a semaphore, timestamps them, raises Updated
 * and captures expected exceptions so GetItemsAsync can rethrow them with their original stack.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Core;
using JetBrains.Annotations;
using Monosyne.Tools;
using Slots.Common.Helpers;

namespace Slots.Common.Utils
{
    public class CacheWithPolling : IDisposable
    {
        /// <summary>
        /// Must be set by SetLoaderFunc before any load is triggered.
        /// </summary>
        private Func<Task<object>> _loaderFunc;
        private readonly TimeSpan _updateInterval;

        private DateTime _lastUpdated;
        private object _result;
        /// <summary>
        /// Non-null only while a load is running; ReloadAsync skips overlapping loads, and
        /// GetItemsAsync awaits this task to share the running load.
        /// </summary>
        private Task<object> _loadingTask;
        private ExceptionDispatchInfo _lastException;
        private readonly SemaphoreSlim _giftsReloadSemaphoreSlim = new SemaphoreSlim(1);
        
        private readonly IPauseResumeController _pauseResumeController;
        
        /// <summary>
        /// Starts with an empty handler so ReloadAsync can raise it without a null check.
        /// </summary>
        public event Action<object> Updated = _ => { };

        public CacheWithPolling(TimeSpan updateInterval, IPauseResumeController pauseResumeController)
        {
            _updateInterval = updateInterval;
            _pauseResumeController = pauseResumeController;
        }

        public void SetLoaderFunc<T>([NotNull] Func<Task<T>> loaderFunc)
        {
            // Boxes the typed result to object; GetItemsAsync casts it back, so callers must ask
            // for the same T.
            _loaderFunc = async () => await loaderFunc();
        }

        public async Task<T> GetItemsAsync<T>()
        {
            if (_result != null && !_result.Equals(null))
            {
                return (T)_result;
            }

            await ReloadAsync();

            if (_lastException != null)
            {
                _lastException.Throw();
            }

            // If ReloadAsync returned early because another load was running, this awaits that
            // load; otherwise _result already holds the new value.
            return _loadingTask != null ? (T) await _loadingTask : (T)_result;
        }

        /// <summary>
        /// Reloads the cached value when the game is not paused and the update interval has passed
        /// </summary>
        /// <returns>true if reloading was performed</returns>
        public async Task<bool> HandleTick()
        {
            if (!_pauseResumeController.IsGamePaused && (DateTime.Now - _lastUpdated > _updateInterval))
            {
                await ReloadAsync();
                return true;
            }

            return false;
        }

        public Task ForceReload()
        {
            _lastUpdated = DateTime.MinValue;
            return ReloadAsync();
        }

        public void Reset()
        {
            _lastUpdated = DateTime.MinValue;
        }

        private async Task ReloadAsync()
        {
            if (_loadingTask != null)
            {
                return;
            }

            using (await _giftsReloadSemaphoreSlim.LockAsync())
            {
                _lastUpdated = DateTime.Now;
                
                // Only AppException and OperationCanceledException are kept for GetItemsAsync; any
                // other exception, including the null-result one below, reaches the caller.
                try
                {
                    _lastException = null;
                    _loadingTask = _loaderFunc();
                    _result = await _loadingTask;
                    if (_result == null)
                    {
                        throw new InvalidOperationException("result shouldn't be null");
                    }
                    Updated(_result);
                }
                catch (AppException exception)
                {
                    _lastException = ExceptionDispatchInfo.Capture(exception);
                }
                catch (OperationCanceledException exception)
                {
                    _lastException = ExceptionDispatchInfo.Capture(exception);
                }
                finally
                {
                    _loadingTask = null;
                }
                // Stamped again after the load so the next interval counts from completion: with a
                // 60 s interval and a 5 s load, HandleTick reloads 60 s after the load ends.
                _lastUpdated = DateTime.Now;
            }
        }

        public void Dispose()
        {
            _giftsReloadSemaphoreSlim.EnterAndDispose();
        }
    }
}

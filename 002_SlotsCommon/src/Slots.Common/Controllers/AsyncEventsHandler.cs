/*
 * Runs async event handlers so that handlers for the same event type run one at a time, while
 * different types can run in parallel. Each type argument T gets its own SemaphoreSlim with a
 * count of one, created lazily under a shared lock. HandleEvent is a fire-and-forget wrapper over
 * HandleEventAsync. Each call ends by completing the event in a finally block. After Dispose, a
 * call that reaches the disposed check skips its handler.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Helpers;
using XLog;

namespace Slots.Common.Controllers
{
    /// <summary>
    /// Класс для обработки асинхронных событий
    /// </summary>
    public class AsyncEventsHandler : IAsyncEventsHandler, IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AsyncEventsHandler));
        private readonly object _lock = new object();
        /// <summary>
        /// Keyed by typeof(T), the static type argument, not the runtime type of the event
        /// instance.
        /// </summary>
        private readonly Dictionary<Type, SemaphoreSlim> _semaphores = new Dictionary<Type, SemaphoreSlim>();
        private bool _isDisposed;

        /// <summary>
        /// Обработка события без ожидания выполнения
        /// </summary>
        /// <param name="e">Событие</param>
        /// <param name="funcOfTask">Обработчик</param>
        /// <param name="token">Токен отмены операции</param>
        /// <typeparam name="T">Тип события</typeparam>
        public async void HandleEvent<T>(T e, Func<T, Task> funcOfTask, CancellationToken token) where T : IAsyncEvent
        {
            // Callers cannot await this, and it returns to them at the first incomplete await.
            await HandleEventAsync(e, funcOfTask, token);
        }

        /// <summary>
        /// Обработка события с ожиданием выполнения
        /// </summary>
        /// <param name="e">Событие</param>
        /// <param name="funcOfTask">Обработчик</param>
        /// <param name="token">Токен отмены операции</param>
        /// <typeparam name="T">Тип события</typeparam>
        public async Task HandleEventAsync<T>(T e, Func<T, Task> funcOfTask, CancellationToken token) where T : IAsyncEvent
        {
            var tType = typeof(T);
            SemaphoreSlim semaphore;
            // Lookup and creation share the lock, so two first calls for the same type end up with
            // one semaphore.
            using (_lock.LockTagged())
            {
                if (!_semaphores.ContainsKey(tType))
                {
                    semaphore = new SemaphoreSlim(1);
                    _semaphores[tType] = semaphore;
                }
                else
                {
                    semaphore = _semaphores[tType];
                }
            }

            // Set only after WaitAsync succeeds, so a wait cancelled by the token releases nothing
            // in finally.
            var acquired = false;
            try
            {
                await semaphore.WaitAsync(token);
                acquired = true;
                // A token cancelled after the wait succeeds still skips the handler and goes to
                // the cancellation log.
                token.ThrowIfCancellationRequested();
                if (!_isDisposed)
                {
                    await funcOfTask(e);
                }
            }
            catch (OperationCanceledException)
            {
                Log.Info("Operation was canceled");
            }
            finally
            {
                // Complete runs on every path, including a wait that was cancelled before
                // acquiring.
                e.Complete();
                // Release is skipped after Dispose, which has already disposed the semaphores.
                if (acquired && !_isDisposed)
                {
                    semaphore.Release();
                }
            }
        }

        public void Dispose()
        {
            using (_lock.LockTagged())
            {
                foreach (var pair in _semaphores)
                {
                    pair.Value.Dispose();
                }

                _semaphores.Clear();
            }

            _isDisposed = true;
        }
    }
}

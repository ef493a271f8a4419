/*
 * Drives one connection through connect, automatic reconnect and disconnect. ConnectAsync stores
 * the data and headers that every reconnect reuses, and Closed starts a reconnect on the thread
 * pool. A semaphore lets one connect run at a time, whether it comes from the caller or from a
 * reconnect.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Messaging
{
    /// <summary>
    /// Connects the connection with the last connect data and headers given, and when the connection is lost
    /// (closed not by the client) tries again up to the backoff's MaxAttempts, waiting its lockout between attempts.
    /// A failure the error recognizer calls fatal stops the attempts. The derived class hears each step.
    /// </summary>
    public abstract class MessagingConnectStrategyBase<TConnectData, TDisconnectData> : IMessagingConnectStrategy<TConnectData, TDisconnectData>
    {
        private readonly AmbientTaskFactory<Task<bool>> _ambientTaskFactory;
        private readonly IConnection<TConnectData, TDisconnectData> _connection;
        private readonly IBackoffConfiguration _backoffConfiguration;
        private readonly IErrorRecognizer _errorRecognizer;
        /// <summary>
        /// Cancelled only by Dispose. It ends backoff waits and reconnect attempts, but not a
        /// connect that ConnectAsync runs with its own token.
        /// </summary>
        private readonly CancellationTokenSource _lifetime = new CancellationTokenSource();
        private readonly SemaphoreSlim _connectLock = new SemaphoreSlim(1, 1);

        private TConnectData _connectData;
        private IReadOnlyDictionary<string, string> _headers;
        /// <summary>
        /// Stays false until the first ConnectAsync, so ReconnectAsync does nothing before then.
        /// </summary>
        private bool _hasConnectData;
        /// <summary>
        /// Set by DisconnectAsync and Dispose and cleared by ConnectAsync; the reconnect loop
        /// checks it before each attempt.
        /// </summary>
        private bool _disconnectRequested;
        /// <summary>
        /// Holds 0 or 1 and is swapped atomically, so concurrent ReconnectAsync calls run at most
        /// one backoff loop.
        /// </summary>
        private int _reconnecting;

        protected MessagingConnectStrategyBase(
            AmbientTaskFactory<Task<bool>> ambientTaskFactory,
            IConnection<TConnectData, TDisconnectData> connection,
            IBackoffConfiguration backoffConfiguration,
            IErrorRecognizer errorRecognizer)
        {
            _ambientTaskFactory = ambientTaskFactory;
            _connection = connection;
            _backoffConfiguration = backoffConfiguration;
            _errorRecognizer = errorRecognizer;

            _connection.Closed += OnClosed;
        }

        public async Task<bool> ConnectAsync(TConnectData connectData, IReadOnlyDictionary<string, string> headers, CancellationToken cancellationToken)
        {
            _connectData = connectData;
            _headers = headers;
            _hasConnectData = true;
            _disconnectRequested = false;

            // There are no retries here: any failure, cancellation included, returns false, and a
            // connection that is already open returns true.
            var result = await TryConnectAsync(cancellationToken).ConfigureAwait(false);
            return result == null;
        }

        public async Task<bool> ReconnectAsync()
        {
            // One reconnect at a time: a lost socket can be reported both as closed and as a pong timeout.
            if (!_hasConnectData || _disconnectRequested || _connection.IsConnected || Interlocked.Exchange(ref _reconnecting, 1) == 1)
            {
                // Short-circuiting means the flag is set only when the other checks pass. A
                // skipped call reports the current state and does not wait for the reconnect
                // already running.
                return _connection.IsConnected;
            }

            try
            {
                return await ReconnectWithBackoffAsync().ConfigureAwait(false);
            }
            finally
            {
                // Cleared in finally, so a reconnect that throws still allows the next one.
                Interlocked.Exchange(ref _reconnecting, 0);
            }
        }

        private async Task<bool> ReconnectWithBackoffAsync()
        {
            OnReconnecting();

            var errors = new List<Exception>();
            // With MaxAttempts 3, attempt 0 runs at once and attempts 1 and 2 wait GetLockout(1)
            // and GetLockout(2), so GetLockout is never asked for 0. A MaxAttempts of 0 or less
            // makes no attempt.
            for (var attempt = 0; attempt < _backoffConfiguration.MaxAttempts && !_disconnectRequested; attempt++)
            {
                try
                {
                    if (attempt > 0)
                    {
                        await Task.Delay(_backoffConfiguration.GetLockout(attempt), _lifetime.Token).ConfigureAwait(false);
                    }
                }
                catch (OperationCanceledException e)
                {
                    errors.Add(e);
                    break;
                }

                var result = await TryConnectAsync(_lifetime.Token).ConfigureAwait(false);
                if (result == null)
                {
                    return true;
                }

                errors.Add(result.Exception);
                if (result.IsFatal)
                {
                    break;
                }
            }

            // errors is empty only when no attempt ran, and a placeholder MessagingException is
            // reported then.
            OnReconnectFailed(new AggregateException(errors.Count > 0 ? errors : new List<Exception> { new MessagingException("Reconnect stopped", null) }));
            return false;
        }

        public async Task DisconnectAsync(TDisconnectData disconnectData, CancellationToken cancellationToken)
        {
            // Set before disconnecting, so the Closed event this causes starts no reconnect. A
            // failure goes to OnDisonnectFailed and is not thrown.
            _disconnectRequested = true;
            OnDisconnecting();
            try
            {
                await _connection.DisconnectAsync(disconnectData, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                OnDisonnectFailed(e);
            }
        }

        public virtual void Dispose()
        {
            // Unsubscribing from Closed and cancelling the lifetime stop any later or pending
            // reconnect.
            OnClosing();
            _disconnectRequested = true;
            _connection.Closed -= OnClosed;
            _lifetime.Cancel();
        }

        // Null when connected, else why the attempt failed.
        private async Task<CategorizeResult> TryConnectAsync(CancellationToken cancellationToken)
        {
            // The wait sits outside the try. A cancellation while waiting is therefore thrown
            // rather than returned, and nothing is released because nothing was taken.
            await _connectLock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                // A connection already open, for example by a connect that held the lock first,
                // counts as success without connecting again.
                if (_connection.IsConnected)
                {
                    return null;
                }

                OnConnecting(_connectData);
                await _connection.ConnectAsync(_connectData, _headers, cancellationToken).ConfigureAwait(false);
                OnConnected();
                return null;
            }
            catch (OperationCanceledException e)
            {
                OnConnectAttemptCanceled(e);
                // Cancellation is marked fatal so the backoff loop stops.
                return new CategorizeResult(e, true);
            }
            catch (MessagingException e)
            {
                // The recognizer decides whether retrying can help. The hook gets the recognizer's
                // exception when that is a MessagingException, and the original one otherwise.
                var result = _errorRecognizer.Categorize(e);
                OnConnectAttemptFailed(result.Exception as MessagingException ?? e);
                return result;
            }
            catch (Exception e)
            {
                OnConnectAttemptFailedUnexpectedly(e);
                // Unknown errors are marked not fatal, so the loop tries again.
                return new CategorizeResult(e, false);
            }
            finally
            {
                _connectLock.Release();
            }
        }

        private void OnClosed(MessagingDisconnectedEventArgs messagingDisconnectedEventArgs)
        {
            OnConnectionClosed(messagingDisconnectedEventArgs);

            // The derived class hears every close, but a reconnect starts only when neither the
            // client nor DisconnectAsync or Dispose caused the close and the connection allows it.
            // The task is not awaited, and ReconnectAsync's checks drop duplicates.
            if (!messagingDisconnectedEventArgs.ClosedByClient && !_disconnectRequested && _connection.CanReconnect)
            {
                _ambientTaskFactory.UtilityTaskFactory.StartNew(() => ReconnectAsync());
            }
        }

        protected abstract void OnConnectionClosed(MessagingDisconnectedEventArgs messagingDisconnectedEventArgs);

        /// <summary>
        /// OnConnecting comes before each connect call, then OnConnected on success or a failure
        /// hook otherwise.
        /// </summary>
        protected abstract void OnConnecting(TConnectData connectData);

        protected abstract void OnConnectAttemptCanceled(OperationCanceledException operationCanceledException);

        protected abstract void OnConnectAttemptFailed(MessagingException messagingException);

        protected abstract void OnDisonnectFailed(Exception e);

        protected abstract void OnConnectAttemptFailedUnexpectedly(Exception exception);

        protected abstract void OnConnected();

        protected abstract void OnReconnecting();

        protected abstract void OnReconnectFailed(AggregateException aggregateException);

        protected abstract void OnDisconnecting();

        protected abstract void OnClosing();
    }
}

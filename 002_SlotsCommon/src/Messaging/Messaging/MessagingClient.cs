/*
 * Keeps one NucleusClient connected to an endpoint chosen by the matching API, and routes incoming
 * messages to typed subscribers. Start sets _started and runs a loop that fetches matching
 * parameters, calls MatchAsync, connects a new NucleusClient and installs it in _client with
 * CompareExchange. Failed attempts wait ReconnectRetryDelay and try again until Stop or Dispose.
 * Events from the inner client are forwarded to the observer, and a reconnect failure, an error or
 * a graceful disconnect tears that client down and reruns the loop through Restart. Received
 * payloads are parsed as a MessageDto envelope, dropped if their id was already seen, then
 * deserialized again into each subscriber's DTO type.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using Nucleus;
using Nucleus.Authorization;
using Nucleus.Dto;
using Nucleus.Endpoint;
using Nucleus.Logging;
using Nucleus.Serialization;
using Messaging.Matching;

namespace Messaging
{
    public class MessagingClient : IDisposable
    {
        /// <summary>
        /// Passed as the last argument of every DefaultConnectionEndpoint built in
        /// GetConnectedClient.
        /// </summary>
        private const string AuthPath = "/auth";

        private static readonly Logger Log = LogManager.GetLogger("MessagingClient");
        /// <summary>
        /// Static pool for the snapshot arrays that OnClientOnReceived takes, so handlers run
        /// outside the lock without a new array for each message.
        /// </summary>
        private static readonly ArrayPool<IMessagingSubscription> SubscriptionsArrayPool = ArrayPool<IMessagingSubscription>.Create();
        /// <summary>
        /// Ids of messages already dispatched. It is static, so it is shared by every
        /// MessagingClient in the process, and a repeated id is dropped even when it arrives on a
        /// different instance. Access is guarded by locking the set itself.
        /// </summary>
        private static readonly HashSet<string> Ids = new HashSet<string>();

        private readonly IDtoFormatter _dtoFormatter;
        private readonly IMessagingMatchingApi _matchingApi;
        private readonly string _matchingUrl;
        /// <summary>
        /// Invoked on every connect attempt, so the parameters can differ from one attempt to the
        /// next.
        /// </summary>
        private readonly Func<Task<Dictionary<string, string>>> _getMatchingParameters;
        private readonly Func<IConnection<Nucleus.Message<string>>> _connectionFactory;
        private readonly MessagingClientSettings _settings;
        private readonly IAuthorizationService _authorizationService;
        private readonly IMessagingClientObserver _messagingClientObserver;
        private readonly IConnectionObserver _connectionObserver;
        private readonly Nucleus.Delivery.IDeliveryObserver _deliveryObserver;
        private readonly LogContext _logContext;

        /// <summary>
        /// Cancelled once, by Dispose. The token ends the connect loop, its retry delay, and any
        /// match or connect in progress.
        /// </summary>
        private readonly CancellationTokenSource _disposeCts = new CancellationTokenSource();

        /// <summary>
        /// True between Start and Stop. The connect loop checks it both to stop retrying and to
        /// discard a client that finished connecting after Stop.
        /// </summary>
        private bool _started;
        /// <summary>
        /// The installed client, or null. Stop, Dispose and Restart take it with
        /// Interlocked.Exchange, so a given client is taken by one caller, and only that caller
        /// tears it down.
        /// </summary>
        private NucleusClient? _client;
        private MessagingClientState _state;
        /// <summary>
        /// Cached so that clients created later start with the latest value. ReconnectStrategy also
        /// reads it.
        /// </summary>
        private bool _isNetworkAvailable = true;
        private bool _disposed;
        /// <summary>
        /// Cached proxy, applied to every new client in CreateNucleusClient.
        /// </summary>
        private string? _proxyHost;
        private int _proxyPort;

        public bool IsConnected => _client?.IsConnected ?? false;

        public MessagingClient(
            IDtoFormatter dtoFormatter,
            IMessagingMatchingApi matchingApi,
            string matchingUrl,
            Func<Task<Dictionary<string, string>>> getMatchingParameters,
            Func<IConnection<Nucleus.Message<string>>> connectionFactory,
            MessagingClientSettings settings,
            IAuthorizationService authorizationService,
            IMessagingClientObserver messagingClientObserver,
            IConnectionObserver connectionObserver,
            Nucleus.Delivery.IDeliveryObserver deliveryObserver,
            LogContext logContext)
        {
            _dtoFormatter = dtoFormatter;
            _matchingApi = matchingApi;
            _matchingUrl = matchingUrl;
            _getMatchingParameters = getMatchingParameters;
            _connectionFactory = connectionFactory;
            _settings = settings;
            _authorizationService = authorizationService;
            _messagingClientObserver = messagingClientObserver;
            _connectionObserver = connectionObserver;
            _deliveryObserver = deliveryObserver;
            _logContext = logContext;

            // SetState skips unchanged states, so the observer hears of Created only if it differs
            // from the field's default value.
            SetState(MessagingClientState.Created);
        }

        /// <summary>
        /// A repeated call returns at once. Cancelling first lets a running connect loop exit.
        /// Subscriptions that are still registered are then reported to the observer, and the
        /// installed client, if any, is detached and torn down.
        /// </summary>
        public async void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            _disposeCts?.Cancel();
            
            CheckUnsubscribed();

            NucleusClient? client = Interlocked.Exchange(ref _client, null);
            if (client != null)
            {
                await TeardownClient(client).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// _client is read once into a local, so a concurrent swap to null cannot land between the
        /// check and the call. Without a client this does nothing.
        /// </summary>
        public async Task Pause()
        {
            NucleusClient? client = _client;
            if (client != null)
            {
                await client.Pause().ConfigureAwait(false);
            }
        }

        public async Task Resume()
        {
            NucleusClient? client = _client;
            if (client != null)
            {
                await client.Resume().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Stored for clients created later and pushed to the current one, if any.
        /// </summary>
        public void SetNetworkAvailable(bool isNetworkAvailable)
        {
            _isNetworkAvailable = isNetworkAvailable;
            _client?.SetNetworkAvailable(isNetworkAvailable);
        }

        public void SetProxy(string host, int port)
        {
            _proxyHost = host;
            _proxyPort = port;
            _client?.SetProxy(host, port);
        }

        /// <summary>
        /// Throws after Dispose, and does nothing while already started. The method returns to the
        /// caller at the first await and the connection proceeds in the background. The outcome is
        /// seen through the observer and IsConnected.
        /// </summary>
        public async void Start()
        {
            ThrowIfDisposed();

            if (_started)
            {
                return;
            }

            _started = true;
            await TryConnectUntilSuccess().ConfigureAwait(false);
        }

        /// <summary>
        /// _started is cleared before anything else, so a connect loop still running tears down the
        /// client it gets and stops. With no installed client, it returns without any state change.
        /// </summary>
        public async Task Stop()
        {
            ThrowIfDisposed();

            _started = false;
            NucleusClient? client = Interlocked.Exchange(ref _client, null);
            if (client == null)
            {
                return;
            }

            SetState(MessagingClientState.Disconnecting);
            await TeardownClient(client).ConfigureAwait(false);
            SetState(MessagingClientState.Disconnected);
        }

        /// <summary>
        /// Runs from the client's own event handlers. It detaches the installed client, if one is
        /// still there, and then runs the connect loop again. After Stop the loop exits at once
        /// because _started is false.
        /// </summary>
        private async void Restart()
        {
            NucleusClient? client =  Interlocked.Exchange(ref _client, null);
            if (client != null)
            {
                await TeardownClient(client).ConfigureAwait(false);
            }

            await TryConnectUntilSuccess().ConfigureAwait(false);
        }

        private async Task TryConnectUntilSuccess()
        {
            // The loop keeps trying until a client is installed or discarded, Dispose cancels the
            // token, or Stop clears _started.
            while (!_disposeCts.IsCancellationRequested && _started)
            {
                Log.Info(_logContext, "Connecting...");
                SetState(MessagingClientState.Connecting);
                try
                {
                    NucleusClient client = await GetConnectedClient(_disposeCts.Token).ConfigureAwait(false);
                    // A new client is discarded in two cases: Stop ran during the attempt, or
                    // another loop (for example a Restart racing Start) already installed a
                    // client. CompareExchange installs only into an empty slot.
                    if (!_started || Interlocked.CompareExchange(ref _client, client, null) != null)
                    {
                        await TeardownClient(client).ConfigureAwait(false);
                        // Only the Stop case reports Disconnected. When the race is lost, the
                        // state set by the winning loop is left alone.
                        if (!_started)
                        {
                            SetState(MessagingClientState.Disconnected);
                        }
                        break;
                    }

                    Log.Info(_logContext, "Connected");
                    SetState(MessagingClientState.Connected);
                    break;
                }
                catch (Exception e)
                {
                    Log.Warn(_logContext, "Failed to connect. Retrying...", e);

                    SetState(MessagingClientState.Disconnected);
                    // Each failed attempt reaches the observer before the retry delay.
                    _messagingClientObserver.ConnectFailed(e);
                }

                // Reached only after a failure, because both success paths leave the loop with
                // break.
                try
                {
                    Log.Info(_logContext, $"Retrying connect in {_settings.ReconnectRetryDelay.TotalMilliseconds}ms.");
                    // When Dispose cancels the delay, the exception is swallowed here, and the
                    // while condition then ends the loop.
                    await Task.Delay(_settings.ReconnectRetryDelay, _disposeCts.Token);
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        /// <summary>
        /// Connects in three steps: it gets the parameters, asks the matching API for address,
        /// token and destination, then connects a fresh NucleusClient to the endpoint built from
        /// them.
        /// </summary>
        private async Task<NucleusClient> GetConnectedClient(CancellationToken cancellationToken)
        {
            Dictionary<string, string> parameters;
            try
            {
                parameters = await _getMatchingParameters.Invoke().ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // Any failure of the parameter delegate reaches TryConnectUntilSuccess as a
                // MessagingMatchingException, which it logs and retries.
                throw new MessagingMatchingException("Failed to obtain matching parameters", null, null, e);
            }

            MessagingMatchResponse matchResponse = await _matchingApi.MatchAsync(_matchingUrl, parameters, cancellationToken).ConfigureAwait(false);
            IConnectionEndpoint connectionEndpoint = new DefaultConnectionEndpoint(
                matchResponse.address,
                matchResponse.token,
                null,
                matchResponse.destination,
                AuthPath)
                .WithClientInfo(_settings.ClientInfo);

            // Event handlers are attached here, so a failed Connect must be followed by
            // TeardownClient to detach them.
            NucleusClient client = CreateNucleusClient();
            try
            {
                await client.Connect(connectionEndpoint, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                await TeardownClient(client).ConfigureAwait(false);
                // The caller's catch sets Disconnected again. SetState ignores the repeat, so the
                // observer is notified once.
                SetState(MessagingClientState.Disconnected);
                throw;
            }

            return client;
        }

        /// <summary>
        /// The client's ReconnectStrategy is set to this class's retry policy. The cached network
        /// flag and proxy are applied, so a new client matches values given before it existed.
        /// </summary>
        private NucleusClient CreateNucleusClient()
        {
            NucleusClient client = new NucleusClient(_connectionFactory, _settings, _authorizationService, _connectionObserver, _deliveryObserver, _logContext)
            {
                ReconnectStrategy = ReconnectStrategy
            };

            client.SetNetworkAvailable(_isNetworkAvailable);

            client.SetProxy(_proxyHost, _proxyPort);

            SubscribeToClientEvents(client);

            return client;
        }

        /// <summary>
        /// Handlers are detached first, so events raised while disconnecting or disposing do not
        /// reach the observer or trigger Restart. Exceptions from Disconnect and Dispose are
        /// swallowed, so teardown always finishes.
        /// </summary>
        private async Task TeardownClient(NucleusClient client)
        {
            UnsubscribeFromClientEvents(client);
            await DisconnectSafe(client).ConfigureAwait(false);
            DisposeSafe(client);
        }

        private static async Task DisconnectSafe(NucleusClient client)
        {
            try
            {
                await client.Disconnect().ConfigureAwait(false);
            }
            catch (Exception)
            {
            }
        }

        private static void DisposeSafe(NucleusClient client)
        {
            try
            {
                client.Dispose();
            }
            catch (Exception)
            {
            }
        }

        private void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(MessagingClient));
            }
        }

        /// <summary>
        /// Notifies only on real transitions. For example, Connecting followed by Connecting raises
        /// nothing, while Connecting followed by Connected raises StateChanged(Connecting,
        /// Connected).
        /// </summary>
        private void SetState(MessagingClientState state)
        {
            MessagingClientState prevState = _state;
            _state = state;

            if (prevState != state)
            {
                _messagingClientObserver.StateChanged(prevState, state);
            }
        }

        /// <summary>
        /// Every handler added here has a matching removal in UnsubscribeFromClientEvents, which
        /// TeardownClient relies on.
        /// </summary>
        private void SubscribeToClientEvents(NucleusClient client)
        {
            client.Connected += OnClientOnConnected;
            client.ConnectionInterrupted += OnClientOnConnectionInterrupted;
            client.Reconnecting += OnClientOnReconnecting;
            client.Reconnected += OnClientOnReconnected;
            client.ReconnectFailed += OnClientOnReconnectFailed;
            client.ErrorOccurred += OnClientOnErrorOccurred;
            client.GracefullyDisconnected += OnClientOnGracefullyDisconnected;
            client.HeartbeatLost += OnClientOnHeartbeatLost;
            client.HeartbeatRestored += OnClientOnHeartbeatRestored;
            client.Disconnected += OnClientOnDisconnected;
            client.Delivered += OnClientOnDelivered;
            client.Received += OnClientOnReceived;
        }

        private void UnsubscribeFromClientEvents(NucleusClient client)
        {
            client.Connected -= OnClientOnConnected;
            client.ConnectionInterrupted -= OnClientOnConnectionInterrupted;
            client.Reconnecting -= OnClientOnReconnecting;
            client.Reconnected -= OnClientOnReconnected;
            client.ReconnectFailed -= OnClientOnReconnectFailed;
            client.ErrorOccurred -= OnClientOnErrorOccurred;
            client.GracefullyDisconnected -= OnClientOnGracefullyDisconnected;
            client.HeartbeatLost -= OnClientOnHeartbeatLost;
            client.HeartbeatRestored -= OnClientOnHeartbeatRestored;
            client.Disconnected -= OnClientOnDisconnected;
            client.Delivered -= OnClientOnDelivered;
            client.Received -= OnClientOnReceived;
        }


        /// <summary>
        /// Only forwards the destination. The Connected state is set by the connect loop, not here.
        /// </summary>
        private void OnClientOnConnected(string destination)
        {
            _messagingClientObserver.Connected(destination);
        }


        private void OnClientOnConnectionInterrupted()
        {
            SetState(MessagingClientState.ConnectionInterrupted);
            _messagingClientObserver.ConnectionInterrupted();
        }

        private void OnClientOnReconnecting()
        {
            SetState(MessagingClientState.Reconnecting);
            _messagingClientObserver.Reconnecting();
        }

        private void OnClientOnReconnected()
        {
            SetState(MessagingClientState.Reconnected);
            _messagingClientObserver.Reconnected();
        }

        /// <summary>
        /// The client's own reconnect has given up, because ReconnectStrategy rethrew. This handler
        /// reports Disconnected and starts a full rematch through Restart.
        /// </summary>
        private void OnClientOnReconnectFailed(Exception ex)
        {
            SetState(MessagingClientState.Disconnected);
            _messagingClientObserver.ReconnectFailed(ex);

            Restart();
        }

        /// <summary>
        /// Treated like a failed reconnect: report Disconnected, then rematch.
        /// </summary>
        private void OnClientOnErrorOccurred(Exception ex)
        {
            SetState(MessagingClientState.Disconnected);
            _messagingClientObserver.ErrorOccurred(ex);

            Restart();
        }

        /// <summary>
        /// A graceful disconnect from the server also leads to a rematch while the client is
        /// started.
        /// </summary>
        private void OnClientOnGracefullyDisconnected()
        {
            SetState(MessagingClientState.Disconnected);
            _messagingClientObserver.GracefullyDisconnected();

            Restart();
        }

        private void OnClientOnHeartbeatLost()
        {
            _messagingClientObserver.HeartbeatLost();
        }

        private void OnClientOnHeartbeatRestored()
        {
            _messagingClientObserver.HeartbeatRestored();
        }

        /// <summary>
        /// Forwarded without changing state or restarting.
        /// </summary>
        private void OnClientOnDisconnected()
        {
            _messagingClientObserver.Disconnected();
        }

        private void OnClientOnDelivered(string messageId)
        {
            _messagingClientObserver.Delivered(messageId);
        }

        /// <summary>
        /// Retry policy used by each NucleusClient. The routine runs until it succeeds.
        /// Cancellation and the three authorization failures are rethrown at once. Any other error
        /// is retried after ReconnectRetryDelay when the network is unavailable or
        /// ReconnectRetryOnlyWhenNoInternet is false, and rethrown otherwise. For example, with
        /// that setting true and the network available, the first failure rethrows; with the
        /// network down, it waits 500 ms by default and tries again.
        /// </summary>
        private async Task<T> ReconnectStrategy<T>(Func<CancellationToken, Task<T>> reconnectRoutine, CancellationToken cancellationToken)
        {
            while (true)
            {
                try
                {
                    return await reconnectRoutine(cancellationToken).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (UnauthorizedAccessException)
                {
                    throw;
                }
                catch (AuthorizationRetriesFailedException)
                {
                    throw;
                }
                catch (AuthorizationUnsuccessStatusCodeException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    Log.Error(_logContext, "Reconnect failed", e);

                    if (!_isNetworkAvailable || !_settings.ReconnectRetryOnlyWhenNoInternet)
                    {
                        Log.Info(_logContext, $"Retrying reconnect after {_settings.ReconnectRetryDelay.TotalMilliseconds}ms.");
                        // This delay is inside the catch block, so cancelling it throws
                        // OperationCanceledException out of the method.
                        await Task.Delay(_settings.ReconnectRetryDelay, cancellationToken).ConfigureAwait(false);
                    }
                    else
                    {
                        Log.Info(_logContext, $"No retry reconnect condition met.");
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Subscriptions are kept in a HashSet by reference, so two calls with the same handler
        /// register two entries. A type's bucket is created the first time it is used.
        /// </summary>
        public MessagingSubscriptionToken Subscribe<TDto>(string type, Action<TDto> handler)
        {
            MessagingSubscription<TDto> subscription = new MessagingSubscription<TDto>(type, handler);

            lock (_subscriptionsSync)
            {
                if (!_subscriptions.TryGetValue(type, out HashSet<IMessagingSubscription> subscriptions))
                {
                    subscriptions = new HashSet<IMessagingSubscription>();
                    _subscriptions[type] = subscriptions;
                }

                subscriptions.Add(subscription);
            }

            return new MessagingSubscriptionToken(this, subscription);
        }

        /// <summary>
        /// An unknown subscription is ignored. Emptied buckets stay in the dictionary, and
        /// CheckUnsubscribed skips them.
        /// </summary>
        public void Unsubscribe(IMessagingSubscription subscription)
        {
            lock (_subscriptionsSync)
            {
                if (_subscriptions.TryGetValue(subscription.Type, out HashSet<IMessagingSubscription> subscriptions))
                {
                    if (subscriptions.Count > 0)
                    {
                        subscriptions.Remove(subscription);
                    }
                }
            }
        }

        /// <summary>
        /// After this call, Dispose has nothing to report as left subscribed.
        /// </summary>
        public void UnsubscribeAll()
        {
            lock (_subscriptionsSync)
            {
                _subscriptions.Clear();
            }
        }

        /// <summary>
        /// Message type mapped to its subscriptions. Every read and write happens under
        /// _subscriptionsSync.
        /// </summary>
        private readonly Dictionary<string, HashSet<IMessagingSubscription>> _subscriptions = new Dictionary<string, HashSet<IMessagingSubscription>>();
        private readonly object _subscriptionsSync = new object();

        /// <summary>
        /// Collects under the lock but calls the observer after releasing it. The observer is
        /// called only if at least one subscription remains.
        /// </summary>
        private void CheckUnsubscribed()
        {
            List<IMessagingSubscription>? unsubscribedSubscriptions = null;
            lock (_subscriptionsSync)
            {
                foreach (KeyValuePair<string, HashSet<IMessagingSubscription>> pair in _subscriptions)
                {
                    if (pair.Value.Count > 0)
                    {
                        unsubscribedSubscriptions ??= new List<IMessagingSubscription>();
                        unsubscribedSubscriptions.AddRange(pair.Value);
                    }
                }
            }

            if (unsubscribedSubscriptions != null)
            {
                _messagingClientObserver.UnsubscribedSubscriptionsOnDispose(unsubscribedSubscriptions);
            }
        }

        /// <summary>
        /// Raised when no subscription matches a message's type, with the type and the raw payload
        /// object. It starts as an empty lambda, so it can be invoked without a null check.
        /// </summary>
        public event Action<string, object> UnsubscribedDtoReceived = (a, b) => { };

        /// <summary>
        /// Handles each message the client receives: parse the envelope, validate it, drop repeated
        /// ids, snapshot the subscribers for its type, then give each one its own deserialized
        /// copy.
        /// </summary>
        private async Task OnClientOnReceived(Nucleus.Message<string> message)
        {
            MessageDto messageDto;
            try
            {
                // Envelope parsing runs on the thread pool. A formatter failure is reported and
                // the message is dropped.
                messageDto = await Task
                    .Run(() => (MessageDto)_dtoFormatter.Deserialize(typeof(MessageDto), message.Payload))
                    .ConfigureAwait(false);
            }
            catch (DtoFormatterException e)
            {
                _messagingClientObserver.MessageEnvelopeDeserializationOnReceiveFailed(message.Payload, e);
                return;
            }

            // Envelopes with no type or no payload are reported and dropped before their id is
            // recorded.
            if (string.IsNullOrEmpty(messageDto.type) || messageDto.payload == null)
            {
                _messagingClientObserver.InvalidMessageEnvelopeDataReceived(messageDto.type, messageDto.payload);
                return;
            }

            // A HashSet accepts null, so envelopes without an id share the one null entry, and
            // only the first of them is dispatched.
            lock (Ids)
            {
                if (Ids.Contains(messageDto.id))
                {
                    return;
                }

                Ids.Add(messageDto.id);
            }

            int handlerCount = 0;
            IMessagingSubscription[]? subscriptions = null;

            lock (_subscriptionsSync)
            {
                if (_subscriptions.TryGetValue(messageDto.type, out HashSet<IMessagingSubscription> subscriptions1)
                    && subscriptions1.Count > 0)
                {
                    handlerCount = subscriptions1.Count;
                    // Rent can return a longer array than requested, so the loop is bounded by
                    // handlerCount and not by the array length.
                    subscriptions = SubscriptionsArrayPool.Rent(handlerCount);
                    subscriptions1.CopyTo(subscriptions);
                }
            }

            if (subscriptions == null)
            {
                UnsubscribedDtoReceived(messageDto.type, messageDto.payload);
                return;
            }

            try
            {
                // The payload is serialized back to a string once. Each subscriber then
                // deserializes it into its own DtoType, so subscribers of one type can use
                // different DTO classes.
                string payload = _dtoFormatter.Serialize(messageDto.payload);
                for (int i = 0; i < handlerCount; i++)
                {
                    IMessagingSubscription subscription = subscriptions[i];
                    object dto;
                    try
                    {
                        dto = await Task
                            .Run(() => _dtoFormatter.Deserialize(subscription.DtoType, payload))
                            .ConfigureAwait(false);
                    }
                    catch (DtoFormatterException e)
                    {
                        _messagingClientObserver.DeserializationOnReceiveFailed(
                            subscription.Type,
                            subscription.DtoType,
                            payload,
                            e);
                        // A deserialization failure skips only this subscriber; the rest still
                        // run.
                        continue;
                    }

#pragma warning disable 0168
                    // Handler exceptions go to the observer, so one failing handler neither stops
                    // later handlers nor escapes the receive path.
                    try
                    {
#warning Do not remove try-catch. Needs to not crash.
                        subscription.Handle(dto);
                    }
                    catch (Exception e)
                    {
                        _messagingClientObserver.SubscriptionHandlerFailed(e);
                    }
#pragma warning restore 0168
                }
            }
            finally
            {
                // Runs even if Serialize throws, so the rented array always goes back to the pool.
                SubscriptionsArrayPool.Return(subscriptions);
            }
        }
    }

    /// <summary>
    /// Wire envelope. Payload stays an untyped object until it is converted per subscriber in
    /// OnClientOnReceived.
    /// </summary>
    [SuppressMessage("ReSharper", "NotAccessedField.Local")]
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Local")]
    internal class MessageDto
    {
        public string id = null!;
        public string type = null!;
        // ReSharper disable once IdentifierTypo
        public object payload = null!;
    }
}

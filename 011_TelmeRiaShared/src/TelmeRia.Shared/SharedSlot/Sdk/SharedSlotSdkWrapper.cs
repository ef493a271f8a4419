/*
 * Owns the single shared slot container in the native SDK, identified by
 * SharedSlotConstants.ContainerId, and runs its lifecycle. CreateContainer must come first;
 * Preload then stores the game id that LoadContainer sends, and callers await the load result, the
 * bets and the machine's initialization. These three waits are backed by completion sources that
 * the SDK's one-time system and machine events fill in. The host drives the container with
 * UpdateContainer and DrawContainer, which do nothing before creation or after Dispose. Every
 * subscription goes through Subscribe, which logs handler exceptions instead of passing them to
 * the native caller.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TelmeRia.Shared.SharedSlot.Bets;
using TelmeRia.Shared.SharedSlot.Sdk.Dto;
using Slots.Common;
using XLog;

namespace TelmeRia.Shared.SharedSlot.Sdk
{
    /// <summary>
    /// The shared slot's machine container, driven through the native SDK: creates, preloads, loads, updates and draws it,
    /// sends it events, hands its events to subscribers, and tells it the bet token the bet service holds.
    /// </summary>
    public class SharedSlotSdkWrapper : IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SharedSlotSdkWrapper));

        private const string ContainerId = SharedSlotConstants.ContainerId;

        private readonly IShareableNativeSdk _nativeSdk;
        private readonly ISharedSlotBetService _betService;

        // The native side holds the handlers only by pointer: they are kept here while the container lives.
        private readonly List<SharedSlotEventHandler> _handlers = new List<SharedSlotEventHandler>();

        /// <summary>
        /// RunContinuationsAsynchronously keeps awaiting code from running inline on the thread
        /// that sets the result, such as the native event callback.
        /// </summary>
        private readonly TaskCompletionSource<SharedSlotLoadResult> _loadCompletion =
            new TaskCompletionSource<SharedSlotLoadResult>(TaskCreationOptions.RunContinuationsAsynchronously);
        private readonly TaskCompletionSource<bool> _betsInitializedCompletion =
            new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        private readonly TaskCompletionSource<bool> _machineInitializedCompletion =
            new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        /// <summary>
        /// Set by Preload and read by LoadContainer and the bet setup; it stays 0 if Preload was
        /// not called.
        /// </summary>
        private int _gameId;
        private bool _isCreated;

        public event Action MachineInitialized;

        public SharedSlotSdkWrapper(IShareableNativeSdk nativeSdk, ISharedSlotBetService betService)
        {
            _nativeSdk = nativeSdk;
            _betService = betService;
        }

        public Task CreateContainer()
        {
            // Repeated calls do nothing, so the init subscriptions below are made only once.
            if (_isCreated)
            {
                return Task.CompletedTask;
            }

            _nativeSdk.NativeInitApp();
            // If the SDK refuses to create the container, this throws and _isCreated stays false.
            if (!_nativeSdk.NativeExecuteFunction("createContainer", ContainerId))
            {
                throw new Exception("Shared slot container was not created");
            }

            _isCreated = true;

            // All four are one-time subscriptions: the system answers settle the load result, and
            // the machine answers settle the machine wait, where a failure becomes an exception
            // carrying the event's JSON.
            Subscribe(SharedSlotConstants.Topics.System, SharedSlotConstants.Events.Initialize.Response, OnInitializeResponse, true);
            Subscribe(SharedSlotConstants.Topics.System, SharedSlotConstants.Events.Initialize.Failed,
                jsonData => _loadCompletion.TrySetResult(SharedSlotLoadResult.Failed), true);
            Subscribe(SharedSlotConstants.Topics.Machine, SharedSlotConstants.Events.Initialize.Finished,
                jsonData => _machineInitializedCompletion.TrySetResult(true), true);
            Subscribe(SharedSlotConstants.Topics.Machine, SharedSlotConstants.Events.Initialize.Failed,
                jsonData => _machineInitializedCompletion.TrySetException(new Exception("Shared slot machine failed to initialize: " + jsonData)), true);

            return Task.CompletedTask;
        }

        public void InvokeMachineInitialized()
        {
            // The event is raised only through this method; the machine's Initialize.Finished
            // event completes the wait task instead.
            MachineInitialized?.Invoke();
        }

        public Task Preload(int gameId)
        {
            _gameId = gameId;
            Log.Info($"SHARED_SDK preload container for game {gameId}");
            _nativeSdk.NativeExecuteFunction("preloadContainer", ContainerId, gameId);
            return Task.CompletedTask;
        }

        public async Task<SharedSlotLoadResult> LoadContainer(CancellationToken token)
        {
            // If the SDK refuses the load call, this returns Failed at once without waiting.
            if (!_nativeSdk.NativeExecuteFunction("loadContainer", ContainerId, _gameId))
            {
                return SharedSlotLoadResult.Failed;
            }

            // Cancelling the token cancels the shared completion itself, so any later call also
            // ends cancelled; the registration is dropped when the wait ends.
            using (token.Register(() => _loadCompletion.TrySetCanceled(token)))
            {
                return await _loadCompletion.Task;
            }
        }

        // The machine answers its initialization with the wagers it plays: the bets for them are asked before the machine goes on.
        private async void OnInitializeResponse(string jsonData)
        {
            try
            {
                var wagersInfo = JsonConvert.DeserializeObject<SharedSlotWagersInfo>(jsonData);
                // The load counts as successful as soon as the response parses, before the bets
                // are set up; a later failure in the catch cannot change it, because TrySetResult
                // sets a result only once.
                _loadCompletion.TrySetResult(SharedSlotLoadResult.Success);

                // Without wagers the bet service is skipped, and the bets wait still completes.
                if (wagersInfo?.Wagers != null)
                {
                    await _betService.InitializeBetsAsync(wagersInfo, _gameId);
                }

                _betsInitializedCompletion.TrySetResult(true);
            }
            catch (Exception ex)
            {
                Log.Error("SHARED_SDK initialize response", ex);
                _loadCompletion.TrySetResult(SharedSlotLoadResult.Failed);
                // The failure reaches bet waiters as the thrown exception; because the method is
                // async void, nothing else sees it.
                _betsInitializedCompletion.TrySetException(ex);
            }
        }

        public async Task WaitInitializeBetsAsync(CancellationToken token)
        {
            using (token.Register(() => _betsInitializedCompletion.TrySetCanceled(token)))
            {
                await _betsInitializedCompletion.Task;
            }
        }

        public async Task WaitMachineInitializeAsync(CancellationToken token)
        {
            using (token.Register(() => _machineInitializedCompletion.TrySetCanceled(token)))
            {
                await _machineInitializedCompletion.Task;
            }
        }

        public void Subscribe(string topic, string name, Action<string> handler, bool once = false)
        {
            SharedSlotEventHandler eventHandler = jsonData =>
            {
                try
                {
                    // Handler exceptions are logged with their topic and name and are not rethrown
                    // into the native callback.
                    handler(jsonData);
                }
                catch (Exception ex)
                {
                    Log.Error($"SHARED_SDK event {topic} {name}", ex);
                }
            };

            _handlers.Add(eventHandler);
            _nativeSdk.SubscribeToEvent(ContainerId, topic, name, eventHandler, once);
        }

        public void Send(SharedSlotEvent sharedSlotEvent)
        {
            // A null payload is sent as an empty string.
            _nativeSdk.NativeExecuteFunction("sendEvent", ContainerId, sharedSlotEvent.Topic, sharedSlotEvent.Name,
                sharedSlotEvent.Payload ?? string.Empty);
        }

        public void UpdateBet()
        {
            // The machine gets the bet service's current token as JSON with a single betToken
            // property.
            var payload = JsonConvert.SerializeObject(new { betToken = _betService.BetToken });
            Send(new SharedSlotEvent(SharedSlotConstants.Topics.Machine, SharedSlotConstants.Events.BetUpdate, payload));
        }

        public void UpdateContainer(double elapsedMilliseconds)
        {
            if (_isCreated)
            {
                _nativeSdk.NativeUpdate(elapsedMilliseconds);
            }
        }

        public void DrawContainer(string serializedRenderState)
        {
            if (_isCreated)
            {
                _nativeSdk.NativeExecuteFunction("drawContainer", ContainerId, serializedRenderState);
            }
        }

        public void Pause()
        {
            _nativeSdk.NativePause();
        }

        public void Resume()
        {
            _nativeSdk.NativeResume();
        }

        public void Dispose()
        {
            if (_isCreated)
            {
                // The container is destroyed only once; after this, UpdateContainer and
                // DrawContainer do nothing.
                _nativeSdk.NativeExecuteFunction("destroyContainer", ContainerId);
                _isCreated = false;
            }

            _handlers.Clear();
        }
    }
}

/*
 * Hosts a shared slot inside the game and drives its loading. LoadAsync shows the studio
 * preloader, checks the network, creates the SDK container, and attaches a hidden SharedSlotNode
 * under GameNode. It then builds and starts the environment controller, preloads and loads the
 * container, and reveals the node. Next it waits for bets and machine initialisation, builds the
 * feature manager and refreshes bets. One CancellationTokenSource is shared by LoadAsync, the
 * error handler and ShowSlotAsync: an error or a failed load cancels it, and ShowSlotAsync then
 * refuses to start. Once the SDK raises MachineInitialized, game pause and resume are forwarded to
 * the SDK until Dispose.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Slot;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.SharedSlot.Environment;
using TelmeRia.Shared.SharedSlot.Environment.Controllers;
using TelmeRia.Shared.SharedSlot.Environment.Footer;
using TelmeRia.Shared.SharedSlot.Environment.Legacy;
using TelmeRia.Shared.SharedSlot.Sdk;
using TelmeRia.Shared.SlotGame;
using TelmeRia.Shared.SlotGame.Balance;
using TelmeRia.Shared.SlotGame.Loading;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Newtonsoft.Json;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Helpers;
using Slots.Common.Screen;
using Slots.Common.Scene.NodeTasks;
using Slots.Common.StagesBase;
using XLog;

namespace TelmeRia.Shared.SharedSlot.View
{
    public class SharedSlotGame : ISlotGame, IDisposable
    {
        public event Action SlotStarted;
        public event Action InitializingStateMachine;
        
        public int GameId => _currentSlotIdStorage.CurrentSlotId;
        public bool Active { get; set; }
        public ContainerNode GameNode { get; set; }
        public ISlotLoading Loading { get; }
        /// <summary>
        /// Until LoadAsync builds the new controller, Balance and Footer refer to the
        /// constructor-injected environment controller. After that they refer to the built one.
        /// </summary>
        public ISlotBalance Balance => _environmentController.Balance;
        public IFooter Footer => _environmentController.Footer;
        public GameOrientation InitialOrientation { get; }
        public ISlotGameStateDataProvider SlotData => _sharedSlotGameStateDataProvider;
        public GameFeatureManager BetManager => _gameFeatureManager;
        
        private readonly IStageHolder _stageHolder;
        private readonly IControllerFactory _controllerFactory;
        private readonly ISharedSlotGameFeatureManagerBuilder _sharedSlotGameFeatureManagerBuilder;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly SharedSlotLoadingController _sharedSlotLoadingController;
        private readonly SharedSlotErrorHandlingController _sharedSlotErrorHandlingController;
        private readonly SharedSlotNetworkHandlingController _networkHandlingController;
        private readonly SharedSlotSdkWrapper _sharedSlotSdkWrapper;
        private readonly ISlotGameStateDataProvider _sharedSlotGameStateDataProvider;
        private readonly GameFeatureManager _gameFeatureManager;
        private readonly SharedSlotOptionsProvider _optionsProvider;
        private readonly IShareableRendererStateProvider _rendererStateProvider;

        private readonly SlotsGame _game;
        /// <summary>
        /// This field is not readonly because LoadAsync replaces the injected instance with one
        /// built by the controller factory.
        /// </summary>
        private SharedSlotEnvironmentController _environmentController;
        private SharedSlotNode _sharedSlotNode;
        
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SharedSlotGame));
        /// <summary>
        /// Created once and never replaced, so after one cancellation every later load is cancelled
        /// too and ShowSlotAsync keeps throwing.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();

        public SharedSlotGame(
            ISharedSlotGameFeatureManagerBuilder sharedSlotGameFeatureManagerBuilder, 
            ICurrentSlotIdStorage currentSlotIdStorage, 
            SharedSlotLoadingController sharedSlotLoadingController,
            SlotsGame game,
            SharedSlotEnvironmentController environmentController, 
            IControllerFactory controllerFactory, 
            IStageHolder stageHolder,
            ISlotGameStateDataProvider sharedSlotGameStateDataProvider, 
            GameFeatureManager gameFeatureManager, SharedSlotErrorHandlingController sharedSlotErrorHandlingController, 
            SharedSlotSdkWrapper sharedSlotSdkWrapper, 
            SharedSlotOptionsProvider optionsProvider, 
            IShareableRendererStateProvider rendererStateProvider, 
            SharedSlotNetworkHandlingController networkHandlingController)
        {
            _sharedSlotGameFeatureManagerBuilder = sharedSlotGameFeatureManagerBuilder;
            _currentSlotIdStorage = currentSlotIdStorage;
            _sharedSlotLoadingController = sharedSlotLoadingController;
            _game = game;
            _environmentController = environmentController;
            _controllerFactory = controllerFactory;
            _stageHolder = stageHolder;
            _sharedSlotGameStateDataProvider = sharedSlotGameStateDataProvider;
            _gameFeatureManager = gameFeatureManager;
            _sharedSlotErrorHandlingController = sharedSlotErrorHandlingController;
            _sharedSlotSdkWrapper = sharedSlotSdkWrapper;
            _optionsProvider = optionsProvider;
            _rendererStateProvider = rendererStateProvider;
            _networkHandlingController = networkHandlingController;

            // The root node exists from construction, so callers can place GameNode before
            // LoadAsync adds the slot node and footer to it.
            GameNode = new ContainerNode(_game);
            GameNode.Initialize();
            
            // Subscribed here rather than in LoadAsync, so the pause and resume hookup is already
            // in place before LoadAsync raises the event.
            _sharedSlotSdkWrapper.MachineInitialized += OnMachineInitialized;
            _sharedSlotErrorHandlingController.ErrorReceived += OnErrorReceived;
        }

        private void OnErrorReceived()
        {
            TryCancelToken();
        }

        /// <summary>
        /// The IsCancellationRequested check prevents a second Cancel when an error arrives after
        /// the token is already cancelled, for example from both the error handler and the catch in
        /// LoadAsync.
        /// </summary>
        private void TryCancelToken()
        {
            if (!_cts.IsCancellationRequested)
            {
                _cts.Cancel();
            }
        }

        /// <summary>
        /// No preloader control is exposed. Loading visuals go through _sharedSlotLoadingController
        /// instead.
        /// </summary>
        public ISlotPreloaderControl GetPreloader() => null;

        public async Task LoadAsync(CancellationToken token)
        {
            try
            {
                // Linking the tokens makes each wait stop when either the caller cancels or _cts
                // is cancelled by an error report. The using declaration disposes the link when
                // the try block exits.
                using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, _cts.Token);
                var linkedToken = linkedCts.Token;
                
                Log.Info("SHARED_SDK SharedSlotGame LoadAsync start");
                // Shown before the network check, so the preloader is already visible if any later
                // step fails. It is hidden only after LoadContainer succeeds.
                await _sharedSlotLoadingController.ShowStudioPreloader(GameNode, linkedToken);
                
                if (!_networkHandlingController.HasNetworkConnection)  
                {
                    throw new Exception("No internet connection");
                }
                
                Log.Info("SHARED_SDK SharedSlotGame CreateContainer");
                await _sharedSlotSdkWrapper.CreateContainer();
                Log.Info("SHARED_SDK SharedSlotGame CreateContainer COMPLETE");
                // The node needs the container to exist, so it is created only after
                // CreateContainer completes. It stays hidden until LoadContainer reports Success.
                _sharedSlotNode = new SharedSlotNode(_sharedSlotSdkWrapper, _optionsProvider, _rendererStateProvider, _game);
                _sharedSlotNode.Initialize();
                _sharedSlotNode.Visible = false;
                
                GameNode.AddChild(_sharedSlotNode);

                // The controller is built with GameNode as canvas and the current stage's screen
                // as view context. It replaces the injected one, and Balance, Footer and the Get
                // calls below use it from here on.
                var viewContext = _stageHolder.CurrentStage.Screen;
                _environmentController = await _controllerFactory
                    .CreateEx<SharedSlotEnvironmentController>(null)
                    .WithCanvas(GameNode)
                    .WithContext(viewContext)
                    .BuildAsync();
                
                await _environmentController.StartAsync();
                // Raised only after the environment has started. It precedes Preload and
                // LoadContainer, so pause and resume handling is wired for the rest of the load.
                _sharedSlotSdkWrapper.InvokeMachineInitialized();
                
                // GameId comes from the current-slot-id storage at this moment, not from a value
                // stored in this class.
                await _sharedSlotSdkWrapper.Preload(GameId);
                
                Log.Info("SHARED_SDK SharedSlotGame LoadContainer");
                var initStatus = await _sharedSlotSdkWrapper.LoadContainer(linkedToken);
                // Any result other than Success ends the load through the catch below, which
                // reports the status and cancels _cts.
                if (initStatus != SharedSlotLoadResult.Success)
                {
                    throw new Exception("Sdk initialized status != Success " + initStatus);
                }
                
                _sharedSlotNode.Visible = true;
                _sharedSlotLoadingController.HideStudioPreloader();

                // These three steps run strictly one after another: the SDK's bet initialisation,
                // then the feature manager build, then the bet controller refresh. Each is bounded
                // by the linked token.
                await _sharedSlotSdkWrapper.WaitInitializeBetsAsync(linkedToken);
                await _sharedSlotGameFeatureManagerBuilder.BuildFeatureManagerAsync(linkedToken);

                // WithCancellation lets the refresh stop waiting when the linked token is
                // cancelled.
                await _environmentController.Get<SharedSlotBetController>().RefreshBetsAsync().WithCancellation(linkedToken);
                    
                // The task is kept in a variable so its final status can be read after awaiting.
                var initializationResult = _sharedSlotSdkWrapper.WaitMachineInitializeAsync(linkedToken);
                await initializationResult;
                
                // Besides the task's status, the load also fails if the environment controller
                // reports itself invalid at this point.
                if (initializationResult.IsCanceled
                    || initializationResult.IsFaulted 
                    || !_environmentController.IsValid())
                {
                    throw new Exception($"Failed at showing slot - canceled: {initializationResult.IsCanceled}, faulted: {initializationResult.IsFaulted}, env state: {_environmentController.IsValid()}");
                }
                
                // The footer is added only once every check above has passed.
                _environmentController.Get<SharedSlotBottomPanelController>().AddFooterInScene();
            }
            catch (Exception ex)
            {
                // Any failure, including cancellation, is reported to the error controller. The
                // game node is then hidden and _cts cancelled, and the original exception is
                // rethrown wrapped as the inner exception.
                _sharedSlotErrorHandlingController.InitError($"Exception caught: {ex}");
                this.GameNode.Visible = false;
                TryCancelToken();
                
                throw new Exception("Failed to load shareable slot", ex);
            }
        }

        public Task ShowSlotAsync()
        {
            // True after any reported error or failed load, since _cts is never reset.
            if (_cts.IsCancellationRequested)
            {
                throw new Exception("exception during initialization phase");
            }
            
            // Active is set before SlotStarted is raised, so handlers already see the slot as
            // active.
            Active = true;
            SlotStarted?.Invoke();
            return Task.CompletedTask;
        }

        private void OnMachineInitialized()
        {
            // These subscriptions are added each time the event fires.
            _game.Paused += OnPaused;
            _game.Resumed += OnResumed;
        }

        private void OnPaused()
        {
            _sharedSlotSdkWrapper.Pause();
        }

        private void OnResumed()
        {
            _sharedSlotSdkWrapper.Resume();
        }

        /// <summary>
        /// Unsubscribing Paused and Resumed here also covers the case where MachineInitialized
        /// never fired. The environment controller disposed is whichever instance the field holds,
        /// which is the built one if LoadAsync got that far.
        /// </summary>
        public void Dispose()
        {
            _sharedSlotSdkWrapper.MachineInitialized -= OnMachineInitialized;
            _sharedSlotErrorHandlingController.ErrorReceived -= OnErrorReceived;
            _game.Paused -= OnPaused;
            _game.Resumed -= OnResumed;

            _sharedSlotLoadingController?.Dispose();
            _environmentController?.Dispose();
        }

        public void Close()
        {
        }
    }
}

/*
 * Builds and runs one slot machine screen. The constructor wires the component builder, resource
 * aggregator, provider factories and response converter. LoadInternalAsync loads the sound and
 * slot scenes, creates the machine environment and loads components, while the start-game request
 * runs alongside and is let through only once the line model exists; ShowSlotAsync then starts the
 * reels game with that response. Reels-game events are forwarded as aggregator messages, and Win,
 * UpdateUserBalance and CoinsWon messages become balance updates under one lock, sharing the paid
 * response, paid win and free-spins tallies so a win is credited once. When the state machine
 * reaches Stop or a spin ends, runner components run one after another while the slot stays
 * active.
 */
#region Imports

using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Slot;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.EventArgs;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.Events.BonusEvents;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Events;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.SlotGame;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.AutoSpinEvents;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Shared.SlotGame.Balance;
using TelmeRia.Shared.SlotGame.Loading;
using TelmeRia.Slot.Preloader;
using TelmeRia.Shared.ServiceFacade;
using ContentSystem;
using Monosyne;
using Monosyne.Components;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Screen;
using Slots.Common.Slot;
using Slots.Common.Slot.Model;
using TelmeRia.Slot.Common;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotGame;
using Slots.Common.Machines;
using Slots.Common.Machines.Resources;
using ResponseConverter = TelmeRia.Core.ReelNetAPI.ResponseConverter;
using FreeSpins = TelmeRia.Core.EventArgs.FreeSpins;
using ReSpins = TelmeRia.Core.EventArgs.ReSpins;

#endregion Imports

namespace TelmeRia.Slot.SlotCommon {

    /// <summary>
    /// Receives lines, win, balance, close, animation, free-spin and coin messages once Subscribe
    /// adds it to the event aggregator; Unsubscribe removes it again.
    /// </summary>
    public class GraphicsSlotGame : AbstractSlotGame<BaseReelsGame>, ISlotGame,
        IListener<LinesChanged>, IListener<Win>, IListener<UpdateUserBalance>,
        IListener<SlotClosed>,
        IListener<InternalAnimation>, IListener<FreeSpinsWon>, IListener<CoinsWon> {

        protected readonly ICommonComponentsBuilder _componentBuilder;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IDispatcher _dispatcher;
        protected readonly IGameService _gameService;
        protected readonly IGameSession _gameSession;
        protected readonly IGraphicsSlotParams _graphicsSlotParams;
        protected readonly ResponseConverter _respConverter;
        protected readonly GameInfo _gameInfo;
        private readonly Game _slotsGame;
        private readonly ScreenManager _screenManager;

        protected static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("GraphicsSlotGame");

        protected readonly SlotComponentContainer _slotComponents = new SlotComponentContainer();
        protected LoadContext _loadContext;

        protected Slots.Common.Machines.ISlotRequestFacade _requestFacade;

        protected MachineEnvironment _gameEnviroment;
        protected ResponseWrapper _responseWrapper;
        protected StartGameResponse _gameResp;

        protected SlotStateProvider _slotState;

        protected IUiControlFactory _uiFactory;

        protected SpinFacade _spinFacade;

        private readonly SlotBalanceController _balanceController;
        /// <summary>
        /// The spin response whose win was last paid; a later Win for the same response is handled
        /// as a repeat, not a new payment.
        /// </summary>
        private SpinResponse _paidResponse;
        /// <summary>
        /// Win amount already credited for the paid response, so a larger bonus-time Win for it
        /// pays only the increase.
        /// </summary>
        private long _paidWin;
        /// <summary>
        /// Free spins amount carried by the message that recorded the paid response; nonzero means
        /// a free-spins total was paid for it.
        /// </summary>
        private double _paidFreeSpinsAmount;
        /// <summary>
        /// Running sum of free-spin wins credited in the current series; FreeSpinsTotalLeft
        /// subtracts it from a told total, and a Win with no free spins on either the message or
        /// the response resets it to zero.
        /// </summary>
        private long _freeSpinsPaid;
        // a spin's Wins come on several threads (the footer sender's from the state machine, others' through SendMessageAsync)
        private readonly object _paying = new object();
        private readonly SlotLoadingController _loading;

        private readonly BaseFooterComponent _footerComponent;
        private ILineModel _lineModel;

        /// <summary>
        /// Completed by OnActiveChanged with true when the slot turns active, or false once it has
        /// left the slot; IsActiveState waits on it while the slot is inactive, and
        /// RunComponentsOnSlotStopped replaces it before each runner so an earlier completion is
        /// not reused.
        /// </summary>
        private TaskCompletionSource<bool> _isReadyToRun = new TaskCompletionSource<bool>();
        /// <summary>
        /// Cleared by SlotClosed, DeinitializeComponents and Dispose; once false, IsActiveState
        /// returns false and runner components stop being run.
        /// </summary>
        private bool _isInSlot = true;

        /// <summary>
        /// Invoked from Subscribe right after this object is added as a listener, and set to null
        /// in Dispose.
        /// </summary>
        public Action RegisterListeners { get; set; }

        public event Action SlotStarted;

        public event Action InitializingStateMachine;

        protected IMachineRequestProviderFactory RequestProviderFactory;

        protected IMachineServiceFacade ServiceFacade;
        protected Core.ReelNetAPI.IProviderFactory GlobalProviderFactory;

        private SlotNode _scene;
        private LinesSceneObject _linesSceneObject;
        private ContainerNode _slotSceneObject;

        /// <summary>
        /// Passed to components through the load context; OnActiveChanged keeps its Active flag
        /// opposite to the slot's own.
        /// </summary>
        private readonly AlwaysUpdateNode _tickable;

        /// <summary>
        /// Total feature value captured when a spin request starts; experience is later added
        /// against this bet, not the bet at the time the multiplier changes.
        /// </summary>
        private double _currentBet;
        public ResponseWrapper ResponseWrapper => _responseWrapper;

        public GameFeatureManager BetManager { get; protected set; }

        public IFooter Footer => _footerComponent.Footer;

        public ISlotGameStateDataProvider SlotData { get; }

        public ISlotBalance Balance => _balanceController;

        public ISlotLoading Loading => _loading;

        public GameOrientation InitialOrientation => _graphicsSlotParams.InitialSlotOrientation;

        /// <summary>
        /// Forwards to the base Active flag, so ISlotGame callers and this class share one state.
        /// </summary>
        bool ISlotGame.Active {
            get => base.Active;
            set => base.Active = value;
        }

        /// <summary>
        /// Created lazily on first use from the request facade, game service, converter and
        /// response wrapper; both CreateMachineEnviroment and the start-game request reach it, and
        /// derived classes may supply another ISpinFacade.
        /// </summary>
        protected virtual ISpinFacade SpinFacade => _spinFacade ?? (_spinFacade =
            new SpinFacade(_requestFacade, _gameService, _respConverter, ResponseWrapper));

        public ContainerNode GameNode => this;

        public int GameId => _gameInfo.gameSubTypeId;

        #region Resource Converntion

        protected readonly IContentProvider _featureContentProvider;

        private readonly ISlotResourceAggregator _resourceAggregator;

        public IResourceFactory ResourceFactory;

        public ISlotUiControlFactory SlotUiControlFactory;

        #endregion

        /// <summary>
        /// Order matters: BuildCustomGameConfig runs before GetSlotParameters so the parameters
        /// match this subtype, the request facade reaches the request provider factory before any
        /// request, providers are registered on the global factory before the converter is built
        /// from it or from a builder-made factory (chosen by UseGlobalProviderFactory), and
        /// BuildComponents runs before the footer and component list are read.
        /// </summary>
        public GraphicsSlotGame(Game slotsGame, IGameService gameService, IGameSession gameSession, IEventAggregator eventAggregator, IDispatcher dispatcher,
            ISlotResourceAggregator resourceAggregator, IMachineServiceFacade serviceFacade, Core.ReelNetAPI.IProviderFactory globalProviderFactory,
            IMachineRequestProviderFactory requestProviderFactory, GameInfo gameInfo, BaseReelsGame reelsGame, ISlotRequestFacade requestFacade, ICommonComponentsBuilder componentBuilder,
            IUiControlFactory uiFactory, ScreenManager screenManager)
            : base(slotsGame, reelsGame) {
            _slotsGame = slotsGame;
            _screenManager = screenManager;

            _dispatcher = dispatcher;
            _eventAggregator = eventAggregator;

            _gameInfo = gameInfo;
            _componentBuilder = componentBuilder;
            _componentBuilder.BuildCustomGameConfig(_gameInfo.gameSubTypeId);
            _graphicsSlotParams = _componentBuilder.GetSlotParameters();

            _tickable = new AlwaysUpdateNode(_slotsGame);

            var packageName = _graphicsSlotParams.ResourceConvention
                .GetMachinePackageName(_gameInfo.gameSubTypeId);
            _resourceAggregator = resourceAggregator;
            _scene = new SlotNode(Game);
            _scene.Id = "SlotRootObject";
            // The root scene must exist first, because the aggregator loads this machine's package
            // resources into it.
            _resourceAggregator.Initialize(_scene, packageName);

            ResourceFactory = _resourceAggregator;
            SlotUiControlFactory = _resourceAggregator;

            ServiceFacade = serviceFacade;
            GlobalProviderFactory = globalProviderFactory;

            RequestProviderFactory = requestProviderFactory;
            RequestProviderFactory.SetRequestFacade(requestFacade);

            _gameService = gameService;
            _gameSession = gameSession;
            _requestFacade = requestFacade;

            _componentBuilder.BuildProviderRegistrar().RegisterProviders(GlobalProviderFactory);

            var responseProviderFactory = _graphicsSlotParams.UseGlobalProviderFactory
                ? GlobalProviderFactory
                : _componentBuilder.BuildResponseProviderFactory();
            _respConverter = new ResponseConverter(responseProviderFactory);

            _componentBuilder.BuildComponents();
            _footerComponent = _componentBuilder.FooterComponent;

            foreach (var component in _componentBuilder.GetComponents()) {
                _slotComponents.Add(component);
            }

            // Set to the slot's initial orientation here; Dispose restores landscape.
            _screenManager.Orientation = _graphicsSlotParams.InitialSlotOrientation;
            _uiFactory = uiFactory;
            _responseWrapper = new ResponseWrapper();
            SlotData = new GraphicsSlotsGameDataProvider(_responseWrapper);

            _balanceController = new SlotBalanceController(_gameSession);
            _loading = new SlotLoadingController();
        }

        protected override async Task LoadInternalAsync(CancellationToken token) {
            token.ThrowIfCancellationRequested();
            _loading.SetProgress(5);

            // The request is started at once, but its result is held back until this source is set
            // after the environment, components, reel config and line model exist, so the network
            // call overlaps scene loading.
            var loadStartGameCompletionSource = new TaskCompletionSource<object>();
            var startGameTask = DoStartGameRequestAsync(loadStartGameCompletionSource.Task, token);

            var soundScene = BuildSoundScene();
            _slotState = new SlotStateProvider();

            _loading.SetProgress(30);

            _slotSceneObject = BuildSlotScene();
            BoundingRect = new Rectangle(0, 0, _slotSceneObject.BoundingRect.Width,
                _slotSceneObject.BoundingRect.Height);

            // Components loaded next receive this context, including DoScatterGameRequestAsync as
            // the scatter request callback and the shared cancellation source.
            _loadContext = new LoadContext(this, ReelsGame, _graphicsSlotParams, _responseWrapper, Game,
                ResourceFactory, _scene, _tickable,
                DoScatterGameRequestAsync,
                _requestFacade, _gameInfo, soundScene, _slotState, CancellationTokenSource, _eventAggregator, this);

            // The environment must exist before SetGameEnvironment and Load hand it to components;
            // creating it also creates the spin facade on first access.
            CreateMachineEnviroment();
            _slotComponents.SetGameEnvironment(_gameEnviroment);
            _slotComponents.Load(_loadContext);

            // Runs after components load; Subscribe later looks this state machine up in the
            // environment to hook its Stop state.
            _slotComponents.InitializeStateMachine();

            _gameEnviroment.BehaviorDescriptionProvider = _graphicsSlotParams.BehaviorDescriptionProvider;

            _loading.SetProgress(40);

            _slotComponents.OnGameSceneLoaded(_slotSceneObject);
            _gameEnviroment.ReelConfig = _graphicsSlotParams.CreateReelConfig(_slotSceneObject);
            _gameEnviroment.IconEnumerator = _graphicsSlotParams.CreateIconEnumerator();

            _loading.SetProgress(50);

            _gameEnviroment.LineModel = _lineModel = _graphicsSlotParams.CreateLineModel(_slotSceneObject, ResourceFactory);
        
            // Releases DoStartGameRequestAsync; before this point its result cannot be returned
            // even if the server already answered.
            loadStartGameCompletionSource.SetResult(null);

            var gameResp = await startGameTask;
            _gameResp = gameResp;
            // Checked again after the await, so a cancellation during the request stops loading
            // before the scene is initialized.
            token.ThrowIfCancellationRequested();

            _loading.SetProgress(60);

            _scene.Initialize();
            
            _loading.SetProgress(70);

            // Validation uses the reels game's config, and the response is stored in the wrapper
            // before ProcessEnvironment runs.
            _graphicsSlotParams.ValidateStartGameResponse(_gameResp, ((BaseReelsGame)ReelsGame).GameConfig);
            _responseWrapper.REStartGameResponse = _gameResp;
            _slotComponents.ProcessEnvironment();

            // The cast requires the environment's line render object to be a LinesSceneObject;
            // Handle(LinesChanged) and UpdateDrawableLines draw into it.
            _linesSceneObject = (LinesSceneObject)_gameEnviroment.LineRenderObject;

            _loading.SetProgress(80);

            _balanceController.UpdateBalance(0);
            _loading.SetProgress(90);

            // Subscribe is marshalled to the game thread and the wait honours the token, so
            // listeners and reels-game handlers are added on that thread.
            await _dispatcher.ToGameThreadAsync(Subscribe).WithCancellation(token);
            
            _loading.SetProgress(95);
        }

        /// <summary>
        /// Must follow LoadInternalAsync, which sets _gameResp, the environment and, through the
        /// start-game request, BetManager. The bet manager reaches the environment only after the
        /// reels game has started, and InitializingStateMachine and SlotStarted fire only after
        /// InitializeComponents completes.
        /// </summary>
        public async Task ShowSlotAsync() {
            StartGame(_gameResp);
            _gameEnviroment.BetManager = BetManager;

            AddChild(_scene);

            await InitializeComponents();

            InitializingStateMachine?.Invoke();

            SlotStarted?.Invoke();
        }

        public ISlotPreloaderControl GetPreloader() {
            return PreloaderControlFactory.Create(_slotsGame, ResourceFactory);
        }

        /// <summary>
        /// Called once from LoadInternalAsync after the load context exists; an override must leave
        /// _gameEnviroment set, since everything after it reads it.
        /// </summary>
        protected virtual void CreateMachineEnviroment() {
            _gameEnviroment = new MachineEnvironment(_loadContext, _respConverter, SpinFacade, SlotUiControlFactory,
                ((BaseReelsGame)ReelsGame).GameConfig);
        }

        private void StartGame(StartGameResponse gameResp) {
            ReelsGame.StartGame(_gameEnviroment, gameResp);
        }

        /// <summary>
        /// Example: becoming active while in the slot completes a pending wait with true; going
        /// inactive while in the slot leaves it pending so waiters keep waiting; any change after
        /// leaving the slot completes it with false. TrySetResult ignores a source already
        /// completed.
        /// </summary>
        protected override void OnActiveChanged() {
            base.OnActiveChanged();
            _tickable.Active = !Active;
            if (Active && _isInSlot) {
                _isReadyToRun.TrySetResult(Active);
            }else if (!_isInSlot) {
                _isReadyToRun.TrySetResult(false);
            }
        }

        /// <summary>
        /// Loaded into the root scene under the convention's sound scene name, initialized, then
        /// added before the slot scene.
        /// </summary>
        private ContainerNode BuildSoundScene() {
            var soundScene = ResourceFactory.Load<ContainerNode>(_graphicsSlotParams.ResourceConvention.SoundSceneName, _scene);
            soundScene.Initialize();
            _scene.AddChild(soundScene);
            return soundScene;
        }

        /// <summary>
        /// Loads the fixed slot scene resource; LoadInternalAsync sizes BoundingRect from its
        /// bounds.
        /// </summary>
        private ContainerNode BuildSlotScene() {
            _slotSceneObject = ResourceFactory.Load<ContainerNode>("slot/scene.object", _scene);
            _slotSceneObject.Initialize();
            _scene.AddChild(_slotSceneObject);
            return  _slotSceneObject;
        }

        /// <summary>
        /// Each reels-game event is forwarded as the matching aggregator message; balance updates
        /// go through SendWinMessage, so they reach Handle(Win) as well.
        /// </summary>
        private void Subscribe() {
            _slotComponents.Subscribe();

            _eventAggregator.AddListener(this);
            RegisterListeners?.Invoke();

            ReelsGame.StartFreeSpins += (FreeSpins.Start start) => _eventAggregator.SendMessage(start);
            ReelsGame.FreeSpinRecovery += (FreeSpins.Recovery recovery) => _eventAggregator.SendMessage(recovery);
            ReelsGame.EndFreeSpins += (FreeSpins.End end) => _eventAggregator.SendMessage(end);
            ReelsGame.OnUpdateFreeSpinCount += (FreeSpins.UpdateCount updateCount) => _eventAggregator.SendMessage(updateCount);
            ReelsGame.ReSpinStart += (ReSpins.Start startReSpin) => _eventAggregator.SendMessage(startReSpin);
            ReelsGame.ReSpinRecovery += (ReSpins.Recovery reSpinRecovery) => _eventAggregator.SendMessage(reSpinRecovery);
            ReelsGame.LastReSpin += (ReSpins.Last lastReSpin) => _eventAggregator.SendMessage(lastReSpin);
            ReelsGame.EndReSpin += (ReSpins.End endReSpin) => _eventAggregator.SendMessage(endReSpin);
            // StartMakeRequest has two handlers: this Accelerate message and OnMakeRequestStart
            // added below.
            ReelsGame.StartMakeRequest += () => _eventAggregator.SendMessage<Accelerate>();
            ReelsGame.EndMakeRequest += () => _eventAggregator.SendMessage<Decelerate>();
            ReelsGame.AutoSpinsFinished += (count) => _eventAggregator.SendMessage(new End(count));
            ReelsGame.AutoSpin += (count) => _eventAggregator.SendMessage(new CountUpdate(count));
            ReelsGame.OnUpdateBalance += (count, freeSpinsAmount) => SendWinMessage(count, freeSpinsAmount);
            ReelsGame.OnScatterInResponse +=
                () => _eventAggregator.SendMessage<ScatterInResult>();
            ReelsGame.OnFreeSpinInResponse +=
                () => _eventAggregator.SendMessage<FreeSpinInResult>();
            ReelsGame.OnBonusInResponse +=
                () => _eventAggregator.SendMessage<BonusInResult>();
            ReelsGame.OnReSpinInResponse +=
                () => _eventAggregator.SendMessage<ReSpinInResult>();
            ReelsGame.OnSlotStop += () => _eventAggregator.SendMessage<Stop>();
            ReelsGame.ExperienceMultiplierChanged += OnExperienceMultiplierChanged;

            var stateMachine = _gameEnviroment.GetGameStateMachine<IGameStateMachine<SpinResponse>>();
            // Without such a state machine no Stop handler is added, and runners then run only
            // through EndSpin.
            if (stateMachine != null) {
                stateMachine.Stop.Entered += OnGameStateMachineStop;
            }

            ReelsGame.EndSpin += OnFinishSpin;
            ReelsGame.StartMakeRequest += OnMakeRequestStart;
        }
        
        /// <summary>
        /// Called from both OnDeinitialize and Dispose; the null checks cover a load that never
        /// created the environment or reels game, and removing a handler that is not attached has
        /// no effect in C#.
        /// </summary>
        protected void Unsubscribe() {
            _slotComponents.Unsubscribe();
            _eventAggregator.RemoveListener(this);
           
            if (_gameEnviroment != null) {
                var stateMachine = _gameEnviroment.GetGameStateMachine<IGameStateMachine<SpinResponse>>();
                if (stateMachine != null) {
                    stateMachine.Stop.Entered -= OnGameStateMachineStop;
                }
            }

            if (ReelsGame != null) {
                ReelsGame.EndSpin -= OnFinishSpin;
                ReelsGame.StartMakeRequest -= OnMakeRequestStart;
            }
        }

        /// <summary>
        /// If the wrapper already holds a game response it is converted and returned with no
        /// request, and BetManager and session data are not set here. Otherwise each attempt of
        /// CallAndRepeatWhileFails starts the builder's request, or SpinFacade.StartGameAsync when
        /// the builder returns null, then waits for endLoad before awaiting the result.
        /// </summary>
        protected virtual async Task<StartGameResponse> DoStartGameRequestAsync(Task endLoad,
            CancellationToken cancellationToken, Action<Slots.Common.API.Model.Machine.StartGameResponse> responsePostProcess = null) {

            if (_responseWrapper.GameResponse != null) {
                return _respConverter.Convert<Slots.Common.API.Model.Machine.StartGameResponse, StartGameResponse>(_responseWrapper.GameResponse);
            }

            var startGame =
                await _requestFacade.CallAndRepeatWhileFails(
                    async () => {
                        var loadRequest = _componentBuilder.StartMaasGameAsync(cancellationToken) ?? SpinFacade.StartGameAsync(_gameInfo.gameSubTypeId);
                        await endLoad;

                        return await loadRequest;
                    }, cancellationToken);

            // The post-process hook sees the raw server response before it is converted.
            responsePostProcess?.Invoke(startGame);


            var startGameResponse = _respConverter.Convert<Slots.Common.API.Model.Machine.StartGameResponse, StartGameResponse>(startGame);

            // The bet manager is built on the game thread from the converted response; the wrapper
            // and session are updated afterwards.
            BetManager = await _dispatcher.ToGameThreadAsync(() => {
                return _componentBuilder.BuildFeatureManager(startGameResponse);
            });

            _responseWrapper.ParseResponse(startGame);
            _gameSession.UpdateData(startGame.userLevel, startGame.userStatus);

            return startGameResponse;
        }

        /// <summary>
        /// Returns null when cancellation was requested before sending or while repeating; any
        /// other failure escapes the catch and reaches the caller. The selection is sent as a
        /// bonus-game choice without a cheat.
        /// </summary>
        protected async Task<ScatterResponse> DoScatterGameRequestAsync(int selection = 0) {
            Log.Info("DoScatterGameRequestAsync() called.");

            if (CancellationTokenSource.Token.IsCancellationRequested) {
                return null;
            }

            Log.Info("Sending scatter game request...");

            try {
                var response =
                    await _requestFacade.CallAndRepeatWhileFails(
                        () => _gameService.BonusAsync<Slots.Common.API.Model.Machine.ScatterMiniGameMessage>(selection,
                            _gameInfo.gameSubTypeId, BonusAction.BonusGameChoose, ApiRequest.Cheat.None), CancellationTokenSource.Token);

                var responseCnv = _respConverter.Convert<Slots.Common.API.Model.Machine.ScatterMiniGameMessage, ScatterResponse>(response);

                return responseCnv;
            } catch (OperationCanceledException) {
                return null;
            }
        }

        /// <summary>
        /// The handler removes itself while runners run so a new Stop entry cannot start a second
        /// pass, then adds itself back. Only when all runners finished with the slot active (false
        /// result) is the state machine resumed here.
        /// </summary>
        private async void OnGameStateMachineStop() {
            var stopState = _gameEnviroment.GetGameStateMachine<IGameStateMachine<SpinResponse>>();

            if (stopState != null) {
                stopState.Stop.Entered -= OnGameStateMachineStop;
            }

            var questCheckCompleted = await RunComponentsOnSlotStopped();

            if (stopState != null) {
                stopState.Stop.Entered += OnGameStateMachineStop;
            }

            if (!questCheckCompleted) {
                _gameEnviroment.GetGameStateMachine<IGameStateMachine<SpinResponse>>()?.Resume();
            }
        }

        /// <summary>
        /// Returns true as soon as the slot is or becomes inactive, false after every runner has
        /// run. Each runner gets a new awaiter, with a reference held across Run as OnFinishSpin
        /// does with its awaiter, and the next runner starts only after that awaiter's task
        /// completes.
        /// </summary>
        private async Task<bool> RunComponentsOnSlotStopped() {
            var active = await IsActiveState();
            if (!active) return true;
            foreach (var runnerComponent in _slotComponents.RunnerComponents) {
                _isReadyToRun = new TaskCompletionSource<bool>();
                var compAwaiter = new Awaiter<bool>(false);
                compAwaiter.AddRef();
                runnerComponent.Run(compAwaiter);
                compAwaiter.Release();
                await compAwaiter.Task;

                active = await IsActiveState();
                if (!active) return true;
            }

            return false;
        }

        /// <summary>
        /// Example: in the slot but inactive, the call waits until the slot turns active (true) or
        /// leaves the slot (false); _isInSlot is checked again after the wait because SlotClosed
        /// may have run meanwhile.
        /// </summary>
        private async Task<bool> IsActiveState() {
            if (!_isInSlot) {
                return false;
            }

            if (Active && _isInSlot) return Active;

            var result = await _isReadyToRun.Task;
            if (!_isInSlot) {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Holds a reference on the spin's awaiter for the whole runner pass and releases it
        /// afterwards, whatever the runners returned.
        /// </summary>
        protected async void OnFinishSpin(Awaiter<bool> awaiter) {
            awaiter.AddRef();
            await RunComponentsOnSlotStopped();
            awaiter.Release();
        }

        /// <summary>
        /// Derived classes can change how balance updates are told; the base sends a Win, which
        /// this class also handles.
        /// </summary>
        protected virtual void SendWinMessage(long count, double freeSpinsAmount) {
            _eventAggregator.SendMessage(new Win(count, freeSpinsAmount));
        }

        /// <summary>
        /// Needs BetManager set by the start-game request; the experience indicator is not animated
        /// during re-spins.
        /// </summary>
        protected void OnMakeRequestStart() {
            _currentBet = BetManager.TotalFeatureValue;

            if (_responseWrapper.CurrentSpinsState != SpinsState.ReSpins) {
                _gameSession.ExperienceController.AnimateIndicator();
            }
        }

        private void OnExperienceMultiplierChanged(double value) {
            if (_responseWrapper.CurrentSpinsState != SpinsState.ReSpins) {
                _gameSession.ExperienceController.Add(_currentBet, value);
            }
        }

        /// <summary>
        /// Only an active slot updates: game logic first, then the base node tree, then the reels
        /// game.
        /// </summary>
        public override void Update(GameTime time, TransformModel transformModel, AbstractModel[] customModels) {
            if (Active) {
                _gameEnviroment.GameLogic?.Update(time);
                base.Update(time, transformModel, customModels);
                ReelsGame.Update(time);

            }
        }

        protected void UpdateDrawableLines(byte alpha = 255) {
            for (int i = 0; i < BetManager.LinesCount && i < _lineModel.LineCount; i++) {
                var line = _lineModel.GetLine(i);
                line.Color = new Color(line.Color.R, line.Color.G, line.Color.B, alpha);
                _linesSceneObject.DrawableLines.Add(line);
            }
        }

        public void Handle(LinesChanged message) {
            if (_graphicsSlotParams.SuppressLinesChangedReDraw) {
                return;
            }

            // When redraw is suppressed nothing is cleared; otherwise the drawn lines are cleared
            // and redrawn only if the message asks to draw.
            _linesSceneObject?.DrawableLines.Clear();

            if (message.Draw) {
                UpdateDrawableLines();
            }
        }

        public void Handle(Win message) {
            // The footer's event sender tells a spin's win twice (as its reels stop and as the spin ends): it is paid once.
            var response = _gameEnviroment.GetGameStateMachine<IGameStateMachine<SpinResponse>>()?.Stop.CurrentResponse;
            lock (_paying) {
                if (response != null && response == _paidResponse) {
                    // a bonus game's prize, told after it with the spin's win (221's and 249's start bonus components add it to
                    // the response's WinAmount and tell that): what it tells above the win paid is paid
                    if (response.IsBonus && message.Count > _paidWin) {
                        // Example: 300 already paid, the bonus raises the told win to 800: 500 is
                        // paid and 800 becomes the paid win.
                        _balanceController.UpdateBalance(message.Count - _paidWin);
                        _paidWin = message.Count;
                    }

                    // a win told without free spins, after the free spins' total (told with them) paid this response, is no
                    // repeat: a spin's win told late, which is paid (226's quick-hit jackpot popup pays its scatter spin's win
                    // as it closes, after the free spins, which do not wait for it)
                    if (message.FreeSpinsAmount == 0 && _paidFreeSpinsAmount > 0 && _paidWin == (long)response.FreeSpinsAmount) {
                        _balanceController.UpdateBalance(message.Count);
                    }

                    return;
                }

                // Example: the first Win for response R with count 500 and no free spins records
                // 500 and R, resets the free-spin tally and pays 500; a second Win for R with 500
                // returns above without paying. A Win with count 0 leaves the paid record
                // unchanged.
                _paidWin = message.Count > 0 ? message.Count : _paidWin;
                _paidFreeSpinsAmount = message.Count > 0 ? message.FreeSpinsAmount : _paidFreeSpinsAmount;
                _paidResponse = message.Count > 0 ? response : _paidResponse;
                // Free spins are in play when the message or the response carries a free spins
                // amount; otherwise the tally resets.
                var freeSpin = message.FreeSpinsAmount > 0 || response?.FreeSpinsAmount > 0;
                var count = FreeSpinsTotalLeft(response, message.Count);
                _freeSpinsPaid = freeSpin ? _freeSpinsPaid + count : 0;
                _balanceController.UpdateBalance(count);
            }
        }

        // The free spins' total, told as they end (with the last free spin's response, by Win or UpdateUserBalance), pays only
        // what the free spins' own told wins have not paid: a machine may tell each free spin's win, the total, or both.
        private long FreeSpinsTotalLeft(SpinResponse response, long count) {
            // Only a total told for the response that ends free spins (free spins set, the
            // response's free-spin list empty, count equal to its free spins amount) is reduced;
            // any other count is paid as told.
            if (response == null || response.TotalFreeSpins <= 0 || response.FreeSpins.Count != 0 || count <= 0
                || count != (long)response.FreeSpinsAmount) {
                return count;
            }

            // Example: free spins already paid 300 and the total told is 450: 150 is paid and the
            // tally left here is 300, which the caller raises to 450. If 450 was already paid,
            // nothing is paid; if more was paid than the total, nothing is paid and the tally is
            // set to the total.
            var left = Math.Max(0, count - _freeSpinsPaid);
            _freeSpinsPaid = count - left;
            return left;
        }

        /// <summary>
        /// _isInSlot is cleared before Active, so the resulting OnActiveChanged completes any
        /// pending wait with false; the reverse order would leave it waiting.
        /// </summary>
        public void Handle(SlotClosed message) {
            _isInSlot = false;
            Active = false;
        }

        public void Handle(UpdateUserBalance message) {
            var response = _gameEnviroment.GetGameStateMachine<IGameStateMachine<SpinResponse>>()?.Stop.CurrentResponse;
            lock (_paying) {
                // a response's win that its Win paid, or pays after (269's re-spins' begin and end tell it both ways), is paid once
                if (response != null && message.Count > 0 && message.Count == response.WinAmount) {
                    // Example: Win already paid 500 for R and R's WinAmount is 500: this 500
                    // returns here without paying again.
                    if (response == _paidResponse) {
                        return;
                    }

                    _paidResponse = response;
                    _paidWin = message.Count;
                    _paidFreeSpinsAmount = message.FreeSpinsAmount;
                }

                // A count that does not match the response's win is not checked for repeats and is
                // paid after the free-spins reduction; unlike Handle(Win), this handler never
                // resets the free-spin tally.
                var count = FreeSpinsTotalLeft(response, message.Count);
                _freeSpinsPaid += message.FreeSpinsAmount > 0 || response?.FreeSpinsAmount > 0 ? count : 0;
                _balanceController.UpdateBalance(count);
            }
        }

        public void Handle(InternalAnimation message) {
            // Base events stay blocked from the start of an internal animation until its end
            // message.
            base.BlockEvents = message.Started;
        }

        public void Handle(FreeSpinsWon message) {
            // Passes the won free spins count to the reels game.
            ReelsGame.SetCountFreeSpins(message.FreeSpinsCount);
        }

        public void Handle(CoinsWon message) {
            // Read before the Win is sent, since Handle(Win) may record a new paid response.
            var paidBefore = _paidResponse != null
                && _paidResponse == _gameEnviroment.GetGameStateMachine<IGameStateMachine<SpinResponse>>()?.Stop.CurrentResponse;
            // The coin amount is told as a Win without free spins, and the current response's
            // WinAmount is overwritten with it.
            _eventAggregator.SendMessage(new Win(message.WinAmount, 0));
            var stateMachine = ReelsGame.GameEnvironment.GetGameStateMachine<IGameStateMachine<SpinResponse>>();
            if (stateMachine != null) {
                stateMachine.Stop.CurrentResponse.WinAmount = message.WinAmount;
            }

            // When the current response was already paid, Handle(Win) may treat that Win as a
            // repeat, so the coins are credited directly here.
            if (paidBefore) {
                _balanceController.UpdateBalance(message.WinAmount);
            }
        }

        public AbstractNode GetFreeSpinsBackground() {
            // Searches the slot root scene for the node whose id is fs_bg.
            return _scene.FindById<AbstractNode>("fs_bg");
        }

        private void NotifyEnvironmentComponents() {
            foreach (var environmentComponent in _slotComponents.EnvironmentComponents) {
                environmentComponent.OnSlotStarted();
            }
        }

        public Task InitializeComponents() {
            // Uses the slot's cancellation token, which Dispose cancels.
            return _slotComponents.InitializeAsync(CancellationTokenSource.Token);
        }

        /// <summary>
        /// _isInSlot is cleared first so pending waits end with false; the tickable node is
        /// switched off after Active, because OnActiveChanged turns it on whenever the slot goes
        /// inactive.
        /// </summary>
        public void DeinitializeComponents() {
            _isInSlot = false;
            Active = false;
            _tickable.Active = false;
            _slotComponents.Deinitialize();
        }

        public void Close() {
            // The lobby event is posted asynchronously, while deinitialization happens right away.
            _eventAggregator.SendMessageAsync<Slots.Common.Events.BackToLobbyEvent>();
            DeinitializeComponents();
        }

        protected override void OnDeinitialize() {
            // Runs on the game thread: every component is unloaded with the same load context
            // before base deinitialization and unsubscribing.
            Game.Platform.GameThreadEnvironment.Marshal(() => {
                foreach (var component in _slotComponents) {
                    component.Unload(_loadContext);
                }

                base.OnDeinitialize();
                Unsubscribe();
            });
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            // After base disposal the token is cancelled so pending scatter requests and component
            // initialization stop, then scene, builder and resources are released, handlers are
            // removed before the global providers and components are cleared, and the orientation
            // goes back to landscape.
            if (disposing) {
                _isInSlot = false;
                RegisterListeners = null;
                CancellationTokenSource.Cancel();

                if (_gameEnviroment != null) {
                    _gameEnviroment.WildActivator = null;
                    _gameEnviroment.ReelEngine?.Dispose();
                }

                _tickable?.Dispose();
                _scene?.Dispose();

                _componentBuilder?.Dispose();

                _linesSceneObject?.Dispose();
                _resourceAggregator.DeInitialize();

                Unsubscribe();

                GlobalProviderFactory.Clear();

                _slotComponents.Clear();
                _screenManager.Orientation = GameOrientation.Landscape;
                BetManager?.Dispose();
            }
        }
    }

}

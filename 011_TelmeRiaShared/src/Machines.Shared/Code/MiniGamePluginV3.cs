/*
 * Hosts a server-driven pick bonus inside a slot game and drives a MinigameEngine instance with
 * it. CreateAsync fetches the start response, then on a worker task Create builds the render
 * scene, reads the XML configuration and builds the engine and its first round message. Each
 * selection the engine raises passes through a queue; a selection the queue releases is sent as a
 * MakeChoice request, and its response is turned into engine messages by the subclass before the
 * next queued selection is released. Bonus state, the last sent selection and one cancellation
 * source are shared by these steps. Dispose cancels pending requests and releases the engine,
 * scene and content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Slot;
using TelmeRia.Core;
using TelmeRia.Shared;
using TelmeRia.Slot.Preloader;
using TelmeRia.Shared.SlotGame.Preloader;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Events;
using ContentSystem;
using MinigameEngine.Core;
using MinigameEngine.Core.Configuration;
using MinigameEngine.Core.Helpers;
using MinigameEngine.Core.Messaging;
using MinigameEngine.Infrastructure.Configuration;
using MinigameEngine.Infrastructure.Interface;
using MinigameEngine.Infrastructure.Messaging;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext.Scene;
using Monosyne.Graphics;
using Monosyne.Graphics.Effects;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Machines;
using Slots.Common.Navigation;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Slot;
using Slots.Common.Slot.Model;
using Slots.Common.Utils;
using XLog;
using SelectionEventArgs = MinigameEngine.Infrastructure.Messaging.SelectionEventArgs;

namespace TelmeRia.Minigame.MiniGamePluginV3
{
    /// <summary>
    /// Generic base for a bonus plugin whose start and choice responses are TBonusResponse;
    /// subclasses must build the restore message and turn each response into engine messages.
    /// </summary>
    public abstract class MiniGamePluginV3<TBonusResponse> :
        IBonusGame,
        INavigationBackSupport,
        IBonusResult
        where TBonusResponse : BonusLevelResponse
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MiniGamePluginV3));

        public const string SelectedIndex = "selectedIndex";
        public const string SelectedValue = "selectedValue";
        public const string SelectedState = "selectedState";

        public const string SelectedIndexes = "selectedIndexes";
        public const string SelectedValues = "selectedValues";
        public const string SelectedStates = "selectedStates";

        public const string NotSelectedIndexes = "notSelectedIndexes";
        public const string NotSelectedValues = "notSelectedValues";
        public const string NotSelectedStates = "notSelectedStates";

        /// <summary>
        /// TotalWinResult and FinishFormula are the keys GetFinishMessage writes into the finish
        /// message; through nameof each holds its own name as its value.
        /// </summary>
        public const string CoinsWin = "coinsWin";
        public const string WinAmount = "winAmount";
        public const string TotalWinResult = nameof(TotalWinResult);
        public const string FinishFormula = nameof(FinishFormula);

        public const string JackpotValue = "jackpotValue";
        public const string JackpotWin = "jackpotWin";

        /// <summary>
        /// Set by ActivateCheat and cleared by the first read of the Cheat property, so it affects
        /// one choice request only.
        /// </summary>
        private bool _cheatOnNextSelection;

        private readonly IGameService _gameService;
        private readonly MinigameStartParams _startParams;
        private IDisposable _soundChangedSubscriber;
        private ISlotRequestFacade _slotRequestFacade;
        /// <summary>
        /// Content nodes cached per path by GetContentManager; each is disposed in Dispose.
        /// </summary>
        private readonly Dictionary<string, ContentNode> _nodes = new Dictionary<string, ContentNode>();
        private ISlotPreloaderControl _loadingScreen;
        private XmlMiniGameConfigurationReader _reader;
        private RenderStatesControlNode _scene;
        /// <summary>
        /// Created in CreateAsync; its token governs the start and choice requests, and Dispose
        /// cancels it so pending requests stop.
        /// </summary>
        private CancellationTokenSource _cancelSource;
        protected INextRoundMessage StartMessage;
        protected IEventAggregator EventAggregator;

        /// <summary>
        /// Multiplies the footer's horizontal shift in CreateFooter; with the value 1 the shift is
        /// 70 units.
        /// </summary>
        protected readonly float BuildHeightCorrection = 1;

        protected MinigameResourceManager ResourceManager;
        /// <summary>
        /// CreateCore sets the restore flags only when this list has entries, and Start passes it
        /// to the engine.
        /// </summary>
        protected readonly List<IMessageCore> RestoreMessages;
        /// <summary>
        /// Gates selections: a non-null result from Proceed is the selection to send now;
        /// OnRoundLoaded and OnResponse clear it and set IsStop.
        /// </summary>
        protected readonly QueueManager<SelectionEventArgs> Queue;

        /// <summary>
        /// The selection most recently sent to the server; GetSelectionArgs compares the server's
        /// index against it.
        /// </summary>
        protected SelectionEventArgs LastSelection;
        protected FadeWidgetNode FadeElement;
        private readonly IContentProvider _contentProvider;

        #region IBonusGame

        public event EventHandler<CountChangedEventArgs> PointsChanged;
        public event EventHandler<CountChangedEventArgs> ExperienceChanged;
        public event EventHandler<CountChangedEventArgs> ExperienceMultiplierChanged;
        public event EventHandler<CloseRequestEventArgs> CloseRequest;

        public int SubGameId { get; }

        /// <summary>
        /// The start round from the start parameters doubles as the id sent in the start request.
        /// </summary>
        public int BonusId => _startParams.StartRound;

        public int InitialLines => _startParams.LinesCount;

        public double InitialBet => _startParams.Bet.Value;

        public int ProgressBonusId => _startParams.ProgressiveBonus.BonusId;

        public int FreeSpinsCount { get; protected set; }

        /// <summary>
        /// Reading this has a side effect: it yields ForceBonusBig once after ActivateCheat, then
        /// None until ActivateCheat is called again.
        /// </summary>
        private ApiRequest.Cheat Cheat
        {
            get
            {
                var cheat = _cheatOnNextSelection ? ApiRequest.Cheat.ForceBonusBig : ApiRequest.Cheat.None;
                _cheatOnNextSelection = false;
                return cheat;
            }
        }

        protected BonusState BonusGameState { get; set; }

        protected string WinType { get; set; }

        protected IMiniGame MiniGameEngine { get; set; }

        public long ShareTotalWin { get; protected set; }

        public bool IsDisposed { get; private set; }

        #endregion

        protected SlotsGame SlotsGame { get; }
        protected TBonusResponse StartBonusGameMessage { get; private set; }
        protected CancellationTokenSource CancellationTokenSource => _cancelSource;
        public ContainerNode Scene => _scene;
        public AbstractNode LoadingScene => _loadingScreen?.Node;


        /// <summary>
        /// Only stores its inputs and makes the queue, restore list and content provider; the
        /// provider is owned by this instance and disposed in Dispose.
        /// </summary>
        protected MiniGamePluginV3(int subGameId, IGameService gameService, MinigameStartParams startParams, SlotsGame game)
        {
            SubGameId = subGameId;
            _gameService = gameService;
            _startParams = startParams;
            SlotsGame = game;

            Queue = new QueueManager<SelectionEventArgs>();
            RestoreMessages = new List<IMessageCore>();

            _contentProvider = game.GetContentProvider(this.GetPackageName());
        }

        /// <summary>
        /// Loads the preloader scene from the "loading" content; it is centered only when it is not
        /// layout based, and the content node is disposed once the scene object has been loaded.
        /// </summary>
        public virtual void CreateLoadingScreen()
        {
            var contentNode = _contentProvider.Get("loading");

            var scene = contentNode.ContentManager.Load<AbstractNode>("scene.object");
            _loadingScreen = new SlotPreloaderUiControl(scene);

            if (!scene.IsLayoutBased())
            {
                _loadingScreen.Node.CenterScene(SlotsGame);
            }

            contentNode.Dispose();
        }

        /// <summary>
        /// Nulling the field turns later SetLoadingProgress and Load updates into no-ops through
        /// their null-conditional calls.
        /// </summary>
        public void DestroyLoadingScreen()
        {
            if (_loadingScreen is null == false)
            {
                _loadingScreen.Dispose();
                _loadingScreen = null;
            }
        }

        /// <summary>
        /// Must finish before Load and Start, since Create sets Scene, MiniGameEngine and
        /// StartMessage. The request uses the plugin's own token; the token argument is only
        /// checked once the response has arrived.
        /// </summary>
        public async Task CreateAsync(
            ContainerNode contestContainerNode,
            Size leftSideInteractivePanelsSize,
            CancellationToken token,
            ISlotRequestFacade requestFacade,
            ISocialService socialService,
            IEventAggregator eventAggregator)
        {
            ResourceManager = new MinigameResourceManager(_contentProvider);

            _slotRequestFacade = requestFacade;
            EventAggregator = eventAggregator;

            // Must exist before GetStartBonusAsync, which reads its Token.
            _cancelSource = new CancellationTokenSource();

            StartBonusGameMessage = await GetStartBonusAsync(BonusId);

            // A cancellation during the request stops here, before any scene is built, though the
            // response is already stored.
            token.ThrowIfCancellationRequested();

            // Scene and engine construction runs on a thread-pool task, not on the calling thread.
            await Task.Run(() => { Create(SlotsGame, StartBonusGameMessage); });
        }

        /// <summary>
        ///     Первый запрос с получением стартового состояния бонусной игры.
        /// </summary>
        protected Task<TBonusResponse> GetStartBonusAsync(int bonusId)
        {
            return _slotRequestFacade.SafeCall(() => StartRequestAsync(bonusId), _cancelSource.Token);
        }

        /// <summary>
        /// Order matters: the bonus state must be set before CreateCore reads it, and Subscribe
        /// comes after CreateCore because it attaches handlers only when MiniGameEngine is not
        /// null.
        /// </summary>
        protected void Create(SlotsGame game, TBonusResponse startGameMessage)
        {
            BonusGameState = startGameMessage.GetBonusState();

            _loadingScreen?.UpdateLoadingStatus(50);

            FadeElement = new FadeWidgetNode(game, 0);

            _scene = new RenderStatesControlNode(game, 0);

            // The scene draws with vertex colors modulating textures and non-premultiplied alpha
            // blending.
            var effect = new VertexColor(game.RenderSupport) { TextureFunction = TextureFunction.Modulate };
            _scene.RenderStates.Effect = effect;
            _scene.RenderStates.BlendState = game.RenderSupport.BlendStatesManager.NonPremultAlphaBlend;

            Scene.Initialize();

            if (_startParams.ShowFooter)
            {
                CreateFooter();
            }

            CreateCore(startGameMessage, ReadConfiguration(game));
            Subscribe();
        }

        /// <summary>
        /// The 4x3 scale is added in every case; on a 4:3 screen the fade widget is also scaled to
        /// 1.2 and the scene moves right by 70 * BuildHeightCorrection.
        /// </summary>
        private void CreateFooter()
        {
            Scene.TransformModel.Add4x3Scale();
            if (TelmeRia.Shared.Utils.Is4X3)
            {
                FadeElement.TransformModel.Scale = new Vector2D(1.2f, 1.2f);
                Scene.TransformModel.Position += new Vector2D(70f * BuildHeightCorrection, 0);
            }
        }

        /// <summary>
        /// A restored bonus gets its start message from the subclass, and IsRestore is true only
        /// when RestoreMessages holds entries. Otherwise an OK round message is filled by
        /// InitializeStartMessage and wrapped with initialRoundId, which is 0 unless given.
        /// </summary>
        protected virtual void CreateCore(TBonusResponse startGameMessage, MiniGameConfiguration gameConfig, int initialRoundId = 0)
        {
            MiniGameEngine = new MinigameEngine.Core.MiniGameEngine(Scene, gameConfig, FadeElement, new UtilsService(), ResourceManager);

            var isRestore = BonusGameState == BonusState.Restored;
            if (isRestore)
            {
                StartMessage = CreateRestoreMessages(startGameMessage);
                StartMessage.IsRestore = StartMessage.RoundMessage.IsRestore = RestoreMessages.Any();
            }
            else
            {
                var roundMessage = new RoundMessage(MessageResult.OK);
                InitializeStartMessage(roundMessage, startGameMessage);
                StartMessage = new NextRoundMessage(initialRoundId, roundMessage);
            }

            LoadRound(isRestore);
        }

        /// <summary>
        /// The base version loads StartMessage in the same way for both fresh and restored games;
        /// overrides can branch on isRestore.
        /// </summary>
        protected virtual void LoadRound(bool isRestore)
        {
            MiniGameEngine.LoadRound(StartMessage, true);
        }

        protected abstract INextRoundMessage CreateRestoreMessages(TBonusResponse bonusMessage);

        /// <summary>
        /// OnResponse copies the result to a list and feeds each message to the engine in order;
        /// localSelection is the value that was sent to the server.
        /// </summary>
        protected abstract IEnumerable<IMessageCore> ConvertResponseToMessage(TBonusResponse response, int localSelection);

        /// <summary>
        /// Returns null when the call is cancelled or fails, and logs failures that are not
        /// cancellations; the local token source is never cancelled here, so callers must handle a
        /// null result.
        /// </summary>
        protected async Task<StartGameResponse> GetStateAsync()
        {
            StartGameResponse response = null;
            try
            {
                using (var ts = new CancellationTokenSource())
                {
                    response = await _slotRequestFacade.CallAndRepeatWhileFails(async () => await _gameService.StateAsync(SubGameId), ts.Token);
                }
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
            catch (Exception e)
            {
                Log.Error($"Unable to get start game response: {e.Message}");
            }

            return response;
        }

        /// <summary>
        /// Async void, so callers cannot await it; the event is sent even when GetStateAsync
        /// returned null.
        /// </summary>
        protected async void SendProgressiveCompletedEvent()
        {
            var state = await GetStateAsync();
            EventAggregator.SendMessageAsync(new SlotEvents.ProgressiveBonusCompleted(state));
        }

        /// <summary>
        /// Path of the XML config inside the game's common package; subclasses may point elsewhere.
        /// </summary>
        protected virtual string GetConfigFileName()
        {
            return "bonus/config.xml";
        }

        /// <summary>
        /// Reads the config from "&lt;common package name&gt;.zip" and lets FixConfig adjust it.
        /// The stream is disposed on return, but the reader is kept in _reader and disposed in
        /// Dispose.
        /// </summary>
        private MiniGameConfiguration ReadConfiguration(SlotsGame game)
        {
            var packageName = this.GetGameCommonPacakgeName() + ".zip";
            using (var configStream = game.Platform.GetPackageStorageStream(packageName, GetConfigFileName()))
            {
                _reader = new XmlMiniGameConfigurationReader(configStream.Value);
                var configuration = _reader.Read();
                FixConfig(configuration);
                return configuration;
            }
        }

        protected virtual void FixConfig(MiniGameConfiguration config) { }

        protected virtual void InitializeStartMessage(IRoundMessage initMessage, TBonusResponse bonusMessage) { }

#region IBonusGame

        /// <summary>
        /// Initializes the scene again and reports 80 then 100 percent on the loading screen, if
        /// one exists.
        /// </summary>
        public void Load(CancellationToken cancellationToken)
        {
            _loadingScreen?.UpdateLoadingStatus(80);
            Scene.Initialize();
            _loadingScreen?.UpdateLoadingStatus(100);
        }

        /// <summary>
        /// Acts only once the bonus is Closed: it reports the win type and raises PointsChanged
        /// with ShareTotalWin, which UpdateWinInfo set from the closing response.
        /// </summary>
        public virtual void Stop()
        {
            if (BonusGameState == BonusState.Closed)
            {
                EventAggregator.SendMessage(new SlotEvents.BonusExtraWin(WinType));

                PointsChanged?.Invoke(this, new CountChangedEventArgs(ShareTotalWin, false));
            }
        }

        public void Destroy()
        {
            Dispose();
        }

        public void Unload()
        {
            Scene?.Deinitialize();
        }

        public void SetLoadingProgress(float value)
        {
            _loadingScreen?.UpdateLoadingStatus(value);
        }

        /// <summary>
        /// Throws if called before CreateAsync has finished, since MiniGameEngine is still null.
        /// </summary>
        public virtual void Start()
        {
            MiniGameEngine.Start(StartMessage, RestoreMessages);
        }

        /// <summary>
        /// Both the scene and the engine are null-checked, so pausing before creation or after
        /// disposal does nothing.
        /// </summary>
        public void Pause(bool pause)
        {
            if (Scene != null)
            {
                Scene.Active = !pause;
            }

            MiniGameEngine?.Pause(pause);
        }

        /// <summary>
        /// Unsubscribe runs first because it detaches handlers only while MiniGameEngine is not
        /// null. Cancelling the source makes pending choice requests end with
        /// OperationCanceledException, and a response that still arrives is dropped by OnResponse
        /// once the engine is null.
        /// </summary>
        public virtual void Dispose()
        {
            Unsubscribe();
            IsDisposed = true;

            _cancelSource?.Cancel();
            _cancelSource?.Dispose();

            MiniGameEngine?.Dispose();
            MiniGameEngine = null;
            Scene?.Dispose();

            foreach (var nodes in _nodes)
            {
                nodes.Value.Dispose();
            }

            ResourceManager.Dispose();
            _contentProvider.Dispose();

            if (_soundChangedSubscriber != null)
            {
                _soundChangedSubscriber.Dispose();
                _soundChangedSubscriber = null;
            }

            _reader?.Dispose();
        }

        #endregion

        /// <summary>
        /// Opens each content path once through the provider and reuses the cached node afterwards;
        /// the nodes are released in Dispose.
        /// </summary>
        protected IContentManager GetContentManager(string path)
        {
            if (!_nodes.ContainsKey(path))
            {
                var node = _contentProvider.Get(path);
                _nodes[path] = node;
            }

            return _nodes[path].ContentManager;
        }

        /// <summary>
        /// Builds an OK round message whose selection args are matched against the last sent
        /// selection by GetSelectionArgs.
        /// </summary>
        protected virtual IRoundMessage GetRoundMessage(long totalWin, int picks, int selectedValue, int selectionIndex)
        {
            return new RoundMessage(MessageResult.OK)
            {
                TotalWin = totalWin,
                Picks = picks,
                SelectedValue = selectedValue,
                SelectionArgs = GetSelectionArgs(selectionIndex)
            };
        }

        /// <summary>
        /// With nothing sent yet the result is (userSelection, -1). If the server's index equals
        /// the one last sent, that same args object is reused. Otherwise, for example when the
        /// client sent index 3 and the server answers 5, index 5 must be a selectable index of the
        /// current round, and the result is (5, value sent for 3) with RestoredIndex {3}.
        /// </summary>
        protected SelectionEventArgs GetSelectionArgs(int userSelection)
        {
            if (LastSelection is null)
            {
                return new SelectionEventArgs(userSelection, -1);
            }

            if (userSelection == LastSelection.Index)
            {
                return LastSelection;
            }

            ValidateServerSelection(userSelection);
            return new SelectionEventArgs(userSelection, LastSelection.ValueToServer) { RestoredIndex = { LastSelection.Index } };
        }

        private void ValidateServerSelection(int userSelection)
        {
            var info = MiniGameEngine.GetSelectionInfo(MiniGameEngine.CurrentRoundIndex);
            if (info.AllIndex.Contains(userSelection))
            {
                return;
            }

            // The message reports both the server's index and the index the client sent.
            throw new ArgumentException($"Game: {SubGameId}. Server return invalid index: {userSelection}, client send: {LastSelection.Index}");
        }

        /// <summary>
        /// Without a formula, one is built from the response's total win and total bet; both the
        /// formula and the total win go into the message.
        /// </summary>
        protected virtual IRoundMessage GetFinishMessage(TBonusResponse response, string formula = null)
        {
            var finishMessage = new RoundMessage(MessageResult.OK);
            if (string.IsNullOrEmpty(formula))
            {
                formula = WinFormulaFormatter.GetFinishFormula(response.totalWin, response.totalbet);
            }
            finishMessage.SetValue(FinishFormula, formula);
            finishMessage.SetValue(TotalWinResult, response.totalWin);
            return finishMessage;
        }

        protected virtual void OnRoundReady(object sender, RoundReadyEventArgs e) { }

        /// <summary>
        /// Raises the close request first, then detaches from the engine so no later engine events
        /// reach this plugin.
        /// </summary>
        protected void OnMiniGameEnded(object sender, IGameMessage e)
        {
            RaiseCloseEvent();
            Unsubscribe();
        }

        /// <summary>
        /// A newly loaded round starts with an empty, running queue, which drops selections left
        /// over from the previous round.
        /// </summary>
        protected virtual void OnRoundLoaded(object sender, EventArgs e)
        {
            ClearMessagesQuery();
            StopMessagesQueue(false);
        }

        private void Unsubscribe()
        {
            if (MiniGameEngine != null)
            {
                MiniGameEngine.OnUserSelection -= OnUserSelection;
                MiniGameEngine.OnGameEnded -= OnMiniGameEnded;
                MiniGameEngine.OnRoundReady -= OnRoundReady;
                MiniGameEngine.OnRoundLoaded -= OnRoundLoaded;
            }
        }

        private void Subscribe()
        {
            if (MiniGameEngine != null)
            {
                MiniGameEngine.OnUserSelection += OnUserSelection;
                MiniGameEngine.OnGameEnded += OnMiniGameEnded;
                MiniGameEngine.OnRoundReady += OnRoundReady;
                MiniGameEngine.OnRoundLoaded += OnRoundLoaded;
            }
        }

        /// <summary>
        /// A selection is sent only when the queue releases it; the request task is discarded, so
        /// this handler returns at once.
        /// </summary>
        protected virtual void OnUserSelection(object sender, SelectionEventArgs e)
        {
            var message = Queue.Proceed(e);
            if (message != null)
            {
                LastSelection = message;
                _ = SendSelectionRequestAsync(e.ValueToServer);
            }
        }

        /// <summary>
        /// Returns at once if the engine is gone, for example after Dispose. Once the response
        /// closes the bonus, the engine and queue are stopped and the queue is cleared before the
        /// messages are applied. The win is recorded next, then the messages are fed to the engine,
        /// and finally the next queued selection is released.
        /// </summary>
        protected virtual void OnResponse(TBonusResponse response, int selection)
        {
            if (MiniGameEngine is null)
                return;

            BonusGameState = response.GetBonusState();
            WinType = response.winType;

            if (BonusGameState == BonusState.Closed)
            {
                MiniGameEngine.Stop();
                StopMessagesQueue(true);
                ClearMessagesQuery();
            }

            UpdateWinInfo(response);

            foreach (var message in ConvertResponseToMessage(response, selection).ToList())
            {
                MiniGameEngine.ProceedMessage(message, false);
            }

            ProcessMessagesToServer();
        }

        /// <summary>
        /// Releases the next waiting selection, if any, once a response has been handled, so only
        /// one choice request is sent at a time through this path.
        /// </summary>
        private void ProcessMessagesToServer()
        {
            var localProceed = Queue.Proceed();
            if (localProceed != null)
            {
                LastSelection = localProceed;
                _ = SendSelectionRequestAsync(LastSelection.ValueToServer);
            }
        }

        /// <summary>
        /// ShareTotalWin changes only when the bonus is Closed, so Stop reports the final win.
        /// </summary>
        protected void UpdateWinInfo(TBonusResponse response)
        {
            if (BonusGameState == BonusState.Closed)
            {
                ShareTotalWin = (long)response.totalWin;
            }
        }

        protected void ClearMessagesQuery()
        {
            Queue.Clear();
        }

        protected void StopMessagesQueue(bool isStop)
        {
            Queue.IsStop = isStop;
        }

        private void RaiseCloseEvent()
        {
            CloseRequest?.Invoke(this, new CloseRequestEventArgs(_startParams));
        }

        /// <summary>
        /// Sends the Start action with no cheat; bonusId is passed where choice requests pass the
        /// selection.
        /// </summary>
        protected virtual async Task<TBonusResponse> StartRequestAsync(int bonusId)
        {
            return await _gameService.BonusAsync<TBonusResponse>(bonusId, SubGameId, BonusAction.Start, ApiRequest.Cheat.None);
        }

        /// <summary>
        /// Repeats the MakeChoice call under the plugin's token and hands the response to
        /// OnResponse. Cancellation is swallowed, but other exceptions are not caught here.
        /// </summary>
        protected virtual async Task SendSelectionRequestAsync(int selection)
        {
            try
            {
                OnResponse(
                    await _slotRequestFacade.CallAndRepeatWhileFails(
                        () => _gameService.BonusAsync<TBonusResponse>(selection, SubGameId, BonusAction.MakeChoice, Cheat),
                        _cancelSource.Token),
                    selection);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
        }

        /// <summary>
        /// Для дебаггинга.
        /// </summary>
        public void ActivateCheat()
        {
            _cheatOnNextSelection = true;
        }

        /// <summary>
        /// Always reports the back navigation as handled; the close is forced when the bonus has
        /// not reached Closed.
        /// </summary>
        public bool OnNavigateBack()
        {
            var isClose = BonusGameState == BonusState.Closed;
            CloseRequest?.Invoke(this,
                                 new CloseRequestEventArgs(_startParams)
                                 {
                                     IsForceClose = !isClose
                                 });
            return true;
        }

        /// <summary>
        /// Empty hooks that subclasses may override.
        /// </summary>
        public virtual void Initialize()
        {
        }

        public virtual void Deinitialize()
        {
        }
    }

    /// <summary>
    /// Стандартный плагин мини-игры V3 со стандартным состоянием бонуса.
    /// </summary>
    public abstract class MiniGamePluginV3 : MiniGamePluginV3<BonusLevelResponse>
    {
        protected MiniGamePluginV3(int subGameId, IGameService gameService, MinigameStartParams startParams, SlotsGame game)
            : base(subGameId, gameService, startParams, game)
        {
        }
    }

    /// <summary>
    /// Плагин мини-игры V3, хранящий кастомный конфиг.
    /// Подробности <see cref="TelmeRia.Shared.Slot.Config.ICustomGameConfig"/>
    /// </summary>
    public abstract class MiniGamePluginV3<TBonusResponse, TCustomConfig> : MiniGamePluginV3<TBonusResponse>
        where TBonusResponse : BonusLevelResponse
        where TCustomConfig : ICustomGameConfig, new()
    {
        /// <summary>
        /// Кастомный конфиг игры, необходимый для корректного отыгрыша.
        /// </summary>
        protected TCustomConfig CustomConfig { get; }

        /// <summary>
        /// The custom config is loaded for this sub-game in the constructor, so it is ready before
        /// CreateAsync runs.
        /// </summary>
        protected MiniGamePluginV3(int subGameId, IGameService gameService, MinigameStartParams startParams, SlotsGame game)
            : base(subGameId, gameService, startParams, game)
        {
            var configManager = new SingleEngineConfigManager(game);
            CustomConfig = configManager.LoadCustomConfig<TCustomConfig>(subGameId);
        }
    }
}

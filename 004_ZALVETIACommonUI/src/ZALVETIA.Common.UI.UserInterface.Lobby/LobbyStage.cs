using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using Slots.Common;
using Slots.Common.API.Model.LobbyService.Games;
using Slots.Common.API.Model.Rooms;
using Slots.Common.Events;
using Slots.Common.FeatureChecker;
using Slots.Common.LowPerformanceMode;
using Slots.Common.Navigation;
using Slots.Common.Scene.Components;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.SlotCommon;
using XLog;
using ZALVETIA.Common.UserInterface;
using ZALVETIA.Common.UserInterface.GameIconFactory;

namespace ZALVETIA.Common.UI.UserInterface.Lobby
{
    /// <summary>What the lobby stage shows: the games of the lobby (the sub-games of the game catalog).</summary>
    public class LobbyStageParams : StageParamsBase
    {
        public IList<GameSubType> Games { get; set; }
    }

    /// <summary>
    /// The lobby's stage: its preload creates the lobby screen on its scene, shows it in the game's component
    /// manager with the games, in the lobby room, with its music; its screen (the view context that popups are
    /// shown on) is the lobby screen's. It runs until it is cancelled; a sub-stage (a slot, a feature) runs on top
    /// of it, and the lobby's music stops while the stage is paused. A click on a machine's icon opens the machine:
    /// its components builder comes from the machine's builder factory (IComponentsBuilderFactory, keyed by the
    /// machine's sub-game id), which builds the slot's components in the stage's scope. The slot's way back to the
    /// lobby is its BackToLobbyEvent.
    /// </summary>
    public class LobbyStage : IStage<LobbyStageParams, StageResultBase>, IListener<BackToLobbyEvent>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LobbyStage));

        private readonly ILifetimeScope _scope;
        private readonly IUiControlFactory _uiControlFactory;
        private readonly IComponentManager _componentManager;
        private readonly IFeaturesChecker _featuresChecker;
        private readonly IFramePulse _framePulse;
        private readonly INavigationStackService _navigationStack;
        private readonly ILowPerformanceModeProvider _lowPerformanceModeProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IDispatcher _dispatcher;
        private readonly CancellationTokenSource _cancellation = new CancellationTokenSource();
        private readonly TaskCompletionSource<StageResultBase> _result = new TaskCompletionSource<StageResultBase>();

        public LobbyStage(IUiControlFactory uiControlFactory, IComponentManager componentManager,
            IFeaturesChecker featuresChecker, IFramePulse framePulse, INavigationStackService navigationStack,
            ILowPerformanceModeProvider lowPerformanceModeProvider, IEventAggregator eventAggregator, IDispatcher dispatcher,
            ILifetimeScope scope)
        {
            _scope = scope;
            _uiControlFactory = uiControlFactory;
            _componentManager = componentManager;
            _featuresChecker = featuresChecker;
            _framePulse = framePulse;
            _navigationStack = navigationStack;
            _lowPerformanceModeProvider = lowPerformanceModeProvider;
            _eventAggregator = eventAggregator;
            _dispatcher = dispatcher;
        }

        public event Action<IStage> StageClosed;

        public IStage Parent { get; set; }

        public IViewContext Screen { get; private set; }

        public IStage CurrentSubStage { get; private set; }

        public bool IsCompleted => _result.Task.IsCompleted;

        public CancellationToken StageCancellationToken => _cancellation.Token;

        public IBackgroundSound BackgroundSound => LobbyScreen;

        public bool IsDisposed { get; private set; }

        public LobbyScreen LobbyScreen { get; private set; }

        /// <summary>The parameters the stage was loaded with.</summary>
        public LobbyStageParams Parameters { get; private set; }

        /// <summary>The step that the opening of the last machine clicked reached (where it stopped, if it did).</summary>
        public string OpeningStep { get; private set; }

        /// <summary>The slot game of the machine last opened.</summary>
        public GraphicsSlotGame SlotGame { get; private set; }

        public void Load(LobbyStageParams parameters, Dictionary<string, object> properties)
        {
            Parameters = parameters;
        }

        public async Task PreLoad(LobbyStageParams parameters)
        {
            LobbyScreen = await _uiControlFactory.CreateAndInitializeAsync<LobbyScreen>(_cancellation.Token);
            _componentManager.Add(LobbyScreen.Node, ComponentOption.Normal);
            Screen = new ViewContextV3(LobbyScreen, _componentManager, _featuresChecker, _framePulse, _navigationStack,
                _cancellation.Token, _lowPerformanceModeProvider);

            await LobbyScreen.Init();
            LobbyScreen.ShowGames(parameters.Games ?? new List<GameSubType>());
            LobbyScreen.GameClicked += OnGameClicked;
            _eventAggregator.AddListener(this);
            LobbyScreen.EnterToRoom(RoomName.Lobby, false);
            LobbyScreen.PlayMusic();
        }

        private async void OnGameClicked(int gameSubTypeId, GameIconLocation location)
        {
            await OpenGameAsync(gameSubTypeId);
        }

        /// <summary>
        /// Opens the machine: its builder factory creates the components builder on the stage's scope; the reels game
        /// (on the machine's reels config) and the slot game (GraphicsSlotGame) are made on it; the slot game builds the
        /// machine's config and components, loads (its scene, its components, the start-game request) and is shown in
        /// the game's component manager. The steps reached are told by OpeningStep; the opened slot is SlotGame.
        /// </summary>
        public async Task OpenGameAsync(int gameSubTypeId)
        {
            if (SlotGame != null)
            {
                return;
            }

            OpeningStep = "the machine's builder factory";
            Log.Info($"Opening machine {gameSubTypeId}");
            try
            {
                var builderFactory = _scope.ResolveOptionalKeyed<IComponentsBuilderFactory>(gameSubTypeId);
                if (builderFactory == null)
                {
                    Log.Warn($"slot open stopped at: {OpeningStep}: machine {gameSubTypeId} has no builder factory (IComponentsBuilderFactory keyed by its id) in the build");
                    return;
                }

                OpeningStep = "the machine's components";
                // the machine's id is current before its components are made (builders resolve its API, which names it)
                _scope.Resolve<CurrentSlotIdStorage>().CurrentSlotId = gameSubTypeId;
                var componentsBuilder = builderFactory.Create(_scope);

                // A machine of several reel engines (its builder a MultiEngineGameStateMachineIocBuilder) plays on the
                // configs of all its engines.
                var multiEngine = IsMultiEngineBuilder(componentsBuilder.GetType());

                OpeningStep = "the reels game";
                var reelsGame = multiEngine
                    ? _scope.Resolve<ReelsGameFactory>().Create<MultiEngineReelsGame>(gameSubTypeId)
                    : _scope.Resolve<ReelsGameFactory>().Create<BaseReelsGame>(gameSubTypeId);

                OpeningStep = "the slot game";
                SlotGame = multiEngine
                    ? _scope.Resolve<MultiEngineSlotGame>(
                        TypedParameter.From(componentsBuilder),
                        TypedParameter.From(new GameInfo(gameSubTypeId)),
                        TypedParameter.From((MultiEngineReelsGame)reelsGame))
                    : _scope.Resolve<GraphicsSlotGame>(
                        TypedParameter.From(componentsBuilder),
                        TypedParameter.From(new GameInfo(gameSubTypeId)),
                        TypedParameter.From<BaseReelsGame>(reelsGame));

                OpeningStep = "the slot's loading";
                await SlotGame.LoadAsync(_cancellation.Token);

                OpeningStep = "the slot shown";
                _componentManager.Add(SlotGame, ComponentOption.Normal);
                await SlotGame.ShowSlotAsync();
                SlotGame.Active = true;

                OpeningStep = "the slot opened";
                Log.Info($"Machine {gameSubTypeId} opened");
            }
            catch (Exception e)
            {
                Log.Error($"slot open stopped at: {OpeningStep}: {e.GetType().Name}: {e.Message}", e);
                ReleaseSlotGame();
            }
        }

        private void ReleaseSlotGame()
        {
            if (SlotGame == null)
            {
                return;
            }

            SlotGame.DeinitializeComponents();
            _componentManager.Remove(SlotGame);
            SlotGame = null;
        }

        /// <summary>
        /// The slot's way back to the lobby (the slot sends BackToLobbyEvent as it closes, or after one of its workers
        /// failed): on the game thread the slot game's components are deinitialized and it is taken off the component
        /// manager; SlotGame and OpeningStep are cleared and the lobby screen plays its music, a click on a machine's
        /// icon opening a machine again.
        /// </summary>
        public void Handle(BackToLobbyEvent message)
        {
            _dispatcher.ToGameThread(() =>
            {
                if (SlotGame == null)
                {
                    return;
                }

                ReleaseSlotGame();
                OpeningStep = null;
                LobbyScreen?.PlayMusic();
            });
        }

        private static bool IsMultiEngineBuilder(Type builderType)
        {
            for (var type = builderType; type != null; type = type.BaseType)
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(MultiEngineGameStateMachineIocBuilder<>))
                    return true;
            }
            return false;
        }

        public Task<StageResultBase> Run()
        {
            return _result.Task;
        }

        public void Update(GameTime time)
        {
            LobbyScreen?.Update(time);
            CurrentSubStage?.Update(time);
        }

        public void Pause()
        {
            LobbyScreen?.StopMusic();
            CurrentSubStage?.Pause();
        }

        public void Resume()
        {
            CurrentSubStage?.Resume();
            if (CurrentSubStage == null)
            {
                LobbyScreen?.PlayMusic();
            }
        }

        public async Task<TResult> ShowSubStage<TParams, TResult>(IStage<TParams, TResult> subStage, TParams parameters)
            where TParams : StageParamsBase
            where TResult : StageResultBase
        {
            subStage.Parent = this;
            CurrentSubStage = subStage;
            LobbyScreen?.StopMusic();
            try
            {
                subStage.Load(parameters, new Dictionary<string, object>());
                await subStage.PreLoad(parameters);
                return await subStage.Run();
            }
            finally
            {
                CurrentSubStage = null;
                subStage.Unload();
                LobbyScreen?.PlayMusic();
            }
        }

        public void CancelStage()
        {
            if (_cancellation.IsCancellationRequested)
            {
                return;
            }

            _cancellation.Cancel();
            CurrentSubStage?.CancelStage();
            _result.TrySetCanceled();
            StageClosed?.Invoke(this);
        }

        public void Unload()
        {
            ReleaseSlotGame();
            if (LobbyScreen != null)
            {
                LobbyScreen.GameClicked -= OnGameClicked;
                _eventAggregator.RemoveListener(this);
                LobbyScreen.StopMusic();
                _componentManager.Remove(LobbyScreen.Node);
                LobbyScreen = null;
            }

            Screen = null;
        }

        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            IsDisposed = true;
            CancelStage();
            Unload();
            _cancellation.Dispose();
        }
    }
}

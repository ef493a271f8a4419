using System;
using System.Threading;
using System.Threading.Tasks;

using Autofac;

using Core.Network;

using Monosyne.Platform;

using Slots.Common;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Loading;
using Slots.Common.Analytics.Network;
using Slots.Common.AppsFlyer;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.Model;
using Slots.Common.FeatureChecker;
using Slots.Common.API.Model.LobbyService.Games;
using Slots.Common.Lobby;
using Slots.Common.Scene.Components;
using Slots.Common.StagesBase;

using ZALVETIA.Common.UI.UserInterface.Lobby;

using ZALVETIA.Common.Bootstrapper;

using XLog;

namespace BrivaRix
{
    /// <summary>
    /// The BrivaRix game: when the engine initializes it, its bootstrapper builds the container of the game's
    /// services; then the game loads: the player signs in, the lobby's data is asked from the server, and the lobby
    /// is shown.
    /// </summary>
    public abstract class BrivaRixGame : SlotsGame
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BrivaRixGame));

        private readonly CancellationTokenSource _loadingCancellation = new CancellationTokenSource();

        protected BrivaRixGame(IPlatform platform, BootstrapperBase bootstrapper)
            : base(platform)
        {
            Bootstrapper = bootstrapper;
        }

        public BootstrapperBase Bootstrapper { get; }

        /// <summary>The game's loading, from the sign-in to the lobby shown; it ends when the lobby is shown or the loading failed.</summary>
        public Task Loading { get; private set; } = Task.CompletedTask;

        /// <summary>The step of the loading that runs, or where it stopped.</summary>
        public string LoadingStep { get; private set; }

        protected override void Initialize()
        {
            base.Initialize();

            ComponentManager = new ComponentManager(this);

            Bootstrapper.Build(this);

            Loading = LoadAsync(Bootstrapper.Container, _loadingCancellation.Token);
        }

        /// <summary>
        /// The loading: the sign-in flow signs the player in again as last time, or, when no sign-in is kept, as
        /// the standalone guest (the login screen, where the player would choose, is not in the sources); the
        /// session it opens is the game's; then the features on for the player (the segmentation server's); then the
        /// lobby's data: the user's info and the games.
        /// </summary>
        private async Task LoadAsync(IContainer container, CancellationToken token)
        {
            var loadingEventStream = container.Resolve<IGameLoadingEventStream>();
            loadingEventStream.LateInitialize(
                container.Resolve<IEventStream>(),
                container.Resolve<INetworkStatusMonitor>(),
                container.Resolve<IAppsFlyerService>(),
                container.Resolve<IPlatformNetworkConnectionManager>());
            loadingEventStream.AutofacReady();

            try
            {
                LoadingStep = "the sign-in";
                var authenticationFlow = container.Resolve<IAuthenticationFlowFacade>();

                var loginResult = await authenticationFlow.PreLoginFlowAsync(token);
                if (loginResult is ChooseCredentialsResult)
                {
                    loadingEventStream.LoginModeSelected(CredentialType.Standalone.ToString(), false);
                    loginResult = await authenticationFlow.LoginWithAsync(CredentialType.Standalone, false, false, token);
                }

                if (!(loginResult is SuccessfulLoginResult successfulLogin))
                {
                    Log.Warn($"start stopped at: {LoadingStep}: it ended with {loginResult?.GetType().Name}, the lobby is not loaded");
                    return;
                }

                ((GameSession)container.Resolve<IGameSession>()).SessionInfo = successfulLogin.Response.sessionInfo;
                Log.Info($"Signed in ({successfulLogin.State}) as user {successfulLogin.Response.sessionInfo.userDbId}");

                // the features that are on for the player, as the segmentation server tells them (the screens and popups ask them)
                LoadingStep = "the features";
                await container.Resolve<IFeaturesChecker>().InitializeAsync();

                loadingEventStream.PreLobbyLoad();

                LoadingStep = "the lobby's data";
                var lobbyService = container.Resolve<ILobbyService>();
                // the player's balance and level as the user info gives them (a Maas machine's start keeps the session's)
                var userInfo = await lobbyService.GetUserInfoAsync();
                container.Resolve<IGameSession>().UpdateData(userInfo.userLevel, userInfo.userStatus);
                var gamesInfo = await lobbyService.GetGamesInfoAsync();

                Log.Info($"Lobby data loaded: {gamesInfo.SubGames.Count} games");

                LoadingStep = "the lobby screen";
                await ShowLobbyAsync(container, gamesInfo);

                LoadingStep = "the lobby shown";
                Log.Info("Lobby shown");
                OnLobbyShown();
            }
            catch (Exception e)
            {
                loadingEventStream.LoadingError(e.GetType().Name, e.ToString());
                Log.Error($"start stopped at: {LoadingStep}: {e.GetType().Name}: {e.Message}", e);
            }
        }

        /// <summary>
        /// The lobby's stage becomes the stage holder's current one, on the game's thread: it creates the lobby
        /// screen, shows it with the games and runs until it is cancelled.
        /// </summary>
        private Task ShowLobbyAsync(IContainer container, GameInfoData gamesInfo)
        {
            return Task.Factory.StartNew(
                    async () =>
                    {
                        var lobbyStage = container.Resolve<LobbyStage>();
                        await container.Resolve<StageHolder>().StartStageAsync(lobbyStage, new LobbyStageParams { Games = gamesInfo.SubGames });
                    },
                    _loadingCancellation.Token,
                    TaskCreationOptions.None,
                    Platform.GameThreadEnvironment.TaskScheduler)
                .Unwrap();
        }

        /// <summary>The first screen the player can use is shown.</summary>
        protected virtual void OnLobbyShown()
        {
        }

        public override void Dispose()
        {
            _loadingCancellation.Cancel();

            Bootstrapper.Dispose();
            ComponentManager?.Dispose();

            base.Dispose();
        }
    }
}

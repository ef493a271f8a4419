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
using Slots.Common.Lobby;

using ZALVETIA.Common.Bootstrapper;

using XLog;

namespace BrivaRix
{
    /// <summary>
    /// The BrivaRix game: when the engine initializes it, its bootstrapper builds the container of the game's
    /// services; then the game loads: the player signs in and the lobby's data is asked from the server.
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

        /// <summary>The game's loading, from the sign-in to the lobby's data; it ends when they are there or failed.</summary>
        public Task Loading { get; private set; } = Task.CompletedTask;

        protected override void Initialize()
        {
            base.Initialize();

            Bootstrapper.Build(this);

            Loading = LoadAsync(Bootstrapper.Container, _loadingCancellation.Token);
        }

        /// <summary>
        /// The loading: the sign-in flow signs the player in again as last time, or, when no sign-in is kept, as
        /// the standalone guest (the login screen, where the player would choose, is not in the sources); the
        /// session it opens is the game's; then the lobby's data: the user's info and the games.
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
                var authenticationFlow = container.Resolve<IAuthenticationFlowFacade>();

                var loginResult = await authenticationFlow.PreLoginFlowAsync(token);
                if (loginResult is ChooseCredentialsResult)
                {
                    loadingEventStream.LoginModeSelected(CredentialType.Standalone.ToString(), false);
                    loginResult = await authenticationFlow.LoginWithAsync(CredentialType.Standalone, false, false, token);
                }

                if (!(loginResult is SuccessfulLoginResult successfulLogin))
                {
                    Log.Warn($"Sign-in ended with {loginResult?.GetType().Name}: the lobby is not loaded");
                    return;
                }

                ((GameSession)container.Resolve<IGameSession>()).SessionInfo = successfulLogin.Response.sessionInfo;
                Log.Info($"Signed in ({successfulLogin.State}) as user {successfulLogin.Response.sessionInfo.userDbId}");

                loadingEventStream.PreLobbyLoad();

                var lobbyService = container.Resolve<ILobbyService>();
                await lobbyService.GetUserInfoAsync();
                await lobbyService.GetGamesInfoAsync();

                Log.Info("Lobby data loaded");
            }
            catch (Exception e)
            {
                loadingEventStream.LoadingError(e.GetType().Name, e.ToString());
                Log.Error("Loading failed", e);
            }
        }

        public override void Dispose()
        {
            _loadingCancellation.Cancel();

            Bootstrapper.Dispose();

            base.Dispose();
        }
    }
}

using Autofac;

using Slots.Common.LowPerformanceMode;
using Slots.Common.Navigation;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

using ZALVETIA.Common.UI.UserInterface.Challenges.Custom;
using ZALVETIA.Common.UserInterface.Challenges.Custom;
using ZALVETIA.Common.UI.UserInterface.Lobby;
using ZALVETIA.Common.UserInterface.Factory;
using ZALVETIA.Common.UserInterface.Overlay;

namespace ZALVETIA.Common.BootstrapperModules
{
    /// <summary>
    /// The UI services of the game: the UI control factory, the loading overlay, the screen factory, the stage holder and the lobby's stage, the back
    /// button's navigation stack, the low performance mode; then each platform registers its UI features (and the
    /// UI services only it has).
    /// </summary>
    public abstract class UiServicesModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<UiControlFactory>().As<IUiControlFactory>().SingleInstance();
            builder.RegisterType<LoadingOverlayController>().As<ILoadingOverlayController>().SingleInstance();
            builder.RegisterType<ScreenFactory>().As<IScreenFactory>().SingleInstance();
            builder.RegisterType<CustomChallengeScreenFactory>().As<ICustomChallengeScreenFactory>().SingleInstance();
            builder.RegisterType<StageHolder>().AsSelf().As<IStageHolder>().SingleInstance();
            builder.RegisterType<LobbyStage>();
            builder.RegisterType<NavigationStackService>().As<INavigationStackService>().SingleInstance();
            builder.RegisterType<LowPerformanceModeProvider>().As<ILowPerformanceModeProvider>().SingleInstance();

            RegisterPlatformUiFeatures(builder);
        }

        protected abstract void RegisterPlatformUiFeatures(ContainerBuilder builder);
    }
}

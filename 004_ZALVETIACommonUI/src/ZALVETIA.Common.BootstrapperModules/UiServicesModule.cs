using Autofac;

namespace ZALVETIA.Common.BootstrapperModules
{
    /// <summary>
    /// The UI services of the game that depend on the platform: each platform registers its UI features (and the
    /// UI services only it has).
    /// </summary>
    public abstract class UiServicesModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            RegisterPlatformUiFeatures(builder);
        }

        protected abstract void RegisterPlatformUiFeatures(ContainerBuilder builder);
    }
}

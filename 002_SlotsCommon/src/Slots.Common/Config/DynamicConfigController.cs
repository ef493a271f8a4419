namespace Slots.Common.Config
{
    /// <summary>
    /// Tells where the game's dynamic config came from: the one the build includes, which the bootstrapper gives
    /// the game (BootstrapperBase.CreateDynamicConfig).
    /// </summary>
    public class DynamicConfigController : IDynamicConfigController
    {
        public DynamicConfigSource ConfigSource => DynamicConfigSource.IncludedInBuild;
    }
}

/*
 * Where the dynamic configuration in use came from; None, member zero, is the default.
 */
namespace Slots.Common.Config
{
    public enum DynamicConfigSource
    {
        None,
        PreProd,
        Prod,
        Stage,
        IncludedInBuild,
        IncludedInBuildAsUserChoice,
        Cached
    }
}

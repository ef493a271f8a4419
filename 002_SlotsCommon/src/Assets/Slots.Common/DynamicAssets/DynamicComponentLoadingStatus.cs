/*
 * Loading states of a dynamic component; NotStarted is 0 and therefore the default value.
 */
namespace Slots.Common.DynamicAssets
{
    public enum DynamicComponentLoadingStatus
    {
        NotStarted = default,
        InProgress,
        Completed,
        Failed,
        LoadedContentNotActual,
        NotSupported
    }
}

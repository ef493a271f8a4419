/*
 * Lists the startup loading steps and records the time of each step from a StopwatchHelper
 * measurement.
 */
using Core.Utils;

namespace Slots.Common.Analytics.EventStreaming.Loading
{
    public enum LoadingTimeStep
    {
        DynamicConfig,
        ContainerRegister,
        ContainerBuild,
        OverlayInitialize,
        Login,
        UserAndGamesInfo,
        MachineUrls,
        LobbyInitializeEarly,
        LobbyBuild,
        SlotInitialize,
        /// <summary>
        /// TotalTime is a step value like the others, so the whole load is recorded through the
        /// same method.
        /// </summary>
        TotalTime
    }

    public interface IGameLoadingTimeTracker
    {
        void TrackLoadingStepTime(LoadingTimeStep loadingTimeStep, StopwatchHelper.Measurement measurement);

        /// <summary>
        /// Container build time is the only step this interface reads back, as a long.
        /// </summary>
        long GetContainerBuildTime();
    }
}

/*
 * Raises BetUpdated with BetsInfoData and a BetUpdateSource, and is disposable.
 */
using TelmeRia.Shared.Managers.BetsData;
using System;

namespace TelmeRia.Shared.Managers
{
    public interface IBetUpdateManager : IDisposable
    {
        event Action<BetsInfoData, BetUpdateSource> BetUpdated;
    }
}

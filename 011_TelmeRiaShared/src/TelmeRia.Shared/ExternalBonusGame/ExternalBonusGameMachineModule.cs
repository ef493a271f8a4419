using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.ExternalBonusGame
{
    /// <summary>
    /// A machine that plays external bonus games (313's): its launch controllers ("Base", "FooterBlock") as the common
    /// bonus adapter's. A guess: nothing in the repo says how this module differed from the adapter module.
    /// </summary>
    public class ExternalBonusGameMachineModule<TResponse> : ExternalBonusGameToCommonBonusAdapterModule<TResponse>
        where TResponse : SpinResponse
    {
    }
}

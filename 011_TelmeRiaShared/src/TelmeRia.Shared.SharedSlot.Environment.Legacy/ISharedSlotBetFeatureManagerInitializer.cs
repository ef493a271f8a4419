/*
 * Builds a GameFeatureManager, the type IBetManagerProvider exposes, from a bet array, the last
 * bet, an original max bet and a flag for a higher max bet.
 */
using TelmeRia.Shared.Managers;
using System.Threading.Tasks;

namespace TelmeRia.Shared.SharedSlot.Environment.Legacy
{
    public interface ISharedSlotBetFeatureManagerInitializer
    {
        Task<GameFeatureManager> Init(
            long[] bets,
            long lastBet,
            long originalMaxBet,
            bool higherMaxBet
        );
    }
}

using Newtonsoft.Json;

namespace TelmeRia.Core.ReelNetAPI
{
    /// <summary>
    /// The spin response's DYNAMIC_MAX_BETS feature: whether the max bet moves with the player's bets,
    /// and the max bet it started from (the lowest bet that counts as a max bet).
    /// </summary>
    public class DynamicMaxBetInfo
    {
        public bool IsDynamicMaxBet { get; }
        public long OriginalMaxBet { get; }

        [JsonConstructor]
        public DynamicMaxBetInfo(bool isDynamicMaxBet, long originalMaxBet)
        {
            IsDynamicMaxBet = isDynamicMaxBet;
            OriginalMaxBet = originalMaxBet;
        }
    }
}

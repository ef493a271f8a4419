/*
 * Level-up reward data holding the boost multiplier, the coin amounts before and after boosting,
 * and whether the user was boosted.
 */
using FluorineFx.Configuration;
using FluorineFx.IO;
using FluorineFx.Mapping;
namespace Slots.Common.Plugin.Model
{
   [RpcObject("com.telrania.casino.common.messages.helpers.BoostLevelUpInfo")]
    public class BoostLevelUpInfo
    {
        public int boostMultiplier { get; set; }
        public long originalCoinsAmount { get; set; }
        public long boostedCoinsAmount { get; set; }
        public bool userBoosted { get; set; }
    }
}

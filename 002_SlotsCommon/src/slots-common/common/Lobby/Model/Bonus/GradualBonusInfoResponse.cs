/*
 * Shapes that FluorineFx maps from the server's gradual-bonus info and collect messages, matched
 * by their RpcObject names. The collect response adds a bonus amount and a coin balance to the
 * info fields.
 */
using FluorineFx;
using FluorineFx.Mapping;

namespace Slots.Common.Lobby.Model.Bonus
{
    [RpcObject("com.telrania.casino.messages.response.GradualBonusInfoMessage")]
    public class GradualBonusInfoResponse
    {
        public long amount { get; set; }
        public long timeInterval { get; set; }
        public long timeToEnd { get; set; }
        public int totalInterval { get; set; }
    }

    [RpcObject("com.telrania.casino.messages.response.CollectGradualBonusInfoMessage")]
    public class CollectGradualBonusResponse: GradualBonusInfoResponse
    {
        public long bonusAmount { get; set; }
        public long balanceInCoins { get; set; }
    }
}

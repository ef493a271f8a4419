using Monosyne.Ext;

namespace TelmeRia.Shared.Maas.Model.Bet
{
    public enum BetType
    {
        [Value("DEFAULT")]
        Default,
        [Value("LAST_BET")]
        LastBet,
        [Value("FEATURE")]
        Feature,
        [Value("NONE")]
        None,
        [Value("COINS")]
        Coins
    }
}

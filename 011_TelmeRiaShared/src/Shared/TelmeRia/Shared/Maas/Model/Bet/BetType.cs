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
        Coins,

        // the names other machines give the untyped bet (the fallback) and the typed one (the value of the typed bet counts)
        Regular = None,
        Free = Coins,
        FreeBet = None,
        Real = Coins,
        BetTypeTotal = Coins,
        Typed = Coins,
        Edited = Coins,
        UNKNOWN = None,
        FIXED_BET = Coins,
        CASH = None,
        AMOUNT = Coins,
        CreditAmount = None,
        Lines = None,
        TotalBet = Coins,
        ReelsBet = None,
        TypeBet = Coins,
        NON_TYPED = None,
        TYPED = Coins,
        Astro = Coins,
        Bet = Coins
    }
}

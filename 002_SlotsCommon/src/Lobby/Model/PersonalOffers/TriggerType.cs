/*
 * Events that can trigger a personal offer, each tagged with an upper-case Value string.
 */
using Slots.Common.Helpers;

namespace Slots.Common.Lobby.Model.PersonalOffers
{
    public enum TriggerType
    {
        [Value("USER_CLOSE_PAYMENT_PAGE")]
        UserClosePaymentPage = 1,
        [Value("RUN_OUT_OF_MONEY")]
        RunOutOfMoney = 2,
        [Value("USER_LOGIN")]
        UserLogin = 3,
        [Value("USER_CLOSE_LEVELUP_DIALOG")]
        UserCloseLevelUpDialog = 4,
        [Value("TIME_FROM_LOGIN")]
        TimeFromLogin = 5,
        [Value("RUN_OUT_OF_COINS")]
        RunOutOfCoins = 6,
        [Value("AFTER_5TH_SPIN")]
        After5ThSpin = 7,
        [Value("SPECIAL_BONUS")]
        SpecialBonus = 8,
        [Value("RETURN_TO_LOBBY")]
        ReturnToLobby = 9,
        [Value("BEFORE_TOURNAMENT_ENDS")]
        BeforeTournamentEnds = 10,
        [Value("BEFORE_LEVEL_UP")]
        BeforeLevelUp = 11,
        /// <summary>
        /// Values jump from 11 to 15 here, leaving 12 to 14 unused.
        /// </summary>
        [Value("USER_BOUGHT_PERSONAL_OFFER")]
        UserBoughtPersonalOffer = 15,
        /// <summary>
        /// Unknown is -1, below every defined trigger.
        /// </summary>
        [Value("UNKNOWN")]
        Unknown = -1,
    }
}

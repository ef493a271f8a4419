using Slots.Common.API.Model.TelraniaSocialNetwork;
using Slots.Common.Lobby.Model.Games;
using EventStreaming;
using System.Linq;

namespace Slots.Common.Authentication.SocialNetwork
{
    public enum SharingRefType
    {
        DailyBonus = 0,
        SuperBonus = 1,
        LevelUp = 2,
        FiveInRow = 3,
        MegaWin = 4,
        Scatter = 5,
        BonusGame = 6,
        CustomBonusGame = 7,
        Contest = 8,
        FreeSpins = 9,
        Promo = 10,
        ProgressBonus = 11,
        CustomScatter = 12,
        JackpotCompens = 13,
        JackpotMinigame = 14,
        TtbCollect = 15,
        TtbGroupCompl = 16,
        ChallengeCmplt = 17,
        XmasQuestCmplt = 18,
        MissionCmplt = 19,
        VideoInApp = 20
    }

    public enum SharingCouponType
    {
        EVENT_WITH_OUT_COUPON = 0,
        EVENT_SUPER_BONUS_SHARED = 4,           // super bonus bonus game
        EVENT_CONTESTS_WIN_SHARED = 3,     // bonus game (contests win)
        EVENT_DAILY_BONUS_SHARED = 2,  // daily bonus
        EVENT_LEVEL_UP = 1,    // level up bonus
        EVENT_SIGNIFICANT_WIN_5 = 1005,    // 5 in row bonus
        EVENT_BONUS_GAME_SHARED = 1007,    // bonus game from user progress bonus
        EVENT_SCATTER_BONUS_SHARED = 1030,   // scatter win game
        EVENT_SHARE_JACKPOT_WIN = 1187,     // jackpot minigame
        EVENT_FREE_SPINS_SHARED = -1,
        EVENT_MEGA_WIN_SHARED = 20, // mega win
    }
}

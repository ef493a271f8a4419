/*
 * Mission type ids with explicit, non-contiguous integer values. Gaps such as 6 to 14 have no
 * member, so casting those integers gives an unnamed value. Zero is unnamed too, so the default
 * value matches no mission.
 */
namespace Slots.Common.API.Model {
  public enum MissionTypeId {
    SpinXSpins = 1,
    GetXBigWins = 2,
    GetXMegaWins = 3,
    GetXBonusGames = 4,
    GetXRoundsOfScatterFreeSpins = 5,
    WinSumOfXCoinsFromSpins = 15,
    WinSumOfXCoinsFromBigWins = 16,
    WinSumOfXCoinsFromMegaWins = 17,
    WinSumOfXCoinsFromBonusGames = 18,
    WinSumOfXCoinsFromFreeSpinRounds = 19,
    WinXCoinsInSingleSpin = 22,
    LevelUpXTimes = 23,
    PlayXSpinsOnMaxBet = 24,
    PlayXSpinOnYBetOrAbove = 25,
    WinContestPrize = 39,
    FillEmail = 40,
    Jackpot = 41,
    CompleteAnyMission = 42,
  }
}

/*
 * Every member has an explicit number, so values stay fixed if members are reordered; Max is 10,
 * and Increase, listed after it, is 11.
 */
namespace TelmeRia.Shared.Managers
{
    public enum BetUpdateSource
    {
        LevelUp = 0,
        Other = 1,
        UserAction = 2,
        FeatureBoosted = 3,
        AVERAGE_BET = 4,
        PlayerDirectly = 5,
        GameLogic = 6,
        FromOther = 7,
        ClientUi = 8,
        BetPanel = 9,
        Max = 10,
        Increase = 11
    }
}

namespace TelmeRia.Shared.Managers
{
    public enum BetUpdateSource
    {
        LevelUp = 0,
        Other = 1,
        UserAction = 2,
        FeatureBoosted = 3,
        AVERAGE_BET = 4,
        GameLogic = 5,
        FromOther = 6
    }
}

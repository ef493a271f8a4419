/*
 * Card kinds on the daily page. Daily is 0 and the default.
 */
namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.DailyPage
{
    public enum QuestCenterDailyPageCardType
    {
        Daily,
        Separator,
        Bonus
    }
}

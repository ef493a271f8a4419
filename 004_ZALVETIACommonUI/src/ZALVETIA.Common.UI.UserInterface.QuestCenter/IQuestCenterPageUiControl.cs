namespace ZALVETIA.Common.UI.UserInterface.QuestCenter
{
    /// <summary>
    /// A page of the quest center (daily, flash, chase, binge quests).
    /// </summary>
    public interface IQuestCenterPageUiControl
    {
    }
}

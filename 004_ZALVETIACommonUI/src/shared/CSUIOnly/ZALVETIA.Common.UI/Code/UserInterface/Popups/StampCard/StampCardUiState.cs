/*
 * Default is 0, so a state that was never set reads as Default rather than Card or NoCard.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.StampCard
{
    public enum StampCardUiState
    {
        Default,
        Card,
        NoCard
    }
}

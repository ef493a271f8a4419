/*
 * Caps on craft icon instances per area. The three area caps add up to 1 + 1 + 3 = 5, which equals
 * MaxPossibleCraftIconUi.
 */
namespace ZALVETIA.Common.UI.UserInterface.Maze
{
	public static class MazePrizeAreaElementsConstants
	{
		public const int MaxPossibleCraftIconUiOnTopPanel = 1;
		public const int MaxPossibleCraftIconUiOnCompletePopup = 1;
		public const int MaxPossibleCraftIconUiOnMilestones = 3;
		public const int MaxPossibleCraftIconUi = 5;
	}
}

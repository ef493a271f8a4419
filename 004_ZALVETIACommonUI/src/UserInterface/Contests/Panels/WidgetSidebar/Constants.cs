/*
 * The cap on board game widgets in the sidebar, which is ten.
 */
namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar
{
    public static class Constants
    {
        public const int MaxBoardGamesWidgets = 10;
    }
}

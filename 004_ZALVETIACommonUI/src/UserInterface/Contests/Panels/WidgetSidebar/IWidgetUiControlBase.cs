/*
 * Base for sidebar widgets, exposing each widget's height as an int.
 */
namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar
{
    public interface IWidgetUiControlBase
    {
        int WidgetHeight { get; }
    }
}

/*
 * Pairs a sidebar widget id with its integer priority.
 */
namespace Slots.Common.API.Model.SidebarWidgets
{
    public class WidgetData
    {
        public int Priority { get; set; }
        public int Id { get; set; }
    }
}

/*
 * Holds the sidebar widget list together with one forced feature id.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.SidebarWidgets
{
    public class SidebarWidgetsResponse
    {
        public List<WidgetData> WidgetsList { get; set; }

        public int ForcedFeatureId { get; set; }
    }
}

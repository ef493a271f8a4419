/*
 * Declares one asynchronous call that reads the sidebar widgets.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.SidebarWidgets;

namespace Slots.Common.API.Abstract
{
    public interface ISidebarWidgetsApi
    {
        Task<SidebarWidgetsResponse> GetWidgetsAsync();
    }
}

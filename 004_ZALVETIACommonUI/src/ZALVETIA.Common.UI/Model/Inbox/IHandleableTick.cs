/*
 * Anything with an awaitable tick handler.
 */
using System.Threading.Tasks;

namespace ZALVETIA.Common.Model.Inbox
{
    public interface IHandleableTick
    {
        Task HandleTickAsync();
    }
}

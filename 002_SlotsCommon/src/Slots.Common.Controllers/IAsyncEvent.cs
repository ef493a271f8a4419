/*
 * An event that can be awaited through WaitForResult and finished through Complete.
 */
using System.Threading.Tasks;

namespace Slots.Common.Controllers
{
    public interface IAsyncEvent: IEvent
    {
        Task WaitForResult();

        void Complete();
    }
}

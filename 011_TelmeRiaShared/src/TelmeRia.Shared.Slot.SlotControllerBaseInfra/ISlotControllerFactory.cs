/*
 * NeedToCreate reports whether a controller should be built, and CreateAsync builds one
 * asynchronously with cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.SlotControllerBaseInfra
{
    public interface ISlotControllerFactory
    {
        bool NeedToCreate();
        Task<Slots.Common.Controllers.ControllerBase> CreateAsync(CancellationToken token);
    }
}

/*
 * Processes a spin game response and returns nothing.
 */
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Shared.Slot.ResponseProcessors
{
    public interface IResponseProcessor
    {
        void ProcessResponse(SpinGameResponse response);
    }
}

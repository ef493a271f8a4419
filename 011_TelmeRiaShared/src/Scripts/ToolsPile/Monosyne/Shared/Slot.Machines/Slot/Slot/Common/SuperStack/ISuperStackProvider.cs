/*
 * Derives a super stack description from a spin response.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Common.SuperStack
{
    public interface ISuperStackProvider
    {
        SuperStackDescription GetSuperStack(SpinResponse response);
    }
}

/*
 * Returns a bool computed synchronously from the SpinResponse passed in.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Popups.StartSlot
{
    public interface IStartSlotPopupValidator
    {
        bool IsEnable(SpinResponse current);
    }
}

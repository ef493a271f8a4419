/*
 * Accepts spin responses and does nothing with them.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Slot.ResponseUpdater {
    public class NullResponseUpdater: IResponseUpdater<SpinResponse> {
        public void UpdateOnResponseReceived(SpinResponse response) { }
    }
}

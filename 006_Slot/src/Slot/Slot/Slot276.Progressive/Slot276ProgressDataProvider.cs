/*
 * Builds a fresh progress model on every call from the progress feature of the current spin
 * response. The data therefore reflects whichever response is current when GetData runs.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot276.Progressive
{
    public class Slot276ProgressDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot276ProgressDataProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public Slot276ProgressDataModel GetData()
        {
            return new Slot276ProgressDataModel(_responseProvider.Current.GetProgressFeature());
        }
    }
}

/*
 * Reads the scats win from the golden kite feature info in the current spin response.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot322.Footer
{
	public class Slot322GoldenDragonFeatureDataProvider
	{
		private readonly IResponseProvider<SpinResponse> _responseProvider;

		public Slot322GoldenDragonFeatureDataProvider(IResponseProvider<SpinResponse> responseProvider)
		{
			_responseProvider = responseProvider;
		}

		public long GetScatsWin()
		{
			var features = _responseProvider.Current;
			var feature = features.GetGoldenKiteFeatureInfo();

			// Returns 0 when the response carries no golden kite feature info.
			return feature?.ScatsWin ?? 0;
		}
	}
}

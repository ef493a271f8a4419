/*
 * Average bet for the current spin response: AverageBet multiplied by LinesCount. For example, 0.5
 * with 20 lines gives 10.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.AverageBet;

namespace TelmeRia.Slot.Slot.Slot309;

public class Slot309AverageBetValueProvider : IAverageBetDataProvider
{
	private readonly IResponseProvider<SpinResponse> _responseProvider;

	public double GetAverageBet()
	{
		return _responseProvider.Current.AverageBet * (double)_responseProvider.Current.LinesCount;
	}

	public Slot309AverageBetValueProvider(IResponseProvider<SpinResponse> responseProvider)
	{
		_responseProvider = responseProvider;
	}
}

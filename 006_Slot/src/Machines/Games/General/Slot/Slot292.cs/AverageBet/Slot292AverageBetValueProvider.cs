/*
 * Returns the average bet for the current spin response, taken from its average-bet feature and
 * scaled by the line count.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.AverageBet;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot292.AverageBet
{
    public class Slot292AverageBetValueProvider : IAverageBetDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot292AverageBetValueProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public double GetAverageBet()
        {
            // When the feature list is null or empty, the result is 0.
            var averageBetItems = _responseProvider.Current.GetAverageBetFeature();
            if (averageBetItems.IsNullOrEmpty())
            {
                return 0;
            }

            // Only the first feature item is used. For example, an average bet of 2.5 on 20 lines
            // returns 50.
            var linesCount = _responseProvider.Current.LinesCount;
            return averageBetItems.First().AverageBet * linesCount;
        }
    }
}

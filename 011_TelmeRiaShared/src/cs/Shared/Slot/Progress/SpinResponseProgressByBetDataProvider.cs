/*
 * Maps the current spin response's progress-by-bet feature into a ProgressByBetModel, one item per
 * entry with its bet value, value and size. Current is read on each call, and the items are copied
 * into a list at once.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot;

namespace TelmeRia.Shared.Slot.Progress
{
    public class SpinResponseProgressByBetDataProvider<T> : IProgressByBetDataProvider
        where T : SpinResponse
    {
        private readonly IResponseProvider<T> _responseProvider;

        public SpinResponseProgressByBetDataProvider(IResponseProvider<T> responseProvider) =>
            _responseProvider = responseProvider;

        public ProgressByBetModel GetData() => new ProgressByBetModel(
            _responseProvider.Current
                .GetProgressByBetFeature()
                .Select(progressByBet => new ProgressByBetItemModel(
                    progressByBet.BetValue,
                    progressByBet.Value,
                    progressByBet.Size))
                .ToList());
    }
}

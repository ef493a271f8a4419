/*
 * Builds a per-reel progress model from the per-reel progress feature of the current spin
 * response, one item per feature entry with its bet value and reel progress.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot;

namespace TelmeRia.Shared.Slot.Progress.PerReel
{
    public class SpinResponsePerReelProgressByBetDataProvider<T> : IPerReelProgressByBetDataProvider
        where T : SpinResponse
    {
        private readonly IResponseProvider<T> _responseProvider;

        public SpinResponsePerReelProgressByBetDataProvider(IResponseProvider<T> responseProvider) =>
            _responseProvider = responseProvider;

        /// <summary>
        /// Current is read on every call and ToList materializes the items, so the model keeps what
        /// that response held.
        /// </summary>
        public PerReelProgressByBetModel GetData() => new PerReelProgressByBetModel(
            _responseProvider.Current
                .GetPerReelProgressByBetFeature()
                .Select(progressByBet => new PerReelProgressByBetItemModel(
                    progressByBet.BetValue,
                    progressByBet.ReelProgress))
                .ToList());
    }
}

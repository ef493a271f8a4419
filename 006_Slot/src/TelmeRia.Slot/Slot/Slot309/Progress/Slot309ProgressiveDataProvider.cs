namespace TelmeRia.Slot.Slot.Slot309.Progress
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using TelmeRia.Core.ReelNetAPI;
    using Slots.Common.API.Model.Machine;

    /// <summary>
    /// Reads the slot 309 progressive (the additional progressive of <see cref="Slot309ProgressConfig"/>) from the spin
    /// response: each checkpoint of its state is a jackpot item, captured once the progress reaches its coordinate;
    /// the checkpoint's value is the item's multiplier of the checkpoint's average bet.
    /// </summary>
    public class Slot309ProgressiveDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot309ProgressConfig _config;

        public Slot309ProgressiveDataProvider(IResponseProvider<SpinResponse> responseProvider, Slot309ProgressConfig config)
        {
            _responseProvider = responseProvider;
            _config = config;
        }

        /// <summary>The progress went a step further on the last spin.</summary>
        public bool IsStepCompleted => GetCurrentProgress(_responseProvider.Current) > GetCurrentProgress(_responseProvider.Previous);

        public ProgressiveState GetState()
        {
            return GetState(_responseProvider.Current);
        }

        public IList<ProgressiveCheckpoint> GetItems()
        {
            return GetState()?.checkpoints?.OrderBy(i => i.id).ToList() ?? new List<ProgressiveCheckpoint>();
        }

        public IList<int> GetCompletedItemIds()
        {
            var progress = GetCurrentProgress(_responseProvider.Current);
            return GetItems().Where(i => i.coordinate <= progress).Select(i => i.id).ToList();
        }

        public IList<string> GetMultiplierTextList()
        {
            return GetItems().Select(i => i.value).ToList();
        }

        /// <summary>The item that the last spin captured, or null.</summary>
        public ProgressiveCheckpoint GetWinItem()
        {
            var previousProgress = GetCurrentProgress(_responseProvider.Previous);
            var progress = GetCurrentProgress(_responseProvider.Current);
            return GetItems().FirstOrDefault(i => i.coordinate > previousProgress && i.coordinate <= progress);
        }

        public bool IsJackpotWin()
        {
            return GetWinItem() != null;
        }

        /// <summary>The id of the jackpot item won on the last spin (0 if none); its win amount in <paramref name="winAmount"/>.</summary>
        public int GetWinJackpotId(out double winAmount)
        {
            var item = GetWinItem();
            winAmount = item == null ? 0 : GetWinAmount(item);
            return item?.id ?? 0;
        }

        public double GetWinAmount(ProgressiveCheckpoint item)
        {
            return double.TryParse(item.value, NumberStyles.Any, CultureInfo.InvariantCulture, out var multiplier)
                ? multiplier * item.averageBet
                : 0;
        }

        private ProgressiveState GetState(SpinResponse response)
        {
            return response != null && response.TryGetProgressiveState(_config.AdditionalProgressiveId, out var state) ? state : null;
        }

        private int GetCurrentProgress(SpinResponse response)
        {
            return GetState(response)?.currentProgress ?? 0;
        }
    }
}

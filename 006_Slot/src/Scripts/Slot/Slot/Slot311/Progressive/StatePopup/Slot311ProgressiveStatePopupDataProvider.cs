/*
 * Builds the data for the progressive state popup from the current spin response and the
 * progressive progress. GetPopupData reads the final puzzle's picks and multiplier from the
 * response's final puzzle item. It also reads the point, the progress within that point and the
 * point's size from the current progress. GetPopupDataWithUpdate starts from that result and, when
 * a new point has been reached, rewrites it to show the previous point as complete. This matches
 * how the win-puzzle step fills the indicator counter.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.StatePopup
{
    public class Slot311ProgressiveStatePopupDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot311ProgressiveProvider _progressiveProvider;
        private readonly Slot311ProgressiveCalculatorWrapper _calculatorWrapper;

        public Slot311ProgressiveStatePopupDataProvider(
            IResponseProvider<SpinResponse> responseProvider,
            Slot311ProgressiveProvider progressiveProvider,
            Slot311ProgressiveCalculatorWrapper calculatorWrapper
        )
        {
            _responseProvider = responseProvider;
            _progressiveProvider = progressiveProvider;
            _calculatorWrapper = calculatorWrapper;
        }

        public Slot311ProgressiveStatePopupDto GetPopupData()
        {
            var finalPuzzle = _responseProvider.Current.GetFinalPuzzleItem();
            var currentProgress = _progressiveProvider.Current.currentProgress;

            // The point, progress and size all come from the same current progress value, so the
            // three fields describe one point.
            var currentPoint = _calculatorWrapper.GetCurrentPoint(currentProgress);
            var progress = _calculatorWrapper.GetCurrentProgressive(currentProgress);
            var progressSize = _calculatorWrapper.GetCurrentProgressiveSize(currentProgress);

            return new Slot311ProgressiveStatePopupDto()
            {
                FinalPicks = finalPuzzle.finalPick,
                Multiplier = finalPuzzle.finalMultiplier,
                CurrentPoint = currentPoint,
                CurrentProgress = progress,
                ProgressSize = progressSize
            };
        }

        public Slot311ProgressiveStatePopupDto GetPopupDataWithUpdate()
        {
            var data = GetPopupData();

            var currentProgress = _progressiveProvider.Current.currentProgress;
            var currentPoint = _calculatorWrapper.GetCurrentPoint(currentProgress);
            var prevProgress = _progressiveProvider.Previous.currentProgress;
            var prevPoint = _calculatorWrapper.GetCurrentPoint(prevProgress);
            
            // This uses the same test as the win-puzzle state update, a current point above the
            // previous point. Otherwise the data is returned unchanged.
            if (currentPoint > prevPoint)
            {
                var prevSize = _calculatorWrapper.GetCurrentProgressiveSize(prevProgress);

                // Progress and size both take the previous size, so the popup draws the previous
                // point as full.
                data.ProgressSize = prevSize;
                data.CurrentProgress = prevSize;
                // The point is lowered by one from the current point. For example, moving from
                // point 2 to point 3 with a previous size of 8 gives point 2 with 8 of 8.
                data.CurrentPoint = data.CurrentPoint - 1;
            }

            return data;
        }
    }
}

/*
 * Builds progress panel data from the current spin response's progressive state, copying its
 * current progress and progressive size into a new data object on each call.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot339.Progress.Panel.Data
{
    public class Slot339ProgressPanelDataProvider : ISlot339ProgressPanelDataProvider
    {
        /// <summary>
        /// The progressive state is always looked up with this id.
        /// </summary>
        private const int ProgressiveId = 0;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot339ProgressPanelDataProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public Slot339ProgressPanelData GetData()
        {
            var progressiveState = _responseProvider.Current.GetProgressiveState(ProgressiveId);

            return new Slot339ProgressPanelData
            {
                CurrentProgress = progressiveState.currentProgress,
                ProgressSize = progressiveState.progressiveSize
            };
        }
    }
}

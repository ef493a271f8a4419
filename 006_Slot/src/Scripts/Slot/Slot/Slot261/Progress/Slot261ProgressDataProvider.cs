/*
 * Reads the progressive state for one fixed progress id from the current spin response. It packs
 * that state into Slot261ProgressData together with a first-load flag computed against the
 * caller's previous progress.
 */
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot261.Progress
{
    public class Slot261ProgressDataProvider
    {
        private readonly int _progressId;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot261ProgressDataProvider(int progressId, IResponseProvider<SpinResponse> responseProvider)
        {
            _progressId = progressId;
            _responseProvider = responseProvider;
        }

        private ProgressiveState GetState()
        {
            return _responseProvider.Current.GetProgressiveState(_progressId);
        }

        public Slot261ProgressData GetData(int previousProgress)
        {
            ProgressiveState response = GetState();
            // True only when progress went down. For example, previous 8 and current 2 gives true,
            // while previous 2 and current 8, or equal values, give false.
            bool isFirstLoad = response.currentProgress < previousProgress;

            return new Slot261ProgressData(response.currentProgress, response.progressiveSize, isFirstLoad, response.nextProgressiveSize);
        }
    }
}

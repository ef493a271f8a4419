/*
 * Sends each progressive state from the data provider to the jackpots UI, capping the shown
 * progress at the config's MaxProgress.
 */
using TelmeRia.Shared.Slot.SlotCommon.Slot268;

namespace TelmeRia.Slot.Slot.Slot268.Jackpot
{
    /// <summary>Shows each jackpot's progress (at most the config's) from the progressive states of the data provider.</summary>
    public class Slot268JackpotsStateController
    {
        private readonly Slot268JackpotDataProvider _dataProvider;
        private readonly Slot268JackpotsUiController _uiController;
        private readonly ISlot268JackpotConfig _config;

        public Slot268JackpotsStateController(Slot268JackpotDataProvider dataProvider, Slot268JackpotsUiController uiController, ISlot268JackpotConfig config)
        {
            _dataProvider = dataProvider;
            _uiController = uiController;
            _config = config;
        }

        public void Update()
        {
            foreach (var state in _dataProvider.GetProgressiveStates())
            {
                // A MaxProgress of zero or less means no cap. Example: with MaxProgress 5, a
                // currentProgress of 7 shows 5, while 3 shows 3.
                int progress = _config.MaxProgress > 0 ? System.Math.Min(state.currentProgress, _config.MaxProgress) : state.currentProgress;
                // Filled needs a positive cap that the raw progress reaches. With MaxProgress 5, a
                // currentProgress of 5 or 7 is filled and posts "filled" instead of a progress
                // state. With MaxProgress 0, nothing is ever filled.
                _uiController.SetProgress(state.id, progress, _config.MaxProgress > 0 && state.currentProgress >= _config.MaxProgress);
            }
        }
    }
}

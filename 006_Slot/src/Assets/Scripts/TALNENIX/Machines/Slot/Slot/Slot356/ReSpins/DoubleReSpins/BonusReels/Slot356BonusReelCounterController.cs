/*
 * Shows on one bonus reel's UI how many icons are still needed, and can return that UI to its
 * default state.
 */
namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels
{
    internal class Slot356BonusReelCounterController
    {
        private readonly Slot356CounterDataProvider _counterDataProvider;
        private readonly Slot356BonusReelUiController _uiController;

        public Slot356BonusReelCounterController(Slot356CounterDataProvider counterDataProvider, Slot356BonusReelUiController uiController)
        {
            _counterDataProvider = counterDataProvider;
            _uiController = uiController;
        }

        public void UpdateCounter()
        {
            // The count is not clamped here, so zero or a negative number is displayed exactly as
            // computed.
            _uiController.SetCounter(_counterDataProvider.GetCounterValue().ToString());
        }

        public void ResetUi()
        {
            _uiController.Default();
        }
    }
}

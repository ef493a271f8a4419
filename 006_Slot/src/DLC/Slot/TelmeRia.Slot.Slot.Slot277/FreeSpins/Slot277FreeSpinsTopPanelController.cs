/*
 * Shows the free-spins top panel by posting the state id configured for the current mode to the
 * panel's state machine, and hides it by posting the fixed "hide" event.
 */
namespace TelmeRia.Slot.Slot.Slot277.FreeSpins
{
    public class Slot277FreeSpinsTopPanelController
    {
        private readonly Slot277FreeSpinsTopPanelDataProvider _dataProvider;
        private readonly Slot277FreeSpinsTopPanelScreen _topPanelScreen;

        public Slot277FreeSpinsTopPanelController(Slot277FreeSpinsTopPanelDataProvider dataProvider, Slot277FreeSpinsTopPanelScreen topPanelScreen)
        {
            _dataProvider = dataProvider;
            _topPanelScreen = topPanelScreen;
        }

        public void Show()
        {
            // The state id is looked up from the mode id on the current spin response, so the mode
            // must be set there first.
            _topPanelScreen.SetPanelState(_dataProvider.GetTopPanelState());
        }

        public void Hide()
        {
            _topPanelScreen.SetPanelState("hide");
        }
    }
}

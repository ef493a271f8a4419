using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot277.Jackpot
{
    /// <summary>
    /// The jackpot panel of slot 277 over the reels: the panel is shown and hidden through its state machine, and the
    /// item of a won jackpot (node "jackpot_{id}", as the jackpot panels name their items) plays its "win" state.
    /// </summary>
    public class Slot277JackpotPanelScreen
    {
        private const string JackpotItemPattern = "jackpot_{0}";
        private const string WinState = "win";

        private readonly ControlNode _panel;

        public Slot277JackpotPanelScreen(ControlNode panel)
        {
            _panel = panel;
        }

        public void SetState(string state)
        {
            _panel?.PostStateMachineEvent(state);
        }

        public void PlayWinAnimation(int jackpotId)
        {
            _panel?.FindById<AbstractNode>(string.Format(JackpotItemPattern, jackpotId))?.PostStateMachineEvent(WinState);
        }
    }
}

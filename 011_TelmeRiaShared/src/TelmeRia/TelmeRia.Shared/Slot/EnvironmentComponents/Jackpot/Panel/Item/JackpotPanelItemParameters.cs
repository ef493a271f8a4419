/*
 * Carries the panel node and the zero-based jackpot index that JackpotPanelItem uses to find its
 * own nodes.
 */
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel.Item
{
    public class JackpotPanelItemParameters
    {
        public ControlNode JackpotHolder { get; }
        public int Index { get; }

        public JackpotPanelItemParameters(ControlNode jackpotHolder, int index)
        {
            JackpotHolder = jackpotHolder;
            Index = index;
        }
    }
}

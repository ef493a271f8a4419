/*
 * Jackpot panel item that also carries the progressive id used to match its state in spin
 * responses.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel.Item;

namespace TelmeRia.Slot.Slot.Slot125.Jackpot
{
    public class Slot125JackpotPanelItem : JackpotPanelItem
    {
        public readonly int ProgressiveId;

        public Slot125JackpotPanelItem(int id)
        {
            ProgressiveId = id;
        }
    }
}

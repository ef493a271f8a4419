/*
 * Jackpot panel item extended with the text nodes that display its value.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel.Item;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot184.Jackpot
{
    public class Slot184JackpotPanelItem : JackpotPanelItem
    {
        public BitmapTextNode[] TextComponents;
    }
}

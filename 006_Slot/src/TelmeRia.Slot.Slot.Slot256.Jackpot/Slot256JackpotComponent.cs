/*
 * Panel-based jackpot component that passes its data provider and panel to DefaultJackpotComponent
 * and adds no behaviour of its own.
 */
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot;

namespace TelmeRia.Slot.Slot.Slot256.Jackpot
{
    public class Slot256JackpotComponent : DefaultJackpotComponent
    {
        public Slot256JackpotComponent(IJackpotDataProvider dataProvider, IJackpotPanel<DefaultJackpotPanelItem> panel)
            : base(dataProvider, panel)
        {
        }
    }
}

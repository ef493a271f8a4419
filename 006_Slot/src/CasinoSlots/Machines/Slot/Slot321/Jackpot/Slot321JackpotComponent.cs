/*
 * Fills the jackpot panel during component start-up with the items the Slot321 builder creates,
 * and disposes the panel when the component is disposed.
 */
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot321.Jackpot.Panel;

namespace TelmeRia.Slot.Slot.Slot321.Jackpot
{
    internal class Slot321JackpotComponent : SlotComponent
    {
        private readonly Slot321JackpotPanelBuilder _jackpotItemsBuilder;
        private readonly IJackpotPanel<Slot321JackpotPanelItem> _panel;

        public Slot321JackpotComponent(Slot321JackpotPanelBuilder jackpotItemsBuilder, IJackpotPanel<Slot321JackpotPanelItem> panel)
        {
            _jackpotItemsBuilder = jackpotItemsBuilder;
            _panel = panel;
        }

        public override void Initialize()
        {
            // The base initialization runs first, then one panel item is added per jackpot in
            // builder order.
            base.Initialize();
            foreach (var item in _jackpotItemsBuilder.Build())
            {
                _panel.AddItem(item);
            }
        }

        public override void Dispose()
        {
            // The panel is disposed before the base class, and only if it is not null.
            _panel?.Dispose();
            base.Dispose();
        }
    }
}

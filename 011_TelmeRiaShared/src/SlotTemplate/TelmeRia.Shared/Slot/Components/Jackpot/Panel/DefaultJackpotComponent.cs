/*
 * Ties the default jackpot panel to the component's life. At initialization the builder's items,
 * already subscribed, are added to the panel. At disposal the panel unsubscribes and drops them
 * before the base component is disposed.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Panel
{
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using TelmeRia.Slot.Components;

    /// <summary>Fills the jackpot panel with the default items of the slot scene and disposes the panel with the slot.</summary>
    public class DefaultJackpotComponent : SlotComponent
    {
        private readonly IJackpotDataProvider _dataProvider;
        private readonly IJackpotPanel<DefaultJackpotPanelItem> _panel;

        public DefaultJackpotComponent(IJackpotDataProvider dataProvider, IJackpotPanel<DefaultJackpotPanelItem> panel)
        {
            _dataProvider = dataProvider;
            _panel = panel;
        }

        public override void Initialize()
        {
            base.Initialize();
            // The builder reads the data provider's Items as they are at this call, so jackpots
            // made later get no panel item.
            foreach (var panelItem in new DefaultJackpotPanelBuilder(_dataProvider, MachineEnvironment.SlotScene).Build())
            {
                _panel.AddItem(panelItem);
            }
        }

        public override void Dispose()
        {
            _panel?.Dispose();
            base.Dispose();
        }
    }
}

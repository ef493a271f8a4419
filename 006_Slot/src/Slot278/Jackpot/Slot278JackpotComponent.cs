/*
 * Fills a jackpot panel during Initialize with the items that DefaultJackpotPanelBuilder makes
 * from the data provider and the slot scene. On each Run it refreshes the provider's data, but
 * only while the "JackpotUpdate" condition holds. The panel and provider are injected and kept for
 * the component's lifetime, and Dispose releases the panel.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot278.Jackpot
{
    public class Slot278JackpotComponent : SlotComponent, IRunnerComponent
    {
        protected readonly IJackpotDataProvider _dataProvider;
        private readonly IJackpotPanel<DefaultJackpotPanelItem> _panel;
        private readonly ICondition _jackpotUpdateCondition;

        public Slot278JackpotComponent(IJackpotDataProvider dataProvider, IJackpotPanel<DefaultJackpotPanelItem> panel, IConditionProvider conditionProvider)
        {
            _dataProvider = dataProvider;
            _panel = panel;
            // The condition is looked up once here, so each Run re-checks this same instance
            // instead of fetching it again.
            _jackpotUpdateCondition = conditionProvider.GetCondition<ICondition>("JackpotUpdate");
        }

        public override void Initialize()
        {
            base.Initialize();

            foreach (var defaultJackpotPanelItem in new DefaultJackpotPanelBuilder(_dataProvider, MachineEnvironment.SlotScene).Build())
            {
                _panel.AddItem(defaultJackpotPanelItem);
            }
        }

        public void Run(Awaiter<bool> awaiter)
        {
            if (_jackpotUpdateCondition.IsSatisfied())
            {
                _dataProvider.Update();
            }
        }

        public override void Dispose()
        {
            // The null-conditional lets Dispose go through even if no panel was injected; the
            // panel is released before the base component.
            _panel?.Dispose();
            base.Dispose();
        }
    }
}

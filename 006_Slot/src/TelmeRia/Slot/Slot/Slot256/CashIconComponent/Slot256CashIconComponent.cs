/*
 * Cash-icon component that registers each cash icon with a price read from the paytable. On
 * FeatureBetEvents.Enable it switches all cash icons between active and inactive through the
 * controller.
 */
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Components.FeatureBet;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot256.CashIcon
{
    public class Slot256CashIconComponent : CashIconsComponent<Slot256CashIconController>, IListener<FeatureBetEvents.Enable>
    {
        private readonly IMappedPaytableCashIconsConfig _config;
        private readonly IEventAggregator _eventAggregator;

        public Slot256CashIconComponent(Slot256CashIconController cashIconsController,
            IMappedPaytableCashIconsConfig config, IEventAggregator eventAggregator)
            : base(cashIconsController, config.CashIconIds)
        {
            _config = config;
            _eventAggregator = eventAggregator;
        }

        protected override void InitializeCashIcon(int iconId, int iconIndex)
        {
            // The price stays 0.0 when the mapped paytable key is absent.
            var price = 0.0;

            // CashIconsMap turns the icon id into a paytable key. The price is the first prize of
            // that entry, and FirstOrDefault gives 0 for an empty prize list.
            if (PayTable.TryGetValue(_config.CashIconsMap[iconId], out var tableItem))
            {
                price = tableItem.Prizes.FirstOrDefault();
            }
            CashIconsController.RegisterIcon(MachineEnvironment.IconModel, iconId, price);
        }

        public override void Subscribe()
        {
            // The base subscription runs before this listener is added, and Unsubscribe removes
            // them in reverse order.
            base.Subscribe();
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public void Handle(FeatureBetEvents.Enable message)
        {
            // The event's IsEnabled flag goes straight to every registered icon.
            CashIconsController.EnableIcons(message.IsEnabled);
        }
    }
}

using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot137
{
    /// <summary>
    /// The cash icons of slot 137 (and the slots made on it): each cash icon is registered with its price on the icon
    /// models of the given engines (the engines whose icons show the cash values); in a slot of one engine, on its
    /// icon model.
    /// </summary>
    public class Slot137IconsCashComponent : CashIconsComponent
    {
        protected readonly int[] StaticEngineIndexes;

        public Slot137IconsCashComponent(ICashIconsController cashIconsController, IList<int> cashIconIds,
            params int[] staticEngineIndexes)
            : base(cashIconsController, cashIconIds)
        {
            StaticEngineIndexes = staticEngineIndexes;
        }

        protected override void InitializeCashIcon(int iconId, int iconIndex)
        {
            if (!(MachineEnvironment is MultiEngineMachineEnvironment environment))
            {
                base.InitializeCashIcon(iconId, iconIndex);
                return;
            }

            var iconPrice = GetIconPrice(iconId);
            foreach (var engineIndex in StaticEngineIndexes)
            {
                CashIconsController.RegisterIcon(environment.MultiIconModels[engineIndex], iconId, iconPrice);
            }
        }
    }
}

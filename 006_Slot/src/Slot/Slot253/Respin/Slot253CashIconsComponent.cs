/*
 * Reuses the Slot137 cash-icon component for this slot. It passes the configured cash icon ids
 * and, as the single engine index, the regular engine. It also overrides the icon refresh so the
 * controller gets the bet manager's feature value.
 */
using System.Linq;

using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Slot.Slot137;

#nullable disable
namespace TelmeRia.Slot.Slot.Slot253.Respin
{
    class Slot253CashIconsComponent : Slot137IconsCashComponent
    {
        public Slot253CashIconsComponent(
            ICashIconsController cashIconsController,
            Slot253Config config)
            : base(
                cashIconsController,
                config.CashIconIds.ToArray(),
                new[] { config.RegularEngineIndex })
        {
        }

        protected override void UpdateIcons()
        {
            this.CashIconsController.UpdateBet(BetManager.FeatureValue);
        }
    }
}

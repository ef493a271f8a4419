/*
 * Variant of the Slot137 cash-icons component. On update it pushes the total bet to the cash icons
 * controller, and it prices each icon from the icons-info feature of the start-game response.
 */
using System.Linq;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot137;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot262.Cash
{
    internal class Slot262IconsCashComponent : Slot137IconsCashComponent
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        public Slot262IconsCashComponent(ICashIconsController iconsValueProvider,
                                         IStartGameResponseProvider startGameResponseProvider,
                                         int[] moonStickyIconsIds,
                                         params int[] staticEngineIndexes)
            : base(iconsValueProvider, moonStickyIconsIds, staticEngineIndexes)
        {
            _startGameResponseProvider = startGameResponseProvider;
        }

        protected override void UpdateIcons()
        {
            // The bet used is TotalFeatureValue from the bet manager.
            CashIconsController.UpdateBet(BetManager.TotalFeatureValue);
        }

        protected override double GetIconPrice(int iconId)
        {
            // The lookup uses the start-game response by icon id, not a later spin response.
            var icon = _startGameResponseProvider.Response.SpinResponse.GetIconsInfoFeature()
                                                 .FirstOrDefault(x => x.Id == iconId);
            // An unknown id prices at 0. An icon with an empty Pays list also prices at 0, since
            // FirstOrDefault then returns the numeric default.
            return icon == null ? 0 : icon.Pays.FirstOrDefault();
        }
    }
}

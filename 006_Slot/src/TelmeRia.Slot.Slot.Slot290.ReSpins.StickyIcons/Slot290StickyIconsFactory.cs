/*
 * Creates sticky icon UI controls sized from the positioned-item info and given the colour of the
 * current paytable state. Both methods read the state before awaiting creation, then call Setup
 * with that colour and the size.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot280.Frame;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Icon;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Paytable;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons
{
    public class Slot290StickyIconsFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Slot290PaytableStateProvider _stateProvider;

        public Slot290StickyIconsFactory(ISlotUiControlFactory controlFactory,
            Slot290PaytableStateProvider stateProvider)
        {
            _controlFactory = controlFactory;
            _stateProvider = stateProvider;
        }

        public async Task<Slot290ReSpinsStickyIconUiControl> CreateIconAsync(Slot280PositionedItemInfo iconData, CancellationToken token)
        {
            var state = _stateProvider.GetActualState();
            var icon  = await _controlFactory.CreateAndInitializeAsync<Slot290ReSpinsStickyIconUiControl>(token, iconData.Size.Width, iconData.Size.Height);

            // Setup takes height before width, unlike the creation call, which takes width first.
            icon.Setup(state.Color, iconData.Size.Height, iconData.Size.Width);
            return icon;
        }
        
        /// <summary>
        /// Builds the win variant, which also receives the colour at initialization; it is returned
        /// as the plain sticky icon control type.
        /// </summary>
        public async Task<Slot290ReSpinsStickyIconUiControl> CreateWinIconAsync(Slot280PositionedItemInfo iconData, CancellationToken token)
        {
            var state = _stateProvider.GetActualState();
            var icon  = await _controlFactory.CreateAndInitializeAsync<Slot290ReSpinsStickyWinIconUiControl>(token, state.Color, iconData.Size.Width, iconData.Size.Height);

            icon.Setup(state.Color, iconData.Size.Height, iconData.Size.Width);
            return icon;
        }
    }
}

/*
 * Wraps another big icon calculator and keeps only the big icons whose Id is in the provider's
 * list; IsBigIcons reports whether any remain.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components.BigIcon.Calculator;

namespace TelmeRia.Slot.Slot.Slot121.BigIcon
{
    public class Slot121LimitationBigIconCalculatorDecorator : IBigIconCalculator
    {
        private readonly IBigIconCalculator _decoreeBigIconCalculator;
        private readonly ISlot121BigIconIdProvider _limitedIconsProvider;

        public Slot121LimitationBigIconCalculatorDecorator(IBigIconCalculator decoreeBigIconCalculator
            , ISlot121BigIconIdProvider limitedIconsProvider)
        {
            _decoreeBigIconCalculator = decoreeBigIconCalculator;
            _limitedIconsProvider = limitedIconsProvider;
        }

        public IEnumerable<BigIconDto> GetIcons()
        {
            var bigIcons = _decoreeBigIconCalculator.GetIcons();
            var limitedIcons = _limitedIconsProvider.GetIcons();
            // The filter is lazy and checks each icon during enumeration. With the Slot121
            // provider, an icon with id 6 is dropped because it is not in the list.
            return bigIcons.Where(i => limitedIcons.Contains(i.Id));
        }

        public bool IsBigIcons()
        {
            // Each call runs the wrapped calculator's GetIcons again.
            return GetIcons().Any();
        }
    }
}

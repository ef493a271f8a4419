/*
 * Wraps another big-icon calculator and renumbers every icon with id 2 to id 3 before returning
 * the list. The big-icons flag passes through unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components.BigIcon.Calculator;

namespace TelmeRia.Slot.Slot.Slot42.BigIcon
{
    public class Slot42BigIconCalculatorUpdateWildDecorator: IBigIconCalculator
    {
        private const int WildIconId = 2;
        private readonly IBigIconCalculator _decoreeCalculator;
        
        public Slot42BigIconCalculatorUpdateWildDecorator(IBigIconCalculator decoreeCalculator)
        {
            _decoreeCalculator = decoreeCalculator;
        }

        public IEnumerable<BigIconDto> GetIcons()
        {
            // The list is materialized so the edits appear in what is returned. BigIconDto is
            // mutated in place, so any holder of the same objects sees the change. An icon already
            // at 3 is not touched again, so repeated calls stop at 3.
            var enumerable = _decoreeCalculator.GetIcons().ToList();
            foreach (var bigIconDto in enumerable)
            {
                if (bigIconDto.Id == WildIconId)
                {
                    bigIconDto.Id += 1;
                }
            }
            return enumerable;
        }
        public bool IsBigIcons()
        {
            return _decoreeCalculator.IsBigIcons();
        }
    }
}

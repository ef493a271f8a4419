/*
 * Wraps another big-icon calculator and returns its icons unchanged. It reports big icons only
 * when the wrapped calculator does and no returned icon id appears among the graphics params'
 * scatter icon indexes.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components.BigIcon.Calculator;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot42.BigIcon
{
    public class Slot42BigIconCalculatorWithoutScatterDecorator: IBigIconCalculator
    {
        private readonly IGraphicsSlotParams _graphicsSlotParams;
        private readonly IBigIconCalculator _decoreeCalculator;

        public Slot42BigIconCalculatorWithoutScatterDecorator(IGraphicsSlotParams graphicsSlotParams, IBigIconCalculator decoreeCalculator)
        {
            _graphicsSlotParams = graphicsSlotParams;
            _decoreeCalculator = decoreeCalculator;
        }

        public IEnumerable<BigIconDto> GetIcons()
        {
            return _decoreeCalculator.GetIcons();
        }
        
        public bool IsBigIcons()
        {
            // This short-circuits, so icons are fetched only after the wrapped calculator answers
            // true. An empty icon list passes the scatter test, because All is true on an empty
            // sequence.
            return _decoreeCalculator.IsBigIcons() && GetIcons().All(i => !_graphicsSlotParams.ScatterIcons.Select(s=>s.IconIndex).Contains(i.Id));
        }
    }
}

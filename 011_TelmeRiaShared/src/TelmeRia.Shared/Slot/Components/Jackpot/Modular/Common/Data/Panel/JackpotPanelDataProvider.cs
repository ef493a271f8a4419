/*
 * Returns display data for a jackpot type by passing the request to the calculator registered for
 * that type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Item;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel
{
    public class JackpotPanelDataProvider : IJackpotPanelDataProvider
    {
        private readonly IEnumerable<IJackpotElementDataCalculator> _jackpotElementDataCalculators;
        public JackpotPanelDataProvider(IEnumerable<IJackpotElementDataCalculator> jackpotElementDataCalculators)
        {
            _jackpotElementDataCalculators = jackpotElementDataCalculators;
        }

        public JackpotItemData GetDataForType(NamedJackpot jackpot)
        {
            // When several calculators share a type, the first one registered is used.
            var calculator = _jackpotElementDataCalculators
                .FirstOrDefault(d => d.Type == jackpot);
            if (calculator == null)
            {
                // An unregistered type fails fast here instead of returning null data.
                throw new ArgumentException($"{jackpot} type is not registered to work with");
            }
            // A new JackpotItemData is produced on each call, so values are not cached here.
            return calculator.GetData();
        }
    }
}

/*
 * Reads the free-spins info feature of the current spin response and turns it into a list of
 * values for the panel and the start popup. On a retrigger the first value is dropped, so only the
 * newly won values remain.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine.Features;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot275.FreeSpins
{
    internal class Slot275FreeSpinsPanelDataProvider : ISlot275FreeSpinsPanelDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _response;

        public Slot275FreeSpinsPanelDataProvider(IResponseProvider<SpinResponse> response)
        {
            _response = response;
        }

        public double GetCurrentFreeSpinIconValue()
        {
            var values = GetFreeSpinValues();
            if (!values.IsNullOrEmpty())
                return values.First();

            // An empty or missing value list gives 0.
            return 0.0D;
        }

        public double GetNewFreeSpinIconValue()
        {
            // Unlike the current value, an empty list makes First() throw, so callers need at
            // least one new value.
            return GetNewFreeSpinValues().First();
        }

        IList<double> GetFreeSpinValues()
        {
            // ToList builds a new list on every call, so the removal below does not change the
            // response.
            return _response.Current
                .GetFreeSpinsInfoFeature()
                .Select(x => x.value)
                .ToList();
        }

        public IList<double> GetNewFreeSpinValues()
        {
            var values = GetFreeSpinValues();

            //If it is retriggered - remove first element
            if (_response.Previous != null && _response.Previous.FreeSpins.Count > 0
                                           && values.Count > 1 && _response.Current.IsScatter)
                values.RemoveAt(0);

            // For example, values [5, 10] on a scatter spin after a spin that had free spins
            // return [10]. A single value is never removed.
            return values;
        }
    }
}

/*
 * Switches each monochrome wild meter between highlighted and plain display, based on its progress
 * for a given bet. Controllers are indexed by Tag at construction. Every wild id in
 * MonochromeWildById must have a controller with that tag, or the lookup in HighlightIfNeed throws
 * KeyNotFoundException.
 */
using System.Collections.Generic;
using Slots.Common.Utils;
using TelmeRia.Slot.Slot.Slot332.Configs;
using TelmeRia.Slot.Slot.Slot332.Wild.View;

namespace TelmeRia.Slot.Slot.Slot332.Wild
{
    public class Slot332HighlightWildMeterController
    {
        private readonly Slot332WildDataProvider _wildDataProvider;
        private readonly Slot332WildConfig _wildConfig;
        private readonly IDictionary<string, Slot332WildMeterController> _wildMeterControllersByTag = new Dictionary<string, Slot332WildMeterController>();

        public Slot332HighlightWildMeterController(
            IList<Slot332WildMeterController> wildMeterControllers, 
            Slot332WildDataProvider wildDataProvider, 
            Slot332WildConfig wildConfig)
        {
            _wildDataProvider = wildDataProvider;
            _wildConfig = wildConfig;
            // Dictionary.Add throws if two controllers share a Tag.
            wildMeterControllers.ForEach(c => _wildMeterControllersByTag.Add(c.Tag, c));
        }

        public void HighlightIfNeed(long betValue)
        {
            foreach (var wildId in _wildConfig.MonochromeWildById.Values)
            {
                // The limit is inclusive: with HighlightLimit 10, progress 10 highlights and 9
                // shows plainly.
                if (_wildDataProvider.GetCurrentProgressByBet(betValue, wildId) >= _wildConfig.HighlightLimit)
                {
                    _wildMeterControllersByTag[wildId].HighLight();
                }
                else
                {
                    _wildMeterControllersByTag[wildId].Show();
                }
            }
        }
    }
}

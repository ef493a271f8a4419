/*
 * Lists the icon ids for the frenzy collect sequence, taken from the current spin's dynamic icons
 * in position order.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot340.Slot340Frenzy
{
    public class Slot340CollectableFrenzyIconsDataProvider : ICollectableFrenzyIconsDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot340CollectableFrenzyIconsDataProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public IEnumerable<int> GetIcons()
        {
            var dynamicIcons = _responseProvider.Current.GetDynamicIcons();
            // With no dynamic icons, it builds ids 17 through 36 (twenty values), passes them
            // through Randomize and keeps five.
            if (dynamicIcons.Count == 0)
                return new List<int>()
                    .Union(Enumerable.Range(17, 15))
                    .Union(Enumerable.Range(32, 5))
                    .Randomize()
                    .Take(5)
                    .ToList();

            // Otherwise every dynamic icon is returned, lazily, sorted by position.
            return dynamicIcons
                .OrderBy(icon => icon.position)
                .Select(icon => icon.id);
        }
    }
}

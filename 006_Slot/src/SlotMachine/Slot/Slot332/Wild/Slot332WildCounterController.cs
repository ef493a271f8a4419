/*
 * Snapshots each wild's counter value as it stood before the current spin's progress update and
 * returns it by wild id. StoreWildCounter must run while a spin response is current.
 * GetPreviousWildCounter reads from the most recent snapshot.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Slot.Slot.Slot332.Configs;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot332.Model;

namespace TelmeRia.Slot.Slot.Slot332.Wild
{
    public class Slot332WildCounterController
    {
        private readonly Slot332WildConfig _wildConfig;

        private readonly IResponseProvider<Slot332MaasSpinModel> _responseProvider;
        private MaasProgressUpdateModel CurrentProgress => _responseProvider.Current.Progress;

        private IDictionary<string, Slot332WildCounter> _wildCounters = new Dictionary<string, Slot332WildCounter>();
        
        public Slot332WildCounterController(
            Slot332WildConfig wildConfig,
            IResponseProvider<Slot332MaasSpinModel> responseProvider)
        {
            _wildConfig = wildConfig;
            _responseProvider = responseProvider;
        }

        public void StoreWildCounter()
        {
            // Replaces the whole dictionary on each call. Each value is the mapped progress item's
            // Total minus its Delta, each cast to int before subtracting: for example, Total 12
            // and Delta 3 give 9.
            _wildCounters = _wildConfig.WildProgressTagsByTag.ToDictionary(t => t.Key,
                t => new Slot332WildCounter()
                {
                    WildId = t.Key,
                    CounterValue = (int)CurrentProgress.Items[_wildConfig.WildProgressTagsByTag[t.Key]].Total - (int)CurrentProgress.Items[_wildConfig.WildProgressTagsByTag[t.Key]].Delta
                }
            );
        }

        public Slot332WildCounter GetPreviousWildCounter(string wildId)
        {
            // Throws KeyNotFoundException if the id is not a key of WildProgressTagsByTag or if
            // StoreWildCounter has not run yet.
            return _wildCounters[wildId];
        }
    }
}

/*
 * Answers re-spin lookups against Slot336ReSpinConfig and cash icon colour lookups against the
 * cash icons config. Mode lookups search ReSpinInfos for the first match and return -1 or null
 * when none is found.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Configs;

namespace TelmeRia.Slot.Slot.Slot336.Providers.ReSpin
{
    public class Slot336MaasReSpinProvider : ISlot336MaasReSpinProvider
    {
        private readonly Slot336ReSpinConfig _reSpinConfig;
        private readonly ISlot336CashIconsConfig _cashIconsConfig;
        
        public Slot336MaasReSpinProvider(
            Slot336ReSpinConfig reSpinConfig,
            ISlot336CashIconsConfig cashIconsConfig)
        {
            _reSpinConfig = reSpinConfig;
            _cashIconsConfig = cashIconsConfig;
        }

        /// <summary>
        /// The server's mode names are sorted and joined with "_" before comparison, so order does
        /// not matter. For example, ["b","a"] and ["a","b"] both match a ReSpinName of "a_b". When
        /// several infos share a name, the first one wins.
        /// </summary>
        public int GetReSpinModeId(List<string> reSpinModes)
        {
           return _reSpinConfig.ReSpinInfos
                .FirstOrDefault(reSpinResult =>
                    reSpinResult.ReSpinName == string.Join("_", reSpinModes.OrderBy(x => x)))?.ReSpinModeId ?? -1;
        }

        /// <summary>
        /// Returns null for an id that is not configured, including the -1 from a failed mode
        /// lookup.
        /// </summary>
        public string GetReSpinCounterName(int reSpinModeId)
        {
            return _reSpinConfig.ReSpinInfos
                .FirstOrDefault(reSpinResult =>
                    reSpinResult.ReSpinModeId == reSpinModeId)?.CounterState;
        }

        /// <summary>
        /// Prefixes each counter id with the state. For example, state "S" with ids 1 and 2 gives
        /// ["S_1","S_2"], in counter order.
        /// </summary>
        public List<string> GetReSpinCounterTypes(List<Slot336ReSpinCounterInfo> counters, string counterState)
        {
            return counters.Select(x => string.Format("{0}_{1}", counterState, x.ReSpinCounterId)).ToList();
        }

        /// <summary>
        /// Scans the colour groups in dictionary order and returns the key of the first group that
        /// contains the icon's drawable index. It returns 0 when no group contains it.
        /// </summary>
        public int GetColorIdByIconIndex(IconIndex icon)
        {
            foreach (var cashIconsConfig in _cashIconsConfig.CashIcons.Values)
            {
                if (cashIconsConfig.Contains(icon.DrawableIndex))
                {
                    // The key is recovered by matching the group back against the dictionary
                    // values, and the first entry whose value compares equal gives the key.
                    var key = _cashIconsConfig.CashIcons.FirstOrDefault(x => x.Value == cashIconsConfig).Key;
                    return key;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns -1 when no info has the given mode id.
        /// </summary>
        public int GetReSpinSlotModeId(int reSpinModeId)
        {
            return _reSpinConfig.ReSpinInfos.FirstOrDefault(x => x.ReSpinModeId == reSpinModeId)?.ReSpinSlotMode ?? -1;
        }
    }
}

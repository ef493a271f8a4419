/*
 * Holds the jackpot controls and offers lookups by jackpot type. GetControlByType returns the
 * first match, and GetControlsByType returns every match as a list. Both throw ArgumentException
 * when the type has no control, so callers never get null or an empty list back.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item;
using Monosyne.Ext;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.ControlHolder
{
    public class JackpotControlHolder : IJackpotControlProvider
    {
        public IEnumerable<IJackpotControl> JackpotControls { get; set; }
    }
    
    public static class JackpotControlProviderExt
    {
        /// <summary>
        /// If several controls share the type, the first one in enumeration order is returned.
        /// JackpotControls must be assigned before calling.
        /// </summary>
        public static IJackpotControl GetControlByType(this IJackpotControlProvider provider, NamedJackpot type)
        {
            var jackpotControl = provider.JackpotControls
                .FirstOrDefault(i => i.Type == type);
            if (jackpotControl == null)
            {
                throw new System.ArgumentException($"{type.ToString()} jackpot type is not registered to work with");
            }

            return jackpotControl;
        }
        
        public static IList<IJackpotControl> GetControlsByType(this IJackpotControlProvider provider, NamedJackpot type)
        {
            var jackpotControl = provider.JackpotControls
                .Where(i => i.Type == type)
                .ToList();

            // The list comes from ToList, so an empty result here means that no control has this
            // type.
            if (jackpotControl.IsNullOrEmpty())
            {
                throw new System.ArgumentException($"{type.ToString()} jackpots type is not registered to work with");
            }

            return jackpotControl;
        }
    }
}

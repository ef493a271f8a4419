/*
 * Extends the bet and active flag with icon and effect animation pairs, a sound node and an action
 * activator.
 */
using Monosyne.Actions;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Common.Denomination
{
    public class DenominationItem : BaseDenominationItem
    {
        public AnimElement Icon { get; set; }
        public AnimElement Effect { get; set; }
        public SoundPlayerNode Sound { get; set; }
        public ActionActivator ActionActivator { get; set; }
    }
}

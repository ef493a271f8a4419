/*
 * Points the inherited icon operations at one engine of a multi-engine slot. If the slot
 * switcher's current mode is listed in the config's NudgingEngines, the reel engine and icon
 * enumerator of that mode are used. Otherwise both come from the first listed nudging engine. Both
 * overrides apply the same rule, so the engine and the enumerator always belong to the same mode.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot124;
using System.Linq;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot286.Nudging
{
    public class Slot286IconOperationsComponent : Slot124IconOperationsComponent
    {
        private readonly IMultiEngineIconEnumerators _iconEnumerators;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot286NudgingConfig _nudgingConfig;
        private readonly ISlotSwitcher _slotSwitcher;

        public Slot286IconOperationsComponent(ISlotSwitcher slotSwitcher,
            IMultiReelEngine multiReelEngine,
            IMultiEngineIconEnumerators iconEnumerators,
            Slot286NudgingConfig nudgingConfig)
        {
            _slotSwitcher = slotSwitcher;
            _multiReelEngine = multiReelEngine;
            _iconEnumerators = iconEnumerators;
            _nudgingConfig = nudgingConfig;
        }

        protected override void InitReelEngine()
        {
            // The mode is read when initialization runs. With the default list {2, 4, 6, 7}, mode
            // 4 uses engine 4, while mode 1 falls back to engine 2.
            if (_nudgingConfig.NudgingEngines.Contains(_slotSwitcher.CurrentMode))
            {
                _reelEngine = _multiReelEngine.ReelEngines[_slotSwitcher.CurrentMode];
            }
            else
            {
                _reelEngine = _multiReelEngine.ReelEngines[_nudgingConfig.NudgingEngines.First()];
            }
        }

        protected override void InitIconEnumerator()
        {
            if (_nudgingConfig.NudgingEngines.Contains(_slotSwitcher.CurrentMode))
            {
                // The enumerator stored for the chosen mode must implement IIconMovingEnumerator,
                // or the cast throws InvalidCastException.
                _iconEnumerator = (IIconMovingEnumerator)_iconEnumerators.IconEnumerators[_slotSwitcher.CurrentMode];
            }
            else
            {
                _iconEnumerator = (IIconMovingEnumerator)_iconEnumerators.IconEnumerators[_nudgingConfig.NudgingEngines.First()];
            }
        }
    }
}

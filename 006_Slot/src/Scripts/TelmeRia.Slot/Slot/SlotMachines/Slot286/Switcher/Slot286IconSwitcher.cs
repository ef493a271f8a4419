/*
 * Rewrites the force-stopped icons on one mode's reels so that only low icons and the nudging icon
 * remain. Every cell is visited, and any other icon is replaced by a random low icon.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot286.Nudging;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot286.Switcher
{
    public class Slot286IconSwitcher
    {
        private readonly Slot286NudgingConfig _nudgingConfig;
        private readonly IMultiReelEngine _reelEngines;
        private readonly Slot286SwitcherConfig _switcherConfig;

        public Slot286IconSwitcher(IMultiReelEngine reelEngines, Slot286NudgingConfig nudgingConfig, Slot286SwitcherConfig switcherConfig)
        {
            _reelEngines = reelEngines;
            _nudgingConfig = nudgingConfig;
            _switcherConfig = switcherConfig;
        }

        public void Switch(int mode)
        {
            var reelEngine = _reelEngines.ReelEngines[mode];
            var drawableIndex = reelEngine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);

            for (var reel = 0; reel < reelEngine.ReelConfig.ReelCount; reel++)
            {
                for (var line = 0; line < reelEngine.ReelConfig.LineCount; line++)
                {
                    var forceStopedEntity = reelEngine.GetForceStopedEntity(reel, line);
                    // An empty cell reads as 0, which is not among the default low icons, but the
                    // null-conditional Set below then changes nothing.
                    var icon = forceStopedEntity?.Get<int>(drawableIndex) ?? 0;
                    // With the default low icons, 7 is kept, while 2 is replaced by a random icon
                    // from 4 to 12 unless it equals the nudging icon's complex index.
                    if (!_switcherConfig.LowIcons.Contains(icon) &&
                        icon != ReelsEngine.Symbol.GetComplexIndex(_nudgingConfig.NudgingIcon, _nudgingConfig.NudgingIconHeight, _nudgingConfig.NudgingIconWidth))
                    {
                        forceStopedEntity?.Set(drawableIndex, _switcherConfig.LowIcons.RandomElement());
                    }
                }
            }
        }
    }

}

/*
 * Supplies, for each reel engine index, the function that picks icon ids for its reels. The
 * regular and free-spins engines get a random regular icon on each call, and every other engine
 * always gets the empty icon id.
 */
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot414.Configs;
using Monosyne.Ext.Utils;
using System;

namespace TelmeRia.Slot.Slot.Slot414.Features
{
    public class Slot414IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly Slot414SwitcherConfig _switcherConfig;
        private readonly Slot367IconsConfig _iconsConfig;

        public Slot414IconEnumeratorComponent(Slot414SwitcherConfig switcherConfig, Slot367IconsConfig iconsConfig)
        {
            _switcherConfig = switcherConfig;
            _iconsConfig = iconsConfig;
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            if (index == _switcherConfig.RegularEngineIndex
                || index == _switcherConfig.FreeSpinsEngineIndex
            )
            {
                // The int argument is ignored, so each call is a fresh random pick from
                // RegularIcons.
                return x => RandomUtils.RandomElement(_iconsConfig.RegularIcons);
            }
            return x => _iconsConfig.EmptyIconId;
        }
    }
}

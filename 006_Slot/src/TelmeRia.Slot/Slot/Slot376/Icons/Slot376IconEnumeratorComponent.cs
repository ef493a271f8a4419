using System;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot376.Configs;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot376.Icons
{
    /// <summary>
    /// The icon enumerators of slot 376's engines; an engine that is not active at the start shows random regular icons.
    /// </summary>
    public class Slot376IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly Slot376IconsConfig _iconsConfig;

        public Slot376IconEnumeratorComponent(Slot376IconsConfig iconsConfig)
        {
            _iconsConfig = iconsConfig;
        }

        protected override Func<int, int> GetIconsRandomFunc(int index) => x => _iconsConfig.RegularIcons.RandomElement();
    }
}

/*
 * Supplies a random icon function per engine index. Engine 0 draws from LowAndHighIcons, engine 4
 * draws from BonusReelIcons, and every other index uses the base function. The lambdas ignore
 * their argument and read the config list on each call, so lists replaced later by Load are picked
 * up.
 */
using System;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot320
{
    class Slot320IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly Slot320CustomConfig _customConfig;

        public Slot320IconEnumeratorComponent(Slot320CustomConfig customConfig)
        {
            _customConfig = customConfig;
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            if (index == 0)
            {
                return x => _customConfig.LowAndHighIcons.RandomElement();
            }
            
            if (index == 4)
            {
                return x => _customConfig.BonusReelIcons.RandomElement();
            }
            
            return base.GetIconsRandomFunc(index);
        }
    }
}

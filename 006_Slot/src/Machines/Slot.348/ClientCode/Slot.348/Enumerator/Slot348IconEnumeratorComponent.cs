/*
 * Customises reel icon enumeration so that engine 0 fills reels only with random regular icons,
 * while other engines keep the base behaviour.
 */
using System;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot348.CashIcons;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext.Utils;
using ReelsEngine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot348.Enumerator
{
    internal class Slot348IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly ISlot348IconsConfig _iconsConfig;

        public Slot348IconEnumeratorComponent(ISlot348IconsConfig iconsConfig)
        {
            _iconsConfig = iconsConfig;
        }

        /// <summary>
        /// For index 0 the input value is ignored and each call returns a random id from
        /// RegularIconsIds.
        /// </summary>
        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            if (index == 0)
                return (x) => _iconsConfig.RegularIconsIds.RandomElement();

            return base.GetIconsRandomFunc(index);
        }
    }
}

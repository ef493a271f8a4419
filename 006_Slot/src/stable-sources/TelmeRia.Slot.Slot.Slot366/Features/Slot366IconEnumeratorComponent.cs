/*
 * Supplies a random icon function for each engine of the multi-engine reels. The regular and
 * free-spins engines draw from the regular icon set. Every other engine index is filled with the
 * empty respin icon.
 */
using System;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot366.Configs;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot366.Features
{
    internal class Slot366IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly Slot366ParamsConfig _paramsConfig;
        private readonly Slot366IconsConfig _iconsConfig;

        public Slot366IconEnumeratorComponent(Slot366ParamsConfig paramsConfig, Slot366IconsConfig iconsConfig)
        {
            _paramsConfig = paramsConfig;
            _iconsConfig = iconsConfig;
        }

        /// <summary>
        /// Both branches ignore the int argument, so only the engine index decides which icon
        /// source is used.
        /// </summary>
        protected override Func<int, int> GetIconsRandomFunc(int index) =>
            index == _paramsConfig.RegularEngineIndex || index == _paramsConfig.FreeSpinsEngineIndex
                ? x => _iconsConfig.RegularIcons.RandomElement()
                : x => _iconsConfig.EmptyRespinIcon;
    }
}

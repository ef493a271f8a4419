/*
 * Chooses, for each reel engine of the Slot305 game, how filler icons are drawn. The chosen
 * function ignores its int argument. Engines in the regular, free-spin and giant free-spin groups
 * draw random icons from the config, respin engines always get the empty icon, and any other index
 * falls back to the base component.
 */
using System;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot305.Config;
using TelmeRia.Slot.Slot.Slot305.SlotSwitcher;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot305.IconEnumerator
{
    internal class Slot305IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly Slot305IconsConfig _iconsConfig;
        private readonly Slot305EngineIndexesProvider _engineIndexesProvider;

        public Slot305IconEnumeratorComponent(Slot305IconsConfig iconsConfig, Slot305EngineIndexesProvider engineIndexesProvider)
        {
            _iconsConfig = iconsConfig;
            _engineIndexesProvider = engineIndexesProvider;
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            // The groups are checked in this order, so an index listed in more than one group uses
            // the first match.
            if(_engineIndexesProvider.RegularAndFsEngines.Contains(index))
            {
                return _ => _iconsConfig.RegularIconsIds.RandomElement();
            }

            if(_engineIndexesProvider.GiantFsEngines.Contains(index))
            {
                // Giant free-spin engines draw from the big icon set instead of the regular one.
                return _ => _iconsConfig.RegularBigIconsIds.RandomElement();
            }

            if(_engineIndexesProvider.ReSpinEngines.Contains(index))
            {
                // Respin engines and giant respin small engines are filled only with the empty
                // icon, never a random symbol.
                return _ => _iconsConfig.EmptyIconId;
            }

            if (_engineIndexesProvider.GiantReSpinSmallEngines.Contains(index))
            {
                return _ => _iconsConfig.EmptyIconId;
            }

            return base.GetIconsRandomFunc(index);
        }
    }
}

/*
 * Supplies icons for the multi-engine reel enumerator from the slot config. The initial reels are
 * a random arrangement of the regular icon ids, sized to the regular engine's line and reel
 * counts. The random filler ignores its index and always picks a regular icon. Starting general
 * free spins does nothing here.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot278.Configuration;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot278.Icons
{
    internal class Slot278IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly ISlot278Config _config;

        protected override List<List<int>> GetInitialReels
        {
            get
            {
                // This is rebuilt on every read, so each access returns a new random layout.
                return GetInitialReelsFromConfig();
            }
        }

        public Slot278IconEnumeratorComponent(ISlot278Config config)
        {
            _config = config;
        }

        protected override void OnStartGeneralFreeSpins(SpinResponse spinResponse)
        {
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            return i => RandomUtils.RandomElement(_config.RegularIconIds);
        }

        private List<List<int>> GetInitialReelsFromConfig()
        {
            IGraphicsSlotParams slotParams = _multiSlotParams.Params[_config.RegularEngineIndex];
            return _config.RegularIconIds.RandomizeAndWrapInViewReels(slotParams.LineCount, slotParams.ReelCount);
        }
    }
}

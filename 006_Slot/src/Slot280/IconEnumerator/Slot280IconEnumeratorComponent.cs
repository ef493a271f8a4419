/*
 * Builds, for each engine, the function that picks random icons. It finds the slot configuration
 * whose engine indexes contain that engine and its position within that configuration's list. The
 * returned function uses the fake initial icon ids at that position.
 */
using System;
using System.Linq;
using Monosyne.Ext.Utils;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot280.IconEnumerator
{
    internal class Slot280IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly Slot280SlotConfigurator _slotConfigurator;
        
        public Slot280IconEnumeratorComponent(Slot280SlotConfigurator slotConfigurator)
        {
            _slotConfigurator = slotConfigurator;
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            // First throws if no configuration lists this engine index, so every engine must
            // appear in some configuration.
            var configuration = _slotConfigurator.SlotConfigurations.First(x => x.EngineIndexes.Contains(index));
            var idx = configuration.EngineIndexes.FirstIndexOf(x => x == index);
            // The lambda ignores its argument and draws from the icon config at the engine's
            // position on every call.
            return (i) => configuration.IconsConfig[idx].FakeInitialIconsIds.RandomElement();
        }
    }
}

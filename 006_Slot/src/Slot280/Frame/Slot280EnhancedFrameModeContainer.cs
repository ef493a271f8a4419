/*
 * Holds one lazily resolved frame holder per game slot for a single game mode. The holders are
 * found under the mode's switcher holder node, named frame_holder_0 up to
 * frame_holder_{GamesCount-1}. Add places a node in one holder, and ClearAll empties every holder
 * using ComponentRemoveMode.Full.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot280.Config.Regular;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot280.Frame
{
    internal class Slot280EnhancedFrameModeContainer
    {
        private readonly IList<Lazy<ContainerNode>> _borderContainers;
        
        public Slot280GameMode Mode { get; }

        public Slot280EnhancedFrameModeContainer(Slot280SlotConfigurator slotConfigurator, Slot280GameMode mode,
            ISlotSceneProvider sceneProvider, ISlot280RegularConfig regularConfig)
        {
            Mode = mode;
            // First throws if the configurator has no configuration for this mode, so construction
            // fails for an unconfigured mode.
            var modeConfig = slotConfigurator.SlotConfigurations.First(x => x.Mode == mode);
            var modeHolderName = modeConfig.SwitcherConfig.HolderName;
            // With GamesCount 3, the list holds lazies for frame_holder_0, frame_holder_1 and
            // frame_holder_2. The Select parameter i is a fresh variable for each element, so each
            // lazy keeps its own index.
            _borderContainers = Enumerable.Range(0, regularConfig.GamesCount)
                .Select(i => new Lazy<ContainerNode>(() => sceneProvider.SlotScene
                .FindById<ContainerNode>(modeHolderName)
                .FindById<ContainerNode>($"frame_holder_{i}"))).ToList();
        }

        public void Add(int slotIndex, AbstractNode node)
        {
            // slotIndex must lie between 0 and GamesCount-1; any other value throws from the list
            // indexer.
            _borderContainers[slotIndex].Value.AddChild(node);
        }
        
        public void ClearAll()
        {
            foreach (var borderContainer in _borderContainers)
            {
                // Reading Value here resolves every holder, so ClearAll needs all of them in the
                // scene even if none was used.
                borderContainer.Value.RemoveAllChildren(ComponentRemoveMode.Full);
            }
        }
    }
}

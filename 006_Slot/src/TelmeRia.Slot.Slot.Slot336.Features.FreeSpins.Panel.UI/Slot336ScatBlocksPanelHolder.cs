/*
 * Builds one item panel for each of the three scatter colours from the blocks under the fs_meter
 * node, and looks panels up by colour name. All node lookups are lazy, so nothing is resolved in
 * the scene until a panel is first used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.UI
{
    public class Slot336ScatBlocksPanelHolder
    {
        private const string ScatHolderNodeId = "fs_meter";

        private readonly IDictionary<string, Slot336ScatTypeBlockItemsPanel> _scatTypeToPanelMap =
            new Dictionary<string, Slot336ScatTypeBlockItemsPanel>();

        public Slot336ScatBlocksPanelHolder(ISlotSceneProvider sceneProvider)
        {
            Lazy<ContainerNode> holderNodeLazy = new Lazy<ContainerNode>(() =>
                sceneProvider.SlotScene.FindById<ContainerNode>(Slot336ScatBlocksPanelHolder.ScatHolderNodeId));
            Lazy<ContainerNode> blockNodeLazy =
                new Lazy<ContainerNode>(() => holderNodeLazy.Value.FindById<ContainerNode>($"block_{0}"));
            Lazy<ContainerNode> blockNodeLazy2 =
                new Lazy<ContainerNode>(() => holderNodeLazy.Value.FindById<ContainerNode>($"block_{1}"));
            Lazy<ContainerNode> blockNodeLazy3 =
                new Lazy<ContainerNode>(() => holderNodeLazy.Value.FindById<ContainerNode>($"block_{2}"));

            // The colour-to-block mapping is not in index order: Red uses block_1, Green uses
            // block_0 and Blue uses block_2.
            _scatTypeToPanelMap["Red"] = new Slot336ScatTypeBlockItemsPanel(blockNodeLazy2);
            _scatTypeToPanelMap["Green"] = new Slot336ScatTypeBlockItemsPanel(blockNodeLazy);
            _scatTypeToPanelMap["Blue"] = new Slot336ScatTypeBlockItemsPanel(blockNodeLazy3);
        }

        public Slot336ScatTypeBlockItemsPanel GetPanelByScatType(string scatType)
        {
            // Any key other than Red, Green or Blue throws KeyNotFoundException, since the
            // dictionary indexer is used directly.
            return _scatTypeToPanelMap[scatType];
        }

        public long GetScatTotalValue()
        {
            return _scatTypeToPanelMap.Values.Sum(x => x.GetScatTotalValue());
        }
    }
}

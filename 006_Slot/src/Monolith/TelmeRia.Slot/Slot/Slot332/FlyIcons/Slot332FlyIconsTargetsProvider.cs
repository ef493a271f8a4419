/*
 * Maps an icon id to the scene node its flight should end on. Each single-colour wild tag maps to
 * the node item_ plus that tag, and main maps to main_indicator. Nodes are looked up in the slot
 * scene only on first request and then cached by Lazy.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot332.Configs;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot332.FlyIcons
{
    public class Slot332FlyIconsTargetsProvider
    {
        private readonly Dictionary<string, Lazy<AbstractNode>> _flightTargetByIconId = new Dictionary<string, Lazy<AbstractNode>>();

        public Slot332FlyIconsTargetsProvider(ISlotSceneProvider sceneProvider, Slot332WildConfig wildConfig)
        {
            foreach (var keyValuePair in wildConfig.MonochromeWildById)
            {
                _flightTargetByIconId[keyValuePair.Value] = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<ControlNode>($"item_{keyValuePair.Value}"));
            }
            _flightTargetByIconId["main"] = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("main_indicator"));
        }

        /// <summary>
        /// An id with no entry throws KeyNotFoundException from the dictionary indexer; red
        /// resolves to the node item_red.
        /// </summary>
        public AbstractNode GetTargetByIconId(string id)
        {
            return _flightTargetByIconId[id].Value;
        }
    }
}

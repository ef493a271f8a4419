/*
 * Places one highlight frame on each reel line that holds a multiplier icon, and later removes
 * those frames. The lines come from the multiplier data provider. Frames are created through the
 * UI control factory, added to a holder node in the slot scene and tracked by their position. The
 * holder is looked up lazily, on first use, under the scene node named "slot_" followed by the
 * slot mode, so the scene need not exist when this controller is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.DataProvider;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.Highlight
{
    internal class Slot385HighlightFrameController : ISlot385HighlightFrameController
    {
        private readonly Slot385MultiplierDataProvider _multiplierDataProvider;
        private readonly IMultiReelsConfigs _multiReelsConfigs;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Lazy<ContainerNode> _holder;
        private readonly IDictionary<Vector2D, Slot385HighlightFrameUiControl> _highlightObjectByPosition =
            new Dictionary<Vector2D, Slot385HighlightFrameUiControl>();

        public Slot385HighlightFrameController(
            string highlightHolderName,
            int slotMode,
            Slot385MultiplierDataProvider multiplierDataProvider,
            IMultiReelsConfigs multiReelsConfigs,
            ISlotUiControlFactory controlFactory,
            ISlotSceneProvider slotSceneProvider)
        {
            _multiplierDataProvider = multiplierDataProvider;
            _multiReelsConfigs = multiReelsConfigs;
            _controlFactory = controlFactory;
            _holder = new Lazy<ContainerNode>(() =>
                slotSceneProvider.SlotScene.FindById<ContainerNode>($"slot_{slotMode}")
                    .FindById<ContainerNode>(highlightHolderName));
        }

        public async Task CreateAndSetupAsync(CancellationToken token)
        {
            var config = _multiReelsConfigs.ReelsConfigs.First();
            var lines = new HashSet<int>(
                _multiplierDataProvider.GetMultiplierIcons().Select(i => i.Line).ToList());

            foreach (var line in lines)
            {
                var control = await _controlFactory.CreateAsync<Slot385HighlightFrameUiControl>(token)
                    .WithCancellation(token);
                _holder.Value.AddChild(control);

                var posY = line == 0 ? 0 : line * config.SymbolSize.Y;
                var position = new Vector2D(0, posY);
                control.TransformModel.Position = position;
                _highlightObjectByPosition.Add(position, control);
                control.Win();
            }
        }

        /// <summary>
        /// Clears the position map, then destroys every child of the holder together with its scene
        /// objects, including children not created here.
        /// </summary>
        public void RemoveAll()
        {
            foreach (var key in _highlightObjectByPosition.Keys.ToList())
            {
                _highlightObjectByPosition.Remove(key);
            }

            _holder.Value.RemoveAllChildren(ComponentRemoveMode.DestroyComponentsAndSceneObjects);
        }

        /// <summary>
        /// Disposal is just RemoveAll, so it resolves the holder node if that node has not been
        /// found yet.
        /// </summary>
        public void Dispose()
        {
            RemoveAll();
        }
    }
}

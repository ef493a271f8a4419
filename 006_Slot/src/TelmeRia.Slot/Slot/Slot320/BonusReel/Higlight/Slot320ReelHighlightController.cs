/*
 * Shows a scatter highlight over one reel column by creating a highlight control and placing it
 * horizontally by reel index. It then adds the control to a scene holder, plays its show animation
 * and removes it again.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot320.BonusReel.Higlight
{
    public class Slot320ReelHighlightController
    {
        private readonly IReelEngine _reelEngine;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Lazy<ContainerNode> _holder;
        
        public Slot320ReelHighlightController(IReelEngine reelEngine, ISlotSceneProvider slotSceneProvider, ISlotUiControlFactory controlFactory)
        {
            _reelEngine = reelEngine;
            _controlFactory = controlFactory;
            
            // The holder is looked up by id on first use, so the slot scene must be loaded by the
            // first highlight.
            _holder= new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("anim_scatter_holder"));
        }

        public async Task HighlightReelAsync(int reel, CancellationToken token)
        {
            Slot320ScatterHighlightControl border =
                await _controlFactory.CreateAndInitializeAsync<Slot320ScatterHighlightControl>(token);
            // x is symbol width times reel index, e.g. reel 2 with 200-wide symbols gives 400; y
            // keeps the control's own value.
            border.TransformModel.Position = new Vector2D(_reelEngine.ReelConfig.SymbolSize.X * reel, border.TransformModel.Position.Y);
            
            _holder.Value.AddChild(border);
            // Removal in finally takes the control out of the holder even when showing is
            // cancelled or throws.
            try
            {
                await border.ShowAsync(token);
            }
            finally
            {
                _holder.Value.RemoveChild(border);
            }
        }
    }
}

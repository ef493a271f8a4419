/*
 * Stacked animation component for slot 82 that supplies the slot's own stacked and addition
 * animation classes.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Slot.Components.Stack;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot82
{
    internal class Slot82StackedAnimationComponent : StackedAnimationComponent
    {
        protected override StackedAnimation CreateStackedAnimation(Game game, IResourceFactory resourceFactory, ContainerNode placeholder, Size slotSize, Vector2D iconBounds)
        {
            return new Slot82StackedAnimation(resourceFactory, placeholder, iconBounds);
        }

        protected override StackedAdditionAnim CreateStackedAdditionAnimation(ReelEngine reelsEngine, List<int> wilds)
        {
            return new Slot82StackedAdditionAnim(reelsEngine, wilds);
        }

        public override void Initialize()
        {
            base.Initialize();
            // This is skipped when the load context or its reels game is null.
            if (_loadContext?.ReelsGame is null)
                return;
            // The OnSlotStop handler is detached after base initialization; removing a handler
            // that was never attached has no effect on a C# event.
            _loadContext.ReelsGame.OnSlotStop -= OnSlotStop;
        }
    }
}

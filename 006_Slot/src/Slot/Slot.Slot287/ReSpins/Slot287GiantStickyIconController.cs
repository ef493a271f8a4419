/*
 * Looks up the "sticky_icons_holder" scene node lazily, on first use. When that holder has
 * children, it posts "win_3" (isBlack) or "win_2" to the holder's "respin" control.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins
{
    internal class Slot287GiantStickyIconController
    {
        private readonly Lazy<ContainerNode> _holder;
        
        public Slot287GiantStickyIconController(ISlotSceneProvider scene)
        {
            // The scene lookup is deferred until the first ShowAnim call rather than running at
            // construction.
            _holder = new Lazy<ContainerNode>(() =>
            {
                return scene.SlotScene.FindById<ContainerNode>("sticky_icons_holder");
            });
        }

        public void ShowAnim(bool isBlack)
        {
            // An empty or null child list means no sticky icons are shown, so no event is posted.
            if (!_holder.Value.Children.IsNullOrEmpty())
            {
                var stateName = isBlack ? "win_3" : "win_2";
                _holder.Value.FindById<ControlNode>("respin").PostStateMachineEvent(stateName);
            }
        }
    }
}

/*
 * Keeps engine 0's icon and animation render objects visible whenever its activity changes, while
 * every other engine uses the base handling.
 */
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot167
{
    internal class Slot167ReelEngineComponent : MultiEngineReelEngineComponent
    {
        public Slot167ReelEngineComponent() : base(true)
        {
        }

        protected override void ActiveChanged(int index)
        {
            if(index == 0)
            {
                _iconsRenderObjects[index].SetVisibility(true);
                _animRenderObjects[index].SetVisibility(true);
            }
            else
            {
                base.ActiveChanged(index);
            }
        }
    }
}

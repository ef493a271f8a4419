/*
 * Resolves stacked-animation resource paths for slot 82. Ids from 13 upward go to a second folder.
 */
using TelmeRia.Slot.Components.Stack;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot82
{
    internal class Slot82StackedAnimation : StackedAnimation
    {
        private const int SplitIconsStartId = 13;

        private const string PathFormat = "slot/stacked_anim_{0}/icon_{1:D2}_{2}x{3}.object";
         
       
        public Slot82StackedAnimation(IResourceFactory resourceFactory, ContainerNode placeholder, Vector2D iconBounds) : base(resourceFactory, placeholder, iconBounds)
        {
        }

        protected override string GetStackAnimPath(int id, Size size)
        {
            // Id 13 at size 2x3 gives slot/stacked_anim_1/icon_14_2x3.object, while id 4 gives
            // folder 0 and icon_05.
            return string.Format(PathFormat, id >= SplitIconsStartId ?  1 : 0, id + 1, size.Width, size.Height);
        } 
    }
}

/*
 * Vertical counterpart of the horizontal lobby scroll area. It moves a layout placeholder into
 * itself as content and sizes the scroll range from the group's minimum height, with no visibility
 * tracking.
 */
using Monosyne;
using Monosyne.Layouts.Elements;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.ScrollArea
{
    public class UserCenterIconsScrollArea : ScrollAreaNode
    {
        private readonly LayoutGroupNode _placeholder;

        public UserCenterIconsScrollArea(
            Game game,
            Size contentSize,
            LayoutGroupNode placeholder,
            int capacity = 0
        ) : base(game, contentSize, capacity)
        {
            _placeholder = placeholder;
            ViewportSize = new Size(0, placeholder.BoundingRect.Height);
            TouchableArea = _placeholder.BoundingRect;
            InsertScrollAreaIntoPlaceholder();
        }

        private void InsertScrollAreaIntoPlaceholder()
        {
            var topParent = (ContainerNode)_placeholder.Parent;
            topParent.RemoveChild(_placeholder);
            AddContent(_placeholder);
            topParent.AddChild(this);
        }

        public void CalculateScrollArea()
        {
            _placeholder.AbstractLayoutGroup.GetElementInfo(out ElementInfo groupInfo);

            // Height is at least the viewport height plus one, so a 400-high viewport with a 300
            // minimum gives 401; width stays 0.
            ContentSize = new Size(0, System.Math.Max(ViewportSize.Height + 1, groupInfo.Height.MinimumSize));
        }
    }
}

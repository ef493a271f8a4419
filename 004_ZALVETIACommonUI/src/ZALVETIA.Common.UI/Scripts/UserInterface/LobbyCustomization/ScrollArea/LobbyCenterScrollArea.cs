/*
 * Horizontal scroll area that takes over a linear layout placeholder, moving it inside itself as
 * scroll content. It tracks which items lie inside the viewport. Each scroll, screen-ratio change
 * or content recalculation runs CalculateVisibility, which walks the layout elements left to
 * right, hides those outside the viewport and raises SlotViewed for visible slot icons. Each slot
 * id is reported at most once per group label, because _viewedSlots keeps every pair already sent
 * and nothing in this class clears it.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Layouts.Elements;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.ScrollArea
{
    public class LobbyCenterScrollArea : ScrollAreaNode
    {
        private float _offsetX;

        private readonly LinearLayoutGroupNode _placeholder;

        public LobbyCenterScrollArea(
            Game game,
            Size contentSize,
            LinearLayoutGroupNode placeholder,
            int viewportWidth,
            int capacity = 0
        ) : base(game, contentSize, capacity)
        {
            _placeholder = placeholder;
            ViewportSize = new Size(viewportWidth, 0);
            TouchableArea = _placeholder.BoundingRect;
            InsertScrollAreaIntoPlaceholder();

            Scroll += OnScroll;
        }

        public event Action<int, int, string> SlotViewed;

        // groupLabel/slotId
        private readonly Dictionary<string, HashSet<int>> _viewedSlots = new Dictionary<string, HashSet<int>>();

        private void OnScroll(Vector2D obj)
        {
            // The last offset is stored so resizes and recalculations can redo visibility without
            // a scroll event.
            _offsetX = obj.X;

            CalculateVisibility(_offsetX);
        }

        /// <summary>
        /// Puts the scroll area into the placeholder's old parent, and the placeholder becomes this
        /// node's content; the cast throws if that parent is not a ContainerNode.
        /// </summary>
        private void InsertScrollAreaIntoPlaceholder()
        {
            var topParent = (ContainerNode)_placeholder.Parent;
            topParent.RemoveChild(_placeholder);
            AddContent(_placeholder);
            topParent.AddChild(this);
        }

        public void OnChangeScreenRatio(int viewportWidth)
        {
            ViewportSize = new Size(viewportWidth, 0);
            TouchableArea = _placeholder.BoundingRect;

            CalculateVisibility(_offsetX);

            // Clamps the offset to the new maximum: with content 2000 wide, a 1500 viewport and
            // offset 800, the area scrolls back to 500.
            if (ContentSize.Width > ViewportSize.Width)
            {
                ScrollTo(new Vector2D(System.Math.Min(_offsetX, ContentSize.Width - ViewportSize.Width), 0));
            }
        }

        public void CalculateScrollArea()
        {
            _placeholder.AbstractLayoutGroup.GetElementInfo(out ElementInfo groupInfo);

            // Content width always exceeds the current viewport by at least one: a 1200 viewport
            // with a group minimum of 900 gives 1201.
            ContentSize = new Size(System.Math.Max(ViewportSize.Width + 1, groupInfo.Width.MinimumSize), 0);

            CalculateChildrenBounds();

            CalculateVisibility(_offsetX);
        }

        private void CalculateVisibility(float offset)
        {
            var spaceInFront = 0;
            foreach (var layoutElement in _placeholder.LinearLayoutGroup.LayoutElements)
            {
                if (layoutElement is BoundsLayoutElement bounds)
                {
                    bounds.Node.Hidden = !IsInViewport(bounds.Node, spaceInFront, offset);

                    // When the node's grandparent is a group, its children are tested and measured
                    // one by one instead of the node itself. Their 1-based position within the
                    // group is passed with SlotViewed.
                    if (bounds.Node.Parent.Parent is IGroup group)
                    {
                        var children = group.GetChildren();
                        for (var i = 0; i < children.Count; i++)
                        {
                            var child = children[i];
                            child.Hidden = !IsInViewport(child, spaceInFront, offset);

                            TrySendEvent(child, i + 1, group.Label);

                            spaceInFront += child.BoundingRect.Width;
                        }
                    }
                    else
                    {
                        spaceInFront += bounds.Node.BoundingRect.Width;
                    }
                }
            }
        }

        private void CalculateChildrenBounds()
        {
            foreach (var child in _placeholder.Children)
            {
                child.CalculateBounds();
            }
        }

        private bool IsInViewport(AbstractNode node, int spaceInFront, float offset)
        {
            // Left edge in viewport coordinates, shifted by the group's horizontal padding.
            // spaceInFront 900, offset 100 and padding 20 give 820, which is visible in a
            // 1000-wide viewport; spaceInFront 0, offset 400, padding 20 and width 300 give -380
            // to -80, which is hidden.
            var relativeNodeMinX = (spaceInFront - offset) + _placeholder.LinearLayoutGroup.HorizontalPadding.Width;
            var nodeWidth = node.BoundingRect.Width;
            var relativeNodeMaxX = relativeNodeMinX + nodeWidth;

            // Visible when the left edge is inside the viewport, the right edge is, or the node
            // spans the whole viewport.
            if ((relativeNodeMinX >= 0 && relativeNodeMinX < ViewportSize.Width)
                || (relativeNodeMaxX > 0 && relativeNodeMaxX < ViewportSize.Width)
                || (relativeNodeMinX < 0 && relativeNodeMaxX >= ViewportSize.Width))
            {
                return true;
            }

            return false;
        }

        private void TrySendEvent(AbstractNode node, int position, string groupLabel)
        {
            if (node.Hidden)
            {
                return;
            }

            if (node is ISlotIcon slotIcon && ShouldSendEvent(groupLabel, slotIcon.SlotId))
            {
                SlotViewed?.Invoke(slotIcon.SlotId, position, groupLabel);
            }
        }

        private bool ShouldSendEvent(string groupLabel, int slotId)
        {
            if (_viewedSlots.TryGetValue(groupLabel, out var slotSet))
            {
                // HashSet.Add returns false for an id already recorded under this label, which
                // suppresses the repeat.
                return slotSet.Add(slotId);
            }

            _viewedSlots.Add(groupLabel, new HashSet<int>());
            _viewedSlots[groupLabel].Add(slotId);
            return true;
        }
    }
}

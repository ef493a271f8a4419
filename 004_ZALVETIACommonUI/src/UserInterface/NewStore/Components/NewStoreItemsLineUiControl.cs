/*
 * Holds a line of store items and, when the items do not fit, wraps their layout group in a scroll
 * area made at run time. UpdateScrollArea first undoes any earlier scroll area, measures the room
 * left beside the sibling controls, and adds a ScrollAreaNode only if the group's minimum width is
 * larger than that room. RemoveScrollArea puts the group back under its original owner. The scroll
 * helpers convert between an X content offset and a progress from 0 to 1 using the scroll area's
 * content width, and return 0 or do nothing while no scroll area exists.
 */
using System.Linq;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Layouts.Elements;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.NewStore.Components {
    [SceneResource("NewStore/MainScene/itemContainer.object")]
    public class NewStoreItemsLineUiControl : LayoutElementUiControl {
        /// <summary>
        /// The item group's parent, taken once in OnInitialize; both the scroll area and the
        /// restored group are added to it.
        /// </summary>
        private ContainerNode _scrollContentOwner;
        /// <summary>
        /// Null while the items fit.
        /// </summary>
        private ScrollAreaNode _scrollArea;

        protected ControlNode _itemContainerHolder;
        protected LinearLayoutGroupNode _itemContainer;

        public LinearLayoutGroupNode OptionsHolder => _itemContainer;

        public NewStoreItemsLineUiControl(BoundsLayoutElementNode rootNode) 
            : base(rootNode) {
        }

        protected override void OnInitialize() {
            base.OnInitialize();
            // Taken before any scroll area exists, so UpdateScrollArea must not run before
            // OnInitialize.
            _scrollContentOwner = _itemContainer.Parent as ContainerNode;
        }

        public void ToggleContentVisibility(bool visible) {
            _itemContainer.Visible = visible;
        }

        /// <summary>
        /// Scales the content width by 0.6; a width of 500 gives 300, and no scroll area gives 0.
        /// </summary>
        public int GetEstimatedAutoScrollDuration() {
            return (int)(GetContentExtraSize() * 0.6f);
        }

        /// <summary>
        /// Subtracts half a denomination width plus the spacing before dividing; offset 400, width
        /// 100, spacing 10 and content width 600 give (400 − 60) / 600 ≈ 0.567, clamped to 0..1.
        /// </summary>
        public float GetRelativeScrollPosition(float contentOffset, float denominationWidth, int denominationSpacing) {
            if (GetContentExtraSize() == 0) {
                return 0.0f;
            }

            var scrollStartOffset = denominationWidth / 2f + denominationSpacing;
            return MathHelper.Clamp((contentOffset - scrollStartOffset) / GetContentExtraSize(), 0.0f, 1.0f);
        }

        public float GetRelativeScrollPosition() {
            if (GetContentExtraSize() == 0) {
                return 0.0f;
            }

            return MathHelper.Clamp(_scrollArea.ContentOffset.X / GetContentExtraSize(), 0.0f, 1.0f);
        }

        /// <summary>
        /// Example: progress 0.5 with content width 600 sets the X offset to 300; values outside
        /// 0..1 are clamped first.
        /// </summary>
        public void ScrollTo(float scrollProgress) {
            if (_scrollArea == null) {
                return;
            }

            scrollProgress = MathHelper.Clamp(scrollProgress, 0f, 1f);
            _scrollArea.ContentOffset = new Vector2D(GetContentExtraSize() * scrollProgress, 0f);
        }

        private int GetContentExtraSize() {
            if (_scrollArea == null) {
                return 0;
            }

            return _scrollArea.ContentSize.Width;
        }

        public void UpdateScrollArea(bool isPortraitOrientation) {
            RemoveScrollArea();

            // The group's minimum width is what it needs to show all items without scrolling.
            _itemContainer.AbstractLayoutGroup.GetElementInfo(out ElementInfo containerElementInfo);
            var minWidth = containerElementInfo.Width.MinimumSize;

            // Portrait keeps only the screen height and landscape only the width; the vector is
            // then converted into the local space of the holder's grandparent.
            RectangleF screenRect = Game.RenderContext.DeviceContext.ProjectionState.Description.Planes;
            var screenSize = isPortraitOrientation
                ? new Vector2D(0.0f, screenRect.Height)
                : new Vector2D(screenRect.Width, 0.0f);

            screenSize = _itemContainerHolder.Parent.Parent.CalculateWorldToLocal(screenSize);
            // Sibling item lines are skipped; only siblings that are LayoutElementUiControl with a
            // BoundsLayoutElement add their bounding width, all others count as 0.
            var otherChildren = Parent.Children
                .Where(childContent => !(childContent is NewStoreItemsLineUiControl)).ToList();

            var childrenWidth = 0;
            if (!otherChildren.IsNullOrEmpty()) {
                childrenWidth = otherChildren.Sum(childContent => (childContent as LayoutElementUiControl)
                    ?.LayoutElementInterface is BoundsLayoutElement node ? node.Node.BoundingRect.Width : 0);
            }

            screenSize.X -= childrenWidth;
            var maxWidth = (int)screenSize.X;
            // When the group fits, no scroll area is made, and any earlier one was already removed
            // above.
            if (minWidth <= maxWidth) {
                return;
            }

            // Touch covers the whole group, while the visible bounds are cut to the width that is
            // free.
            _scrollArea = new ScrollAreaNode(Game, new Size(minWidth, 0), 0) {
                TouchableArea = new Rectangle(new Size(
                    _itemContainer.BoundingRect.Width,
                    _itemContainer.BoundingRect.Height
                )),
                BoundingRect = new Rectangle(new Size(maxWidth, _itemContainer.BoundingRect.Height)),
            };

            var container = _itemContainer.Parent as ContainerNode;
            // The group is detached first so it has only one parent once it is added to the scroll
            // area.
            container?.RemoveChild(_itemContainer);

            _scrollArea.AddContent(_itemContainer);
            _scrollContentOwner.AddChild(_scrollArea);

            // Lays the group out again after it has been moved.
            _itemContainer.UpdateLayout();
        }

        private void RemoveScrollArea() {
            if (_scrollArea == null) {
                return;
            }
            
            var container = _itemContainer.Parent as ContainerNode;
            container?.RemoveChild(_itemContainer);

            _scrollContentOwner.AddChild(_itemContainer);
           
            var scrollAreaParent = _scrollArea.Parent as ContainerNode;
            scrollAreaParent?.RemoveChild(_scrollArea);

            // Disposing and clearing the field puts the scroll helpers back into their no-scroll
            // behavior.
            _scrollArea.Dispose();
            _scrollArea = null;
        }

        protected override void InitializeComponents() {
            _itemContainerHolder = _sceneObject.FindById<ControlNode>("itemContainerHolder");
            // The group is searched inside the holder, so the holder must be found first.
            _itemContainer = _itemContainerHolder.FindById<LinearLayoutGroupNode>("itemContainer");
            base.InitializeComponents();
        }
    }
}

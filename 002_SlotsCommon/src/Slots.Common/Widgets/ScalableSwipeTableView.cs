/*
 * A swipe table that treats every item as visible and, each frame, positions, scales, tints and
 * hides each item's inner container by its distance from the view origin, measured in item sizes.
 * BeginUpdateContent lays out all items once along one axis, EndUpdateContent maps each child view
 * to the container found by id, and Update uses that map, raising CentralItemChanged when a
 * different item reaches the centre. Subclasses shape the effect through the virtual position,
 * scale and brightness hooks.
 */
using Monosyne;
using Monosyne.MVC;
using Monosyne.Models;
using AbstractModel = Monosyne.Models.AbstractModel;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;

namespace Slots.Common.Widgets
{
    public class ScalableSwipeTableView : SwipeTableViewV3
    {
        private readonly int _itemsCount;
        private readonly string _itemContainerId;
        /// <summary>
        /// Every item with its cumulative offset along the scroll axis; built once and returned as
        /// the visible set.
        /// </summary>
        private readonly List<VisualIndex> _visibleIndexes;
        /// <summary>
        /// Maps each child view to its inner container and is rebuilt on every content update;
        /// Update needs an entry for every child.
        /// </summary>
        private readonly Dictionary<AbstractNode, AbstractNode> _itemContainers = new Dictionary<AbstractNode, AbstractNode>();
        /// <summary>
        /// Starts at -1 so that the first central item found raises CentralItemChanged.
        /// </summary>
        private int _centralItemIndex = -1;

        /// <summary>
        /// Items on each side of the centre that stay shown; with 2, at most five items are
        /// visible.
        /// </summary>
        protected virtual int CountVisibleSideItems => 2;

        public Vector2D DefaultContainerPosition { get; set; }

        public event Action<int> CentralItemChanged;

        public ScalableSwipeTableView(Monosyne.Game game, IDataViewBinding binding, int itemsCount, string itemContainerId, bool isPortraitOrientation) : base(game, binding, isPortraitOrientation)
        {
            _itemsCount = itemsCount;
            _itemContainerId = itemContainerId;
            _visibleIndexes = new List<VisualIndex>(itemsCount);
        }

        protected override void BeginUpdateContent()
        {
            base.BeginUpdateContent();

            // Built only once, so later content updates keep the first layout even if row sizes
            // change.
            if (_itemsCount == 0
                || _visibleIndexes.Count > 0)
            {
                return;
            }

            float position = 0;

            if (IsPortraitOrientation)
            {
                for (var i = 0; i < _itemsCount; i++)
                {
                    // Portrait stacks rows along Y; with heights of 200 each, item 2 starts at
                    // 400.
                    _visibleIndexes.Add(new VisualIndex(DataModel.Index(i, 0), new RectangleF(0, position, 0, RowHeight(i))));
                    position += RowHeight(i);
                }
            }
            else
            {
                for (var i = 0; i < _itemsCount; i++)
                {
                    _visibleIndexes.Add(new VisualIndex(DataModel.Index(0, i), new RectangleF(position, 0, ColumnWidth(i), 0)));
                    position += ColumnWidth(i);
                }
            }
        }

        public override IReadOnlyList<VisualIndex> VisibleIndexes() => _visibleIndexes;

        protected override void EndUpdateContent()
        {
            _itemContainers.Clear();
            foreach (var child in ContentView.Children)
            {
                _itemContainers.Add(child, child.FindById(_itemContainerId));
            }

            base.EndUpdateContent();
        }

        public override void Update(GameTime time, TransformModel transformModel, AbstractModel[] customModels)
        {
            foreach (var child in ContentView.Children)
            {
                // Signed distance from the origin in item units, using the first row height or the
                // default column width as the unit, so items of unequal size skew the value.
                var index = IsPortraitOrientation
                    ? (ContentView.TransformModel.Position.Y + child.TransformModel.Position.Y)/RowHeight(0)
                    : (ContentView.TransformModel.Position.X + child.TransformModel.Position.X)/DefaultColumnWidth;
                // Convert.ToInt32 rounds halves to even, so 1.5 becomes 2 and 2.5 also becomes 2,
                // which means an item 2.5 units away is still shown.
                var absIndex = Convert.ToInt32(Math.Abs(index));

                var itemContainer = _itemContainers[child];
                itemContainer.Hidden = absIndex > CountVisibleSideItems;
                if (!itemContainer.Hidden)
                {
                    var scale = GetItemContainerScale(index);
                    var defaultScale = new Vector2D(scale, scale);
                    itemContainer.TransformModel.Position = GetItemContainerPosition(index, scale, itemContainer.BoundingRect.Size());
                    itemContainer.TransformModel.Scale = defaultScale;
                    itemContainer.TransformModel.Color = new Color(GetItemContainerBrightness(index),
                        GetItemContainerBrightness(index),
                        GetItemContainerBrightness(index), 0xFF);
                    // Nearer items get a higher draw order: the centre item gets 2, its neighbours
                    // 1 and the outer items 0.
                    child.DrawOrder = CountVisibleSideItems - absIndex;
                }

                if (absIndex == 0)
                {
                    // The central index comes from the child's own layout position rather than its
                    // on-screen distance, so it identifies which item sits at the centre.
                    var newCentralItemIndex = IsPortraitOrientation
                        ? Convert.ToInt32(child.TransformModel.Position.Y / RowHeight(0))
                        : Convert.ToInt32(child.TransformModel.Position.X / DefaultColumnWidth);
                    if (_centralItemIndex != newCentralItemIndex)
                    {
                        _centralItemIndex = newCentralItemIndex;
                        CentralItemChanged?.Invoke(_centralItemIndex);
                    }
                }
            }

            base.Update(time, transformModel, customModels);
        }

        /// <summary>
        /// By default every container stays at DefaultContainerPosition; shiftIndex is the
        /// fractional distance from the centre.
        /// </summary>
        protected virtual Vector2D GetItemContainerPosition(float shiftIndex, float scale, Size containerSize)
        {
            return new Vector2D(DefaultContainerPosition.X, DefaultContainerPosition.Y);
        }

        protected virtual float GetItemContainerScale(float shiftIndex)
        {
            return 1;
        }

        /// <summary>
        /// The value is applied equally to red, green and blue with full alpha, so anything below
        /// 0xFF darkens the item in grey.
        /// </summary>
        protected virtual byte GetItemContainerBrightness(float shiftIndex)
        {
            return 0xFF;
        }
    }

}

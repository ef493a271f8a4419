/*
 * Pieces of a scrolling date picker and a small ordered map. The calendar content classes supply
 * day names "1" to "31" and month names "1" to "12", picking the current one from an optional
 * date. ReelScrollNode stacks one text item per name vertically with padding at both ends, snaps
 * to the nearest item when a scroll ends and steps by one on button clicks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Slots.Common.Screen;
using Monosyne;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace Slots.Common.Infra
{
	public class DayCalendarItemsContent : AbstractCalendarItemsContent
	{
		/// <summary>
		/// The day list always has 31 entries whatever the month; a date on the 5th selects "5",
		/// and no date passes an empty current name.
		/// </summary>
		public DayCalendarItemsContent(DateTime? currentDateTime)
			: base(Enumerable.Range(1, 31).Select<int, string>(i => i.ToString()).ToArray())
		{
			string currentName = string.Empty;

			if (currentDateTime.HasValue)
			{
				currentName = (currentDateTime.Value.Day).ToString();
			}

			Initialize(Names, currentName);
		}
	}


    public sealed class KeyValueCollection<TKey, TValue>
    {
        private readonly List<KeyValuePair<TKey, TValue>> _map = new List<KeyValuePair<TKey, TValue>>();

        /// <summary>
        /// Lookup is a linear scan using Equals; the getter throws InvalidOperationException when
        /// the key is missing, and the setter removes then appends, so an assigned key moves to the
        /// end.
        /// </summary>
        public TValue this[TKey key]
        {
            get { return _map.First(kvp => kvp.Key.Equals(key)).Value; }
            set
            {
                Remove(key);
                Add(key, value);
            }
        }

        public int Count
        {
            get { return _map.Count; }
        }

        public IEnumerable<TKey> Keys
        {
            get { return _map.Select(kvp => kvp.Key); }
        }

        public IEnumerable<TValue> Values
        {
            get { return _map.Select(kvp => kvp.Value); }
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return _map.GetEnumerator();
        }

        public void Add(TKey key, TValue value)
        {
            if (ContainsKey(key))
            {
                throw new ArgumentException("An element with the same key already exists in the collection!");
            }

            _map.Add(new KeyValuePair<TKey, TValue>(key, value));
        }

        public bool Remove(TKey key)
        {
            return _map.Remove(_map.FirstOrDefault(kvp => kvp.Key.Equals(key)));
        }

        public bool ContainsKey(TKey key)
        {
            return _map.Exists(kvp => kvp.Key.Equals(key));
        }

        public bool ContainsValue(TValue value)
        {
            return _map.Exists(kvp => kvp.Value.Equals(value));
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            var index = _map.FindIndex(kvp => kvp.Key.Equals(key));
            value = index >= 0 ? _map[index].Value : default(TValue);
            return index >= 0;
        }

        public void Clear()
        {
            _map.Clear();
        }
    }

    public class MonthCalendarItemsContent : AbstractCalendarItemsContent
	{
		public MonthCalendarItemsContent(DateTime? currentDateTime)
			: base(Enumerable.Range(1, 12).Select<int, string>(c => c.ToString()).ToArray())
		{
			string currentName = string.Empty;

			if(currentDateTime.HasValue)
			{
				// Month is 1-based, so March (3) reads Names[2], which is "3".
				currentName = Names[currentDateTime.Value.Month - 1];
			}

			Initialize(Names, currentName);
		}
	}

	public class ReelScrollNode : ScrollAreaNode
	{
		private readonly Vector2D[] _itemPositions;
		private Rectangle _modelRectangle;

		public IScrollItemsContent Content
		{
			get;
		}

		public string SelectedName => Content.Names[Content.ActiveIndex];


		public ReelScrollNode(Game game, IScrollItemsContent itemsContent) : base(game, Size.Empty)
		{
			Content = itemsContent;
			// Positions stay all zero until InitializeReelScroll fills them, so scrolling calls
			// belong after it.
			_itemPositions = new Vector2D[Content.Names.Length];
		}

		public async Task InitializeReelScroll(Func<Task<TextScrollNode>> itemFactory, Size touchableSize, ButtonNode upBtn, ButtonNode downBtn)
		{
			// Rows of padding before the first item: with MaxVisibleCount 5, fromItem is 2, so
			// item 0 is drawn two rows down, in the middle of the five visible rows.
			var fromItem = (Content.MaxVisibleCount - 1) / 2;
			for (int i = 0; i < Content.Names.Length; i++)
			{
				var item = await itemFactory();
				// Every row uses the height of the first created item's bounds.
				if (Rectangle.IsValueZero(ref _modelRectangle))
				{
					_modelRectangle = item.BoundingRect;
				}
				item.Text = Content.Names[i];

				// _itemPositions keeps the unpadded position, height times index, which is the
				// content offset that brings that item to the padded middle row.
				_itemPositions[i] = item.TransformModel.Position = new Vector2D(0, _modelRectangle.Height * i);
				item.TransformModel.Position += new Vector2D(0, _modelRectangle.Height * fromItem);
				AddContent(item);
			}

			TouchableArea = new Rectangle(touchableSize);
			// Padding on both ends: 31 names, height 40 and fromItem 2 give 40 × 35 = 1400.
			ContentSize = new Size(0, _modelRectangle.Height * (Content.Names.Length + fromItem * 2));
			ContentOffset = _itemPositions[Content.ActiveIndex];
			// When a scroll settles, ScrollBehaviorOnScrollFinished snaps to the nearest item.
			ScrollBehaviour = new BounceableScrollBehavior(Game.FramePulse) { AccelEpsilon = 5, Damping = 4 };
			ScrollBehaviour.ScrollFinished += ScrollBehaviorOnScrollFinished;
			if (upBtn != null)
			{
				upBtn.Clicked += OnUpScrollTo;
			}

			if (downBtn != null)
			{
				downBtn.Clicked += OnDownScrollTo;
			}
		}

		/// <summary>
		/// Sets ActiveIndex before scrolling, so SelectedName changes at once; an index outside the
		/// names throws from the array.
		/// </summary>
		public void ScrollTo(int activeIndex)
		{
			Content.ActiveIndex = activeIndex;
			ScrollTo(_itemPositions[activeIndex]);
		}

		/// <summary>
		/// Steps are bounded, so Up at index 0 and Down at the last index do nothing.
		/// </summary>
		private void OnUpScrollTo()
		{
			if (Content.ActiveIndex >= 1)
			{
				Content.ActiveIndex--;
				ScrollTo(_itemPositions[Content.ActiveIndex]);
			}
		}

		private void OnDownScrollTo()
		{
			if (Content.ActiveIndex + 1 < _itemPositions.Length)
			{
				Content.ActiveIndex++;
				ScrollTo(_itemPositions[Content.ActiveIndex]);
			}
		}

		private void ScrollBehaviorOnScrollFinished()
		{
			ScrollTo(GetNearestIndex());
		}

		/// <summary>
		/// Compares only Y distances between each item position and the current offset; on a tie
		/// the lower index wins because the comparison is strict.
		/// </summary>
		private int GetNearestIndex()
		{
			var targetDistance =
				Math.Abs((_itemPositions[0] - ContentOffset).Y);

			int targetIndex = 0;

			for (int i = 0; i < _itemPositions.Length; i++)
			{
				float distance = Math.Abs((_itemPositions[i] - ContentOffset).Y);
				if (distance < targetDistance)
				{
					targetIndex = i;
					targetDistance = distance;
				}
			}

			return targetIndex;
		}
	}

	public abstract class TextScrollNode : UiControl
	{
		protected TextScrollNode(ContainerNode rootNode) : base(rootNode)
		{
		}
		/// <summary>
		/// Write-only; the reel sets it to each item's name.
		/// </summary>
		public abstract string Text { set; }
	}
}

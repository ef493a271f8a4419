/*
 * Finds every text node with a given id inside both the static and animated variants of each
 * listed icon, and writes formatted values into those nodes. Initialize must run before
 * UpdateValue or UpdateValues, because it builds the map from icon id to text nodes that both
 * methods read.
 */
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot218.IconsPriceProvider
{
    public class IconsValueController : IIconsValueController
    {
        private readonly IIconModel _iconModel;
        private readonly IEnumerable<int> _iconIds;
        private readonly string _textId;
        /// <summary>
        /// Maps each icon id to the text nodes gathered from both icon variants. It stays null
        /// until Initialize runs.
        /// </summary>
        private Dictionary<int, List<AbstractTextRendererNode>> _icons;

        public IconsValueController(IIconModel iconModel, IEnumerable<int> iconIds, string textId)
        {
            _iconModel = iconModel;
            _iconIds = iconIds;
            _textId = textId;
        }

        public void Initialize()
        {
            _icons = new Dictionary<int, List<AbstractTextRendererNode>>();

            foreach (int iconId in _iconIds)
            {
                var list = new List<AbstractTextRendererNode>();
                list.AddRange(CollectTexts(iconId, false));
                list.AddRange(CollectTexts(iconId, true));

                // Dictionary.Add throws if the id list contains the same id twice.
                _icons.Add(iconId, list);
            }
        }

        public void UpdateValue(int iconId, long value)
        {
            // The dictionary indexer throws KeyNotFoundException for an id that was not in the
            // constructor's list. The value is formatted separately for each node.
            _icons[iconId].ForEach(x => x.TextRenderer.Text = FormatValue(value));
        }

        public void UpdateValues(IReadOnlyDictionary<int, long> iconValues)
        {
            iconValues.ForEach(x => UpdateValue(x.Key, x.Value));
        }

        public string FormatValue(long value)
        {
            // Ceiling rounding means the shortened text is rounded up, never down.
            return value.ToShortenedString(roundingMode: TypeExtensions.RoundingMode.Ceiling);
        }

        private IEnumerable<AbstractTextRendererNode> CollectTexts(int iconId, bool animated)
        {
            var iconNode = _iconModel.Icon(iconId, animated);
            // An icon with no variant of the requested kind adds no text nodes, so Initialize does
            // not fail on it.
            if (iconNode == null)
            {
                return Array.Empty<AbstractTextRendererNode>();
            }

            return iconNode.FindAllById<AbstractTextRendererNode>(_textId);
        }
    }
}

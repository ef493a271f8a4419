/*
 * Collects every amount text node from both variants of registered icons and writes one value,
 * prefixed with a dollar sign, to all of them. Register adds to the existing list until UnRegister
 * clears it.
 */
using System.Collections.Generic;
using ReelsEngine;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot111
{
    internal class Slot111IconsValueProvider
    {
        private readonly List<BitmapTextNode> _textFields = new List<BitmapTextNode>();

        public void Register(IIconModel iconModel, int iconId)
        {
            _textFields.AddRange(CollectTexts(iconModel.Icon(iconId)));
            _textFields.AddRange(CollectTexts(iconModel.Icon(iconId, true)));
        }

        private IReadOnlyList<BitmapTextNode> CollectTexts(AbstractNode obj)
        {
            return obj == null ? new List<BitmapTextNode>() : obj.FindAllById<BitmapTextNode>("amount");
        }

        public void UnRegister()
        {
            _textFields.Clear();
        }

        public void SetValue(long value)
        {
            _textFields.ForEach(x => x.TextRenderer.Text = "$" + value.ToCommaSeparatedString());
        }
    }
}

/*
 * Specializes the quantity map for FormattedTextLine items, storing each quantity as decimal text
 * and parsing it back.
 */
using Monosyne.Text;
using System;

namespace Slots.Common.UI.ItemsComponent
{
    public class TextItemsQuantityComponent<TT> : ItemsQuantityComponent<TT, FormattedTextLine>
    {
        public TextItemsQuantityComponent() : base(UpdateItemValueAction, GetItemValueFunc)
        {

        }

        private static int GetItemValueFunc(FormattedTextLine arg)
        {
            // Text that is not a number throws FormatException.
            return Convert.ToInt32(arg.Text);
        }

        private static void UpdateItemValueAction(FormattedTextLine arg, int value)
        {
            arg.Text = value.ToString();
        }
    }
}

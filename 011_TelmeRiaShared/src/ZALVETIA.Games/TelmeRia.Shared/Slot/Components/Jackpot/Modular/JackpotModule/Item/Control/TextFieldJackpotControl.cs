/*
 * Shows a jackpot amount as bitmap text, replacing the node's text with the comma-separated form
 * of the amount on each SetAmount call, with no animation.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Control
{
    public class TextFieldJackpotControl : IJackpotControl
    {
        private readonly BitmapTextNode _amountTextNode;
        public NamedJackpot Type { get; }

        public TextFieldJackpotControl(BitmapTextNode amountTextNode, NamedJackpot type)
        {
            _amountTextNode = amountTextNode;
            Type = type;
        }

        public void SetAmount(long amount)
        {
            _amountTextNode.TextLineRenderer.Text = amount.ToCommaSeparatedString();
        }
    }
}

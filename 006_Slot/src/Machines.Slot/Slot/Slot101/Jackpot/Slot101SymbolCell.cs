/*
 * Wraps one bitmap text node as a single-character display cell. Setting Text updates the node's
 * rendered text. Size reports half the bounding width for punctuation so separators pack tightly.
 * ShiftAsync moves the node up by its own height over the configured duration.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot101.Jackpot
{
    internal class Slot101SymbolCell
    {
        private readonly BitmapTextNode _textNode;
        private char _symbol;
        private readonly int _shiftDuration;

        public Slot101SymbolCell(BitmapTextNode textNode, int shiftDuration)
        {
            _textNode = textNode;
            _shiftDuration = shiftDuration;
        }

        public char Text
        {
            get => _symbol;
            set
            {
                _symbol = value;
                _textNode.TextLineRenderer.Text = _symbol.ToString();
            }
        }

        public Vector2D Position
        {
            get => _textNode.TransformModel.Position;
            set => _textNode.TransformModel.Position = value;
        }

        public bool IsPunctuation => char.IsPunctuation(_symbol);

        public bool Visible
        {
            get => _textNode.Visible;
            set => _textNode.Visible = value;
        }

        public Size Size
        {
            get
            {
                var rect = _textNode.BoundingRect;
                // Example: a comma whose glyph box is 30 wide reports width 15, while a digit
                // reports its full width.
                return new Size(IsPunctuation ? (int)(rect.Width * 0.5) : rect.Width, rect.Height);
            }
        }

        public Task ShiftAsync()
        {
            // The move distance uses the full bounding height, which matches the one-row offset
            // that Slot101LineCells puts below each row.
            var newPoint = new Vector2D(Position.X, Position.Y - _textNode.BoundingRect.Height);
            return ActionHelpers.MoveAsync(_textNode, newPoint, _shiftDuration);
        }
    }
}

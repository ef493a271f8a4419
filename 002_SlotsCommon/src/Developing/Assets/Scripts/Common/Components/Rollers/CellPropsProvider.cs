/*
 * Stores a horizontal shift factor for each character and a default kerning multiplier for counter
 * cells. Both are set through chained With calls that return the same instance, and characters
 * with no configured shift report zero.
 */
using System.Collections.Generic;

namespace Slots.Common.ShiftedCounter
{
    public class CellProp
    {
        public float Shift;
    }

    public class CellPropsProvider
    {
        private readonly Dictionary<char, CellProp> _kernings = new Dictionary<char, CellProp>();

        public CellPropsProvider()
        {
            // Kerning starts at 1, so cell widths are unchanged until WithDefaultKerning is
            // called.
            DefaultKerning = 1;
        }

        public float DefaultKerning { get; private set; }

        public CellPropsProvider WithDefaultKerning(float kerning)
        {
            DefaultKerning = kerning;
            return this;
        }

        public CellPropsProvider WithCellShift(char symbol, float shift)
        {
            // A repeated call for the same symbol updates the existing CellProp in place instead
            // of calling Add, which would throw on the duplicate key; the last shift wins.
            if (_kernings.TryGetValue(symbol, out var kerning))
            {
                kerning.Shift = shift;
            }
            else
            {
                _kernings.Add(symbol, new CellProp { Shift = shift});
            }
            return this;
        }

        public float GetCellShift(char symbol)
        {
            return _kernings.TryGetValue(symbol, out var kerning) ? kerning.Shift : 0;
        }
    }
}

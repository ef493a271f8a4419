using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Shared.Slot.Anticipation.Calculator
{
    public static class AnticipationCalculatorExtensions
    {
        /// <summary>For each cell of the icon matrix, whether it holds one of the icons.</summary>
        public static List<List<bool>> GetIconsBooleanMask(this List<List<int>> matrix, IList<int> icons)
        {
            return matrix.Select(row => row.Select(icons.Contains).ToList()).ToList();
        }
    }
}

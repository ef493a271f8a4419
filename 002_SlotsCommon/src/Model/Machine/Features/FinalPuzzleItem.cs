/*
 * Holds two integers: a final pick and a final multiplier.
 */
namespace Slots.Common.API.Model.Machine.Features
{
    public class FinalPuzzleItem
    {
        public int finalPick { get; set; }
        public int finalMultiplier { get; set; }
    }
}

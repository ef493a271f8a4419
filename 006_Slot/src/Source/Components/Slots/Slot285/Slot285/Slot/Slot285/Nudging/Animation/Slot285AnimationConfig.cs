/*
 * Maps positions 0 to 4 to animation ids through a fixed table; any other position throws.
 */
namespace TelmeRia.Slot.Slot.Slot285.Nudging.Animation
{
    public class Slot285AnimationConfig
    {
        private static readonly int[] AnimationIds = {0, 0, 0, 3, 4};

        public int GetAnimationId(int position)
        {
            return AnimationIds[position];
        }
    }
}

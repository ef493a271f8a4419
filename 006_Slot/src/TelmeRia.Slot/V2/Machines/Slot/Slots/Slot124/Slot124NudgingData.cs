/*
 * Per-reel nudge record with the nudging icon id; setting IsMovable also sets Corrected to its
 * inverse, so unmovable reels count as corrected.
 */
namespace TelmeRia.Slot.Slot.Slot124
{
    using Slot109;

    public class Slot124NudgingData : MovingData
    {
        private bool _movable;

        public int IconIndex { get; set; }

        public bool IsMovable
        {
            get { return _movable; }
            set
            {
                _movable = value;
                Corrected = !_movable;
            }
        }
    }
}

namespace TelmeRia.Slot.Slot.Slot210.Events
{
    /// <summary>
    /// Events for Slot210
    /// </summary>
    public class Slot210Events
    {
        /// <summary>
        /// Sticky wilds were selected.
        /// </summary>
        public class SelectedStickyWilds
        {
        }

        /// <summary>
        /// Flying wilds were selected.
        /// </summary>
        public class SelectedFlyingWilds
        {
        }

        /// <summary>
        /// Re-spin sound started to play.
        /// </summary>
        public class ReSpinSoundStart
        {
        }
    }
}

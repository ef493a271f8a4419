namespace TelmeRia.Slot.Slot.Slot214
{
    public class Slot214Events
    {
        /// <summary>The slot mode the reels play in.</summary>
        public enum Mode
        {
            Main
        }

        /// <summary>The slot switched to another mode.</summary>
        public class SlotModeChanged
        {
            public Mode Mode { get; set; }
        }

        /// <summary>The free spins mode was updated.</summary>
        public class FreeSpinsModeUpdated
        {
            public int ModeId { get; set; }
        }

        /// <summary>A scatter icon landed.</summary>
        public class ScatterLanded
        {
        }

        /// <summary>The switch animation finished.</summary>
        public class AnimationFinished
        {
        }
    }
}

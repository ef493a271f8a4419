namespace TelmeRia.Slot.Slot.Slot214
{
    /// <summary>
    /// The events slot 214 sends through the event aggregator.
    /// </summary>
    public class Slot214Events
    {
        /// <summary>The slot modes: the main game, and the Irene and Sherlock free spins.</summary>
        public enum Mode
        {
            Main,
            IreneSpins,
            SherlockSpins
        }

        public class SlotModeChanged
        {
            public SlotModeChanged()
            {
            }

            public SlotModeChanged(Mode mode)
            {
                Mode = mode;
            }

            public Mode Mode { get; set; }
        }

        public class FreeSpinsModeUpdated
        {
            public FreeSpinsModeUpdated()
            {
            }

            public FreeSpinsModeUpdated(int modeId)
            {
                ModeId = modeId;
            }

            public int ModeId { get; set; }
        }

        public class ScatterLanded
        {
        }

        public class AnimationFinished
        {
        }
    }
}

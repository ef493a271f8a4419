using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot240.ExtraSpinGenerator
{
    /// <summary>The events of slot 240's extra spin generator.</summary>
    public class Slot240Events
    {
        /// <summary>A free spin was added by the wheel's plus one; its handler releases the awaiter once it has shown it.</summary>
        public class FreeSpinAdded
        {
            public Awaiter Awaiter { get; }

            public FreeSpinAdded(Awaiter awaiter)
            {
                Awaiter = awaiter;
            }
        }
    }
}

namespace TelmeRia.Core.BaseGame.SlotBehavior
{
    /// <summary>
    /// The behaviour of a machine for each kind of spin, as its slot params describe it.
    /// </summary>
    public class SlotBehaviorDescriptionProvider
    {
        public SlotBehaviorDescription RegularSpinBehaviorDescription { get; set; }

        public SlotBehaviorDescription FreeSpinBehaviorDescription { get; set; }

        public SlotBehaviorDescription ReSpinBehaviorDescription { get; set; }

        public SlotBehaviorDescription AutoSpinBehaviorDescription { get; set; }

        public SlotBehaviorDescription ScatterBehaviorDescription { get; set; }

        public SlotBehaviorDescription BonusBehaviorDescription { get; set; }
    }
}

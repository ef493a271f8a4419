
/*
 * Defines the two concrete progress panel components. Slot 0 uses the left progressive ids and
 * keeps reels below 5, and slot 1 uses the right ids and keeps reels 5 and above.
 */
namespace TelmeRia.Slot.Slot.Slot214.Progress
{
    internal class Slot214LeftProgressPanelComponent : Slot214ProgressPanelComponentBase
    {
        public Slot214LeftProgressPanelComponent(Slot214Config slotConfig) : base(
            0,
            Slot214Constants.LeftProgressiveIds,
            new LeftIconFilter(5),
            slotConfig)
        {
        }
    }
    
    internal class Slot214RightProgressPanelComponent : Slot214ProgressPanelComponentBase
    {
        public Slot214RightProgressPanelComponent(Slot214Config slotConfig) : base(
            1,
            Slot214Constants.RightProgressiveIds,
            new RightIconFilter(5),
            slotConfig)
        {
        }
    }
}

using TelmeRia.Slot.Slot.Slot137.Respins;

namespace TelmeRia.Slot.Slot.Slot137
{
    /// <summary>
    /// The scene names of the slot 137 respin counter panel; the slots made on slot 137 override the names their scenes differ in.
    /// </summary>
    public class Slot137RespinCounterNameConvention : ISlot137RespinCounterNameConvention
    {
        public virtual string PanelName => "respin_panel";
        public virtual string CounterTextName => "respin_txt";
        public virtual string PanelShowState => "respin";
        public virtual string PanelHideState => "default";
        public virtual string PanelUpdateSoundName => "respin_box_text_change";
        public virtual string PanelUpdateState => "respin_update";
        public virtual string PanelRecoveryState => "respin_recovery";
        public virtual string PanelCompletedState => "completed";
    }
}

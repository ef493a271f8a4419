namespace TelmeRia.Slot.Events
{
    /// <summary>A respin icon starts landing: slot 199's switcher shows its respins slot.</summary>
    public class ReSpinIconStartLandingEvent
    {
    }

    /// <summary>The icons' transformation at the respins' end is over: slot 199's respins end popup shows.</summary>
    public class IconsTransformationFinishedEvent
    {
    }
}

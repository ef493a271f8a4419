namespace Slots.Common.Events
{
    /// <summary>
    /// The message that the game's orientation is to change (IScreenManager listens to it).
    /// </summary>
    public class ChangeOrientationEvent
    {
    }
}

namespace TelmeRia.Slot.Slot.Slot182.Bugs
{
    /// <summary>
    /// The names in the scene of a character's moving icons: their holder and sound, the icon nodes' pattern, and the
    /// animations and states that move, change, leave, activate and deactivate them.
    /// </summary>
    public interface IMovableIconsNameConvention
    {
        string IconsHolderId { get; }

        string IconSoundId { get; }

        string IconPattern { get; }

        string IconMoveAnimationId { get; }

        string ChangeAnimationId { get; }

        string LeaveAnimationId { get; }

        string ActiveIconStateId { get; }

        string InactiveIconStateId { get; }
    }
}

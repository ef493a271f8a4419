namespace TelmeRia.Slot.Slot.Slot237.Progress.Substitute
{
    /// <summary>Puts an icon in place of the one stopped at a cell, and takes the substituted icons away.</summary>
    public interface ISubstituteLogic
    {
        void SubstituteIcon(int reel, int line, int iconId);
        void RemoveSubstitutedIcons();
    }
}

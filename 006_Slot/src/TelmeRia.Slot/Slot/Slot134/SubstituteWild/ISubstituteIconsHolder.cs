namespace TelmeRia.Slot.Slot.Slot134.SubstituteWild
{
    /// <summary>The icons that a substitute wild replaces, and the icon each is replaced with.</summary>
    public interface ISubstituteIconsHolder
    {
        int[] ActivatedIcons { get; }
        int GetSubstituteIconId(int iconId);
    }
}

namespace TelmeRia.Slot.Slot.Slot178.Animation
{
    /// <summary>Which icons are random wilds, and the icon a random wild is shown as.</summary>
    public interface IIconReplaceRule
    {
        bool IsRandomWildIcon(int iconId);
        int GetReplacedWildIcon(int iconId);
    }
}

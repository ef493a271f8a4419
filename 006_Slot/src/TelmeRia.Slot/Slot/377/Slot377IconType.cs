namespace TelmeRia.Slot.Slot.Slot377
{
    /// <summary>
    /// The icon ids of Slot377's special icons (the scatter and the wild), as its slot params name them
    /// (the same ids as Slot377IconsConfig.ScatterIcons and WildIcons).
    /// </summary>
    public enum Slot377IconType
    {
        Scatter = 1,
        Wild = 2
    }
}

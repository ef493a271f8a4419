namespace TelmeRia.Slot.Slot.Slot166
{
    /// <summary>
    /// Slot 166's special icons: the wild plus-one free spins icons (a full reel's super symbol) and the rapid fire wild,
    /// its bonus icon. The numbers are guesses (the common icons are 3-12; rapid fire is 170's quick hit, 13).
    /// </summary>
    public enum Slot166Icons
    {
        W_RAPID_FIRE = 13,
        WFS_WILD_PLUS_1 = 14,
        WFS_WILD_PLUS_1D = 15
    }
}

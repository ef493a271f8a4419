namespace TelmeRia.Slot.Slot.Slot273.FeatureBet
{
    /// <summary>
    /// 273's feature bet icons calculator. The modules register it, but no class of the sources asks it for
    /// anything, so it holds no member yet (what it calculated is unknown).
    /// </summary>
    public class Slot273IconsCalculator
    {
    }
}

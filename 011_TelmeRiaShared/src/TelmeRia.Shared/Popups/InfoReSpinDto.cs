namespace TelmeRia.Shared.Popups
{
    /// <summary>What the re-spins info popup is opened with (it shows the re-spins' rules of its scene only).</summary>
    public class InfoReSpinDto
    {
    }
}

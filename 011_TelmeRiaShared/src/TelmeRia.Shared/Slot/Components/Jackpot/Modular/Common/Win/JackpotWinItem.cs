namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Win
{
    /// <summary>A jackpot won on a spin.</summary>
    public class JackpotWinItem
    {
        public NamedJackpot Type { get; }

        public JackpotWinItem(NamedJackpot type)
        {
            Type = type;
        }
    }
}

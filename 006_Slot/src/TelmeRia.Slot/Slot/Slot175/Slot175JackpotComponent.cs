namespace TelmeRia.Slot.Slot.Slot175
{
    using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;
    using TelmeRia.Slot.Slot.Slot134.Jackpot;

    /// <summary>
    /// Slot 175's jackpot: the volcano (Slot175Constants.VolcanoIconId, slot 134's jackpot icon too) lands with its
    /// anticipation, and a won jackpot shows slot 134's jackpot popup with the collected icons.
    /// </summary>
    internal class Slot175JackpotComponent : Slot134JackpotComponent
    {
        public Slot175JackpotComponent(JackpotConfig config, IJackpotHelper helper)
            : base(config, helper)
        {
        }
    }
}

namespace TelmeRia.Slot.Slot.Slot253.Jackpot
{
    /// <summary>
    /// Brings the jackpot animations of slot 253 up to the current response (the active gems, the frames of a jackpot
    /// that is ready, the jackpot panel).
    /// </summary>
    public interface IJackpotAnimationManager
    {
        void UpdateJackpotAnimations();
    }
}

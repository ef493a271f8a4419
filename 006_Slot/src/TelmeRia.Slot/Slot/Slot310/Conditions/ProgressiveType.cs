namespace TelmeRia.Slot.Slot.Slot310.Conditions
{
    /// <summary>
    /// The progressive types of slot 310 that its conditions read by type (SpinResponseExtensions.GetProgressiveState
    /// with a type): the free spins' jackpot, whose checkpoints tell a jackpot won in the free spins. Written from
    /// Slot310ConditionRegistrar; the type's name is a guess in the server's naming (as RANDOM_COLLECTIBLE).
    /// </summary>
    public static class ProgressiveType
    {
        public const string FreeSpinJackpot = "FREE_SPIN_JACKPOT";
    }
}

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Value
{
    using System;

    /// <summary>The social jackpot's shown amount: each value set is handed to the observers.</summary>
    public class SocialJackpotValueController : ISocialJackpotValueController, ISocialJackpotValueObserver
    {
        public event Action<long> ValueUpdate;

        public void SetValue(long amount)
        {
            ValueUpdate?.Invoke(amount);
        }
    }
}

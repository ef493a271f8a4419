/*
 * Adds the social jackpot bonus to each amount before handing it to the wrapped
 * SocialJackpotValueController. That controller's observers therefore see the sum.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Value
{
    using System;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;

    /// <summary>The social jackpot's amount with the social jackpot bonus added, while the server gives one.</summary>
    public class SocialJackpotValueControllerWithBonus : ISocialJackpotValueController, ISocialJackpotValueObserver
    {
        private readonly SocialJackpotValueController _valueController;
        private readonly ISocialJackpotBonusDataController _bonusDataController;

        /// <summary>
        /// Subscriptions go straight to the wrapped controller. Observers of either object receive
        /// the same values, including values set directly on the inner controller, which carry no
        /// bonus.
        /// </summary>
        public event Action<long> ValueUpdate
        {
            add => _valueController.ValueUpdate += value;
            remove => _valueController.ValueUpdate -= value;
        }

        public SocialJackpotValueControllerWithBonus(SocialJackpotValueController valueController, ISocialJackpotBonusDataController bonusDataController)
        {
            _valueController = valueController;
            _bonusDataController = bonusDataController;
        }

        public void SetValue(long amount)
        {
            // The bonus is checked at each call. For example, an amount of 5000 with a bonus of
            // 200 gives 5200; with no bonus it stays 5000.
            var bonus = _bonusDataController.IsSocialJackpotBonusExist ? _bonusDataController.GetSocialJackpotBonus() : 0;
            _valueController.SetValue(amount + bonus);
        }
    }
}

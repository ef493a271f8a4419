/*
 * Cash icons component that prices each icon from a multiplier table and updates the controller
 * with an average bet. The average bet comes from the start-game response while
 * "IsSuperFreeSpinsRecovery" holds, and from the current spin response otherwise. The base class
 * receives the configured cash icon ids and calls these overrides.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot286.CashIcons;
using TelmeRia.Slot.Slot.Slot307.Configs;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot309.CashIcons
{
    public class Slot309CashIconsComponent : CashIconsComponent
    {
        private readonly ISlot307CashIconsConfig _cashIconsConfig;

        private readonly IConditionProvider _conditionProvider;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly IStartGameResponseProvider _startGameResponseProvider;

        private bool IsInSuperFreeSpinsRecovery => _conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsRecovery").IsSatisfied();

        public Slot309CashIconsComponent(
            ICashIconsController cashIconsController,
            ISlot307CashIconsConfig cashIconsConfig,
            IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider) : base(cashIconsController, cashIconsConfig.CashIcons)
        {
            _cashIconsConfig = cashIconsConfig;
            _conditionProvider = conditionProvider;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        protected override double GetIconPrice(int iconId)
        {
            // CashIcons and Multipliers are parallel lists, for example ids [20, 21] with
            // multipliers [1, 5] give icon 21 a price of 5. The id must be in CashIcons, and
            // Multipliers must be at least as long.
            var iconIndex = _cashIconsConfig.CashIcons.IndexOf(iconId);

            return _cashIconsConfig.Multipliers[iconIndex];
        }

        protected override void UpdateIcons()
        {
            // During super-free-spins recovery the start-game provider is cast to a spin-response
            // provider; the cast must hold at runtime or an InvalidCastException is thrown.
            var averageBet = IsInSuperFreeSpinsRecovery
                ? ((IResponseProvider<SpinResponse>)_startGameResponseProvider).Current.AverageBet
                : _responseProvider.Current.AverageBet;

            CashIconsController.UpdateBet(averageBet);
        }
    }

    /// <summary>
    /// Settable ids and multipliers, read by position, so both lists must keep the same order.
    /// </summary>
    public class Slot309CashIconsConfig : ISlot307CashIconsConfig
    {
        public IList<int> CashIcons { get; set; }

        public IList<int> Multipliers { get; set; }
    }
}

/*
 * Cash icon component that registers cash icons only on the engines listed in staticEngineIndexes.
 * During super free spins it passes a total bet value to the controller instead of running the
 * base icon update. That value comes from the total bet multiplier service, or from the average
 * bet when the service returns the Empty model.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.TotalBetMultiplier;

namespace TelmeRia.Slot.Slot.Slot277.Icons
{
    public class Slot277IconsCashComponent : CashIconsComponent
    {
        private readonly IMultiIconModel _multiIconModel;
        private readonly IMultiReelEngine _multiReelEngine;
        protected readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly ITotalBetMultiplierService _totalBetMultiplierService;
        private readonly TelmeRia.Shared.Slot.AverageBet.IAverageBetDataProvider _averageBetProvider;
        /// <summary>
        /// A params array; with no indexes passed, InitializeCashIcons registers nothing.
        /// </summary>
        private readonly int[] _staticEngineIndexes;
        private readonly ICondition _superFreeSpinsCondition;

        public Slot277IconsCashComponent(IMultiIconModel multiIconModel,
            IMultiReelEngine multiReelEngine,
            ICashIconsController cashIconsController, 
            IConditionProvider conditionProvider,
            IGameStateMachine<SpinResponse> stateMachine,
            ITotalBetMultiplierService totalBetMultiplierService,
            TelmeRia.Shared.Slot.AverageBet.IAverageBetDataProvider averageBetProvider,
            IList<int> iconsIds,
            params int[] staticEngineIndexes) : base(cashIconsController, iconsIds)
        {
            _multiIconModel = multiIconModel;
            _multiReelEngine = multiReelEngine;
            _stateMachine = stateMachine;
            _totalBetMultiplierService = totalBetMultiplierService;
            _averageBetProvider = averageBetProvider;
            _staticEngineIndexes = staticEngineIndexes;
            _superFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpins");
        }

        protected override void UpdateIcons()
        {
            // Checked on each update, so the icons switch between bet-based and base pricing as
            // the condition changes.
            if (_superFreeSpinsCondition.IsSatisfied())
                CashIconsController.UpdateBet(GetTotalBetFeatureValue());
            else
                base.UpdateIcons();
        }

        protected override void InitializeCashIcons()
        {
            // Example: with 3 engines and static indexes {0, 2}, engines 0 and 2 register every
            // cash icon id with its price from GetIconPrice, and engine 1 is skipped.
            for (int engineIndex = 0; engineIndex < _multiReelEngine.EnginesCount; engineIndex++)
            {
                if (_staticEngineIndexes.Contains(engineIndex) == false)
                    continue;

                for (int i = 0; i < CashIconIds.Count; i++)
                {
                    var iconId = CashIconIds[i];
                    var price = GetIconPrice(iconId);
                    CashIconsController.RegisterIcon(_multiIconModel.IconModels[engineIndex], iconId, price);
                }
            }
        }

        /// <summary>
        /// The (long) casts drop any fractional part the source values carry.
        /// </summary>
        private long GetTotalBetFeatureValue()
        {
            long totalBet;
            var totalBetMultiplier = _totalBetMultiplierService.GetMultiplier();

            // Without an active multiplier, the average bet is used in its place.
            if (totalBetMultiplier == TotalBetMultiplierModel.Empty)
                totalBet = (long)_averageBetProvider.GetAverageBet();
            else
                totalBet = (long)totalBetMultiplier.TotalBet;

            return totalBet;
        }
    }
}

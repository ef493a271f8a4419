/*
 * Adds three VellaTix conditions to the condition provider, each a FuncCondition evaluated on
 * demand from bet, spin and start-game state. One checks that the bet reaches the denomination
 * threshold. One is the max-bet update check. One is super free spins, true only while the game is
 * in free spins.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Monosyne.Ext;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Common.Infra;

namespace TelmeRia.Slot.Slot.VellaTix
{
    public class VellaTixConditionRegistrar : IConditionRegistrar
    {
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IBetManagerProvider _betManagerProvider;

        public VellaTixConditionRegistrar(ISlotStateProvider slotStateProvider,
            IResponseProvider<SpinResponse> spinResponseProvider,
            IStartGameResponseProvider startGameResponseProvider,
            IBetManagerProvider betManagerProvider)
        {
            _slotStateProvider = slotStateProvider;
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _betManagerProvider = betManagerProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // Registered under a literal name, not a VellaTixConditions constant.
            conditionProvider.RegisterCondition("IsDenominationIndicatorActive", new FuncCondition(IsDenominationIndicatorActive));

            conditionProvider.RegisterCondition(VellaTixConditions.UpdateMaxBetCondition, new FuncCondition(IsUpdateMaxBetCondition));

            var superFsCondition = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpins");
            // The IsSuperFreeSpins condition is looked up once here, so it must exist before this
            // registrar runs. Only the combined check is evaluated later.
            conditionProvider.RegisterCondition(VellaTixConditions.IsSuperFreeSpinsGame, new FuncCondition(() => superFsCondition.IsSatisfied() && _slotStateProvider.IsFreespins));
        }

        private bool IsUpdateMaxBetCondition()
        {
            // Computed on every call, though it decides the result only outside free spins.
            var maxBet = _betManagerProvider.BetManager.TotalFeatureValue >= _betManagerProvider.BetManager.MaxFeatureValue;
            var proceedEvaluation = _startGameResponseProvider.Response.SpinResponse.ProceedEvaluation;
            // The latest spin response takes precedence; the start-game response covers the time
            // before any spin.
            if (_spinResponseProvider.Current != null)
            {
                proceedEvaluation = _spinResponseProvider.Current.ProceedEvaluation;
            }
                
            // Example: in free spins a ProceedEvaluation of true gives true whatever the bet; in
            // the base game a total of 10 against a max of 10 gives true.
            return _slotStateProvider.IsFreespins
                ? proceedEvaluation
                : maxBet;
        }

        private bool IsDenominationIndicatorActive()
        {
            var roomBets = _startGameResponseProvider.Response.SpinResponse.GetDenominationFeature();
            
            // Default threshold: the bet value for the last denomination listed in the start-game
            // response.
            long bet = (long)_betManagerProvider.BetManager.GetBetValue(roomBets.LastOrDefault());

            var current = _spinResponseProvider.Current?.GetDenominationFeature();
            // If the latest spin reports denominations whose first entry differs from the
            // start-game list, that first entry becomes the threshold instead. A missing or empty
            // list keeps the default.
            if (current.IsNullOrEmpty() == false && current.First() != roomBets.First())
            { 
                bet = current.First();
            }
            
            return _betManagerProvider.BetManager.FeatureValue >= bet;
        }
    }
}

/*
 * Registers the Slot326 game's named conditions, built from the previous and current spin
 * responses, the start-game response and the chips and respins configs. Each condition is a lambda
 * evaluated when queried, so it reads whatever the providers hold at that moment. Starts and ends
 * are detected as transitions between responses, such as ReSpinCount going from zero to positive
 * or from nonzero to zero. Because the bonus pick components change Current.IsBonus, the IsBonus
 * condition reflects their latest event.
 */
namespace TelmeRia.Slot.Slot.Slot326.Conditions
{
    using System.Linq;
    using Core.Conditions;
    using Core.ReelNetAPI;
    using Shared.Slot.EnvironmentComponents.Decorators;
    using Slots.Common.API.Model.Machine;
    using Config;
    public class Slot326ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly ISlot326ChipsConfig _chipsConfig;
        private readonly Slot326ReSpinsConfig _reSpinsConfig;

        public Slot326ConditionRegistrar(IResponseProvider<SpinResponse> spinResponseProvider, IStartGameResponseProvider startGameResponseProvider, ISlot326ChipsConfig chipsConfig, Slot326ReSpinsConfig reSpinsConfig)
        {
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _chipsConfig = chipsConfig;
            _reSpinsConfig = reSpinsConfig;
        }
        
        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isReSpinsEnd = new IsReSpinsEnd<SpinResponse>();
            var isFreeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>();
            // True when a previous response exists and either it still had free spins or the
            // current response holds some. A null Previous gives false.
            var isFreeSpinsCondition = new FuncCondition(() => 
                _spinResponseProvider.Previous != null && (_spinResponseProvider.Previous.CurrentFreeSpins > 0 || _spinResponseProvider.Current.FreeSpins.Count > 0));
            // Requires a win or a free spins minimal win, and no respins on the current response.
            var isFreeSpinsWithWin = new FuncCondition(() => 
                _spinResponseProvider.Current != null && (_spinResponseProvider.Current.WinAmount > 0 || _spinResponseProvider.Current.FreeSpinsMinimalWin > 0)
                                                      && _spinResponseProvider.Current.ReSpinCount == 0);
            // Detects the start: the previous response had no free spins entries and the current
            // one has some.
            var isFreeSpinsStart = new FuncCondition(() => 
                _spinResponseProvider.Previous != null && _spinResponseProvider.Previous.FreeSpins.Count == 0 && _spinResponseProvider.Current != null && _spinResponseProvider.Current.FreeSpins.Count > 0);
            // Reads the flag set and cleared by the bonus pick transition components.
            var bonusCondition = new FuncCondition(() => _spinResponseProvider.Current.IsBonus);
            // Holds only when there is no previous response, the start-game response reports a
            // bonus, and the current response has free spins.
            var isBonusAndFreeSpinsRecoveryCondition = new ResponseFuncCondition<SpinResponse>((currentSpinResponse, previousSpinResponse) =>
                previousSpinResponse == null && _startGameResponseProvider.Response.HasBonus &&
                currentSpinResponse.FreeSpins.Count > 0);
            var isReSpinFullBoard = new FuncCondition(IsReSpinFullBoard);
            // For example, a configured maximum of 3 gives true for GameStage 0, 1 and 2.
            var isReSpinsWithDoubledPrizes = new FuncCondition(() => _spinResponseProvider.Current.GameStage < _reSpinsConfig.ReSpinsMaxDoublePrizedBoards);
            // Because && binds tighter than ||, this is true when the current response has
            // respins, or when a previous response exists and had respins.
            var isReSpin = new FuncCondition(() => _spinResponseProvider.Current.ReSpinCount > 0 || _spinResponseProvider.Previous != null && _spinResponseProvider.Previous.ReSpinCount > 0);
            // Detects the end: the previous count was nonzero and the current count is zero.
            var isReSpinsEndCondition = new FuncCondition(() => 
                _spinResponseProvider.Previous != null && _spinResponseProvider.Previous.ReSpinCount != 0 && 
                _spinResponseProvider.Current != null && _spinResponseProvider.Current.ReSpinCount == 0);
            // True when either response shows respins. Previous is tested with != 0 and Current
            // with > 0.
            var isAnyReSpins = new FuncCondition(() => 
                _spinResponseProvider.Previous != null && _spinResponseProvider.Previous.ReSpinCount != 0 || 
                _spinResponseProvider.Current != null && _spinResponseProvider.Current.ReSpinCount > 0);
            // Detects the start: the previous count was zero and the current count is positive.
            var isReSpinsStart = new FuncCondition(() => 
                _spinResponseProvider.Previous != null && _spinResponseProvider.Previous.ReSpinCount == 0 && 
                _spinResponseProvider.Current != null && _spinResponseProvider.Current.ReSpinCount > 0);
            
            // Some keys are literal strings and others come from Slot326ConditionConstants, and
            // lookups must use exactly the same key.
            conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpinsCondition);
            conditionProvider.RegisterCondition(Slot326ConditionConstants.IsFreeSpinsWithWin, isFreeSpinsWithWin);
            conditionProvider.RegisterCondition(Slot326ConditionConstants.IsFreeSpinsStart, isFreeSpinsStart);
            conditionProvider.RegisterCondition("IsBonus", bonusCondition);
            conditionProvider.RegisterCondition("IsBonusAndFreeSpinsRecovery", isBonusAndFreeSpinsRecoveryCondition);
            // The same test as IsBonusAndFreeSpinsRecovery, without the free spins requirement.
            conditionProvider.RegisterCondition("IsBonusRecovery", new FuncCondition(() => 
                _spinResponseProvider.Previous == null && _startGameResponseProvider.Response.HasBonus));
            conditionProvider.RegisterCondition("JackpotWin", new FuncCondition<ProgressiveState>(state => state.currentProgress > 0));
            conditionProvider.RegisterCondition("JackpotUpdate", new ValueCondition<SpinResponse, int>(true));
            conditionProvider.RegisterCondition(Slot326ConditionConstants.IsOnReSpins, isReSpin);
            conditionProvider.RegisterCondition("IsReSpins", isAnyReSpins);
            conditionProvider.RegisterCondition("IsReSpinsEnd", isReSpinsEndCondition);
            conditionProvider.RegisterCondition(Slot326ConditionConstants.IsReSpinsStart, isReSpinsStart);
            conditionProvider.RegisterCondition(Slot326ConditionConstants.IsReSpinFullBoard, isReSpinFullBoard);
            conditionProvider.RegisterCondition(Slot326ConditionConstants.IsReSpinWithDoubledPrizes, isReSpinsWithDoubledPrizes);
            // Joins the shared free-spins-end and respins-end checks with And, so both must hold,
            // and converts the result into a response condition.
            conditionProvider.RegisterCondition(Slot326ConditionConstants.IsFreeSpinsAndReSpinsEnd, 
                isFreeSpinsEnd.And(isReSpinsEnd).ToResponseCondition());
        }

        /// <summary>
        /// Counts the chip and jackpot chip icons found on the visible reels and returns true when
        /// that count differs from the number of sticky indexes. For example, 10 chips with 10
        /// sticky indexes gives false, and 10 chips with 8 gives true.
        /// </summary>
        private bool IsReSpinFullBoard()
        {
            return _spinResponseProvider.Current.ViewReels.Find(_chipsConfig.ChipIconIds.Concat(_chipsConfig.JackpotChipIconIds).ToList()).Count != _spinResponseProvider.Current.StickyIndexes.Count;
        }
    }
}

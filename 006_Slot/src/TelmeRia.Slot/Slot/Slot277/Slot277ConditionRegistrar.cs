/*
 * Registers slot 277's named conditions with the condition provider. Every condition is evaluated
 * each time it is checked, reading the response providers at that moment. The free spins type
 * conditions rest on TypeOf, which turns a response's freeSpinModeId into a type from 1 to 4,
 * shifting super mode ids down so the lowest super type becomes 1. Other conditions cover regular
 * spins, an extra win after a jackpot (an OR over five progressive ids), added wilds, super free
 * spins and their end, and a random sound after a large win.
 */
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Popups.ExtraWin.Conditions;
using TelmeRia.Shared.Popups.ExtraWin.DataProviders;
using TelmeRia.Shared.Slot.SlotCommon.Slot277;

namespace TelmeRia.Slot.Slot.Slot277
{
    /// <summary>
    /// The conditions of slot 277 (Slot277ConditionConstants): free spins now and before, their types by the response's
    /// free spin mode id (wins 1, spins 2, wilds 3, boxes 4; the super free spins' types are the config's super types),
    /// the super free spins' end, the extra win after a jackpot (a jackpot progressive of the mapping changed), the random
    /// sounds after a win above the bet (as 278's).
    /// </summary>
    public class Slot277ConditionRegistrar : IConditionRegistrar
    {
        /// <summary>
        /// These mode ids serve both regular free spins and super free spins once TypeOf has
        /// shifted the super ids down.
        /// </summary>
        private const int WinsType = 1;
        private const int SpinsType = 2;
        private const int WildsType = 3;
        private const int BoxesType = 4;
        /// <summary>
        /// A change in the value of any of these progressive ids counts as a jackpot win.
        /// </summary>
        private static readonly int[] JackpotProgressiveIds = { 2, 3, 4, 5, 6 };

        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IExtraWinDataProvider _extraWinProvider;
        private readonly Slot277Config _config;

        public Slot277ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider,
                                         IStartGameResponseProvider startGameResponseProvider,
                                         IExtraWinDataProvider extraWinProvider,
                                         Slot277Config config)
        {
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _extraWinProvider = extraWinProvider;
            _config = config;
        }

        /// <summary>
        /// A null response, or a mode id matching none of the configured super types, is not super.
        /// </summary>
        private bool IsSuperMode(SpinResponse response) =>
            response != null && _config.SuperFreeSpins.SuperFreeSpinTypes.Any(t => t.FreeSpinsType == response.freeSpinModeId);

        /// <summary>
        /// A null response gives 0, which matches none of the four types.
        /// </summary>
        private int TypeOf(SpinResponse response)
        {
            if (response == null) return 0;
            // Count is tested first so that Min never runs on an empty list, which would throw.
            // For example, with super types 5 to 8, mode 7 gives 7 − 5 + 1 = 3 (wilds), while a
            // non-super mode 2 stays 2.
            return _config.SuperFreeSpins.SuperFreeSpinTypes.Count > 0 && IsSuperMode(response)
                ? response.freeSpinModeId - _config.SuperFreeSpins.SuperFreeSpinTypes.Min(t => t.FreeSpinsType) + 1
                : response.freeSpinModeId;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isFreeSpins = new IsFreeSpins<SpinResponse>();
            var isFreeSpinsStart = new IsFreeSpinsStart<SpinResponse>();
            var isFreeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>();
            var isExternalBonus = new IsExternalBonus<SpinResponse>();
            var isExtraWin = new IsExtraWin(_extraWinProvider);

            // Regular means none of free spins, free spins start or free spins end holds for the
            // pair of responses.
            var isRegularSpins = new ResponseFuncCondition<SpinResponse>((current, previous) =>
                !isFreeSpins.IsSatisfied(current, previous) && !isFreeSpinsStart.IsSatisfied(current, previous) &&
                !isFreeSpinsEnd.IsSatisfied(current, previous));

            // The chain starts from an always-false condition, and each loop step ORs in one
            // progressive check. The per-step local before is needed: capturing isJackpotWin
            // itself would make the final lambda call itself endlessly, since the variable is
            // reassigned.
            ICondition<SpinResponse, SpinResponse> isJackpotWin = new ResponseFuncCondition<SpinResponse>((c, p) => false);
            foreach (var id in JackpotProgressiveIds)
            {
                var jackpotChanged = new IsProgressValueChanged<SpinResponse>(id);
                var before = isJackpotWin;
                isJackpotWin = new ResponseFuncCondition<SpinResponse>((c, p) => before.IsSatisfied(c, p) || jackpotChanged.IsSatisfied(c, p));
            }
            // Copied to a local so the extra-win lambda keeps the finished chain covering all five
            // ids.
            var jackpotWin = isJackpotWin;
            // Holds only when the extra-win provider reports an extra win and a jackpot
            // progressive changed between the two responses.
            var isExtraWinAfterJackpot = new ResponseFuncCondition<SpinResponse>((c, p) => isExtraWin.IsSatisfied() && jackpotWin.IsSatisfied(c, p));

            var isCurrentlyFreeSpins = isFreeSpins.WrapWithProvider(_responseProvider);
            // Reads the current response on every check, not once at registration.
            var isSuperFreeSpins = new FuncCondition(() => IsSuperMode(_responseProvider.Current));

            conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpins);
            conditionProvider.RegisterCondition("IsRegularSpins", isRegularSpins);
            conditionProvider.RegisterCondition(Slot277ConditionConstants.IsExtraWinAfterJackpot, isExtraWinAfterJackpot);
            // True when the start answer's spin already carries free spins. A null at any step
            // makes the lifted comparison false.
            conditionProvider.RegisterCondition("OnStartCondition",
                new FuncCondition(() => _startGameResponseProvider.Response?.SpinResponse?.FreeSpins?.Count > 0));

            conditionProvider.RegisterCondition(Slot277ConditionConstants.IsNotBonus, isExternalBonus.WrapWithProvider(_responseProvider).GetInverted());
            conditionProvider.RegisterCondition(Slot277ConditionConstants.IsCurrentlyFreeSpins, isCurrentlyFreeSpins);
            // A missing previous response or missing free spins list gives false.
            conditionProvider.RegisterCondition(Slot277ConditionConstants.IsPreviousFreeSpins,
                new FuncCondition(() => _responseProvider.Previous?.FreeSpins?.Count > 0));
            // Holds only on the spin that ends free spins, and only if that spin won something.
            conditionProvider.RegisterCondition(Slot277ConditionConstants.IsLastFreeSpinWins,
                new FuncCondition(() => isFreeSpinsEnd.IsSatisfied(_responseProvider.Current, _responseProvider.Previous) && _responseProvider.Current.WinAmount > 0));

            // Each call registers a plain and a super condition. The plain one tests the type
            // alone, so in super wilds free spins both IsWildsFreeSpins and IsSuperWildsFreeSpins
            // hold.
            RegisterType(conditionProvider, Slot277ConditionConstants.IsWinsFreeSpins, Slot277ConditionConstants.IsSuperWinsFreeSpins, WinsType);
            RegisterType(conditionProvider, Slot277ConditionConstants.IsSpinsFreeSpins, Slot277ConditionConstants.IsSuperSpinsFreeSpins, SpinsType);
            RegisterType(conditionProvider, Slot277ConditionConstants.IsWildsFreeSpins, Slot277ConditionConstants.IsSuperWildsFreeSpins, WildsType);
            RegisterType(conditionProvider, Slot277ConditionConstants.IsBoxesFreeSpins, Slot277ConditionConstants.IsSuperBoxesFreeSpins, BoxesType);
            // Performs the same test as IsBoxesFreeSpins, registered under a second name.
            conditionProvider.RegisterCondition(Slot277ConditionConstants.IsBoxesFreeSpinsResponseWrapped,
                new FuncCondition(() => TypeOf(_responseProvider.Current) == BoxesType));

            // Missing lists count as 0 wilds. For example, 3 wild positions now against 1 before
            // gives true.
            conditionProvider.RegisterCondition(Slot277ConditionConstants.IsWildsAdded,
                new FuncCondition(() => (_responseProvider.Current?.WildPositions?.Count ?? 0) > (_responseProvider.Previous?.WildPositions?.Count ?? 0)));
            // Needs both ongoing free spins and at least one configured wild pack fake reel.
            conditionProvider.RegisterCondition(Slot277ConditionConstants.IsDynamicFakeReels,
                new FuncCondition(() => isCurrentlyFreeSpins.IsSatisfied() && _config.FreeSpins.WildPackFakeReels.Count > 0));
            // Always false for this slot.
            conditionProvider.RegisterCondition(Slot277ConditionConstants.IsDenominationIndicatorActive, new FuncCondition(() => false));
            conditionProvider.RegisterCondition(Slot277ConditionConstants.IsSuperFreeSpins, isSuperFreeSpins);
            // Needs an external bonus on the current spin while its mode is a super type.
            conditionProvider.RegisterCondition(Slot277ConditionConstants.IsSuperFreeSpinsBonus,
                new FuncCondition(() => isExternalBonus.IsSatisfied(_responseProvider.Current, _responseProvider.Previous) && IsSuperMode(_responseProvider.Current)));
            // Super mode is tested on the previous response p, the last spin of the mode, rather
            // than on the response c that ends it.
            conditionProvider.RegisterCondition(Slot277ConditionConstants.IsEndOfSuperFreeSpins,
                new ResponseFuncCondition<SpinResponse>((c, p) => isFreeSpinsEnd.IsSatisfied(c, p) && IsSuperMode(p)));
            // Compares the win with the total bet. For example, a bet value of 2 on 25 lines plays
            // only for wins above 50.
            conditionProvider.RegisterCondition("RandomSoundPlay",
                new FuncCondition<SpinResponse>(r => r != null && r.WinAmount > r.Bet.Value * r.LinesCount));
            // The indicator can be pressed only outside free spins.
            conditionProvider.RegisterCondition(Slot277ConditionConstants.IsIndicatorCanPress,
                new FuncCondition(() => !isCurrentlyFreeSpins.IsSatisfied()));
        }

        private void RegisterType(IConditionProvider conditionProvider, string name, string superName, int type)
        {
            // Each condition calls TypeOf on the current response at check time, so it follows the
            // mode of whatever spin is current.
            conditionProvider.RegisterCondition(name, new FuncCondition(() => TypeOf(_responseProvider.Current) == type));
            conditionProvider.RegisterCondition(superName,
                new FuncCondition(() => IsSuperMode(_responseProvider.Current) && TypeOf(_responseProvider.Current) == type));
        }
    }
}

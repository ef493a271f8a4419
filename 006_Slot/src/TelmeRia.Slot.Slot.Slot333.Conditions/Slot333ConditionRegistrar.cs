/*
 * Registers this slot's named conditions with a condition provider: game mode, free spins,
 * re-spins, bonus, recovery, board and jackpot checks. Generic free spin and re-spin conditions
 * are combined with Or, And and GetInverted, then converted to response or wrapped forms. Other
 * conditions are FuncConditions that read the response provider's Current and Previous responses
 * each time they are evaluated. Some names come from Slot326ConditionConstants and others are
 * string literals.
 */
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot326.Config;
using TelmeRia.Slot.Slot.Slot326.Conditions;

namespace TelmeRia.Slot.Slot.Slot333.Conditions
{
    public class Slot333ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly Slot326ReSpinsConfig _reSpinsConfig;
        private readonly ISlot326ChipsConfig _chipsConfig;

        public Slot333ConditionRegistrar(
            IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider,
            Slot326ReSpinsConfig reSpinsConfig,
            ISlot326ChipsConfig chipsConfig
        )
        {
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _reSpinsConfig = reSpinsConfig;
            _chipsConfig = chipsConfig;
        }

        public void RegisterConditions(IConditionProvider provider)
        {
            ICondition<SpinResponse, SpinResponse> isFreeSpins = new IsFreeSpins<SpinResponse>();
            ICondition<SpinResponse, SpinResponse> isFreeSpinsStart = new IsFreeSpinsStart<SpinResponse>();
            ICondition<SpinResponse, SpinResponse> isFreeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>();

            ICondition<SpinResponse,SpinResponse> isReSpins = new IsReSpins<SpinResponse>();
            ICondition<SpinResponse, SpinResponse> isReSpinsStart = new IsReSpinsStart<SpinResponse>();
            ICondition<SpinResponse, SpinResponse> isReSpinsEnd = new IsReSpinsEnd<SpinResponse>();
            // Reads Current without a null check, so a response must exist whenever this is
            // evaluated.
            FuncCondition isBonusState = new FuncCondition(() => _responseProvider.Current.IsBonus);

            // Counts the ending spin of free spins as still inside free spins.
            ICondition<SpinResponse, SpinResponse> isInInFreeSpins = ConditionExtensions.Or(isFreeSpins, isFreeSpinsEnd);
        
            ICondition<SpinResponse, SpinResponse> isInReSpins = ConditionExtensions.Or(isReSpins, isReSpinsEnd);
            
            // Free spins with no re-spin round active or ending inside them.
            ICondition<SpinResponse, SpinResponse> isOnlyFreeSpins = ConditionExtensions.And(isInInFreeSpins, ConditionExtensions.GetInverted(isInReSpins));
            // The base game is true only when the spin is neither in free spins nor in re-spins,
            // counting their ending spins.
            ICondition<SpinResponse, SpinResponse> isBaseGame = ConditionExtensions.GetInverted(ConditionExtensions.Or(isInInFreeSpins, isInReSpins));
            // True only when free spins and re-spins both end on the same response.
            IResponseCondition<SpinResponse> isFreeSpinsAndReSpinsEnd =
                ConditionExtensions.ToResponseCondition(ConditionExtensions.And(isFreeSpinsEnd, isReSpinsEnd));

            // Unlike isBaseGame, this inverts only isFreeSpins and isReSpins, not their End
            // variants.
            ICondition isRegularSpins =
                ConditionExtensions.ToWrappedShortCondition(
                    ConditionExtensions.And(
                        ConditionExtensions.GetInverted(isFreeSpins),
                        ConditionExtensions.GetInverted(isReSpins)),
                    _responseProvider);

            // The pattern `or` groups first, so this means: Current has a win or a free spins
            // minimal win, and no re-spins remain. A null Current fails the pattern and
            // short-circuits to false.
            FuncCondition isFreeSpinsWithWin = new FuncCondition(() =>
                _responseProvider.Current is {WinAmount: > 0} or {FreeSpinsMinimalWin: > 0} &&
                _responseProvider.Current.ReSpinCount == 0);

            // True on the transition from no free spins to some. With no Previous, such as on the
            // first response, it is false.
            FuncCondition isFreeSpinsTriggered =
                new FuncCondition(() =>
                    _responseProvider.Previous != null
                    && _responseProvider.Previous.FreeSpins.Count == 0
                    && _responseProvider.Current != null
                    && _responseProvider.Current.FreeSpins.Count > 0);

            provider.RegisterCondition("IsBaseGameMode", ConditionExtensions.ToResponseCondition(isBaseGame));
            provider.RegisterCondition("IsFreeSpinsMode", ConditionExtensions.ToResponseCondition(isOnlyFreeSpins));
            provider.RegisterCondition("IsReSpinsMode", ConditionExtensions.ToResponseCondition(isInReSpins));
            // IsFreeSpinsActive uses the raw free spins check, while IsFreeSpins below excludes
            // re-spins.
            provider.RegisterCondition("IsFreeSpinsActive", ConditionExtensions.ToWrappedShortCondition(isFreeSpins, _responseProvider));
            provider.RegisterCondition("IsFreeSpins", ConditionExtensions.ToWrappedShortCondition(isOnlyFreeSpins, _responseProvider));
            provider.RegisterCondition(Slot326ConditionConstants.IsFreeSpinsWithWin, isFreeSpinsWithWin);
            provider.RegisterCondition(Slot326ConditionConstants.IsFreeSpinsStart, isFreeSpinsTriggered);
            
            provider.RegisterCondition("IsBonus", isBonusState);

            // True when the previous response had free spins and the current count did not fall.
            // For example, 3 then 5 gives true, and 3 then 3 also gives true. A null p gives a
            // null count, and the comparison with null is false.
            ResponseFuncCondition<SpinResponse> isFreeSpinsReTriggerActive =
                new ResponseFuncCondition<SpinResponse>((c, p) =>
                    p?.FreeSpins.Count > 0 &&
                    c.FreeSpins.Count >= p?.FreeSpins.Count);

            provider.RegisterCondition("IsFreeSpinsReTriggerActive", isFreeSpinsReTriggerActive);
            provider.RegisterCondition("IsFreeSpinsAndReSpinsEnd", isFreeSpinsAndReSpinsEnd);
            provider.RegisterCondition("IsRegularSpins", isRegularSpins);

            // Only true before any spin response exists, while the start-game response reports a
            // bonus.
            provider.RegisterCondition("IsBonusRecovery",
                new FuncCondition(() => _responseProvider.Previous == null && _startGameResponseProvider.Response.HasBonus));
            
            FuncCondition isReSpinFullBoard = new FuncCondition(IsReSpinFullBoard);

            // Example: GameStage 1 with a limit of 2 gives true, and GameStage 2 gives false.
            FuncCondition isDoublePrizesLocked = new FuncCondition(() =>
                _responseProvider.Current.GameStage < _reSpinsConfig.ReSpinsMaxDoublePrizedBoards);

            // Still true on the spin where the count has dropped to zero, as long as Previous had
            // re-spins.
            FuncCondition isOnReSpins = new FuncCondition(() =>
                _responseProvider.Current.ReSpinCount > 0 ||
                _responseProvider.Previous is {ReSpinCount: > 0});

            // Fires once, on the response where the re-spin count drops from nonzero to zero.
            FuncCondition isReSpinsEndFunc =
                new FuncCondition(() =>
                    _responseProvider.Previous != null
                    && _responseProvider.Previous.ReSpinCount != 0
                    && _responseProvider.Current != null
                    && _responseProvider.Current.ReSpinCount == 0);

            // && binds tighter than ||, so either Previous had re-spins or Current has some.
            FuncCondition isReSpinsFunc =
                new FuncCondition(() =>
                    _responseProvider.Previous != null && _responseProvider.Previous.ReSpinCount != 0
                    || _responseProvider.Current is {ReSpinCount: > 0});

            // The mirror of isReSpinsEndFunc: the count goes from zero to positive.
            FuncCondition isReSpinsStartFunc =
                new FuncCondition(() =>
                    _responseProvider.Previous != null
                    && _responseProvider.Previous.ReSpinCount == 0
                    && _responseProvider.Current != null
                    && _responseProvider.Current.ReSpinCount > 0);

            provider.RegisterCondition(Slot326ConditionConstants.IsOnReSpins, isOnReSpins);
            provider.RegisterCondition("IsReSpins", isReSpinsFunc);
            provider.RegisterCondition("IsReSpinsEnd", isReSpinsEndFunc);
            provider.RegisterCondition(Slot326ConditionConstants.IsReSpinsStart, isReSpinsStartFunc);

            provider.RegisterCondition(Slot326ConditionConstants.IsReSpinFullBoard, isReSpinFullBoard);
            provider.RegisterCondition(Slot326ConditionConstants.IsReSpinWithDoubledPrizes, isDoublePrizesLocked);
            // JackpotUpdate is a constant true condition.
            provider.RegisterCondition("JackpotUpdate", new ValueCondition<SpinResponse, int>(true));
            // JackpotWin is true when the progressive state shows any progress above zero.
            provider.RegisterCondition("JackpotWin",
                new FuncCondition<Slots.Common.API.Model.Machine.ProgressiveState>(state => state.currentProgress > 0));
        }

        /// <summary>
        /// A full board means the number of chip hits equals reels times the height of reel 0, for
        /// example 5 reels of 3 rows gives 15. This assumes every reel is as tall as reel 0.
        /// </summary>
        private bool IsReSpinFullBoard()
        {
            var spinResult = _responseProvider.Current;
            return spinResult.ViewReels.Find(_chipsConfig.ChipIconIds.Concat(_chipsConfig.JackpotChipIconIds).ToList())
                .Count == spinResult.ViewReels.Count * spinResult.ViewReels[0].Count;
        }
    }
}

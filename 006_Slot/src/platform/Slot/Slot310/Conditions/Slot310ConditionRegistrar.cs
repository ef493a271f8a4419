/*
 * Builds the named conditions that decide which presentation branches this slot takes, and
 * registers each one with the supplied condition provider. Most conditions ignore the spin
 * responses handed to them and instead read the tile-map movement state from the map data provider
 * at evaluation time, so they reflect whatever map that provider holds when the condition is
 * checked. Larger conditions are composed from smaller local ones with Or, And and GetInverted,
 * and some are wrapped with the response provider. Private helpers handle map progress, free-spin
 * mode fallback, hidden surface prizes and repeat visits to the current cell.
 */
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.TileMap;
using Slots.Common.API.Model.Machine.TileMapMovement;
using ICondition = TelmeRia.Core.Conditions.ICondition;
using PrizeType = TelmeRia.Shared.TileMapInfra.Models.MovementTileMap.PrizeType;

namespace TelmeRia.Slot.Slot.Slot310.Conditions {
    /// <summary>
    /// Holds the three injected providers so the lambdas created in RegisterConditions can query
    /// them lazily, long after registration has finished.
    /// </summary>
    public class Slot310ConditionRegistrar : IConditionRegistrar {
        private readonly ITileMapDataProvider _mapDataProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot310ConditionRegistrar(
            ITileMapDataProvider mapDataProvider,
            IStartGameResponseProvider startGameResponseProvider,
            IResponseProvider<SpinResponse> responseProvider) {
            _mapDataProvider = mapDataProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
        }

        /// <summary>
        /// Locals are created before anything that captures them, because composite conditions call
        /// IsSatisfied on earlier locals; each finished condition is then registered under a string
        /// key.
        /// </summary>
        public void RegisterConditions(IConditionProvider conditionProvider) {
            var freeSpinsCondition = new IsFreeSpins<SpinResponse>();
            var isFreeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>();
            var isReSpins = new IsReSpins<SpinResponse>();
            // A regular spin is one that is neither a free spin nor a respin.
            var isRegularSpins = freeSpinsCondition.Or(isReSpins).GetInverted();
            // Because && binds tighter than ||, this checks two inclusive ranges: an id of 4 or -3
            // matches, while 2, 6, -1 and 0 do not.
            var isChestWin = new ResponseFuncCondition<SpinResponse>((c, p) => {
                int id = _mapDataProvider.GetTileMapWithMovement().GetPrizeInfo().Id;
                return id >= 3 && id <= 5 || id >= -5 && id <= -2;
            });
            // Applies the same two id ranges to the out-of-bounds prize, but reads
            // OutOfBoundsModel without a null guard, so that model is expected to exist when this
            // is evaluated.
            var isChestAfertMermaidWin = new ResponseFuncCondition<SpinResponse>((c, p) => {
                var info = _mapDataProvider.GetTileMapWithMovement().OutOfBoundsModel.PrizeInfo;
                int id = info.Id;
                return id >= 3 && id <= 5 || id >= -5 && id <= -2;
            });
            // These three match one exact prize id each: 1, 2 and 6 respectively.
            var isCoinWin = new ResponseFuncCondition<SpinResponse>((c, p) => _mapDataProvider.GetTileMapWithMovement().GetPrizeInfo().Id == 1);
            var isWheelBonusWin = new ResponseFuncCondition<SpinResponse>((c, p) => _mapDataProvider.GetTileMapWithMovement().GetPrizeInfo().Id == 2);
            var isPickBonusWin = new ResponseFuncCondition<SpinResponse>((c, p) => _mapDataProvider.GetTileMapWithMovement().GetPrizeInfo().Id == 6);
            // Finish info counts as final only when it is present and is not the None value
            // recognised by FinishInfoModel.IsNone.
            var isFinal = new ResponseFuncCondition<SpinResponse>((c, p) => {
                var finishInfo = _mapDataProvider.GetTileMapWithMovement().FinishInfoModel;
                return finishInfo != null && !FinishInfoModel.IsNone(finishInfo);
            });
            // isFinal is checked first and && short-circuits, so FinishInfoModel.PrizeInfo is only
            // read once finish info is known to exist.
            var isCoinWinOnFinal = new ResponseFuncCondition<SpinResponse>((c, p) => isFinal.IsSatisfied(c, p) && _mapDataProvider.GetTileMapWithMovement().FinishInfoModel.PrizeInfo.Type == PrizeType.CoinBur);
            var isJackpotWinOnFinal = new ResponseFuncCondition<SpinResponse>((c, p) => isFinal.IsSatisfied(c, p) && _mapDataProvider.GetTileMapWithMovement().FinishInfoModel.PrizeInfo.Type == PrizeType.JackpotChest);
            var isFsWinOnFinal = new ResponseFuncCondition<SpinResponse>((c, p) => isFinal.IsSatisfied(c, p) && _mapDataProvider.GetTileMapWithMovement().FinishInfoModel.PrizeInfo.Type == PrizeType.Fs);
            // A chest prize is split by type: the id must fall in the chest ranges and the prize
            // type then selects coin or jackpot.
            var isCoinWinOnChest = new ResponseFuncCondition<SpinResponse>((c, p) => isChestWin.IsSatisfied(c, p) && _mapDataProvider.GetTileMapWithMovement().GetPrizeInfo().Type == PrizeType.CoinBur);
            var isJackpotWinOnChest = new ResponseFuncCondition<SpinResponse>((c, p) => isChestWin.IsSatisfied(c, p) && _mapDataProvider.GetTileMapWithMovement().GetPrizeInfo().Type == PrizeType.JackpotChest);
            // A free-spin trigger from a chest also requires the Fs prize type, and the current
            // response's freeSpinModeId picks the variant: mode 1 here, mode 2 in the next
            // condition.
            var isSkullCrossbonesFsTrigger = new ResponseFuncCondition<SpinResponse>((c, p) => {
                var info = _mapDataProvider.GetTileMapWithMovement().GetPrizeInfo();
                return isChestWin.IsSatisfied(c, p) && info.Type == PrizeType.Fs && c.freeSpinModeId == 1;
            });
            var isHereBeMonstersFsTrigger = new ResponseFuncCondition<SpinResponse>((c, p) => {
                var info = _mapDataProvider.GetTileMapWithMovement().GetPrizeInfo();
                return isChestWin.IsSatisfied(c, p) && info.Type == PrizeType.Fs && c.freeSpinModeId == 2;
            });
            // During free spins the same freeSpinModeId values 1 and 2 separate the two modes.
            var isSkullCrossbonesFs = new ResponseFuncCondition<SpinResponse>((c, p) => freeSpinsCondition.IsSatisfied(c, p) && c.freeSpinModeId == 1);
            var isHereBeMonstersFs = new ResponseFuncCondition<SpinResponse>((c, p) => freeSpinsCondition.IsSatisfied(c, p) && c.freeSpinModeId == 2);
            // Uses the method group, so the mode comes from the current response or, when that is
            // null, from the start-game response.
            var isHereBeMonstersAfterBonus = new ResponseFuncCondition<SpinResponse>(IsHereBeMonstersAfterBonus).WrapWithProvider(_responseProvider);
            var isFsTriggerOnChest = isSkullCrossbonesFsTrigger.Or(isHereBeMonstersFsTrigger);
            var isCoinFromChestWin = isCoinWinOnChest.Or(isCoinWinOnFinal);
            var isJackpotFromChestWin = isJackpotWinOnChest.Or(isJackpotWinOnFinal);
            var isFsFromChestWin = isFsTriggerOnChest.Or(isFsWinOnFinal);
            // Looks at the previous response, so it matches when the spin before was in mode 2 and
            // free spins are ending; a null previous response gives false.
            var isHereBeMonstersFsEnds = new ResponseFuncCondition<SpinResponse>((c, p) => p != null && p.freeSpinModeId == 2).And(isFreeSpinsEnd).ToWrappedShortCondition(_responseProvider);
            // A nudge needs mode 2 on the current response and at least one dynamic icon in it.
            var isNudge = new ResponseFuncCondition<SpinResponse>((c, p) => c.freeSpinModeId == 2 && c.GetAllDynamicIcons().Any());
            // The null-conditional operator makes the comparison false when OutOfBoundsModel is
            // null, because a lifted int comparison with null yields false.
            var isCoinWinAfterMermaid = new ResponseFuncCondition<SpinResponse>((c, p) => _mapDataProvider.GetTileMapWithMovement().OutOfBoundsModel?.PrizeInfo.Id == 1);
            var isWheelBonusWinAfterMermaid = new ResponseFuncCondition<SpinResponse>((c, p) => _mapDataProvider.GetTileMapWithMovement().OutOfBoundsModel?.PrizeInfo.Id == 2);
            var isPickBonusWinAfterMermaid = new ResponseFuncCondition<SpinResponse>((c, p) => _mapDataProvider.GetTileMapWithMovement().OutOfBoundsModel?.PrizeInfo.Id == 6);
            var isCoinFromChestWinAfterMermaid = new ResponseFuncCondition<SpinResponse>((c, p) => isChestAfertMermaidWin.IsSatisfied(c, p) && _mapDataProvider.GetTileMapWithMovement().OutOfBoundsModel?.PrizeInfo.Type == PrizeType.CoinBur);
            var isJackpotFromChestWinAfterMermaid = new ResponseFuncCondition<SpinResponse>((c, p) => isChestAfertMermaidWin.IsSatisfied(c, p) && _mapDataProvider.GetTileMapWithMovement().OutOfBoundsModel?.PrizeInfo.Type == PrizeType.JackpotChest);
            var isFsFromChestWinAfterMermaid = new ResponseFuncCondition<SpinResponse>((c, p) => isChestAfertMermaidWin.IsSatisfied(c, p) && _mapDataProvider.GetTileMapWithMovement().OutOfBoundsModel?.PrizeInfo.Type == PrizeType.Fs);
            // The lambda passes only the current response; the helper uses it just as a presence
            // check.
            var isNoPrizeOnSurface = new ResponseFuncCondition<SpinResponse>((c, p) => IsNoPrizeOnSurface(c));
            var isGarbage = new ResponseFuncCondition<SpinResponse>((c, p) => _mapDataProvider.GetTileMapWithMovement().GetPrizeInfo().Id == -1);
            // Id 0 combined with the visit count splits landings: with TimesVisited 1 this
            // matches, and with 2 or more the following condition applies instead, which tests for
            // the None prize type rather than id 0.
            var isNothingNoVisited = new ResponseFuncCondition<SpinResponse>((c, p) => _mapDataProvider.GetTileMapWithMovement().GetPrizeInfo().Id == 0 && !IsCurrentCellVisited());
            var isNothingVisited = new ResponseFuncCondition<SpinResponse>((c, p) => _mapDataProvider.GetTileMapWithMovement().GetPrizeInfo().Type == PrizeType.None && IsCurrentCellVisited());
            // Matches when any one of the six dig outcomes holds: coin, wheel, pick, chest coin,
            // chest jackpot or chest free-spin trigger.
            var isAnyPrizeWinAfterDig = isCoinWin.Or(isWheelBonusWin).Or(isPickBonusWin).Or(isCoinWinOnChest).Or(isJackpotWinOnChest).Or(isFsTriggerOnChest).ToWrappedShortCondition(_responseProvider);
            // Each of these reads the out-of-bounds model's Type directly: Save for the first,
            // Continue for the second.
            var isOutOfBoundsNotSavedOption = new ResponseFuncCondition<SpinResponse>((c, p) => _mapDataProvider.GetTileMapWithMovement().OutOfBoundsModel.Type == OutOfBoundsType.Save);
            var isOutOfBoundsSavedOption = new ResponseFuncCondition<SpinResponse>((c, p) => _mapDataProvider.GetTileMapWithMovement().OutOfBoundsModel.Type == OutOfBoundsType.Continue);
            // Fetches the FreeSpinJackpot progressive state twice, first to make sure its
            // checkpoints exist and then to look for a checkpoint with the given win type string.
            var isJackpotOnFreeSpinsWin = new ResponseFuncCondition<SpinResponse>((c, p) => SpinResponseExtensions.GetProgressiveState(c, ProgressiveType.FreeSpinJackpot).checkpoints != null &&
                                                                                            SpinResponseExtensions.GetProgressiveState(c, ProgressiveType.FreeSpinJackpot).checkpoints.Any(a => a.winType == "COLLECT_TOTAL_BET_MULTIPLIER_TO_CALCULATE_SPIN_RESULT"));
            var doesMapHaveProgress = new ResponseFuncCondition<SpinResponse>((c, p) => DoesMapHaveProgress()).WrapWithProvider(_responseProvider);
            // Consumers find these conditions by the string keys, so renaming a key changes which
            // lookups still resolve.
            conditionProvider.RegisterCondition("IsRegularSpins", isRegularSpins);
            conditionProvider.RegisterCondition("IsFreeSpins", freeSpinsCondition);
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", isFreeSpinsEnd);
            // Unlike the others, this condition is evaluated against a ProgressiveState and holds
            // whenever its currentProgress is above zero.
            conditionProvider.RegisterCondition("JackpotWin", new FuncCondition<ProgressiveState>(state => state.currentProgress > 0));
            // A constant condition that is always satisfied.
            conditionProvider.RegisterCondition("JackpotUpdate", new ValueCondition<SpinResponse, int>(true));
            conditionProvider.RegisterCondition("IsJackpotOnFreeSpinsWin", isJackpotOnFreeSpinsWin);
            conditionProvider.RegisterCondition("IsNudge", isNudge);
            conditionProvider.RegisterCondition("IsCoinWin", isCoinWin);
            conditionProvider.RegisterCondition("IsWheelBonusWin", isWheelBonusWin);
            conditionProvider.RegisterCondition("IsPickBonusWin", isPickBonusWin);
            conditionProvider.RegisterCondition("IsCoinFromChestWin", isCoinFromChestWin);
            conditionProvider.RegisterCondition("IsJackpotFromChestWin", isJackpotFromChestWin);
            conditionProvider.RegisterCondition("IsSkullCrossbonesFsTrigger", isSkullCrossbonesFsTrigger);
            conditionProvider.RegisterCondition("IsHereBeMonstersFsTrigger", isHereBeMonstersFsTrigger);
            conditionProvider.RegisterCondition("IsSkullCrossbonesFs", isSkullCrossbonesFs);
            conditionProvider.RegisterCondition("IsHereBeMonstersFs", isHereBeMonstersFs);
            conditionProvider.RegisterCondition("IsFsFromChestWin", isFsFromChestWin);
            conditionProvider.RegisterCondition("IsHereBeMonstersFsEnds", isHereBeMonstersFsEnds);
            conditionProvider.RegisterCondition("IsHereBeMonstersAfterBonus", isHereBeMonstersAfterBonus);
            conditionProvider.RegisterCondition("IsCoinWinAfterMermaid", isCoinWinAfterMermaid);
            conditionProvider.RegisterCondition("IsWheelBonusWinAfterMermaid", isWheelBonusWinAfterMermaid);
            conditionProvider.RegisterCondition("IsPickBonusWinAfterMermaid", isPickBonusWinAfterMermaid);
            conditionProvider.RegisterCondition("IsCoinFromChestWinAfterMermaid", isCoinFromChestWinAfterMermaid);
            conditionProvider.RegisterCondition("IsFsFromChestWinAfterMermaid", isFsFromChestWinAfterMermaid);
            conditionProvider.RegisterCondition("IsJackpotFromChestWinAfterMermaid", isJackpotFromChestWinAfterMermaid);
            conditionProvider.RegisterCondition("IsNoPrizeOnSurface", isNoPrizeOnSurface);
            conditionProvider.RegisterCondition("IsGarbage", isGarbage);
            conditionProvider.RegisterCondition("IsNothingNoVisited", isNothingNoVisited);
            conditionProvider.RegisterCondition("IsNothingVisited", isNothingVisited);
            conditionProvider.RegisterCondition("AnyPrizeWinAfterDig", isAnyPrizeWinAfterDig);
            conditionProvider.RegisterCondition("DoesMapHaveProgress", doesMapHaveProgress);
            conditionProvider.RegisterCondition("IsOutOfBoundsNotSavedOption", isOutOfBoundsNotSavedOption);
            conditionProvider.RegisterCondition("IsOutOfBoundsSavedOption", isOutOfBoundsSavedOption);
            conditionProvider.RegisterCondition("IsFinal", isFinal);
            // Holds only when no previous spin response exists yet and the start-game response
            // reports a bonus, which is the situation right after a game start with a bonus
            // already under way.
            conditionProvider.RegisterCondition("IsBonusRecovery", new FuncCondition(() => _responseProvider.Previous == null && _startGameResponseProvider.Response.HasBonus));
        }

        /// <summary>
        /// When the movement map is the None value, the plain tile map model is used instead;
        /// progress means its completed-moves list is not null or empty.
        /// </summary>
        private bool DoesMapHaveProgress() {
            var tileMap = (TileMapWithMovement.IsNone(_mapDataProvider.GetTileMapWithMovement()) ? _mapDataProvider.GetTileMapModel() : _mapDataProvider.GetTileMapWithMovement().Map);
            var moves = tileMap.CompletedMoves.Moves;
            return !moves.IsNullOrEmpty();
        }

        /// <summary>
        /// Falls back to the start-game response's spin response when there is no current response,
        /// so the check can also run before the first spin.
        /// </summary>
        private bool IsHereBeMonstersAfterBonus(SpinResponse current, SpinResponse previous) {
            return ((current ?? _startGameResponseProvider.Response.SpinResponse)).freeSpinModeId == 2;
        }

        private bool IsNoPrizeOnSurface2(SpinResponse spinResponse) {
            if (spinResponse?.GetTileMapMovementFeature().PrizeInfo == null) {
                return false;
            }
            var prize = spinResponse.GetTileMapMovementFeature().PrizeInfo;
            return !(prize.FakeId == prize.Id);
        }

        /// <summary>
        /// Returns false for a null response; otherwise the prize comes from the map provider, and
        /// it counts as hidden when it is not None and its FakeId differs from its Id, for example
        /// FakeId 0 with Id 4 gives true.
        /// </summary>
        private bool IsNoPrizeOnSurface(SpinResponse spinResponse) {
            if (spinResponse == null) {
                return false;
            }
            var prize = _mapDataProvider.GetTileMapWithMovement().GetPrizeInfo();
            return !PrizeInfo.IsNone(prize) && !(prize.FakeId == prize.Id);
        }

        /// <summary>
        /// Indexes the current response's game map by row and then column; a TimesVisited of 2 or
        /// more counts as visited, 1 does not, and with no current response the result is false.
        /// </summary>
        private bool IsCurrentCellVisited() {
            if (_responseProvider.Current != null) {
                var map = _responseProvider.Current.GetTileMapMovementFeature().GameMap;
                var currentCell = map.Cells[map.CurrentPosition.Row][map.CurrentPosition.Column];
                return currentCell.TimesVisited > 1;
            }

            return false;
        }
    }
}

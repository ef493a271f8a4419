/*
 * Builds the slot's conditions and registers them under string keys. It combines generic
 * spin-response conditions with lambdas over three providers: the spin response, the Maas spin
 * model and the Maas start-game model. Each lambda reads Current and Previous when it is
 * evaluated, not when it is registered. When no previous Maas spin exists, several checks fall
 * back to the start-game model to describe a restored session. Because the comparisons are lifted
 * over null-conditional reads, a missing model makes an == or > test false but makes a != test
 * true.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot377.Configs;
using TelmeRia.Slot.Slot.Slot377.Model;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot377.Conditions
{
    public class Slot377ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseProvider<Slot377MaasSpinModel> _maasResponseProvider;
        /// <summary>
        /// Read only as a fallback, when the Maas spin provider has no previous or no current
        /// model.
        /// </summary>
        private readonly IResponseProvider<Slot377MaasStartGameModel> _maasStartGameResponseProvider;
        private readonly Slot377IconsConfig _iconsConfig;

        public Slot377ConditionRegistrar(
            IResponseProvider<SpinResponse> responseProvider,
            Slot377IconsConfig iconsConfig,
            IResponseProvider<Slot377MaasSpinModel> maasResponseProvider,
            IResponseProvider<Slot377MaasStartGameModel> maasStartGameResponseProvider
        )
        {
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
            _maasResponseProvider = maasResponseProvider;
            _maasStartGameResponseProvider = maasStartGameResponseProvider;
        }

        /// <summary>
        /// The method is virtual, so a derived registrar can change the set. The free-spin,
        /// first-free-spin and last-free-spin-on-restore conditions are each shared between their
        /// own key and IsBaseGameMode.
        /// </summary>
        public virtual void RegisterConditions(IConditionProvider conditionProvider)
        {
            ICondition isScatterCondition = new IsScatter<SpinResponse>().WrapWithProvider(_responseProvider);
            IsFreeSpins<SpinResponse> isFreeSpins = new IsFreeSpins<SpinResponse>();
            IsFreeSpinsStart<SpinResponse> isFreeSpinsStart = new IsFreeSpinsStart<SpinResponse>();
            IsFreeSpinsEnd<SpinResponse> isFreeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>();
           
            FuncCondition isFreeSpinRecovery = new FuncCondition(IsFreeSpinRecovery);
            FuncCondition isFreeSpinCondition = new FuncCondition(IsFreeSpin);
            // Example: previous FreeSpins.Count is 0, current is 10, and both routes are freeSpin,
            // which gives true. With no previous response, null == 0 is false, so the result is
            // false.
            FuncCondition isFirstFreeSpinCondition = new FuncCondition(() =>
                _responseProvider.Current?.FreeSpins.Count > 0 &&
                _responseProvider.Previous?.FreeSpins.Count == 0 &&
                _maasResponseProvider.Current?.NextRoute == "freeSpin" &&
                _maasResponseProvider.Previous?.NextRoute == "freeSpin"
            );
            // Needs no previous Maas spin, a current count of 0, a total above 0 and a start-game
            // CurrentFreeSpinAmount of exactly 1. Count 0, total 8 and amount 1 gives true; amount
            // 2 gives false.
            FuncCondition isLastFreeSpinOnRestore = new FuncCondition(() =>
                    _maasResponseProvider.Previous == null &&
                    _maasResponseProvider.Current?.CurrentFreeSpinCount == 0 &&
                    _maasResponseProvider.Current?.TotalFreeSpinCount > 0 &&
                    _maasStartGameResponseProvider.Current?.FreeSpins.CurrentFreeSpinAmount == 1);
            // The start-game route decides only when there is no current Maas model.
            FuncCondition isNextSpinFreeSpin = new FuncCondition(() =>
                (_maasResponseProvider.Current != null && _maasResponseProvider.Current.NextRoute == "freeSpin") || 
                (_maasResponseProvider.Current == null && _maasStartGameResponseProvider.Current?.NextRoute == "freeSpin"));

            IsReSpins<SpinResponse> isReSpins = new IsReSpins<SpinResponse>();
            IsReSpinsEnd<SpinResponse> isReSpinsEnd = new IsReSpinsEnd<SpinResponse>();
            // Respin state covers both an active respin and a respin end, and IsRegularSpin
            // combines it with isFreeSpins.
            IResponseCondition<SpinResponse> isReSpinsCondition = isReSpins.Or(isReSpinsEnd).ToResponseCondition();

            IsRegularSpin<SpinResponse> isRegularSpin = new IsRegularSpin<SpinResponse>(isFreeSpins, isReSpinsCondition);

            // Some keys are literals that are not defined in Slot377ConditionConstants.
            conditionProvider.RegisterCondition("IsScatter", isScatterCondition);
            conditionProvider.RegisterCondition("IsRegularSpins", isRegularSpin.ToWrappedShortCondition(_responseProvider));
            // True only when the free-spin, first-free-spin and last-free-spin-on-restore checks
            // are all false.
            conditionProvider.RegisterCondition(Slot377ConditionConstants.IsBaseGameMode, isFreeSpinCondition.GetInverted().And(isFirstFreeSpinCondition.GetInverted()).And(isLastFreeSpinOnRestore.GetInverted()));
            conditionProvider.RegisterCondition(Slot377ConditionConstants.IsFreeSpinRecovery, isFreeSpinRecovery);
            conditionProvider.RegisterCondition(Slot377ConditionConstants.IsFirstFreeSpins, isFirstFreeSpinCondition);
            conditionProvider.RegisterCondition(Slot377ConditionConstants.IsFreeSpinMode, isFreeSpinCondition);
            conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpins.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsStart", isFreeSpinsStart.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", isFreeSpinsEnd.WrapWithProvider(_responseProvider));
            // Current 3 with total 10 gives true; current 10 with total 10 gives false; a missing
            // model gives false.
            conditionProvider.RegisterCondition(Slot377ConditionConstants.IsFreeSpinSessionInProgress, new FuncCondition(() =>
                _maasResponseProvider.Current?.CurrentFreeSpinCount > 0 &&
                _maasResponseProvider.Current?.TotalFreeSpinCount >
                _maasResponseProvider.Current?.CurrentFreeSpinCount
            ));
            // Flattens the inner lists of ViewReels and checks each id against CashIconIds.
            conditionProvider.RegisterCondition(Slot377ConditionConstants.IsCashIconsFeature, new FuncCondition(() =>
                _responseProvider.Current.ViewReels.SelectMany(i => i)
                    .Any(i => _iconsConfig.CashIconIds.Contains(i))
            ));
            conditionProvider.RegisterCondition(Slot377ConditionConstants.IsLastFreeSpinOnRestore, isLastFreeSpinOnRestore);
            conditionProvider.RegisterCondition(Slot377ConditionConstants.IsNextSpinFreeSpin, isNextSpinFreeSpin);
            // True on the response where the route becomes PickBonusRoute. With no previous model,
            // the != test is true, so a first response that routes to the bonus counts as a start.
            conditionProvider.RegisterCondition(Slot377ConditionConstants.IsPickBonusStart, new FuncCondition(() =>
                _maasResponseProvider.Previous?.NextRoute != Slot377Constants.PickBonusRoute &&
                _maasResponseProvider.Current?.NextRoute == Slot377Constants.PickBonusRoute
            ));
            // Also true on restore: with no previous Maas spin, a start-game route of
            // PickBonusRoute keeps the bonus active.
            conditionProvider.RegisterCondition(Slot377ConditionConstants.IsPickBonus, new FuncCondition(() =>
                _maasResponseProvider.Current?.NextRoute == Slot377Constants.PickBonusRoute ||
                    (_maasStartGameResponseProvider.Current?.NextRoute == Slot377Constants.PickBonusRoute && _maasResponseProvider.Previous == null)
            ));
            // An end is a response that still carries PickBonusGame data but no longer routes to
            // the bonus.
            conditionProvider.RegisterCondition(Slot377ConditionConstants.IsPickBonusEnd, new FuncCondition(() =>
                _maasResponseProvider.Current?.PickBonusGame != null &&
                    _maasResponseProvider.Current?.NextRoute != Slot377Constants.PickBonusRoute
            ));
            // Narrows pick bonus end to extra wins outside any free-spin context: not a free spin,
            // not a recovery, and TotalFreeSpinCount of exactly 0. A null current model fails the
            // first test.
            conditionProvider.RegisterCondition(Slot377ConditionConstants.IsBonusExtraWin, new FuncCondition(() =>
                _maasResponseProvider.Current?.PickBonusGame != null &&
                _maasResponseProvider.Current?.NextRoute != Slot377Constants.PickBonusRoute &&
                (_maasResponseProvider.Current?.WinType.IsAnyExtraWin() ?? false) &&
                !IsFreeSpin() &&
                !IsFreeSpinRecovery() &&
                _maasResponseProvider.Current?.TotalFreeSpinCount == 0
            ));
            // The ?? false turns a missing model into false, and the && short-circuit then skips
            // IsFreeSpin.
            conditionProvider.RegisterCondition(Slot377ConditionConstants.IsExtraWinOutsideFreeSpins,
                    new FuncCondition(() => (_maasResponseProvider.Current?.WinType.IsAnyExtraWin() ?? false) && !IsFreeSpin())
            );
            // True while the spin-response provider has no previous response.
            conditionProvider.RegisterCondition("OnStartCondition", new ResponseFuncCondition<SpinResponse>((c, p) => p == null).WrapWithProvider(_responseProvider));
        }

        /// <summary>
        /// Handles three cases: with no models it defers to recovery, and with only a current model
        /// the start-game amount must be above 0. With both models, the clauses reduce to a
        /// previous count above 0 and a current count of at least 0. Previous 3 with current 2
        /// gives true, previous 1 with current 0 gives true, and previous 0 with current 5 gives
        /// false.
        /// </summary>
        private bool IsFreeSpin()
        {
            var previousModel = _maasResponseProvider.Previous;
            var currentModel = _maasResponseProvider.Current;

            // For recovery since here currentModel == null
            if (previousModel == null && currentModel == null)
            {
                return IsFreeSpinRecovery();
            }
            else if (previousModel == null)
            {
                var leftFreespins = _maasStartGameResponseProvider.Current.FreeSpins.CurrentFreeSpinAmount;
                return currentModel.CurrentFreeSpinCount >= 0 && leftFreespins > 0;
            }

            return currentModel.CurrentFreeSpinCount >= 0 && previousModel.CurrentFreeSpinCount > 0 ||
                currentModel.CurrentFreeSpinCount == 0 && previousModel.CurrentFreeSpinCount > 0;
        }

        /// <summary>
        /// Example: amount 3 gives true, amount 0 with total 8 gives true, and amount 0 with total
        /// 0 gives false. Any previous Maas spin makes the result false.
        /// </summary>
        private bool IsFreeSpinRecovery()
        {
            var model = _maasStartGameResponseProvider.Current;
            return _maasResponseProvider.Previous == null &&
                (model.FreeSpins.CurrentFreeSpinAmount > 0 ||
                 model.FreeSpins.CurrentFreeSpinAmount == 0 && model.FreeSpins.TotalFreeSpinAmount > 0);
        }
    }
}

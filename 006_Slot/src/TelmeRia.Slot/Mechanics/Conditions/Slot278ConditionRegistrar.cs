/*
 * Combines per-response checks for free spins, respins, external bonuses, scatters, progress
 * changes and extra wins into named conditions and registers each under a string key. Many
 * building blocks exist both unwrapped and wrapped with the response provider, and each
 * combination is built from one form or the other. Super features are recognised by mode id: free
 * spins by a configured id and respins by a constant.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.ExternalBonusGame;
using TelmeRia.Shared.Popups.ExtraWin.Conditions;
using TelmeRia.Shared.Popups.ExtraWin.DataProviders;
using TelmeRia.Shared.Slot.Denomination;
using TelmeRia.Slot.Slot.Slot278.Configuration;

namespace TelmeRia.Slot.Slot.Slot278.Conditions
{
    public class Slot278ConditionRegistrar : IConditionRegistrar
    {
        /// <summary>
        /// Respin mode id that marks a super respin; super free spins take their mode id from
        /// configuration instead.
        /// </summary>
        private const int SuperReSpinModeId = 1;

        private readonly IExtraWinDataProvider _extraWinProvider;
        private readonly ISlot278Config _config;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IDenominationController _denominationController;

        public Slot278ConditionRegistrar(IExtraWinDataProvider extraWinProvider,
                                         ISlot278Config config,
                                         IResponseProvider<SpinResponse> responseProvider,
                                         IDenominationController denominationController)
        {
            _extraWinProvider = extraWinProvider;
            _config = config;
            _responseProvider = responseProvider;
            _denominationController = denominationController;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            #region Common Conditions

            // True when denomination is enabled; it gates the jackpot progress conditions built
            // below.
            var isFeatureChoiceExists = new FuncCondition(() => _denominationController.IsDenominationEnabled).WrapForResponse<SpinResponse>();

            var isFreeSpinsStart = new IsFreeSpinsStart<SpinResponse>();
            var isFreeSpins = new IsFreeSpins<SpinResponse>();
            var isFreeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>();

            var isFreeSpinsEndWithProvider = isFreeSpinsEnd.WrapWithProvider(_responseProvider);

            var isReSpins = new IsReSpins<SpinResponse>();
            var isReSpinsStart = new IsReSpinsStart<SpinResponse>();
            var isReSpinsStartWithProvider = isReSpinsStart.WrapWithProvider(_responseProvider);
            var isReSpinsEnd = new IsReSpinsEnd<SpinResponse>();
            var isReSpinsEndWithProvider = isReSpinsEnd.WrapWithProvider(_responseProvider);

            var isExternalBonus = new IsExternalBonus<SpinResponse>();
            var isExternalBonusWithProvider = isExternalBonus.WrapWithProvider(_responseProvider);

            var isScatter = new IsScatter<SpinResponse>();
            var isScatterWithProvider = isScatter.WrapWithProvider(_responseProvider);

            // Detects a change in the configured global progress value; joined with the
            // denomination check, it drives the progress updates at feature start and at feature
            // end.
            var isJackpotWin = new IsProgressValueChanged<SpinResponse>(_config.ProgressConfig.GlobalProgressId);
            var isJackpotWinWithDenomination = isJackpotWin.And(isFeatureChoiceExists);
            var isExtraWin = new IsExtraWin(_extraWinProvider);
            // An external bonus that also has an extra win yields false here.
            var isBonusWithoutExtraWin = isExternalBonus.And(isExtraWin.WrapForResponse<SpinResponse>().GetInverted()).ToWrappedShortCondition(_responseProvider);

            var isFsStartOrReSpinsStart = isFreeSpinsStart.Or(isReSpinsStart);
            var isFreeSpinsEndOrReSpinsEnd = isReSpinsEnd.Or(isFreeSpinsEnd);

            // A free spins end counts only when the ending spin has no scatter; this variant is
            // what the IsFreeSpinsEnd key receives.
            var isFreeSpinsEndWithoutScatter = isFreeSpinsEnd.And(isScatter.GetInverted()).ToWrappedShortCondition(_responseProvider);

            var isProgressUpdateOnFeatureStart = isJackpotWinWithDenomination.And(isFsStartOrReSpinsStart).ToWrappedShortCondition(_responseProvider);
            var isProgressUpdateOnFeatureEnd = isJackpotWinWithDenomination.And(isFreeSpinsEndOrReSpinsEnd).ToWrappedShortCondition(_responseProvider);

            var isSuperFreeSpins = new IsFreeSpinModeId<SpinResponse>(_config.SuperFreeSpinsModeId).WrapWithProvider(_responseProvider);
            var isSuperReSpinMode = new IsReSpinModeId<SpinResponse>(SuperReSpinModeId);
            var isSuperReSpin = isSuperReSpinMode.WrapWithProvider(_responseProvider);

            var isAnySuperFeature = isSuperFreeSpins.Or(isSuperReSpin);

            // Super free spins or super respins on the spin that starts free spins or respins.
            var isAnySuperFeatureStart = isAnySuperFeature.And(isFsStartOrReSpinsStart.ToWrappedShortCondition(_responseProvider));

            // True during a super feature except on a free spins or respins end; super respins
            // ending on this spin give false.
            var isAverageBetRecovery = isAnySuperFeature
               .And(isReSpinsEndWithProvider.Or(isFreeSpinsEndWithProvider)
                    .GetInverted());

            // A regular spin has neither an external bonus nor a scatter.
            var isRegularSpins = isExternalBonusWithProvider.Or(isScatterWithProvider).GetInverted();

            // True outside free spins, respins and external bonus. Reduce gets one mapping that
            // returns the current response and one that returns null.
            var showStartPopup = isFreeSpins
               .Or(isReSpins)
               .Or(isExternalBonus)
               .GetInverted()
               .Reduce((SpinResponse curr) => curr,
                    (SpinResponse curr) => null);

            var isWildMultipliersActive = isFreeSpins
               .Or(isFreeSpinsEnd)
               .ToWrappedShortCondition(_responseProvider);

            // Outside respins and their end spin, the win must be strictly above bet value times
            // lines: with a bet of 2 and 20 lines, a win of 50 passes but 40 does not. The second
            // Reduce mapping returns the provider's previous response.
            var randomSoundPlay = isReSpins
               .Or(isReSpinsEnd)
               .GetInverted()
               .AndFunc((curr, prev) => curr.WinAmount > curr.Bet.Value * curr.LinesCount)
               .Reduce((SpinResponse curr) => curr,
                    (SpinResponse curr) => _responseProvider.Previous);

            // False on the spin where super respins start and on the spin where they end, true on
            // every other spin.
            var jackpotUpdateCondition = isReSpinsStartWithProvider.And(isSuperReSpin)
               .Or(isSuperReSpin.And(isReSpinsEndWithProvider))
               .GetInverted();


            #endregion

            conditionProvider.RegisterCondition("IsRegularSpins", isRegularSpins);
            conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpins.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", isFreeSpinsEndWithoutScatter);
            conditionProvider.RegisterCondition("IsReSpins", isReSpins);
            // Registers a new unwrapped IsReSpinsEnd, not the provider-wrapped instance built
            // above.
            conditionProvider.RegisterCondition("IsReSpinsEnd", new IsReSpinsEnd<SpinResponse>());
            conditionProvider.RegisterCondition("IsSuperFreeSpins", isSuperFreeSpins);
            conditionProvider.RegisterCondition("IsWildMultipliersActive", isWildMultipliersActive);
            conditionProvider.RegisterCondition("ShowStartPopup", showStartPopup);

            conditionProvider.RegisterCondition("IsBonus", isExternalBonusWithProvider);

            conditionProvider.RegisterCondition("IsSuperReSpin", isSuperReSpin);
            conditionProvider.RegisterCondition("IsAverageBetRecovery", isAverageBetRecovery);
            conditionProvider.RegisterCondition("IsAnySuperFeature", isAnySuperFeature);
            conditionProvider.RegisterCondition("IsProgressUpdateOnFeatureStart", isProgressUpdateOnFeatureStart);
            conditionProvider.RegisterCondition("IsProgressUpdateOnFeatureEnd", isProgressUpdateOnFeatureEnd);
            // Registers the bare mode check, without the provider wrapper used by the
            // IsSuperReSpin key.
            conditionProvider.RegisterCondition("IsUseAverageBetForJackpots", isSuperReSpinMode);
            conditionProvider.RegisterCondition("IsBonusWithoutExtraWin", isBonusWithoutExtraWin);
            conditionProvider.RegisterCondition("IsAnySuperFeatureStart", isAnySuperFeatureStart);
            conditionProvider.RegisterCondition("JackpotUpdate", jackpotUpdateCondition);
            conditionProvider.RegisterCondition("RandomSoundPlay", randomSoundPlay);
            // The unwrapped free spins check, whereas the IsFreeSpins key receives the
            // provider-wrapped form.
            conditionProvider.RegisterCondition(Slot278ConditionConstants.ReplaceFreeSpinsWilds, isFreeSpins);
        }
    }
}

/*
 * Registers slot 290's named conditions with the condition provider in a single pass. Most are
 * built from shared response conditions, some used as they are and some passed through
 * WrapWithProvider with the response provider. The rest are closures over the response provider,
 * the feature bet manager and the jackpot-on-field provider, so their state is read on each
 * evaluation.
 */
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.Conditions;
using TelmeRia.Shared.Popups.ExtraWin.DataProviders;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons;

namespace TelmeRia.Slot.Slot.Slot290.Condition
{
    /// <summary>
    /// The conditions of slot 290: re-spins triggered, going on, ending and recovered; free spins triggered; the
    /// extra win; a raised feature bet; and the jackpot bonus of a re-spins jackpot icon (stored in the response's
    /// jackpots on the game field, or still to be played on recovery).
    /// </summary>
    internal class Slot290ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IExtraWinDataProvider _extraWinProvider;
        private readonly FeatureBetFeatureManager _featureBetManager;
        private readonly Slot290JackpotOnGameFieldProvider _jackpotOnGameFieldProvider;

        public Slot290ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider,
            IExtraWinDataProvider extraWinProvider,
            FeatureBetFeatureManager featureBetManager,
            Slot290JackpotOnGameFieldProvider jackpotOnGameFieldProvider)
        {
            _responseProvider = responseProvider;
            _extraWinProvider = extraWinProvider;
            _featureBetManager = featureBetManager;
            _jackpotOnGameFieldProvider = jackpotOnGameFieldProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // Each condition object is created once and may back several names. isReSpinsStart
            // backs two, isReSpinsEnd backs three (counting IsReSpinFeature, which combines it),
            // and isFreeSpinsStart backs two.
            var isReSpinsStart = new IsReSpinsStart<SpinResponse>();
            var isReSpins = new IsReSpins<SpinResponse>();
            var isReSpinsEnd = new IsReSpinsEnd<SpinResponse>();
            var isFreeSpinsStart = new IsFreeSpinsStart<SpinResponse>();
            var isExternalBonus = new IsExternalBonus<SpinResponse>();
            // Holds when there is no previous response but the current one has re-spins left. For
            // example, previous null with ReSpinCount 2 gives true, and a null current gives
            // false.
            var isReSpinsRecovery = new ResponseFuncCondition<SpinResponse>((current, previous) =>
                previous == null && current != null && current.ReSpinCount > 0);
            // Takes no arguments and reads the provider's Previous directly.
            var isRecovery = new FuncCondition(() => _responseProvider.Previous == null);

            conditionProvider.RegisterCondition("IsReSpinsTriggered", isReSpinsStart);
            conditionProvider.RegisterCondition("IsReSpinsStart", isReSpinsStart.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsReSpinFeature", isReSpins.Or(isReSpinsEnd).ToResponseCondition());
            conditionProvider.RegisterCondition("IsReSpinsEnd", isReSpinsEnd.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsLastReSpin", isReSpinsEnd.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsReSpinsRecovery", isReSpinsRecovery);

            conditionProvider.RegisterCondition("IsFreeSpinsTriggered", isFreeSpinsStart);
            conditionProvider.RegisterCondition("IsFreeSpinsStart", isFreeSpinsStart);

            conditionProvider.RegisterCondition("IsExtraWin", new IsExtraWin(_extraWinProvider));

            // True only for a raised feature bet. With bet values 1, 2 and 5, a current value of 2
            // passes and 1 does not. The null and count checks come first so that Min never runs
            // on an empty list, where it would throw.
            conditionProvider.RegisterCondition("IsActiveFeatureBet", new FuncCondition(() =>
                _featureBetManager.FeatureBetValues != null
                && _featureBetManager.FeatureBetValues.Count > 0
                && _featureBetManager.FeatureBetValue > _featureBetManager.FeatureBetValues.Min(i => i.BetValue)));

            // Takes an icon's feature data and holds when the jackpot provider returns a message
            // for that icon's position.
            conditionProvider.RegisterCondition("IsJackpotBonusStored", new FuncCondition<Slot290IconFeatureDto>(data =>
                _jackpotOnGameFieldProvider.GetJackpotMessageByPosition(data.IconPosition) != null));
            // Both recovery variants first require that there is no previous response. They then
            // differ on the external bonus check: this one takes it as it is, and the skipped
            // variant takes it inverted.
            conditionProvider.RegisterCondition("IsJackpotBonusRecovery",
                isRecovery.And(isExternalBonus.WrapWithProvider(_responseProvider)));
            conditionProvider.RegisterCondition("IsJackpotBonusSkippedRecovery",
                isRecovery.And(isExternalBonus.WrapWithProvider(_responseProvider).GetInverted()));
        }
    }
}

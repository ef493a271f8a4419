/*
 * Holds the fixed settings for this slot machine and turns spin responses into named conditions.
 * Slot348Config groups fixed-value sections for anticipation, layout, switcher, icons and
 * jackpots, and its Load ignores the JSON it is given. Slot348ConditionRegistrar builds predicates
 * over the current and previous SpinResponse held by the response provider, and over the bet
 * manager's feature value. It registers them by string name so that other components, such as the
 * footer and symbol enumerator, can look them up. Most predicates read Current directly, so they
 * expect at least one response to have arrived.
 */
namespace TelmeRia.Slot.Slot.Slot348.Config
{
    using System.Collections.Generic;
    using System.Linq;
    using Shared.Slot.Anticipation.Calculator;
    using Shared.Slot.Anticipation.Config;
    using Shared.Slot.Config;
    using Jackpots.Config;
    using Newtonsoft.Json.Linq;
    using Core;
    using Core.Conditions;
    using Core.ReelNetAPI;
    using Shared.Managers;

    /// <summary>
    /// Anticipation timing and calculator limits are fixed constants; the icon-count limit is
    /// Range(2, 5) and the reel-index limit is Range(0, 4).
    /// </summary>
    public class Slot348AnticipationConfig : IAnticipationConfig
    {
        public int SpinSpeed => 100;
        public int Duration => 1000;
        public int AccelerationDuration => 100;
        public AnticipationCalculatorConfig AnticipationCalculatorConfig { get; } =
            new AnticipationCalculatorConfig
            {
                IconCountLimit = new Range(2, 5), ReelIndexLimit = new Range(0, 4)
            };
    }

    /// <summary>
    /// Fixed layout of 4 lines by 5 reels; only engine 0 is listed as a regular engine.
    /// </summary>
    public class Slot348CommonConfig
    {
        public int LineCount => 4;
        public int ReelCount => 5;
        public List<int> RegularEngineIndexes { get; } = new List<int>
        {
            0
        };
    }

    /// <summary>
    /// Each predicate compares Current with Previous, where a null Previous means the first
    /// response after loading, which is treated as recovery.
    /// </summary>
    public class Slot348ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IBetManagerProvider _betManager;

        public Slot348ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider, IBetManagerProvider betManager)
        {
            _responseProvider = responseProvider;
            _betManager = betManager;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            IsFreeSpins<SpinResponse> isFreeSpins = new IsFreeSpins<SpinResponse>();
            IsReSpins<SpinResponse> isReSpins = new IsReSpins<SpinResponse>();

            var isFreeSpinsOrEnd = isFreeSpins.Or(new IsFreeSpinsEnd<SpinResponse>()).ToWrappedShortCondition(_responseProvider);
            var isFreeSpinsStart = new IsFreeSpinsStart<SpinResponse>().ToWrappedShortCondition(_responseProvider);
            var isReSpinsStart = new IsReSpinsStart<SpinResponse>().ToWrappedShortCondition(_responseProvider);
            // True on recovery into free spins: there is no previous response yet, but the current
            // one still has free spins pending.
            var isFreeSpinsRecovery = new ResponseFuncCondition<SpinResponse>((c, p) => p == null && c.FreeSpins.Count > 0).ToWrappedShortCondition(_responseProvider);

            // The deciding checks are on Previous: it must exist and have had no free spins and no
            // respins, so the current spin started from plain base game.
            var isBaseGameWithTriggers = new FuncCondition(() => _responseProvider.Current.FreeSpins.Count >= 0 &&
                                                     _responseProvider.Current.ReSpinCount >= 0 &&
                                                     _responseProvider.Previous != null &&
                                                     _responseProvider.Previous.FreeSpins.Count == 0 &&
                                                     _responseProvider.Previous.ReSpinCount == 0);

            // Built from the negation of "free spins or respins", so it targets spins outside both
            // features.
            var showStartPopup = isFreeSpins.Or(isReSpins).GetInverted().Reduce(c => c, c => null);

            // Finds the progress entry whose BetValue equals the current feature bet and requires
            // its Value to be 10. If no entry matches, FirstOrDefault gives null, the comparison
            // is false, and so is the condition.
            var isProgressionComplete = new ResponseFuncCondition<SpinResponse>((c, p) => c != null && c.GetProgressByBetFeature().FirstOrDefault(x => x.BetValue == _betManager.BetManager.FeatureValue)?.Value == 10)
                .WrapWithProvider(_responseProvider);

            // These three split respins by ReSpinCount. Previous null with Current above 0 is
            // recovery. Previous nonzero with Current above 0 is continuation. Previous nonzero
            // with Current at 0 is the end of respins.
            var isReSpinsRecovery = new FuncCondition(() => _responseProvider.Current.ReSpinCount > 0 && _responseProvider.Previous == null);
            var isReSpins2 = new FuncCondition(() => _responseProvider.Previous != null && _responseProvider.Previous.ReSpinCount != 0 && _responseProvider.Current.ReSpinCount > 0);
            var isReSpinsEnd = new FuncCondition(() => _responseProvider.Previous != null && _responseProvider.Previous.ReSpinCount != 0 && _responseProvider.Current.ReSpinCount == 0);

            // Covers every spin that belongs to respins except the ending one: start, continuation
            // and recovery.
            var isReSpinsFeature = new IsReSpinsStart<SpinResponse>().ToWrappedShortCondition(_responseProvider).Or(isReSpins2).Or(isReSpinsRecovery);
            var isAnimateWalkingIcons = isFreeSpinsOrEnd.And(new FuncCondition(() => _responseProvider.Previous != null && _responseProvider.Previous.ReSpinCount == 0 && _responseProvider.Current.ReSpinCount >= 0));

            // Requires the current response to have no free spins and no respins left, and allows
            // a missing Previous.
            var isSpinProgressActive = new FuncCondition(() => _responseProvider.Current.FreeSpins.Count == 0 && _responseProvider.Current.ReSpinCount == 0 &&
                                                               (_responseProvider.Previous == null || (_responseProvider.Previous.FreeSpins.Count >= 0 && _responseProvider.Previous.ReSpinCount >= 0)));

            var isRegularSpins = new FuncCondition(() =>
            {
                // With a null Previous, the lifted comparison null == 0 is false, so the first
                // response after loading never counts as a regular spin.
                if (_responseProvider.Previous?.ReSpinCount == 0 && _responseProvider.Current.ReSpinCount == 0)
                    if (_responseProvider.Previous?.FreeSpins.Count == 0 && _responseProvider.Current.FreeSpins.Count == 0)
                        return true;

                return false;
            });

            var isReSpinsStartEnd = isReSpinsStart.Or(isReSpinsEnd);
            var isRegularSpinWithRespinsStart = new IsReSpinsStart<SpinResponse>().And(isFreeSpins.GetInverted()).And(isReSpins.GetInverted());
            // True when the current win type is AllCatchedJackpot or Catch while respins are
            // pending outside free spins.
            var extraBeginRsNoExtraWin = new FuncCondition(() =>
            {
                if (_responseProvider.Current.WinType == ExtraWinType.AllCatchedJackpot ||
                    _responseProvider.Current.WinType == ExtraWinType.Catch)
                    if (_responseProvider.Current.FreeSpins.Count == 0 &&
                        _responseProvider.Current.ReSpinCount > 0)
                        return true;
                return false;
            });
            // These names are the lookup keys for GetCondition elsewhere, so renaming one breaks
            // its consumers.
            conditionProvider.RegisterCondition("ShowStartPopup", showStartPopup);
            conditionProvider.RegisterCondition("IsRegularSpins", isRegularSpins);
            conditionProvider.RegisterCondition("IsBaseGameWithTriggers", isBaseGameWithTriggers);
            conditionProvider.RegisterCondition("IsWalkingIcons",
                new IsFreeSpins<SpinResponse>().And(isReSpins.GetInverted()).ToResponseCondition());
            conditionProvider.RegisterCondition("IsWalkingIconsStick",
                isFreeSpins.Or(new IsFreeSpinsStart<SpinResponse>()).And(isReSpins.GetInverted()).ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpins",
                isFreeSpins.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsStart", isFreeSpinsStart);
            conditionProvider.RegisterCondition("IsFreeSpinsRecovery", isFreeSpinsRecovery);
            conditionProvider.RegisterCondition(Slot348ConditionConstants.IsRegularSpinWithRsStart, isRegularSpinWithRespinsStart);
            conditionProvider.RegisterCondition(Slot348ConditionConstants.BeginRsNoExtraWin, extraBeginRsNoExtraWin);
            conditionProvider.RegisterCondition("IsProgressionComplete", isProgressionComplete);

            conditionProvider.RegisterCondition("IsSpinProgressActive", isSpinProgressActive);
            conditionProvider.RegisterCondition("IsScatter", new IsScatter<SpinResponse>().WrapWithProvider(_responseProvider));
            // "IsReSpins" is registered again below with isReSpins2. What a later lookup of that
            // name returns depends on how the provider handles a repeated name.
            conditionProvider.RegisterCondition("IsReSpins", isReSpins.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsReSpinsEnd", isReSpinsEnd);
            conditionProvider.RegisterCondition("IsReSpinsStartEnd", isReSpinsStartEnd);
            conditionProvider.RegisterCondition("IsReSpinsStart", isReSpinsStart);
            conditionProvider.RegisterCondition("IsReSpins", isReSpins2);
            conditionProvider.RegisterCondition("IsReSpinsFeature", isReSpinsFeature);
            conditionProvider.RegisterCondition("IsReSpinsRecovery", isReSpinsRecovery);
            conditionProvider.RegisterCondition("IsAnimateWalkingIcons", isAnimateWalkingIcons);
        }
    }

    /// <summary>
    /// Load leaves all sections at their initialised values.
    /// </summary>
    public class Slot348Config : ICustomGameConfig
    {
        public void Load(JObject json)
        {
        }

        public Slot348CommonConfig Common { get; } = new Slot348CommonConfig();
        public Slot348SwitcherConfig Switcher { get; } = new Slot348SwitcherConfig();
        public Slot348IconsConfig Icons { get; } = new Slot348IconsConfig();
        public Slot348AnticipationConfig Anticipation { get; } = new Slot348AnticipationConfig();
        public Slot348JackpotConfig JackpotConfig { get; } = new Slot348JackpotConfig();
    }
}

/*
 * Builds named conditions and registers them with a condition provider. Most read the current and
 * previous spin responses from the response provider, while "IsCashFalls" and "HasBananaFall" also
 * read sticky-icon state for the current bet and mode. The registrar only creates and registers
 * the conditions, and they are evaluated later by whoever looks them up by name.
 */
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot321.FeatureBet;

namespace TelmeRia.Slot.Slot.Slot321.Conditions;

internal class Slot321ConditionRegistrar : IConditionRegistrar
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly Slot321ProgressiveByBetUtils _progressiveByBetUtils;

    public Slot321ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider, Slot321ProgressiveByBetUtils progressiveByBetUtils) {
        _responseProvider = responseProvider;
        _progressiveByBetUtils = progressiveByBetUtils;
    }

    public void RegisterConditions(IConditionProvider conditionProvider) {
        FuncCondition hasStickyIconsCondition = new FuncCondition(HasStickyIcons);
        // True only when the current response has free spins and the previous one had none; with
        // no previous response the null-conditional comparison is false, so the very first
        // response never counts.
        FuncCondition isFirstFsSpin = new FuncCondition(() => _responseProvider.Current.FreeSpins.Count > 0 && _responseProvider.Previous?.FreeSpins.Count == 0);
        ICondition isBonus = new IsFreeSpins<SpinResponse>().WrapWithProvider(_responseProvider);
        ICondition isLastFs = new IsFreeSpinsEnd<SpinResponse>().WrapWithProvider(_responseProvider);
        
        conditionProvider.RegisterCondition("IsCashFalls", hasStickyIconsCondition);
        conditionProvider.RegisterCondition("IsFreeSpins", isBonus);
        conditionProvider.RegisterCondition("IsFirstFreeSpins", isFirstFsSpin);
        conditionProvider.RegisterCondition("IsLastFreeSpins", isLastFs);
        
        // Derived from isBonus, so any change to free-spin detection also changes
        // "IsRegularSpins".
        var isRegular = isBonus.GetInverted();
        conditionProvider.RegisterCondition("IsRegularSpins", isRegular);

        // The lambda ignores the previous response, so only the current response's win lines are
        // checked.
        var hasWinLines = new ResponseFuncCondition<SpinResponse>((c, p) => HasWinLines(c)).WrapWithProvider(_responseProvider);
        conditionProvider.RegisterCondition("HasWinLines", hasWinLines);
        var hasBananaFall = new ResponseFuncCondition<SpinResponse>(HasBananaFall).WrapWithProvider(_responseProvider);
        conditionProvider.RegisterCondition("HasBananaFall", hasBananaFall);
    }

    private bool HasStickyIcons() => _progressiveByBetUtils.HasSticky();

    private bool HasWinLines(SpinResponse response) => response.WinLines.Count > 0;

    /// <summary>
    /// Returns false when IsFreeSpins holds and IsFreeSpinsEnd does not. When free spins end, any
    /// reel holding a sticky icon is enough; otherwise a reel must be completely covered by sticky
    /// icons.
    /// </summary>
    private bool HasBananaFall(SpinResponse current, SpinResponse previous) {
        bool isBonusStart = new IsFreeSpins<SpinResponse>().IsSatisfied(current, previous);
        bool isBonusEnd = new IsFreeSpinsEnd<SpinResponse>().IsSatisfied(current, previous);

        if (isBonusStart && !isBonusEnd) return false;

        return (isBonusEnd
            ? _progressiveByBetUtils.GetReelsWithSticky()
            : _progressiveByBetUtils.GetReelsFullWithSticky()).Any();
    }
}

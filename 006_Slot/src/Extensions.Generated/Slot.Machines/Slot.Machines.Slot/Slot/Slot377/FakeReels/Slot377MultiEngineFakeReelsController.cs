/*
 * Loads fake reel strips into each reel engine's icon enumerator, one engine per index in
 * IMultiEngineIconEnumerators. The strips come from the provider for that engine index, or from
 * the main config's SpinScatFakeReels. They may have mystery icons swapped, and are then passed
 * through Transpose before SetSpinedReels. UpdateFakeReels reads the current spin response for its
 * view reels and mystery replacements. UpdateFakeReelsBeforeSpin swaps mystery icons for random
 * regular icons without using a response. SetFreeSpinFakeReels loads the free-spin strips without
 * any replacement.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot377.Conditions;
using TelmeRia.Slot.Slot.Slot377.Configs;
using TelmeRia.Slot.Slot.Slot377.Model;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot377.FakeReels;

public class Slot377MultiEngineFakeReelsController : IFakeReelsController,
    ISlot377MultiEngineFakeReelsController
{
    /// <summary>
    /// Enumerator order gives the index that selects each engine's config in the provider.
    /// </summary>
    private readonly IMultiEngineIconEnumerators _iconEnumerators;
    private readonly ISlot377MultiEngineFakeReelsProvider _fakeReelsProvider;
    private readonly IResponseProvider<Slot377MaasSpinModel> _maasSpinResponseProvider;
    private readonly Slot377IconsConfig _iconsConfig;
    private readonly Slot377MainConfig _mainConfig;
    /// <summary>
    /// Resolved once by the string name "IsBaseGameMode", then re-evaluated on every
    /// UpdateFakeReels call.
    /// </summary>
    private readonly ICondition _isBaseGameMode;

    public Slot377MultiEngineFakeReelsController(IMultiEngineIconEnumerators iconEnumerators,
        ISlot377MultiEngineFakeReelsProvider fakeReelsProvider,
        IResponseProvider<Slot377MaasSpinModel> maasSpinResponseProvider,
        Slot377IconsConfig iconsConfig,
        Slot377MainConfig mainConfig,
        IConditionProvider conditionProvider)
    {
        _iconEnumerators = iconEnumerators;
        _fakeReelsProvider = fakeReelsProvider;
        _maasSpinResponseProvider = maasSpinResponseProvider;
        _iconsConfig = iconsConfig;
        _mainConfig = mainConfig;
        _isBaseGameMode = conditionProvider.GetCondition<ICondition>(
            "IsBaseGameMode"
        );
    }

    public void UpdateFakeReels()
    {
        // With no current response nothing is touched, and every enumerator keeps the strips it
        // already had.
        if (_maasSpinResponseProvider.Current == null)
            return;
        var viewReels = _maasSpinResponseProvider.Current.ViewReels;
        // True only when Find over the view reels with the cash icon ids yields at least one match
        // and the game is in base mode; then every engine gets the same scatter strips instead of
        // its own.
        var scatterFoundOnTransition = viewReels.Find(_iconsConfig.CashIconIds).Any() && _isBaseGameMode.IsSatisfied();
        for (var index = 0; index < _iconEnumerators.IconEnumerators.Count; index++)
        {
            var iconEnumerator = _iconEnumerators.IconEnumerators[index];
            // The config strips are copied into new lists for each engine, so the in-place edits
            // of ReplaceMysteryIcon reach neither the config nor another engine's strips.
            var fakeReels = scatterFoundOnTransition
                ? _mainConfig.SpinScatFakeReels.Select(reel => reel.ToList()).ToList()
                : _fakeReelsProvider.GetFakeReels(index);
            // Replacement runs on the strips before Transpose.
            ReplaceMysteryIcon(fakeReels);
            var transposedFakeReel = fakeReels.Transpose();
            iconEnumerator.SetSpinedReels(transposedFakeReel);
        }
    }

    public void SetFreeSpinFakeReels()
    {
        for (var index = 0; index < _iconEnumerators.IconEnumerators.Count; index++)
        {
            var iconEnumerator = _iconEnumerators.IconEnumerators[index];
            // No mystery replacement here, so any mystery ids in the free-spin strips stay as
            // configured.
            var fakeReels = _fakeReelsProvider.GetFakeReelsFreeSpins(index);
            var transposedFakeReel = fakeReels.Transpose();
            iconEnumerator.SetSpinedReels(transposedFakeReel);
        }
    }

    public void UpdateFakeReelsBeforeSpin()
    {
        for (var index = 0; index < _iconEnumerators.IconEnumerators.Count; index++)
        {
            var iconEnumerator = _iconEnumerators.IconEnumerators[index];
            var fakeReels = _fakeReelsProvider.GetFakeReelsBeforeSpin(index);
            ReplaceMysteryIconBeforeSpin(fakeReels);
            var transposedFakeReel = fakeReels.Transpose();
            iconEnumerator.SetSpinedReels(transposedFakeReel);
        }
    }

    /// <summary>
    /// Uses the response's replacements when there are any; otherwise it falls back to random
    /// regular icons. Each cell matching a FromIcon takes the ToIcon of the first matching entry.
    /// For example, with the single replacement 12 to 5, the strip [12, 3, 12] becomes [5, 3, 5].
    /// </summary>
    private void ReplaceMysteryIcon(List<List<int>> fakeReels)
    {
        var mysteryIcons = _maasSpinResponseProvider?.Current?.MysteryIconReplacements;
        if (mysteryIcons.IsNullOrEmpty())
        {
            ReplaceMysteryIconBeforeSpin(fakeReels);
            return;
        }

        // The lambda's (reels, reel, line) arguments index one cell, which is rewritten in place.
        fakeReels.For((reels, reel, line) =>
        {
            var originalIcon = reels[reel][line];
            var icon = mysteryIcons.FirstOrDefault(i => i.FromIcon == originalIcon);
            if (icon != null)
                reels[reel][line] = icon.ToIcon;
        });
    }

    /// <summary>
    /// Each cell holding MysteryBaseGameIconId gets its own RandomElement draw, so one strip can
    /// end up with different regular icons where mystery icons stood.
    /// </summary>
    private void ReplaceMysteryIconBeforeSpin(List<List<int>> fakeReels)
    {
        foreach (var fakeReel in fakeReels)
        {
            for (var index = 0; index < fakeReel.Count; index++)
            {
                var icon = fakeReel[index];
                if (_iconsConfig.MysteryBaseGameIconId == icon)
                    fakeReel[index] = _iconsConfig.RegularIcons.RandomElement();
            }
        }
    }
}

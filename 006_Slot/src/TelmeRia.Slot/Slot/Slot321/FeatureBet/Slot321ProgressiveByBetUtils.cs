/*
 * Answers sticky-icon and progress questions for the current mode and bet. Every query resolves
 * its item through GetItemModel, so the answers follow the state model whenever its bet or mode
 * changes. Per-reel checks compare sticky positions with the configured reel heights, and jackpot
 * lookups map sticky jackpot icons to jackpot ids.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Slot.Slot321.Config;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot321.FeatureBet;

internal class Slot321ProgressiveByBetUtils
{
    private readonly Slot321ProgressiveByBetRepositoryProvider _progressRepositoryProvider;
    private readonly Slot321ProgressiveByBetSlotStateModel _progressiveSlotStateModel;
    private readonly JackpotIconsProvider _jackpotIconsProvider;
    private readonly Slot321SlotConfig _slotConfig;

    public Slot321ProgressiveByBetUtils(Slot321ProgressiveByBetRepositoryProvider progressRepositoryProvider,
        Slot321ProgressiveByBetSlotStateModel progressiveSlotStateModel,
        JackpotIconsProvider jackpotIconsProvider, Slot321SlotConfig slotConfig) {
        _progressRepositoryProvider = progressRepositoryProvider;
        _progressiveSlotStateModel = progressiveSlotStateModel;
        _jackpotIconsProvider = jackpotIconsProvider;
        _slotConfig = slotConfig;
    }

    /// <summary>
    /// False when the progress dictionary is empty or every value is zero.
    /// </summary>
    public bool HasProgress() {
        return GetProgress().Any(x => x.Value != 0);
    }

    public bool HasSticky() {
        return GetStickyLocations().Any();
    }

    public Dictionary<int, int> GetProgress() {
        return GetItemModel().ProgressValue;
    }

    public IList<IconIndex> GetStickyLocations() {
        return GetItemModel().StickyIndexes;
    }

    /// <summary>
    /// Checks reels 0 to ReelCount-1 in order, so the list is ascending; with heights 4,4,6,6,8, a
    /// reel enters once its sticky count equals its height.
    /// </summary>
    public IList<int> GetReelsFullWithSticky() {
        List<int> lst = new List<int>();
        for (int i = 0; i < _slotConfig.ReelCount; i++) {
            if (IsFullWithSticky(i)) {
                lst.Add(i);
            }
        }

        return lst;
    }

    public IList<int> GetReelsWithSticky() {
        return GetStickyLocations().Select(x => x.Reel).Distinct().OrderBy(x => x).ToList();
    }

    /// <summary>
    /// Compares counts only, so it relies on each line appearing at most once per reel in the
    /// sticky list.
    /// </summary>
    public bool IsFullWithSticky(int reelIndex) {
        int reelHeight = _slotConfig.ReelsHeight[reelIndex];
        int stickyCount = GetStickyLocations().Count(x => x.Reel == reelIndex);
        return reelHeight == stickyCount;
    }

    public IList<Point> GetMissingStickyOnReel(int reelIndex) {
        List<int> indexes = GetStickyLocations().Where(x => x.Reel == reelIndex).Select(x => x.Line).ToList();
        int reelHeight = _slotConfig.ReelsHeight[reelIndex];
        return Enumerable.Range(0, reelHeight).Except(indexes).Select(x => new Point(reelIndex, x)).ToList();
    }

    /// <summary>
    /// Keeps sticky entries on the reel whose icon is a jackpot icon (27–30) and maps each one to a
    /// jackpot id; the result is lazy, so it reads the sticky state when enumerated.
    /// </summary>
    public IEnumerable<int> GetJackpotsOnReel(int reelIndex) {
        return GetStickyLocations().Where(x => x.Reel == reelIndex && _slotConfig.JackpotIcons.Contains(x.DrawableIndex)).Select(x => _jackpotIconsProvider.GetJackpotId(x.DrawableIndex));
    }

    /// <summary>
    /// BaseGame uses the regular icons; every other mode uses the free-spin regular icons.
    /// </summary>
    public List<int> GetBaseIconsForCurrentMode() {
        return _progressiveSlotStateModel.CurrentMode == Slot321ProgressiveByBetMode.BaseGame ? _slotConfig.RegularIcons : _slotConfig.RegularFsIcons;
    }

    public int GetRandomIconForCurrentMode() {
        var regularIcons = GetBaseIconsForCurrentMode();
        return regularIcons[Monosyne.Ext.Utils.RandomUtils.Next(regularIcons.Count)];
    }

    /// <summary>
    /// When no item exists for the current bet, the repository's Empty model is returned, so
    /// queries then see its values.
    /// </summary>
    private Slot321ProgressiveByBetItemModel GetItemModel() {
        return _progressRepositoryProvider.Get(_progressiveSlotStateModel.CurrentMode)
            .Get(_progressiveSlotStateModel.CurrentBetValue);
    }
}

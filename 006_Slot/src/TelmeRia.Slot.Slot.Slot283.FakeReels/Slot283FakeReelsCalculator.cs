/*
 * Builds the Slot283 fake reel strips according to the selected feature bet. At or above the last
 * feature bet index, the configured SpinedReels list is returned as is. Below it, every reel is
 * copied, and each run of that reel's diamond icon is overwritten with a shuffled block of
 * LineCount cells; one more of those cells becomes the empty diamond for each step below the top
 * index.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Regular;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot283.FakeReels;

internal class Slot283FakeReelsCalculator
{
    private readonly FeatureBetFeatureManager _betManager;
    private readonly Slot283FakeReelsConfig   _fakeReelsConfig;
    private readonly Slot283SlotParams        _slotParams;
    private readonly Slot273RegularConfig     _regularConfig;
    /// <summary>
    /// The last valid index of FeatureBetValues; with four values this is 3.
    /// </summary>
    private          int PenultimateBet => _betManager.FeatureBetValues.Count - 1;
    private          int LineCount      => _slotParams.Params[_regularConfig.RegularEngineIndex].LineCount;


    public Slot283FakeReelsCalculator(Slot283FakeReelsConfig fakeReelsConfig, FeatureBetFeatureManager betManager,
                                      IGraphicsSlotParams slotParams, Slot273RegularConfig regularConfig)
    {
        _fakeReelsConfig = fakeReelsConfig;
        _betManager      = betManager;
        // The as-cast gives null for any other params type, and LineCount then fails when it is
        // first read.
        _slotParams      = slotParams as Slot283SlotParams;
        _regularConfig = regularConfig;
    }

    public List<List<int>> GetFakeReels()
    {
        if (_betManager.FeatureBetId >= PenultimateBet)
            return _fakeReelsConfig.SpinedReels;

        return Corrector();
    }


    private List<List<int>> Corrector()
    {
        var result = new List<List<int>>();

        for (var i = 0; i < _fakeReelsConfig.SpinedReels.Count; i++)
        {
            var reel = _fakeReelsConfig.SpinedReels[i].ToList();
            FindAndReplace(i, reel);
            result.Add(reel);
        }
        return result;
    }

    private void FindAndReplace(int reelId, List<int> reel)
    {
        // Worked example: with top index 3, FeatureBetId 1 and LineCount 4, freeCellsCount is 2,
        // so the block is two empty diamonds followed by two reel icons before shuffling. The icon
        // comes from DiamondsByReels, so every reel index needs an entry there.
        var freeCellsCount = PenultimateBet - _betManager.FeatureBetId;
        var icon           = _fakeReelsConfig.DiamondsByReels[reelId];
        
        var diamondCells = new List<int>();
        var cellIndex    = 0;
        while (cellIndex < LineCount)
        {
            diamondCells.Add(freeCellsCount > 0 ? _fakeReelsConfig.EmptyDiamond : icon);
            cellIndex++;
            freeCellsCount--;
        }
            
        var startIndex = 0;
        while (true)
        {
            var index = reel.FindIndex(startIndex, _ => _ == icon);

            if (index < 0)
                break;
            
            // The LineCount cells starting at the match are replaced, so each match needs at least
            // LineCount cells before the reel end or RemoveRange throws. startIndex then skips
            // past the inserted block so its own icons are not matched again.
            reel.RemoveRange(index, LineCount);
            reel.InsertRange(index, diamondCells.OrderBy(_ => RandomUtils.Next()));

            startIndex = index + LineCount;
        }
    }
}

/*
 * Builds the fake reel strips. In free spins it copies the indexed game config's free-spin strips.
 * Otherwise it copies the first config's regular strips, replaces both mystery icon ids with
 * random regular icons and transposes the result.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot409.Configs;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot409.FakeReels;

public class Slot409FakeReelsProvider : IMultiEngineFakeReelsProvider
{
    private readonly IMultiGameConfig _multiGameConfigs;
    private readonly Slot409IconsConfig _iconsConfig;
    private readonly ISlotStateProvider _slotStateProvider;
    private readonly IList<int> _mystery1Set;

    public Slot409FakeReelsProvider(IMultiGameConfig multiGameConfigs,
        Slot409IconsConfig iconsConfig,
        ISlotStateProvider slotStateProvider)
    {
        _multiGameConfigs = multiGameConfigs;
        _iconsConfig = iconsConfig;
        _slotStateProvider = slotStateProvider;

        // Candidates for Mystery1 are the regular icons except id 1; the list is built once here,
        // so later changes to RegularIcons are not seen.
        _mystery1Set = iconsConfig.RegularIcons.Where(i => i != 1).ToList();
    }

    public List<List<int>> GetFakeReels()
    {
        return GetFakeReels(0);
    }

    /// <summary>
    /// The index only matters in free spins, because the base-game branch always reads
    /// GameConfigs[0].
    /// </summary>
    public List<List<int>> GetFakeReels(int index)
    {
        if (!_slotStateProvider.IsFreespins)
        {
            return GetBgFakeReels();
        }

        return GetFakeReelsFreeSpins(index);
    }

    private List<List<int>> GetFakeReelsFreeSpins(int index)
    {
        return _multiGameConfigs.GameConfigs[index].FreeSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();
    }

    private List<List<int>> GetBgFakeReels()
    {
        // ToArray copies each strip, so the in-place replacement below never alters the config's
        // SpinedReels.
        var spinedReels = _multiGameConfigs.GameConfigs[0].RegularSpinConfig.SpinedReels
            .Select(a => a.ToArray()).ToArray();
        
        // One random pick per call replaces every Mystery1 cell. For example, with Mystery1 = 12
        // and a pick of 5, each 12 on every strip becomes 5.
        var replacedMystery1Icon = _mystery1Set.RandomElement();
        ReplaceValues(spinedReels, _iconsConfig.Mystery1, replacedMystery1Icon);

        var replacedMystery2Icon = _iconsConfig.RegularIcons.RandomElement();
        ReplaceValues(spinedReels, _iconsConfig.Mystery2, replacedMystery2Icon);
            
        // Only the base-game strips are transposed; the free-spin branch returns them in config
        // order.
        return spinedReels.Select(l => l.ToList()).ToList().Transpose();
    }
    
    private static void ReplaceValues(int[][] array, int oldValue, int newValue)
    {
        var rowsCount = array.Length;
        for (var i = 0; i < rowsCount; i++)
        {
            var colsCount = array[i].Length;
            for (var j = 0; j < colsCount; j++)
            {
                if (array[i][j] != oldValue)
                {
                    continue;
                }

                array[i][j] = newValue;
            }
        }
    }
}

using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot336.Configs;

/// <summary>
/// The slot modes of slot 336 and the engines each shows: the regular and the free spins slots, the respins field
/// (three engines) and the split red respins field (a left and a right half of three engines each).
/// </summary>
public class Slot336SwitcherConfig : ISlotSwitcherModesEngineConfig
{
    public int RegularSlotMode { get; set; } = 0;

    public int FreeSpinSlotMode { get; set; } = 1;

    public int BaseReSpinSlotMode { get; set; } = Slot336ReSpinConfig.BaseReSpinSlotMode;

    public int RedReSpinSlotMode { get; set; } = Slot336ReSpinConfig.RedReSpinSlotMode;

    public int RespinSlotMode => BaseReSpinSlotMode;

    public string SlotObjectNamePattern { get; set; } = "slot_{0}";

    public IDictionary<int, IList<int>> SlotModeEngineIndexes { get; set; } = new Dictionary<int, IList<int>>
    {
        { 0, new List<int> { 0 } },
        { 1, new List<int> { 1 } },
        { 2, new List<int> { 2, 3, 4 } },
        { 3, new List<int> { 5, 6, 7, 8, 9, 10 } },
    };

    public IList<int> RedReSpinLeftEngineIndexes { get; set; } = new List<int> { 5, 6, 7 };

    public IList<int> RedReSpinRightEngineIndexes { get; set; } = new List<int> { 8, 9, 10 };

    /// <summary>The engines that each respin counter (by counter id) stands for.</summary>
    public IDictionary<int, IList<int>> SlotCounterEngineIndexes { get; set; } = new Dictionary<int, IList<int>>
    {
        { 0, new List<int> { 5, 6, 7 } },
        { 1, new List<int> { 8, 9, 10 } },
    };

    public IList<int> GetModeEngineIndexes(int mode) => SlotModeEngineIndexes[mode];
}

using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot336.ReSpin;

namespace TelmeRia.Slot.Slot.Slot336.Configs;

/// <summary>
/// The respin modes of slot 336. The game server names a respin by its colours; the client gives each colour set
/// a respin mode id, the slot mode (engines) it plays on, the processor that plays it (base type), the counter and
/// the popup states, and the grid whose chip values are collected at its end.
/// </summary>
public class Slot336ReSpinConfig
{
    public const int BaseReSpinSlotMode = 2;
    public const int RedReSpinSlotMode = 3;

    public List<Slot336ReSpinInfo> ReSpinInfos { get; set; } = new List<Slot336ReSpinInfo>
    {
        new Slot336ReSpinInfo(1, BaseReSpinSlotMode, Slot336Constants.BlueReSpin, Slot336Constants.BlueReSpin, "blue", Slot336Constants.BlueCounterState, "regular"),
        new Slot336ReSpinInfo(2, BaseReSpinSlotMode, Slot336Constants.GreenReSpin, Slot336Constants.GreenReSpin, "green", Slot336Constants.GreenCounterState, "regular"),
        new Slot336ReSpinInfo(3, RedReSpinSlotMode, Slot336Constants.RedReSpin, Slot336Constants.RedReSpin, "red", Slot336Constants.RedCounterState, "red"),
        new Slot336ReSpinInfo(4, BaseReSpinSlotMode, Slot336Constants.BlueGreenReSpin, Slot336Constants.GreenReSpin, "blue_green", Slot336Constants.BlueGreenCounterState, "regular"),
        new Slot336ReSpinInfo(5, RedReSpinSlotMode, Slot336Constants.BlueRedReSpin, Slot336Constants.RedReSpin, "red_blue", Slot336Constants.RedBlueCounterState, "red"),
        new Slot336ReSpinInfo(6, RedReSpinSlotMode, Slot336Constants.GreenRedReSpin, Slot336Constants.GreenRedReSpin, "red_green", Slot336Constants.RedGreenCounterState, "red"),
        new Slot336ReSpinInfo(7, RedReSpinSlotMode, Slot336Constants.BlueGreenRedReSpin, Slot336Constants.GreenRedReSpin, "red_blue_green", Slot336Constants.RedBlueGreenCounterName, "red"),
    };

    /// <summary>The respin modes that play on the split (red) field.</summary>
    public IList<int> RedReSpinModeIds => ReSpinInfos.Where(x => x.ReSpinSlotMode == RedReSpinSlotMode).Select(x => x.ReSpinModeId).ToList();

    /// <summary>The grid of each game field (respin counter id) of the split field.</summary>
    public Dictionary<int, string> GameFieldMap { get; set; } = new Dictionary<int, string>
    {
        { 0, "left" },
        { 1, "right" },
    };
}

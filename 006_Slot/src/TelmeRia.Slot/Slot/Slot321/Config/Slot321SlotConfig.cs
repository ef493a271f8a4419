/*
 * Static slot layout and icon-id sets: reel count and heights, scatter, wild, regular and
 * free-spin icons, jackpot icons with their named ranks, and sound keys.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.Jackpot;

namespace TelmeRia.Slot.Slot.Slot321.Config;

public class Slot321SlotConfig
{
    public int EngineIndex { get; } = 0;

    public int ReelCount { get; set; } = 5;

    public int LineCount { get; set; } = 8;

    public List<int> ScatterIcons { get; } = new List<int> { 1, 31 };

    public int WildIcon { get; } = 2;

    public int FakeReelsIconIdToReplace { get; } = 10;

    public List<int> RegularIcons { get; } = new List<int> { 3, 4, 5, 6, 7, 8, 9 };

    public IList<int> JackpotIcons { get; } = new List<int> { 27, 28, 29, 30 };

    public List<int> RegularFsIcons { get; } = new List<int> { 33, 34, 35, 36, 37, 38, 39 };

    /// <summary>
    /// Keys 0–3 match the four entries of JackpotIcons, one named rank per position.
    /// </summary>
    public IDictionary<int, NamedJackpot> JackpotIndexNames { get; } =
        new Dictionary<int, NamedJackpot>() {
            { 0, NamedJackpot.minigame_rank_1 },
            { 1, NamedJackpot.minigame_rank_2 },
            { 2, NamedJackpot.minigame_rank_3 },
            { 3, NamedJackpot.minigame_rank_last },
        };
    
    /// <summary>
    /// One height per reel; the progressive helper indexes this by reel index up to ReelCount, so
    /// it needs at least ReelCount entries.
    /// </summary>
    public List<int> ReelsHeight { get; } = new List<int> { 4, 4, 6, 6, 8 };

    public string FreeSpinsWonSound { get; } = "free_spins_win";

    public string FreeSpinsCounterUpdateSound { get; } = "fs_counter_update";
}

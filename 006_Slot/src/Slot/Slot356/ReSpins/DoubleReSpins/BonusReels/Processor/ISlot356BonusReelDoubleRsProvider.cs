/*
 * Describes the Slot356 bonus reel for double respins: its id, reel engine and engine index, slow
 * and fast spin configs, multi-engine reel mapping and view reels.
 */
using System.Collections.Generic;

using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels
{
    public interface ISlot356BonusReelDoubleRsProvider
    {
        int BonusReelId { get; }

        int ReelEngineIndex { get; }

        ReelEngine ReelEngine { get; }

        ISpinConfig SlowSpinConfig { get; }

        ISpinConfig FastSpinConfig { get; }

        MultiEngineReelMapping ReelMapping { get; }

        List<List<List<int>>> GetViewReels();
    }
}

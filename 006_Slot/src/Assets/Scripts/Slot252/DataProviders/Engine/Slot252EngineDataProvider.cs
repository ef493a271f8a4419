/*
 * Works out once, from the config's mode switcher, which engine indexes belong to the regular,
 * free-spin, giant free-spin, respin and giant respin groups. Each group is mapped to the icons
 * used for random fill. Reel engine objects for the two respin groups are read from the multi-reel
 * engine only on first access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon.Slot252;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot252.DataProviders.Engine
{
    class Slot252EngineDataProvider : ISlot252EngineDataProvider
    {
        private readonly Slot252Config _slotConfig;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Lazy<IReadOnlyList<ReelEngine>> _respinReelEngines;
        private readonly Lazy<IReadOnlyList<ReelEngine>> _giantRespinReelEngines;

        public IReadOnlyList<int> RegularEnginesIds { get; }
        public IReadOnlyList<int> FreeSpinEnginesIds { get; }
        public IReadOnlyList<int> FreeSpinGiantEnginesIds { get; }
        public IReadOnlyList<int> RespinEnginesIds { get; }
        public IReadOnlyList<int> RespinGiantEnginesIds { get; }
        public IReadOnlyList<ReelEngine> RespinReelEngines => _respinReelEngines.Value;
        public IReadOnlyList<ReelEngine> GiantRespinReelEngines => _giantRespinReelEngines.Value;

        public IReadOnlyDictionary<IReadOnlyList<int>, IList<int>> RandomIconsByEngine { get; }

        public Slot252EngineDataProvider(Slot252Config slotConfig, IMultiReelEngine multiReelEngine)
        {
            _slotConfig = slotConfig;
            _multiReelEngine = multiReelEngine;

            RegularEnginesIds = _slotConfig.Switcher.GetModeEngineIndexes(_slotConfig.Switcher.RegularSlotMode).ToList();
            // Free spins use the regular ids but in a separate list instance; this matters because
            // the dictionary below compares its keys by reference, and a shared instance would be
            // a duplicate key.
            FreeSpinEnginesIds = new List<int>(RegularEnginesIds);
            FreeSpinGiantEnginesIds =
                _slotConfig.Switcher.GetModeEngineIndexes(_slotConfig.Switcher.FreeSpinSlotMode).Except(FreeSpinEnginesIds).ToList();

            RespinEnginesIds = _slotConfig.Switcher.GetModeEngineIndexes(_slotConfig.Switcher.RespinSlotMode).ToList();
            RespinGiantEnginesIds =
                _slotConfig.Switcher.GetModeEngineIndexes(_slotConfig.Switcher.RespinGiantReelSlotMode).Except(RespinEnginesIds).ToList();

            // Lazy, so ReelEngines on the multi-reel engine is read on first access rather than
            // during construction.
            _respinReelEngines = new Lazy<IReadOnlyList<ReelEngine>>(() => GetReelEngines(RespinEnginesIds.ToList()));
            _giantRespinReelEngines = new Lazy<IReadOnlyList<ReelEngine>>(() => GetReelEngines(RespinGiantEnginesIds.ToList()));

            // Keys are these list objects, compared by reference, so a lookup has to use the same
            // property instances; a different list with equal contents will not match.
            RandomIconsByEngine = new Dictionary<IReadOnlyList<int>, IList<int>>
            {
                {RegularEnginesIds, slotConfig.Regular.RegularIconsIds},
                {FreeSpinEnginesIds, slotConfig.Regular.RegularIconsIds},
                {FreeSpinGiantEnginesIds, slotConfig.Regular.GiantFreeSpinsIconIds.ToList()},
                {RespinEnginesIds, new List<int> {slotConfig.Respins.EmptyIconId}},
                {RespinGiantEnginesIds, new List<int> {slotConfig.Respins.GiantEmptyIconId}},
            };
        }

        private IReadOnlyList<ReelEngine> GetReelEngines(IList<int> indexes)
        {
            return _multiReelEngine.ReelEngines.GetItemsByIndex(indexes).ToList();
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot280.SlotConfiguration
{
    /// <summary>
    /// The reel engines of slot 280 by game mode and by slot: each mode's configuration names its engines
    /// (their order is the order of the slots it shows: the base game's mixed mode shows the four slots, the
    /// super free spins stage N plays on its engine N - 1), and the slot params of every engine, by engine index.
    /// </summary>
    internal class Slot280SlotConfigurator
    {
        // The slots that each mode's engines show, in the order of the mode's engines (the last one stands for the rest).
        private static readonly IReadOnlyDictionary<Slot280GameMode, Slot280SlotType[]> SlotTypesByMode =
            new Dictionary<Slot280GameMode, Slot280SlotType[]>
            {
                { Slot280GameMode.BaseGameMixedMode, new[] { Slot280SlotType.BaseGameSlot1, Slot280SlotType.BaseGameSlot2, Slot280SlotType.BaseGameSlot3, Slot280SlotType.BaseGameSlot4 } },
                { Slot280GameMode.BaseGameMode1, new[] { Slot280SlotType.BaseGameSlot1 } },
                { Slot280GameMode.BaseGameMode2, new[] { Slot280SlotType.BaseGameSlot2 } },
                { Slot280GameMode.BaseGameMode3, new[] { Slot280SlotType.BaseGameSlot3 } },
                { Slot280GameMode.BaseGameMode4, new[] { Slot280SlotType.BaseGameSlot4 } },
                { Slot280GameMode.FreeSpinsMode1, new[] { Slot280SlotType.FreeSpinsSlot1 } },
                { Slot280GameMode.FreeSpinsMode2, new[] { Slot280SlotType.FreeSpinsSlot2, Slot280SlotType.FreeSpinsSlot2GiantReel } },
                { Slot280GameMode.FreeSpinsMode3, new[] { Slot280SlotType.FreeSpinsSlot3 } },
                { Slot280GameMode.FreeSpinsMode4, new[] { Slot280SlotType.FreeSpinsSlot4 } },
                { Slot280GameMode.ReSpinsMode1, new[] { Slot280SlotType.ReSpinsSlot1 } },
                { Slot280GameMode.ReSpinsMode2, new[] { Slot280SlotType.ReSpinsSlot2 } },
                { Slot280GameMode.ReSpinsMode2GiantReel, new[] { Slot280SlotType.ReSpinsSlot2GiantReel } },
                { Slot280GameMode.ReSpinsMode3, new[] { Slot280SlotType.ReSpinsSlot3 } },
                { Slot280GameMode.ReSpinsMode4, new[] { Slot280SlotType.ReSpinsSlot4 } },
            };

        private readonly IMultiReelEngine _multiReelEngine;

        public IReadOnlyList<ISlot280SlotConfiguration> SlotConfigurations { get; }

        /// <summary>The slot params of each engine, by engine index.</summary>
        public IReadOnlyList<IGraphicsSlotParams> Params { get; }

        public Slot280SlotConfigurator(IEnumerable<ISlot280SlotConfiguration> slotConfigurations, IMultiReelEngine multiReelEngine)
        {
            _multiReelEngine = multiReelEngine;
            SlotConfigurations = slotConfigurations.ToList();

            var engineParams = SlotConfigurations
                .SelectMany(config => config.EngineIndexes.Select((engineIndex, i) => (EngineIndex: engineIndex, Params: config.Params[i])))
                .GroupBy(x => x.EngineIndex)
                .OrderBy(x => x.Key)
                .ToList();
            var @params = new IGraphicsSlotParams[engineParams.Count == 0 ? 0 : engineParams.Last().Key + 1];
            foreach (var engine in engineParams)
            {
                @params[engine.Key] = engine.First().Params;
            }

            Params = @params;
        }

        public IList<int> GetEngineIndexesByMode(Slot280GameMode mode)
        {
            return SlotConfigurations.First(x => x.Mode == mode).EngineIndexes.ToList();
        }

        public IList<ReelEngine> GetEnginesByMode(Slot280GameMode mode)
        {
            return GetEngineIndexesByMode(mode).Select(index => _multiReelEngine.ReelEngines[index]).ToList();
        }

        public IList<int> GetEngineIndexesByType(Slot280SlotType slotType)
        {
            var result = new List<int>();
            foreach (var config in SlotConfigurations)
            {
                var slotTypes = SlotTypesByMode[config.Mode];
                for (var i = 0; i < config.EngineIndexes.Count; i++)
                {
                    var engineIndex = config.EngineIndexes[i];
                    if (slotTypes[System.Math.Min(i, slotTypes.Length - 1)] == slotType && !result.Contains(engineIndex))
                    {
                        result.Add(engineIndex);
                    }
                }
            }

            return result;
        }

        public IList<int> GetEngineIndexesByTypes(IEnumerable<Slot280SlotType> slotTypes)
        {
            return slotTypes.SelectMany(GetEngineIndexesByType).Distinct().ToList();
        }
    }
}

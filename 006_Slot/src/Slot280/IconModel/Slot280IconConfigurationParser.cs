/*
 * Turns the slot configurations into icon-model mappings, one for each loaded icons file. Each
 * icon-model entry at position i belongs to engine EngineIndexes[i] of the same configuration.
 * Entries flagged unique each get their own mapping with a single engine. The other entries are
 * grouped by file name, so engines that share a file share one mapping. Unique mappings come first
 * in the result, then the shared ones.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot280.IconModel
{
    internal class Slot280IconConfigurationParser
    {
        private readonly Slot280SlotConfigurator _slotConfigurator;

        public Slot280IconConfigurationParser(Slot280SlotConfigurator slotConfigurator)
        {
            _slotConfigurator = slotConfigurator;
        }

        public IReadOnlyList<Slot280IconModelEngineMapping> GetIconMapping()
        {
            var result = new List<Slot280IconModelEngineMapping>();
            // Unique entries are never merged, even when two of them name the same file, so that
            // file is loaded once per mapping.
            var uniqueIcons = _slotConfigurator.SlotConfigurations
                .SelectMany(config => config.IconModelsConfig.Select((v, i) => (Index: i, Value: v, Config: config)).Where(x => x.Value.IsIconsUnique))
                .Select(x => (
                    EngineIndex: x.Config.EngineIndexes[x.Index],
                    FileName: x.Value.IconsFileName,
                    SuperSymbols: GetSuperSymbols(x.Config.EngineIndexes[x.Index]),
                    AdditionalIcons: x.Config.IconModelsConfig[x.Index].AdditionalIcons))
                .Select(x => new Slot280IconModelEngineMapping(x.FileName, x.SuperSymbols,  x.AdditionalIcons, new List<int>{x.EngineIndex}))
                ;
            result.AddRange(uniqueIcons);
            var sameIcons = _slotConfigurator.SlotConfigurations
                    .SelectMany(config => config.IconModelsConfig.Select((v, i) => (Index: i, Value: v, Config: config)).Where(x => !x.Value.IsIconsUnique))
                    .Select(x => (
                        EngineIndex: x.Config.EngineIndexes[x.Index],
                        FileName: x.Value.IconsFileName,
                        SuperSymbols: GetSuperSymbols(x.Config.EngineIndexes[x.Index]),
                        AdditionalIcons: x.Config.IconModelsConfig[x.Index].AdditionalIcons))
                    .ToList();
            var symbolComparer = new Slot280SymbolEqualityComparer();
            var additionalIconsComparer = new Slot280AdditionalIconsComparer();
            // Example: non-unique entries for engines 1 and 3 that both use the same file name
            // give one mapping with EngineIndexes [1, 3].
            foreach (var sameIcon in sameIcons.GroupBy(x => x.FileName))
            {
                var engineIndexes = sameIcon.Select(x => x.EngineIndex).ToList();
                // Super symbols from the grouped engines are merged, and duplicates by index,
                // height and width are dropped so each appears once.
                var superSymbols = sameIcon.SelectMany(x => x.SuperSymbols).Distinct(symbolComparer).ToList();
                var additionalIcons = sameIcon.SelectMany(x => x.AdditionalIcons).Distinct(additionalIconsComparer).ToList();
                result.Add(new Slot280IconModelEngineMapping(sameIcon.Key,superSymbols, additionalIcons, engineIndexes));
            }
            return result;
        }

        /// <summary>
        /// Params is indexed by the global engine index, not by the entry's position inside a
        /// configuration.
        /// </summary>
        private IList<Symbol> GetSuperSymbols(int engineIndex)
        {
            return _slotConfigurator.Params[engineIndex].SuperSymbols;
        }
    }
}

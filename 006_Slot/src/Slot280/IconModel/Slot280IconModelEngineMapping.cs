/*
 * Groups the engines that share one icons file with the super symbols and additional icons merged
 * for them. Slot280IconModelStorage.Initialize later sets LoadedIconsScene and IconModel. Both
 * stay null before that call.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot280.IconModel
{
    internal class Slot280IconModelEngineMapping
    {
        public string IconsFileName { get; }
        public IList<Symbol> SuperSymbols { get; }
        public IList<Slot280AdditionalIcons> AdditionalIcons { get; }
        public IReadOnlyList<int> EngineIndexes { get; }

        public AbstractNode LoadedIconsScene { get; set; }
        public IIconModel IconModel { get; set; }

        public Slot280IconModelEngineMapping(string iconsFileName, IList<Symbol> superSymbols, IList<Slot280AdditionalIcons> additionalIcons, List<int> indexes)
        {
            IconsFileName = iconsFileName;
            SuperSymbols = superSymbols;
            AdditionalIcons = additionalIcons;
            // The caller's list is kept by reference, so later changes to it show through
            // EngineIndexes.
            EngineIndexes = indexes;
        }
    }
}
